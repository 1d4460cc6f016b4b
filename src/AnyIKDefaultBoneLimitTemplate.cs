using UnityEngine;

namespace AnyIKLibrary
{
    /// <summary>
    /// Template for any humanoid character. 
    /// Initializes min max values for every humanoid bone.
    /// </summary>
    public class AnyIKDefaultBoneLimitTemplate : BaseBoneLimitTemplate
    {
        /// <summary>
        /// Initilaizes min and max vectors by default. 
        /// </summary>
        public AnyIKDefaultBoneLimitTemplate()
        {
            // Entry i holds the lower limits for the bone whose HumanBodyBones value is i, so the
            // order must follow the enum's numeric order exactly. A row inserted or dropped shifts
            // every later bone onto the wrong limits without any error. There are 55 rows, indices
            // 0 to 54.
            minVector = new Vector3[] {
                new Vector3(0f, 0f, 0f), //Hips,
                new Vector3(-60, -60, -90), //LeftUpperLeg,
                new Vector3(-60, -60, -90), //RightUpperLeg,
                new Vector3(0, -10, -80), //LeftLowerLeg,
                new Vector3(0, -10, -80), //RightLowerLeg,
                new Vector3(0, -30, -50), //LeftFoot,
                new Vector3(0, -30, -50), //RightFoot,
                new Vector3(-40, -40, -40), //Spine,
                new Vector3(-40, -40, -40), //Chest,
                new Vector3(-40, -40, -40), //Neck,
                new Vector3(-40, -40, -40), //Head,
                new Vector3(0, -15, -15), //LeftShoulder,
                new Vector3(0, -15, -15), //RightShoulder,
                new Vector3(-90, -100, -60), //LeftUpperArm,
                new Vector3(-90, -100, -60), //RightUpperArm,
                new Vector3(-90, 0, -80), //LeftLowerArm,
                new Vector3(-90, 0, -80), //RightLowerArm,
                new Vector3(0, -40, -80), //LeftHand,
                new Vector3(0, -40, -80), //RightHand,
                new Vector3(0, 0, -50), //LeftToes,
                new Vector3(0, 0, -50), //RightToes,
                new Vector3(0, -20, -10), //LeftEye,
                new Vector3(0, -20, -10), //RightEye,
                new Vector3(0, -10, -10), //Jaw,
                new Vector3(0, -25, -20), //LeftThumbProximal,
                new Vector3(0, 0, -40), //LeftThumbIntermediate,
                new Vector3(0, 0, -40), //LeftThumbDistal,
                new Vector3(0, -20, -50), //LeftIndexProximal,
                new Vector3(0, 0, -45), //LeftIndexIntermediate,
                new Vector3(0, 0, -45), //LeftIndexDistal,
                new Vector3(0, -7.5f, -50), //LeftMiddleProximal,
                new Vector3(0, 0, -45), //LeftMiddleIntermediate,
                new Vector3(0, 0, -45), //LeftMiddleDistal,
                new Vector3(0, -7.5f, -50), //LeftRingProximal,
                new Vector3(0, 0, -45), //LeftRingIntermediate,
                new Vector3(0, 0, -45), //LeftRingDistal,
                new Vector3(0, -20, -50), //LeftLittleProximal,
                new Vector3(0, 0, -45), //LeftLittleIntermediate,
                new Vector3(0, 0, -45), //LeftLittleDistal,
                new Vector3(0, -25, -20), //RightThumbProximal,
                new Vector3(0, 0, -40), //RightThumbIntermediate,
                new Vector3(0, 0, -40), //RightThumbDistal,
                new Vector3(0, -20, -50), //RightIndexProximal,
                new Vector3(0, 0, -45), //RightIndexIntermediate,
                new Vector3(0, 0, -45), //RightIndexDistal,
                new Vector3(0, -7.5f, -50), //RightMiddleProximal,
                new Vector3(0, 0, -45), //RightMiddleIntermediate,
                new Vector3(0, 0, -45), //RightMiddleDistal,
                new Vector3(0, -7.5f, -50), //RightRingProximal,
                new Vector3(0, 0, -45), //RightRingIntermediate,
                new Vector3(0, 0, -45), //RightRingDistal,
                new Vector3(0, -20, -50), //RightLittleProximal,
                new Vector3(0, 0, -45), //RightLittleIntermediate,
                new Vector3(0, 0, -45), //RightLittleDistal,
                new Vector3(0f, 0f, 0f), //LastBone
            };

            // This array must have the same length and order as minVector, since both are read
            // with the same index. In every row each axis is no lower than the matching axis in
            // minVector.
            maxVector = new Vector3[] {
                new Vector3(0f, 0f, 0f), //Hips,
                new Vector3(60, 60, 50), //LeftUpperLeg,
                new Vector3(60, 60, 50), //RightUpperLeg,
                new Vector3(0, 10, 80), //LeftLowerLeg,
                new Vector3(0, 10, 80), //RightLowerLeg,
                new Vector3(0, 30, 50), //LeftFoot,
                new Vector3(0, 30, 50), //RightFoot,
                new Vector3(40, 40, 40), //Spine,
                new Vector3(40, 40, 40), //Chest,
                new Vector3(40, 40, 40), //Neck,
                new Vector3(40, 40, 40), //Head,
                new Vector3(0, 15, 30), //LeftShoulder,
                new Vector3(0, 15, 30), //RightShoulder,
                new Vector3(90, 100, 100), //LeftUpperArm,
                new Vector3(90, 100, 100), //RightUpperArm,
                new Vector3(90, 0, 80), //LeftLowerArm,
                new Vector3(90, 0, 80), //RightLowerArm,
                new Vector3(0, 40, 80), //LeftHand,
                new Vector3(0, 40, 80), //RightHand,
                new Vector3(0, 0, 50), //LeftToes,
                new Vector3(0, 0, 50), //RightToes,
                new Vector3(0, 20, 15), //LeftEye,
                new Vector3(0, 20, 15), //RightEye,
                new Vector3(0, 10, 10), //Jaw,
                new Vector3(0, 25, 20), //LeftThumbProximal,
                new Vector3(0, 0, 35), //LeftThumbIntermediate,
                new Vector3(0, 0, 35), //LeftThumbDistal,
                new Vector3(0, 20, 50), //LeftIndexProximal,
                new Vector3(0, 0, 45), //LeftIndexIntermediate,
                new Vector3(0, 0, 45), //LeftIndexDistal,
                new Vector3(0, 7.5f, 50), //LeftMiddleProximal,
                new Vector3(0, 0, 45), //LeftMiddleIntermediate,
                new Vector3(0, 0, 45), //LeftMiddleDistal,
                new Vector3(0, 7.5f, 50), //LeftRingProximal,
                new Vector3(0, 0, 45), //LeftRingIntermediate,
                new Vector3(0, 0, 45), //LeftRingDistal,
                new Vector3(0, 20, 50), //LeftLittleProximal,
                new Vector3(0, 0, 45), //LeftLittleIntermediate,
                new Vector3(0, 0, 45), //LeftLittleDistal,
                new Vector3(0, 25, 20), //RightThumbProximal,
                new Vector3(0, 0, 35), //RightThumbIntermediate,
                new Vector3(0, 0, 35), //RightThumbDistal,
                new Vector3(0, 20, 50), //RightIndexProximal,
                new Vector3(0, 0, 45), //RightIndexIntermediate,
                new Vector3(0, 0, 45), //RightIndexDistal,
                new Vector3(0, 7.5f, 50), //RightMiddleProximal,
                new Vector3(0, 0, 45), //RightMiddleIntermediate,
                new Vector3(0, 0, 45), //RightMiddleDistal,
                new Vector3(0, 7.5f, 50), //RightRingProximal,
                new Vector3(0, 0, 45), //RightRingIntermediate,
                new Vector3(0, 0, 45), //RightRingDistal,
                new Vector3(0, 20, 50), //RightLittleProximal,
                new Vector3(0, 0, 45), //RightLittleIntermediate,
                new Vector3(0, 0, 45), //RightLittleDistal,
                new Vector3(0f, 0f, 0f), //LastBone
            };
        }

        /// <summary>
        /// <see cref="BaseBoneLimitTemplate.GetMinVectorForHumanBone"/>
        /// </summary>
        public override Vector3 GetMinVectorForHumanBone(HumanBodyBones humanBone)
        {
            // The enum value is used directly as the array index with no bounds check. Any bone
            // value below 0 or above 54 throws IndexOutOfRangeException.
            return minVector[(int)humanBone];
        }

        /// <summary>
        /// <see cref="BaseBoneLimitTemplate.GetMaxVectorForHumanBone"/>
        /// </summary>
        public override Vector3 GetMaxVectorForHumanBone(HumanBodyBones humanBone)
        {
            // This uses the same index as GetMinVectorForHumanBone, so the min and max returned
            // for one bone always come from the same row.
            return maxVector[(int)humanBone];
        }
    }
}
