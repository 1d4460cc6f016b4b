using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// BoneData's static rules that the processors and the hip drop rest on.
    /// </summary>
    public class BoneDataRulesTests : SceneTest
    {
        [Fact]
        public void CleanRotationBringsEachAxisIntoPlusMinus180()
        {
            Assert.Equal(new Vector3(-170, 170, 0), BoneData.CleanRotation(new Vector3(190, -190, 360)));
            Assert.Equal(new Vector3(180, -180, 45), BoneData.CleanRotation(new Vector3(180, -180, 45)));
        }

        [Fact]
        public void IdentityAndNormalization()
        {
            Assert.True(BoneData.IsIdentity(Quaternion.identity));
            Assert.False(BoneData.IsIdentity(Quaternion.Euler(new Vector3(0, 1, 0))));

            Quaternion normalized = BoneData.NormalizeQuaternion(new Quaternion(1, 1, 1, 1));
            Assert.Equal(new Quaternion(0.5f, 0.5f, 0.5f, 0.5f), normalized);
        }

        [Fact]
        public void ChainLengthSumsTheBonesUpToTheListsLength()
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            var boneList = scene.chain.anyIKProcessingParameters.boneList;

            Assert.Equal(0f, BoneData.FindChainLength(boneList, 1));
            Assert.Equal(0.25f, BoneData.FindChainLength(boneList, 2), 0.0001f);
            Assert.Equal(0.53f, BoneData.FindChainLength(boneList, 3), 0.0001f);
            Assert.Equal(0.53f, BoneData.FindChainLength(boneList, 9), 0.0001f);
            //A chain of one bone has no reach to adjust
            Assert.Equal(0f, BoneData.CalculateVerticalHipAdjustmentForReach(boneList, 1, new Vector3(0.3f, 0.5f, 0.2f), true));
        }

        [Theory]
        [InlineData(0.3f, 1.6f, 0.2f, true, 0f)]         //above the chain's root
        [InlineData(0.3f, 1.0f, 0.2f, true, 0f)]         //below, in reach
        [InlineData(0.3f, 0.5f, 0.2f, true, -0.42f)]     //below out of reach, close
        [InlineData(1.5f, 0.5f, 0.2f, true, -0.026f)]    //far, softened for close targets only
        [InlineData(1.5f, 0.5f, 0.2f, false, -0.42f)]    //far, not softened
        public void HipAdjustmentForReach(float x, float y, float z, bool adjustHipsForCloseTargetsOnly, float expected)
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            var boneList = scene.chain.anyIKProcessingParameters.boneList;

            Assert.Equal(expected, BoneData.CalculateVerticalHipAdjustmentForReach(boneList, 3, new Vector3(x, y, z), adjustHipsForCloseTargetsOnly), 0.001f);
        }
    }
}
