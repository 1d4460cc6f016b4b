/*
 * Tests the setup helpers the controllers offer and the text that CheckParameters returns. A fresh
 * example scene is built for each test. Adding and removing bones and eye bones, initializing the
 * head bones twice, the default legs with their foot, leg and toe bones, foot length, and each
 * setup message are checked against that scene or against characters built beside it.
 */
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// The helpers that the editor calls to set the controllers up, and their setup checks.
    /// </summary>
    public class SetupTests : SceneTest
    {
        private readonly ExampleScene scene;

        public SetupTests()
        {
            scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
        }

        [Fact]
        public void AddBoneAddsTheHumanoidParentOfTheLastBone()
        {
            AnyIKProcessingParameters parameters = scene.chain.anyIKProcessingParameters;

            // The chain ends at RightUpperArm, so AddBone appends RightShoulder, whose minimum
            // limit from the template is (0,-15,-15).
            BoneData shoulder = parameters.AddBone();

            Assert.Equal(new[] { HumanBodyBones.RightHand, HumanBodyBones.RightLowerArm, HumanBodyBones.RightUpperArm, HumanBodyBones.RightShoulder },
                parameters.boneList.ConvertAll(bone => bone.humanoidBone));
            Assert.Equal(new Vector3(0, -15, -15), shoulder.minVector);
            // RemoveBone removes by instance and RemoveBoneAt by index; index 0 is the hand,
            // leaving the lower and upper arm.
            parameters.RemoveBone(shoulder);
            parameters.RemoveBoneAt(0);
            Assert.Equal(new[] { HumanBodyBones.RightLowerArm, HumanBodyBones.RightUpperArm }, parameters.boneList.ConvertAll(bone => bone.humanoidBone));

            // On the chain's parameters, the first AddEyeBone gives LeftEye and the second
            // RightEye.
            Assert.Equal(HumanBodyBones.LeftEye, parameters.AddEyeBone().humanoidBone);
            BoneData rightEye = parameters.AddEyeBone();
            Assert.Equal(HumanBodyBones.RightEye, rightEye.humanoidBone);
            parameters.RemoveEyeBone(rightEye);
            parameters.RemoveEyeBoneAt(0);
            Assert.Empty(parameters.eyeBoneList);
        }

        [Fact]
        public void HeadAndEyeBonesAreInitializedOnce()
        {
            AnyIKProcessingParameters parameters = scene.headLook.anyIKProcessingParameters;
            Assert.Equal(new[] { HumanBodyBones.Head }, parameters.boneList.ConvertAll(bone => bone.humanoidBone));
            Assert.Equal(new[] { HumanBodyBones.LeftEye, HumanBodyBones.RightEye }, parameters.eyeBoneList.ConvertAll(bone => bone.humanoidBone));

            // Calling both initializers again leaves one head bone and two eye bones, with no
            // duplicates.
            scene.headLook.InitializeHeadBones();
            scene.headLook.InitializeEyeBones();

            Assert.Single(parameters.boneList);
            Assert.Equal(2, parameters.eyeBoneList.Count);
        }

        [Fact]
        public void DefaultLegsHoldFootLowerAndUpperLegWithToes()
        {
            Assert.Equal(2, scene.footPlacement.legList.Count);
            foreach (LegData leg in scene.footPlacement.legList)
            {
                // legList[0] is the left leg and legList[1] the right.
                string side = leg == scene.footPlacement.legList[0] ? "Left" : "Right";
                Assert.Equal(side + "Leg", leg.name);
                Assert.Equal(new[] { side + "Foot", side + "LowerLeg", side + "UpperLeg" },
                    leg.anyIKProcessingParameters.boneList.ConvertAll(bone => bone.humanoidBone.ToString()));
                // The foot bone is the same instance as the first bone in the leg's chain, and
                // none of its axes are limited.
                Assert.Same(leg.footBone, leg.anyIKProcessingParameters.boneList[0]);
                Assert.False(leg.footBone.applyLimitX || leg.footBone.applyLimitY || leg.footBone.applyLimitZ);
                Assert.Equal(side + "Toes", leg.toeBone.humanoidBone.ToString());
                // The toe list starts out holding only the toe bone's transform.
                Assert.Equal(new[] { leg.toeBone.GetBoneTransform() }, leg.toeList);
            }
        }

        [Fact]
        public void DefaultLegsFindTheRightToesOnARigWithoutLeftToes()
        {
            GameObject character = ExampleScene.BuildCharacter("No Left Toes", new Vector3(3, 0, 0), "");
            Animator animator = character.GetComponent<Animator>();
            // LeftToes is destroyed before foot placement is added, so the left toe list ends up
            // empty while the right still finds RightToes.
            Object.Destroy(animator.GetBoneTransform(HumanBodyBones.LeftToes).gameObject);
            ExampleScene.AddCoordinator(character);

            AnyIKFootPlacementController footPlacement = ExampleScene.AddFootPlacement(character);

            Assert.Empty(footPlacement.legList[0].toeList);
            Assert.Equal(new[] { animator.GetBoneTransform(HumanBodyBones.RightToes) }, footPlacement.legList[1].toeList);
        }

        [Fact]
        public void FootLengthReachesTheToesOrDefaults()
        {
            LegData leg = scene.footPlacement.legList[0];

            // On this rig the foot length measured to the toes is 0.1389; with no toe bone it
            // falls back to 0.14.
            scene.footPlacement.ResetFootLength(leg);
            Assert.Equal(0.1389f, leg.footLength, 0.0001f);

            leg.toeBone = null;
            scene.footPlacement.ResetFootLength(leg);
            Assert.Equal(0.14f, leg.footLength);
        }

        [Fact]
        public void CheckParametersNamesWhatIsMissing()
        {
            // Complete setups report an empty string from all three controllers.
            Assert.Equal("", scene.chain.CheckParameters());
            Assert.Equal("", scene.headLook.CheckParameters());
            Assert.Equal("", scene.footPlacement.CheckParameters());

            AnyIKProcessingParameters chainParameters = scene.chain.anyIKProcessingParameters;
            scene.chain.target = null;
            // Five is below the six iterations the message requires.
            chainParameters.maxIKIterationCount = 5;
            // -1 is not a defined HumanBodyBones value, so slot 1 is reported as undefined.
            chainParameters.boneList[1].humanoidBone = (HumanBodyBones)(-1);
            string chainErrors = scene.chain.CheckParameters();
            Assert.Contains("There is no IK target", chainErrors);
            Assert.Contains("Less then 6 iterations", chainErrors);
            Assert.Contains("Bone in slot 1 is undefined!", chainErrors);
            // Removing slot 1 twice leaves only the hand, one bone short of the required two.
            chainParameters.RemoveBoneAt(1);
            chainParameters.RemoveBoneAt(1);
            Assert.Contains("At least two bones are required", scene.chain.CheckParameters());

            scene.footPlacement.legList[0].anyIKProcessingParameters.boneList[1].humanoidBone = (HumanBodyBones)(-1);
            // The leg message names both the leg index and the slot, with a newline on either
            // side.
            Assert.Equal("\nBone in leg 0 slot 1 is undefined! IK chain will not be processed properly!\n", scene.footPlacement.CheckParameters());
            scene.footPlacement.legList.Clear();
            Assert.Contains("Leg list is empty", scene.footPlacement.CheckParameters());

            // An object without an Animator makes both head look and chain report that none was
            // found.
            GameObject withoutAnimator = new GameObject("Without Animator");
            ExampleScene.AddCoordinator(withoutAnimator);
            AnyIKHeadLookController headLook = withoutAnimator.AddComponent<AnyIKHeadLookController>();
            headLook.InitializeParameters();
            Assert.Contains("No animator component found", headLook.CheckParameters());
            AnyIKChainController chain = withoutAnimator.AddComponent<AnyIKChainController>();
            chain.InitializeParameters();
            Assert.Contains("No animator component found", chain.CheckParameters());
        }
    }
}
