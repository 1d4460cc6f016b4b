/*
 * Exercises the chain controller in a freshly built example scene. Each test changes controller or
 * bone settings before scene.Start, plays one frame and then measures the hand, the hips or each
 * bone's local angles. The generic rig test wires a controller by hand instead of using the scene
 * builder: coordinator, controller, InitializeParameters, target, bones and limits, then Start and
 * one Update and LateUpdate pair. AxisAngles turns a local rotation into the per-axis angles that
 * the limit assertions compare against minVector and maxVector.
 */
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// The chain controller beyond reaching: target rotation, hip drop, limits, weight and generic rigs.
    /// </summary>
    public class ChainTests : SceneTest
    {
        [Fact]
        public void EndBoneTakesTheTargetRotationPlusTheOffset()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            scene.target.transform.rotation = Quaternion.Euler(new Vector3(0, -30, 40));
            AnyIKProcessingParameters parameters = scene.chain.anyIKProcessingParameters;
            parameters.chainsFirstBoneMatchesTargetRotation = true;
            parameters.chainsFirstBoneTargetRotationOffset = new Vector3(10, 0, 0);
            // Limits on the hand, bone 0, are switched off so that no clamp can alter the rotation
            // the target gives it.
            parameters.boneList[0].applyLimitX = parameters.boneList[0].applyLimitY = parameters.boneList[0].applyLimitZ = false;
            scene.Start();

            scene.PlayFrames(1);

            // The offset is multiplied on the right, so it is applied in the target's local frame;
            // the hand must match within half a degree and still reach within 2 cm.
            Quaternion expected = scene.target.transform.rotation * Quaternion.Euler(new Vector3(10, 0, 0));
            Assert.True(Quaternion.Angle(scene.Bone(HumanBodyBones.RightHand).rotation, expected) < 0.5f);
            Assert.True(scene.HandDistanceToTarget() < 0.02f);
        }

        /// <summary>
        /// At height 0.8 the target is 12 cm out of reach, so the hips drop 0.12. At 0.2 the needed
        /// drop is larger than maxOffsetChange, so the drop is capped at 0.3. At 1.3 the target is
        /// in reach, and without active foot placement nothing drops.
        /// </summary>
        [Theory]
        [InlineData(0.2f, true, 0.3f)]   //far below: capped by maxOffsetChange
        [InlineData(0.8f, true, 0.12f)]  //below the chain's reach by 12 cm
        [InlineData(0.2f, false, 0f)]    //no active foot placement controller
        [InlineData(1.3f, true, 0f)]     //in reach
        public void HipsDropToReachLowTargetsOnlyWithFootPlacement(float targetHeight, bool footPlacementEnabled, float expectedDrop)
        {
            ExampleScene scene = ExampleScene.Build(new Vector3(0.3f, targetHeight, 0.2f), 0f);
            scene.chain.adjustHipHeightToReachTarget = true;
            scene.chain.maxOffsetChange = 0.3f;
            scene.footPlacement.ikEnabled = footPlacementEnabled;
            scene.Start();
            // Read after Start and before the frame, so the difference is the drop caused by that
            // one frame.
            float hipsBefore = scene.Bone(HumanBodyBones.Hips).position.y;

            scene.PlayFrames(1);

            Assert.Equal(expectedDrop, hipsBefore - scene.Bone(HumanBodyBones.Hips).position.y, 0.002f);
        }

        [Fact]
        public void BendingPastALimitStopsAtTheLimit()
        {
            // A target this close and high would need more elbow bend than the limits allow.
            ExampleScene scene = ExampleScene.Build(new Vector3(0.25f, 1.5f, 0.1f), 0.1f);
            scene.Start();

            scene.PlayFrames(1);

            foreach (BoneData bone in scene.chain.anyIKProcessingParameters.boneList)
            {
                // AxisAngles measures each bone's local rotation the way the clamp does, and each
                // axis must sit within its limits plus 0.01 degrees of tolerance.
                Vector3 angles = AxisAngles(bone.GetBoneTransform().localRotation);
                Assert.InRange(angles.x, bone.minVector.x - 0.01f, bone.maxVector.x + 0.01f);
                Assert.InRange(angles.y, bone.minVector.y - 0.01f, bone.maxVector.y + 0.01f);
                Assert.InRange(angles.z, bone.minVector.z - 0.01f, bone.maxVector.z + 0.01f);
            }
            //The elbow would bend further: it stops at its Z limit
            Assert.Equal(80f, AxisAngles(scene.Bone(HumanBodyBones.RightLowerArm).localRotation).z, 0.01f);
            // Because the limit stops the elbow, the hand stays more than 20 cm from the target.
            Assert.True(scene.HandDistanceToTarget() > 0.2f);

            //Each axis is clamped only where its limit applies
            BoneData lowerArm = scene.chain.anyIKProcessingParameters.boneList[1];
            // With the Z limit off, a requested 170 degrees about Z comes back unchanged, where
            // the same bone stopped at 80 above.
            lowerArm.applyLimitZ = false;
            Assert.Equal(170f, AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(0, 0, 170)))).z, 0.01f);
        }

        [Fact]
        public void WeightIsClampedAndZeroStopsTheChain()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            // SetWeight clamps into 0..1, so 2 reads back as 1 and -1 reads back as 0.
            scene.chain.SetWeight(2f);
            Assert.Equal(1f, scene.chain.GetWeight());
            scene.chain.SetWeight(-1f);
            Assert.Equal(0f, scene.chain.GetWeight());
            scene.Start();
            float before = scene.HandDistanceToTarget();

            scene.PlayFrames(1);

            // At weight 0 a full frame leaves the hand distance unchanged within 0.0001.
            Assert.Equal(before, scene.HandDistanceToTarget(), 0.0001f);
        }

        [Fact]
        public void GenericRigChainOfBoneTransformsReachesItsTarget()
        {
            // The "Bone_" prefix names the bones Bone_RightHand and so on; they are found by name
            // below, since the rig is not humanoid.
            GameObject character = ExampleScene.BuildCharacter("Generic", Vector3.zero, "Bone_");
            Animator animator = character.GetComponent<Animator>();
            Transform target = new GameObject("Target").transform;
            target.position = ExampleScene.DefaultTargetPosition;
            ExampleScene.AddCoordinator(character);
            AnyIKChainController chain = character.AddComponent<AnyIKChainController>();
            // InitializeParameters runs before the target and bones are set, which is the order
            // the rest of this setup depends on.
            chain.InitializeParameters();
            chain.target = target;
            // Added hand first, then lower arm, then upper arm: the same order the humanoid chain
            // lists its bones.
            foreach (string name in new[] { "Bone_RightHand", "Bone_RightLowerArm", "Bone_RightUpperArm" })
            {
                // The bone is given its transform directly, because there is no humanoid mapping
                // to look it up through.
                BoneData bone = new BoneData(chain);
                bone.boneTransform = GameObject.Find(name).transform;
                chain.anyIKProcessingParameters.AddBone(bone);
            }
            // Limits are reset only after all three bones exist, so each one receives them; on
            // this rig each axis gets -180..180, as the assertions at the end check.
            chain.ResetAllRotationLimits();
            // SendMessage calls Start on every component of the object that defines it.
            character.SendMessage("Start");
            Transform hand = GameObject.Find("Bone_RightHand").transform;
            Assert.False(animator.isHuman);
            Assert.True(Vector3.Distance(hand.position, target.position) > 0.4f);

            // One animator update and then LateUpdate reproduce a frame's order, animation first
            // and IK after it.
            animator.Update(ExampleScene.FrameTime);
            character.SendMessage("LateUpdate");

            Assert.True(Vector3.Distance(hand.position, target.position) < 0.02f);
            //A non-humanoid rig's limits are plus and minus 180 on each axis
            Assert.Equal(new Vector3(-180, -180, -180), chain.anyIKProcessingParameters.boneList[1].minVector);
            Assert.Equal(new Vector3(180, 180, 180), chain.anyIKProcessingParameters.boneList[1].maxVector);
        }

        //Angle about each local axis, measured as BoneData's clamp measures it
        internal static Vector3 AxisAngles(Quaternion q)
        {
            // For a rotation of θ about a single axis, that component is sin(θ/2) and w is
            // cos(θ/2), so 2·atan(component/w) gives back θ. For example, Euler(0,0,170) gives
            // z=sin 85° and w=cos 85°, atan gives 85 and doubling gives 170.
            return new Vector3(2 * Mathf.Rad2Deg * Mathf.Atan(q.x / q.w), 2 * Mathf.Rad2Deg * Mathf.Atan(q.y / q.w), 2 * Mathf.Rad2Deg * Mathf.Atan(q.z / q.w));
        }
    }
}
