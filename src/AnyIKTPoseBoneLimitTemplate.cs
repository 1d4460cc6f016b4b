using UnityEngine;

namespace AnyIKLibrary {
    /// <summary>
    /// Both arrays are indexed by (int)HumanBodyBones. Entry order must follow that enum exactly,
    /// and both arrays must keep the same length and order.
    /// </summary>
    public class AnyIKTPoseBoneLimitTemplate : BaseBoneLimitTemplate {

        public AnyIKTPoseBoneLimitTemplate() {


            // There are 55 entries, indices 0 to 54. A bone whose enum value is 55 or above throws
            // IndexOutOfRangeException in the getters below. Each entry is a per-axis lower bound,
            // given as x, y, z.
            minVector = new Vector3[]{
                new Vector3(0, 0, 0),//HumanBodyBones.Hips

                new Vector3(-80, -80, -80),//HumanBodyBones.LeftUpperLeg
                new Vector3(-80, -100, -80),//HumanBodyBones.RightUpperLeg
                new Vector3(0, -90, 0),//HumanBodyBones.LeftLowerLeg
                new Vector3(0, -90, 0),//HumanBodyBones.RightLowerLeg

                new Vector3(0, -30, -50),//HumanBodyBones.LeftFoot
                new Vector3(0, -30, -50),//HumanBodyBones.RightFoot
                new Vector3(-40, -40, -40),//HumanBodyBones.Spine
                new Vector3(-40, -40, -40),//HumanBodyBones.Chest

                new Vector3(-40, -40, -40),//HumanBodyBones.Neck
                new Vector3(-40, -40, -40),//HumanBodyBones.Head
                new Vector3(0, -15, -15),//HumanBodyBones.LeftShoulder
                new Vector3(0, -15, -15),//HumanBodyBones.RightShoulder

                new Vector3(-90, -100, -60),//HumanBodyBones.LeftUpperArm
                new Vector3(-90, -100, -60),//HumanBodyBones.RightUpperArm
                new Vector3(-30, -80, 0),//HumanBodyBones.LeftLowerArm
                new Vector3(-30, -80, 0),//HumanBodyBones.RightLowerArm

                new Vector3(-40, 0, -80),//HumanBodyBones.LeftHand
                new Vector3(-40, 0, -80),//HumanBodyBones.RightHand
                new Vector3(0, 0, -50),//HumanBodyBones.LeftToes
                new Vector3(0, 0, -50),//HumanBodyBones.RightToes

                new Vector3(0, -20, -10),//HumanBodyBones.LeftEye
                new Vector3(0, -20, -10),//HumanBodyBones.RightEye
                new Vector3(0, -10, -10),//HumanBodyBones.Jaw
                new Vector3(0, -25, -20),//Left Thumb 1
                new Vector3(0, 0, -40),//Left Thumb 2
                new Vector3(0, 0, -40),//Left Thumb 3
                new Vector3(0, -20, -50),//Left Index 1
                new Vector3(0, 0, -45),//Left Index 2
                new Vector3(0, 0, -45),//Left Index 3
                new Vector3(0, -7.5f, -50),//Left Middle 1
                new Vector3(0, 0, -45),//Left Middle 2
                new Vector3(0, 0, -45),//Left Middle 3
                new Vector3(0, -7.5f, -50),//Left Ring 1
                new Vector3(0, 0, -45),//Left Ring 2
                new Vector3(0, 0, -45),//Left Ring 3
                new Vector3(0, -20, -50),//Left Little 1
                new Vector3(0, 0, -45),//Left Little 2
                new Vector3(0, 0, -45),//Left Little 3
                new Vector3(0, -25, -20),//Right Thumb 1
                new Vector3(0, 0, -40),//Right Thumb 2
                new Vector3(0, 0, -40),//Right Thumb 3
                new Vector3(0, -20, -50),//Right Index 1
                new Vector3(0, 0, -45),//Right Index 2
                new Vector3(0, 0, -45),//Right Index 3
                new Vector3(0, -7.5f, -50),//Right Middle 1
                new Vector3(0, 0, -45),//Right Middle 2
                new Vector3(0, 0, -45),//Right Middle 3
                new Vector3(0, -7.5f, -50),//Right Ring 1
                new Vector3(0, 0, -45),//Right Ring 2
                new Vector3(0, 0, -45),//Right Ring 3
                new Vector3(0, -20, -50),//Right Little 1
                new Vector3(0, 0, -45),//Right Little 2
                new Vector3(0, 0, -45),//Right Little 3

                new Vector3(0, 0, 0),//Last Bone
            };


            // These are the matching upper bounds. Every component here is at or above the same
            // component in minVector. Where both are 0, as for Hips and the lower legs' z, that
            // axis gets no range. Left and right upper legs are mirrored on y: left is -80 to 100
            // and right is -100 to 80. The upper arms span 180 on x, from -90 to 90. Finger
            // segments 2 and 3 may move only on z.
            maxVector = new Vector3[]{
                new Vector3(0, 0, 0),//HumanBodyBones.Hips

                new Vector3(80, 100, 80),//HumanBodyBones.LeftUpperLeg
                new Vector3(80, 80, 80),//HumanBodyBones.RightUpperLeg
                new Vector3(170, 90, 00),//HumanBodyBones.LeftLowerLeg
                new Vector3(170, 90, 00),//HumanBodyBones.RightLowerLeg

                new Vector3(0, 30, 50),//HumanBodyBones.LeftFoot
                new Vector3(0, 30, 50),//HumanBodyBones.RightFoot
                new Vector3(40, 40, 40),//HumanBodyBones.Spine
                new Vector3(40, 40, 40),//HumanBodyBones.Chest

                new Vector3(40, 40, 40),//HumanBodyBones.Neck
                new Vector3(40, 40, 40),//HumanBodyBones.Head
                new Vector3(0, 15, 30),//HumanBodyBones.LeftShoulder
                new Vector3(0, 15, 30),//HumanBodyBones.RightShoulder

                new Vector3(90, 90, 0),//HumanBodyBones.LeftUpperArm
                new Vector3(90, 90, 0),//HumanBodyBones.RightUpperArm
                new Vector3(90, 80, 0),//HumanBodyBones.LeftLowerArm
                new Vector3(90, 80, 0),//HumanBodyBones.RightLowerArm

                new Vector3(40, 0, 80),//HumanBodyBones.LeftHand
                new Vector3(40, 0, 80),//HumanBodyBones.RightHand
                new Vector3(0, 0, 50),//HumanBodyBones.LeftToes
                new Vector3(0, 0, 50),//HumanBodyBones.RightToes

                new Vector3(0, 20, 15),//HumanBodyBones.LeftEye
                new Vector3(0, 20, 15),//HumanBodyBones.RightEye
                new Vector3(0, 10, 10),//HumanBodyBones.Jaw
                new Vector3(0, 25, 20),//Left Thumb 1
                new Vector3(0, 0, 35),//Left Thumb 2
                new Vector3(0, 0, 35),//Left Thumb 3
                new Vector3(0, 20, 50),//Left Index 1
                new Vector3(0, 0, 45),//Left Index 2
                new Vector3(0, 0, 45),//Left Index 3
                new Vector3(0, 7.5f, 50),//Left Middle 1
                new Vector3(0, 0, 45),//Left Middle 2
                new Vector3(0, 0, 45),//Left Middle 3
                new Vector3(0, 7.5f, 50),//Left Ring 1
                new Vector3(0, 0, 45),//Left Ring 2
                new Vector3(0, 0, 45),//Left Ring 3
                new Vector3(0, 20, 50),//Left Little 1
                new Vector3(0, 0, 45),//Left Little 2
                new Vector3(0, 0, 45),//Left Little 3
                new Vector3(0, 25, 20),//Right Thumb 1
                new Vector3(0, 0, 35),//Right Thumb 2
                new Vector3(0, 0, 35),//Right Thumb 3
                new Vector3(0, 20, 50),//Right Index 1
                new Vector3(0, 0, 45),//Right Index 2
                new Vector3(0, 0, 45),//Right Index 3
                new Vector3(0, 7.5f, 50),//Right Middle 1
                new Vector3(0, 0, 45),//Right Middle 2
                new Vector3(0, 0, 45),//Right Middle 3
                new Vector3(0, 7.5f, 50),//Right Ring 1
                new Vector3(0, 0, 45),//Right Ring 2
                new Vector3(0, 0, 45),//Right Ring 3
                new Vector3(0, 20, 50),//Right Little 1
                new Vector3(0, 0, 45),//Right Little 2
                new Vector3(0, 0, 45),//Right Little 3

                new Vector3(0, 0, 0),//Last Bone
            };
        }


        /// <summary>
        /// No bounds check is made. The cast enum value is used directly as the array index.
        /// </summary>
        public override Vector3 GetMinVectorForHumanBone(HumanBodyBones humanBone) {
            return minVector[(int)humanBone];
        }

        /// <summary>
        /// This reads the same index as GetMinVectorForHumanBone, so the two arrays must stay
        /// aligned.
        /// </summary>
        public override Vector3 GetMaxVectorForHumanBone(HumanBodyBones humanBone) {
            return maxVector[(int)humanBone];
        }

    }
}
