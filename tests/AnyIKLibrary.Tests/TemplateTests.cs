/*
 * Tests how the coordinator picks bone limit and bone structure templates, and how they reach the
 * clamp. An index picks a template, while index 0 picks one by its full type name, and a bad name
 * falls back to index 1 and logs the name. Structure templates fill 55 initial local rotations and
 * the head's forward factor. The clamp works relative to those rotations, or to the pose at Start
 * when useSceneStartRotations is set.
 */
using System;
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// Bone limit and bone structure templates, chosen on the coordinator, and the clamp they feed.
    /// </summary>
    public class TemplateTests : SceneTest
    {
        private readonly ExampleScene scene;

        public TemplateTests()
        {
            scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
        }

        /// <summary>
        /// Indexes 1 to 3 pick a template directly; index 0 uses the full type name given instead.
        /// </summary>
        [Theory]
        [InlineData(1, "", typeof(UnityDefaultBoneLimitTemplate))]
        [InlineData(2, "", typeof(AnyIKDefaultBoneLimitTemplate))]
        [InlineData(3, "", typeof(AnyIKTPoseBoneLimitTemplate))]
        [InlineData(0, "AnyIKLibrary.AnyIKTPoseBoneLimitTemplate", typeof(AnyIKTPoseBoneLimitTemplate))]
        public void LimitTemplateGivesTheBonesTheirLimits(int index, string name, Type expected)
        {
            scene.coordinator.boneLimitTemplateName = name;
            scene.coordinator.SetBoneLimitTemplate(index);
            // The limits are reset after the switch, so the bones read the newly chosen template.
            scene.chain.ResetAllRotationLimits();

            Assert.IsType(expected, scene.coordinator.boneLimitTemplate);
            BoneData lowerArm = scene.chain.anyIKProcessingParameters.boneList[1];
            Assert.Equal(scene.coordinator.boneLimitTemplate.GetMinVectorForHumanBone(HumanBodyBones.RightLowerArm), lowerArm.minVector);
            Assert.Equal(scene.coordinator.boneLimitTemplate.GetMaxVectorForHumanBone(HumanBodyBones.RightLowerArm), lowerArm.maxVector);
        }

        [Theory]
        [InlineData(1, "", typeof(DefaultBoneStructureTemplate))]
        [InlineData(2, "", typeof(MCSBoneStructureTemplate))]
        [InlineData(3, "", typeof(MakehumanBoneStructureTemplate))]
        [InlineData(4, "", typeof(RobotKyleBoneStructureTemplate))]
        [InlineData(5, "", typeof(ICloneG6BoneStructureTemplate))]
        [InlineData(6, "", typeof(UMABoneStructureTemplate))]
        [InlineData(7, "", typeof(MixamoBoneStructureTemplate))]
        [InlineData(0, "AnyIKLibrary.UMABoneStructureTemplate", typeof(UMABoneStructureTemplate))]
        public void StructureTemplateGivesTheDefaultPose(int index, string name, Type expected)
        {
            scene.coordinator.boneStructureTemplateName = name;
            scene.coordinator.SetBoneStructureTemplate(index);
            scene.coordinator.DetectAllBoneRotations();

            Assert.IsType(expected, scene.coordinator.boneStructureTemplate);
            // Each of the 55 initial rotations must be a unit quaternion, with a squared norm of 1
            // within 0.001.
            Assert.Equal(55, scene.coordinator.initialLocalRotations.Count);
            Assert.All(scene.coordinator.initialLocalRotations, q => Assert.Equal(1f, q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w, 0.001f));
            // InitializeParameters copies the template's headForvardVectorFactor into the head's
            // headForwardVectorFactor.
            scene.headLook.InitializeParameters();
            Assert.Equal(scene.coordinator.boneStructureTemplate.headForvardVectorFactor, scene.headLook.anyIKProcessingParameters.headForwardVectorFactor);
        }

        [Fact]
        public void BadTemplateNamesFallBackToIndexOneWithTheErrorLogged()
        {
            // Both bad names are set inside LoggedDuring, so the log captures both errors.
            string log = LoggedDuring(() =>
            {
                scene.coordinator.boneLimitTemplateName = "NoSuchLimitTemplate";
                scene.coordinator.SetBoneLimitTemplate(0);
                scene.coordinator.boneStructureTemplateName = "NoSuchStructureTemplate";
                scene.coordinator.SetBoneStructureTemplate(0);
            });

            // After failing, each template falls back to index 1, which sets both the template
            // type and the choice index.
            Assert.IsType<UnityDefaultBoneLimitTemplate>(scene.coordinator.boneLimitTemplate);
            Assert.Equal(1, scene.coordinator.boneLimitTemplateChoiceIndex);
            Assert.IsType<DefaultBoneStructureTemplate>(scene.coordinator.boneStructureTemplate);
            Assert.Equal(1, scene.coordinator.boneStructureTemplateChoiceIndex);
            Assert.Contains("NoSuchLimitTemplate", log);
            Assert.Contains("NoSuchStructureTemplate", log);
        }

        [Fact]
        public void StructureTemplateAxisConversionReachesTheClamp()
        {
            BoneData lowerArm = scene.chain.anyIKProcessingParameters.boneList[1];
            scene.Start();
            //Default: the lower arm turns about X (-90..90) and not about Y (0..0)
            Assert.Equal(50f, ChainTests.AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(50, 0, 0)))).x, 0.01f);
            Assert.Equal(0f, ChainTests.AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(0, 50, 0)))).y, 0.01f);

            //MCS swaps them for the right lower arm, relative to its own default pose
            scene.coordinator.SetBoneStructureTemplate(2);
            scene.coordinator.DetectAllBoneRotations();
            Quaternion initial = scene.coordinator.GetInitialRotationsForHumanBone(HumanBodyBones.RightLowerArm);
            // The request is applied on top of the initial rotation, clamped, and then the initial
            // rotation is removed again, so the angles are read relative to the MCS default pose.
            Vector3 turnedX = ChainTests.AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(50, 0, 0)) * initial) * Quaternion.Inverse(initial));
            Vector3 turnedY = ChainTests.AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(0, 50, 0)) * initial) * Quaternion.Inverse(initial));
            Assert.Equal(0f, turnedX.x, 0.01f);
            Assert.Equal(50f, turnedY.y, 0.01f);
        }

        /// <summary>
        /// Measured from the default pose, 170 clamps to 80 and -60 passes unchanged. Measured from
        /// a start pose bent 60 degrees, the upper bound becomes 140 and the lower bound rises so
        /// that -60 clamps to -20.
        /// </summary>
        [Theory]
        [InlineData(false, 80f, -60f)] //from the template's default pose
        [InlineData(true, 140f, -20f)] //from the pose at Start, 60 degrees about Z
        public void LimitsAreMeasuredFromTheInitialOrSceneStartRotation(bool useSceneStartRotations, float clampedUp, float clampedDown)
        {
            GameObject character = ExampleScene.BuildCharacter("Bent", new Vector3(3, 0, 0), "");
            ExampleScene.AddCoordinator(character).useSceneStartRotations = useSceneStartRotations;
            AnyIKChainController chain = ExampleScene.AddRightArmChain(character, scene.target.transform);
            // The lower arm is bent before Start, so a start-pose capture records the 60 degrees
            // about Z.
            character.GetComponent<Animator>().GetBoneTransform(HumanBodyBones.RightLowerArm).localRotation = Quaternion.Euler(new Vector3(0, 0, 60));
            character.SendMessage("Start");
            BoneData lowerArm = chain.anyIKProcessingParameters.boneList[1];

            Assert.Equal(clampedUp, ChainTests.AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(0, 0, 170)))).z, 0.01f);
            Assert.Equal(clampedDown, ChainTests.AxisAngles(lowerArm.CalculateLimitedRotation(Quaternion.Euler(new Vector3(0, 0, -60)))).z, 0.01f);
        }
    }
}
