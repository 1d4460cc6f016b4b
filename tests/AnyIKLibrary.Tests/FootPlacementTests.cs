/*
 * Covers foot placement rules one scene at a time, by adding boxes or moving the ground and the
 * character before Start and then reading foot, hip and toe transforms or the legs' target
 * positions. It covers grounding on a slope through ankleHeight, probes in front of a turned
 * character, hips lowering smoothly to the lowest foot, heel angle lift and toe bending, debug
 * marker objects, and the unsupported weight calls.
 */
using System;
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// The foot placement controller's rules: ground normal, hips by the lowest foot, heel angle and toes, debug targets.
    /// </summary>
    public class FootPlacementTests : SceneTest
    {
        /// <summary>
        /// With an ankle height of 0.1 the foot aligns its up vector with the slope's normal. With
        /// 0 it keeps its rotation, so the angle to the normal equals the slope's 10-degree tilt.
        /// </summary>
        [Theory]
        [InlineData(0.1f, 0f)]   //ankle height set: the foot is grounded and turns to the slope
        [InlineData(0f, 10f)]    //no ankle height: the foot is not grounded and keeps its rotation
        public void GroundedFootTurnsToTheGroundNormal(float ankleHeight, float expectedAngleToNormal)
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0f);
            // The slope box sits under the right foot and is tilted 10 degrees about X.
            BoxCollider slope = ExampleScene.AddBox("Slope", new Vector3(0.12f, 0.02f, 0.05f), new Vector3(0.2f, 0.04f, 0.5f));
            slope.transform.rotation = Quaternion.Euler(new Vector3(-10, 0, 0));
            foreach (LegData leg in scene.footPlacement.legList)
                leg.ankleHeight = ankleHeight;
            scene.Start();

            scene.PlayFrames(1);

            Assert.Equal(expectedAngleToNormal, Vector3.Angle(scene.Bone(HumanBodyBones.RightFoot).up, slope.transform.up), 0.1f);
        }

        [Fact]
        public void FrontProbesLookAlongTheFeetOfATurnedCharacter()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0f);
            scene.character.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0)); //facing +X, the left foot at z 0.1
            // The ground is moved away from under the ankles, so the targets can only come from
            // probes that look ahead of the feet.
            GameObject.Find("Ground").transform.position = new Vector3(5.1f, -0.5f, 0); //no ground under the ankles, only in front
            ExampleScene.AddBox("Step", new Vector3(0.22f, 0.05f, 0.1f), new Vector3(0.2f, 0.1f, 0.1f)); //in front of the left foot
            scene.Start();

            scene.PlayFrames(1);

            // Both targets keep the ankles' x of 0 and their z; the left target sits 0.1 higher
            // because the probe in front of it hit the step.
            Assert.Equal(0f, Vector3.Distance(new Vector3(0, 0.2f, 0.1f), scene.footPlacement.legList[0].targetPosition), 0.001f);
            Assert.Equal(0f, Vector3.Distance(new Vector3(0, 0.1f, -0.1f), scene.footPlacement.legList[1].targetPosition), 0.001f);
        }

        [Fact]
        public void HipsFollowTheLowestFootSmoothly()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0f);
            // Starting 10 cm above the ground, the left foot has room to drop while the block
            // holds the right foot up.
            scene.character.transform.position = new Vector3(0, 0.1f, 0); //10 cm above the ground
            ExampleScene.AddBox("Block", new Vector3(0.1f, 0.05f, 0), new Vector3(0.16f, 0.1f, 0.5f)); //under the right foot
            scene.Start();

            // Smoothing keeps the hips at 1.0 after the first frame; they have settled at 0.95
            // after ten frames.
            scene.PlayFrames(1);
            Assert.Equal(1.0f, scene.Bone(HumanBodyBones.Hips).position.y, 0.002f);

            scene.PlayFrames(9);
            Assert.Equal(0.95f, scene.Bone(HumanBodyBones.Hips).position.y, 0.002f);
            Assert.Equal(0.1f, scene.Bone(HumanBodyBones.LeftFoot).position.y, 0.002f);

            // With hip adjustment off, the hips go to 1.05 within a single frame.
            scene.footPlacement.adjustHipsHeightByLowestFoot = false;
            scene.PlayFrames(1);
            Assert.Equal(1.05f, scene.Bone(HumanBodyBones.Hips).position.y, 0.002f);
        }

        [Fact]
        public void HeelAngleRaisesHipsAndFeetAndBendsTheToes()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0f);
            Transform foot = scene.Bone(HumanBodyBones.LeftFoot);
            // An extra toe under the foot, added to the toe list, must end with the same local
            // rotation as LeftToes.
            Transform extraToe = new GameObject("LeftToe2").transform;
            extraToe.parent = foot;
            scene.footPlacement.legList[0].toeList.Add(extraToe);
            scene.footPlacement.processHeelAngle = true;
            scene.footPlacement.angle = 35f;
            scene.footPlacement.platformHeight = 0.02f;
            scene.Start();

            scene.PlayFrames(1);

            //cos(90 - 35) of the foot length (foot to toes) plus the platform height
            float lift = Mathf.Cos(55f * Mathf.Deg2Rad) * scene.footPlacement.legList[0].footLength + 0.02f;
            // The lift is the foot length times cos 55°, plus 0.02. With the 0.1389 foot length
            // measured in SetupTests, that is about 0.0797 + 0.02 = 0.0997, added to both hips and
            // foot.
            Assert.Equal(0.95f + lift, scene.Bone(HumanBodyBones.Hips).position.y, 0.002f);
            Assert.Equal(0.1f + lift, foot.position.y, 0.002f);
            // The foot pitches the full 35 degrees while the toes bend back to lie flat along
            // forward.
            Assert.Equal(35f, Vector3.Angle(foot.forward, Vector3.forward), 0.1f);
            Transform toes = scene.Bone(HumanBodyBones.LeftToes);
            Assert.Equal(0f, Vector3.Angle(toes.forward, Vector3.forward), 0.1f);
            Assert.Equal(0f, Quaternion.Angle(extraToe.localRotation, toes.localRotation), 0.01f);
        }

        [Fact]
        public void DebugTargetPlacementObjectsStandAtTheTargets()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            scene.footPlacement.debugTargetPlacement = true;
            scene.Start();

            scene.PlayFrames(1);

            // The debug objects are found by name and must stand within 0.1 mm of each leg's
            // target.
            Assert.Equal(0f, Vector3.Distance(GameObject.Find("DebugLeftFootPlacement").transform.position, scene.footPlacement.legList[0].targetPosition), 0.0001f);
            Assert.Equal(0f, Vector3.Distance(GameObject.Find("DebugRightFootPlacement").transform.position, scene.footPlacement.legList[1].targetPosition), 0.0001f);
            Assert.Equal(0.2f, scene.footPlacement.legList[0].targetPosition.y, 0.001f);
        }

        [Fact]
        public void WeightIsNotSupported()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);

            // Foot placement supports neither GetWeight nor SetWeight; both throw
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => scene.footPlacement.GetWeight());
            Assert.Throws<NotSupportedException>(() => scene.footPlacement.SetWeight(0.5f));
        }
    }
}
