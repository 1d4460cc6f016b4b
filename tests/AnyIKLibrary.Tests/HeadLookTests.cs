/*
 * Tests head look targets and bone lists. The head aims at a named bone of another humanoid, or at
 * that character's root when the bone is missing. Bones the rig lacks are skipped without any log
 * output. An added Neck takes the turn that the Head's limits leave over. A target past the
 * tolerance is ignored until followTargetsThatCantBeMatched is set.
 */
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// The head look controller's targets, the neck bones it may turn and targets it cannot match.
    /// </summary>
    public class HeadLookTests : SceneTest
    {
        [Fact]
        public void LooksAtABoneOfAHumanoidTarget()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            GameObject other = ExampleScene.BuildCharacter("Other", new Vector3(0.5f, 0, 2f), "");
            Transform otherFoot = other.GetComponent<Animator>().GetBoneTransform(HumanBodyBones.LeftFoot);
            // With true and a bone, the head aims at that bone of the other character's Animator
            // instead of at its root.
            scene.headLook.SetTarget(other, true, HumanBodyBones.LeftFoot);
            scene.Start();

            scene.PlayFrames(1);

            Transform head = scene.Bone(HumanBodyBones.Head);
            Assert.True(Vector3.Angle(head.forward, otherFoot.position - head.position) < 1f);

            // Jaw is missing on the other character, so the root transform is used instead.
            scene.headLook.SetTarget(other, true, HumanBodyBones.Jaw); //a bone the target lacks: its root instead
            scene.PlayFrames(1);
            Assert.True(Vector3.Angle(head.forward, other.transform.position - head.position) < 1f);
        }

        [Fact]
        public void BonesTheRigLacksAreSkipped()
        {
            ExampleScene scene = ExampleScene.Build(new Vector3(1f, 1.6f, 0.35f), 0.1f);
            scene.Bone(HumanBodyBones.Neck).name = "NeckJoint"; //a rig without a Neck bone
            Object.Destroy(scene.Bone(HumanBodyBones.LeftEye).gameObject);
            AnyIKProcessingParameters parameters = scene.headLook.anyIKProcessingParameters;
            // AddBone appends the humanoid parent of the last bone; after Head that is Neck, which
            // this rig now lacks.
            parameters.AddBone(); //the Neck, after the Head
            scene.Start();

            // An empty log shows that the missing Neck and the destroyed left eye are skipped
            // without errors.
            Assert.Equal("", LoggedDuring(() => scene.PlayFrames(1)));
            // The head stops 30.7 degrees short, the same as with the Head alone, and the right
            // eye covers part of the remaining angle.
            Assert.Equal(30.7f, scene.HeadAngleToTarget(), 0.2f);
            Transform rightEye = scene.Bone(HumanBodyBones.RightEye);
            Assert.Equal(12.3f, Vector3.Angle(rightEye.forward, scene.target.transform.position - rightEye.position), 0.1f); //the eye turns on past the head

            // The missing bone is put first in the list, and this order must also run silently.
            parameters.boneList.Reverse(); //the missing Neck first
            Assert.Equal("", LoggedDuring(() => scene.PlayFrames(1)));
        }

        [Fact]
        public void NeckBoneListedTakesWhatTheHeadsLimitsLeave()
        {
            ExampleScene headOnly = ExampleScene.Build(new Vector3(1f, 1.6f, 0.35f), 0.1f);
            headOnly.Start();
            Assert.True(headOnly.HeadAngleToTarget() > 70f);
            headOnly.PlayFrames(1);
            Assert.Equal(30.7f, headOnly.HeadAngleToTarget(), 0.2f);

            ExampleScene withNeck = ExampleScene.Build(new Vector3(1f, 1.6f, 0.35f), 0.1f);
            BoneData neck = new BoneData(withNeck.headLook);
            neck.humanoidBone = HumanBodyBones.Neck;
            // The neck gets its limits from the template before it is appended after the Head.
            neck.ResetRotationLimits();
            withNeck.headLook.anyIKProcessingParameters.AddBone(neck);
            withNeck.Start();
            withNeck.PlayFrames(1);
            // The Head alone stops at 30.7 degrees; with the neck adding its range, the head comes
            // within 1 degree.
            Assert.True(withNeck.HeadAngleToTarget() < 1f);
        }

        [Fact]
        public void TargetPastTheToleranceFadesOutUnlessFollowed()
        {
            // The target is behind the character, past the tolerance, so one frame leaves the head
            // where it was.
            ExampleScene scene = ExampleScene.Build(new Vector3(0.5f, 1.6f, -1f), 0.1f);
            scene.Start();
            float before = scene.HeadAngleToTarget();

            scene.PlayFrames(1);
            Assert.Equal(before, scene.HeadAngleToTarget(), 0.01f);

            // Once set, the head turns toward the target anyway, coming more than 30 degrees
            // closer.
            scene.headLook.anyIKProcessingParameters.followTargetsThatCantBeMatched = true;
            scene.PlayFrames(1);
            Assert.True(before - scene.HeadAngleToTarget() > 30f);
        }
    }
}
