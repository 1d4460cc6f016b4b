/*
 * Runs the example scene's three controllers over one to three frames. The chain brings the right
 * hand to the target, head look turns the head toward it, and foot placement lifts the left foot
 * onto the step while the right foot stays at 0.1.
 */
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// Reach, look at and foot placement, in the example's scene.
    /// </summary>
    public class ExampleSceneTests : SceneTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, and the SceneTest constructor runs first, so
        /// each test gets a newly built scene in an emptied world.
        /// </summary>
        private readonly ExampleScene scene;

        public ExampleSceneTests()
        {
            scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
        }

        [Fact]
        public void ChainBringsTheRightHandToTheTargetInOneFrame()
        {
            scene.Start();
            Assert.True(scene.HandDistanceToTarget() > 0.4f);

            scene.PlayFrames(1);

            Assert.True(scene.HandDistanceToTarget() < 0.02f);
        }

        [Fact]
        public void HeadTurnsTowardTheTarget()
        {
            scene.Start();
            Assert.True(scene.HeadAngleToTarget() > 30f);

            scene.PlayFrames(1);

            Assert.True(scene.HeadAngleToTarget() < 10f);
        }

        [Fact]
        public void LeftFootRisesOntoTheStepWhileTheRightStaysOnTheGround()
        {
            scene.Start();
            float leftBefore = scene.Bone(HumanBodyBones.LeftFoot).position.y;

            scene.PlayFrames(3);

            Assert.True(scene.Bone(HumanBodyBones.LeftFoot).position.y - leftBefore > 0.05f);
            // The right foot must stay at 0.1 within 5 mm while the left foot rises more than 5
            // cm.
            Assert.Equal(0.1f, scene.Bone(HumanBodyBones.RightFoot).position.y, 0.005f);
        }
    }
}
