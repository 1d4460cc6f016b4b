/*
 * Converts humanoid bone rotation limits into this template's per-bone axis layout and supplies a
 * hard-coded default pose. GetAxisConvertedVectorForHumanBone takes a bone's min and max limit
 * vectors and returns them as a two-element array, with components reordered and sign-flipped per
 * bone. GetDefaultPoseLocalRotations returns one local rotation per list position in a fixed
 * order, and while building that list it also sets the inherited head-forward factor. Both
 * override members of BaseBoneStructureTemplate, so callers holding the base type reach this
 * layout through virtual dispatch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AnyIKLibrary
{
	/// <summary>
	/// Holds no fields of its own. Everything it returns is computed from the arguments or from
	/// literals, apart from the inherited head-forward factor that GetDefaultPoseLocalRotations
	/// writes.
	/// </summary>
	public class UMABoneStructureTemplate : BaseBoneStructureTemplate
    {
        /// <summary>
        /// Returns a new array whose element 0 is the converted minimum and element 1 the converted
        /// maximum. Each output component is one input component, possibly negated, chosen per bone
        /// by the switch. Whenever a component is negated, the min output takes minus the max input
        /// and the max output takes minus the min input. That way a range that was ordered (min
        /// &lt;= max) stays ordered after conversion, and every case below keeps that pairing.
        /// </summary>
        public override Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone)
        {
            switch (humanBone)
            {
                // Worked example: min (-10, -20, -30) and max (10, 40, 50) give min (-10, -30,
                // -40) and max (10, 50, 20). Here y moves into z and is negated, so -max.y = -40
                // becomes the lower bound and -min.y = 20 the upper, while z moves unchanged into
                // y.
                case HumanBodyBones.LeftUpperLeg:
                    return new Vector3[] { new Vector3(minVector.x, minVector.z, -maxVector.y), new Vector3(maxVector.x, maxVector.z, -minVector.y) };
                // Right leg bones use (-x, z, y), negating only x. The same formula serves
                // RightLowerLeg, RightEye and every left finger joint from index to little.
                case HumanBodyBones.RightUpperLeg:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                // LeftLowerLeg negates both x and y, unlike LeftUpperLeg, which keeps x. LeftEye,
                // the right index-to-little fingers and the right thumb intermediate and distal
                // joints reuse this (-x, z, -y) formula.
                case HumanBodyBones.LeftLowerLeg:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightLowerLeg:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                // Feet keep x, negate z into y and move y into z. The two feet differ only in the
                // sign of that last slot, negated on the left and kept on the right.
                case HumanBodyBones.LeftFoot:
                    return new Vector3[] { new Vector3(minVector.x, -maxVector.z, -maxVector.y), new Vector3(maxVector.x, -minVector.z, -minVector.y) };
                case HumanBodyBones.RightFoot:
                    return new Vector3[] { new Vector3(minVector.x, -maxVector.z, minVector.y), new Vector3(maxVector.x, -minVector.z, maxVector.y) };

                // The four spine-to-head bones share one rule: every axis is negated in place with
                // no reordering, so each range flips to [-max, -min]. For example, x limits [-5,
                // 15] become [-15, 5].
                case HumanBodyBones.Spine:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.z, -maxVector.y), new Vector3(-minVector.x, -minVector.z, -minVector.y) };
                case HumanBodyBones.Chest:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.z, -maxVector.y), new Vector3(-minVector.x, -minVector.z, -minVector.y) };
                case HumanBodyBones.Neck:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.z, -maxVector.y), new Vector3(-minVector.x, -minVector.z, -minVector.y) };
                case HumanBodyBones.Head:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.z, -maxVector.y), new Vector3(-minVector.x, -minVector.z, -minVector.y) };

                // The shoulders are exact negatives of each other: left yields (y, -x, -z) and
                // right (-y, x, z). RightThumbProximal reuses the left-shoulder formula and
                // LeftThumbProximal the right-shoulder formula.
                case HumanBodyBones.LeftShoulder:
                    return new Vector3[] { new Vector3(minVector.y, -maxVector.x, -maxVector.z), new Vector3(maxVector.y, -minVector.x, -minVector.z) };
                case HumanBodyBones.RightShoulder:
                    return new Vector3[] { new Vector3(-maxVector.y, minVector.x, minVector.z), new Vector3(-minVector.y, maxVector.x, maxVector.z) };
                // LeftUpperArm and LeftHand negate all three axes in place, like the spine group.
                // RightUpperArm negates only y, and RightHand negates x and y but keeps z.
                case HumanBodyBones.LeftUpperArm:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.y, -maxVector.z), new Vector3(-minVector.x, -minVector.y, -minVector.z) };
                case HumanBodyBones.RightUpperArm:
                    return new Vector3[] { new Vector3(minVector.x, -maxVector.y, minVector.z), new Vector3(maxVector.x, -minVector.y, maxVector.z) };
                // Lower arms rotate the axes so that input y, z and x land in output x, y and z.
                // The right side negates all three, while the left keeps the x that lands in z.
                case HumanBodyBones.LeftLowerArm:
                    return new Vector3[] { new Vector3(-maxVector.y, -maxVector.z, minVector.x), new Vector3(-minVector.y, -minVector.z, maxVector.x) };
                case HumanBodyBones.RightLowerArm:
                    return new Vector3[] { new Vector3(-maxVector.y, -maxVector.z, -maxVector.x), new Vector3(-minVector.y, -minVector.z, -minVector.x) };
                case HumanBodyBones.LeftHand:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.y, -maxVector.z), new Vector3(-minVector.x, -minVector.y, -minVector.z) };
                case HumanBodyBones.RightHand:
                    return new Vector3[] { new Vector3(-maxVector.x, -maxVector.y, minVector.z), new Vector3(-minVector.x, -minVector.y, maxVector.z) };
                // Toes only rotate the axes to (y, z, x) with no sign change, so min still comes
                // purely from min and max from max.
                case HumanBodyBones.LeftToes:
                    return new Vector3[] { new Vector3(minVector.y, minVector.z, minVector.x), new Vector3(maxVector.y, maxVector.z, maxVector.x) };
                case HumanBodyBones.RightToes:
                    return new Vector3[] { new Vector3(minVector.y, minVector.z, minVector.x), new Vector3(maxVector.y, maxVector.z, maxVector.x) };
                case HumanBodyBones.LeftEye:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightEye:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                // Jaw uses (y, -z, x): only the z input, which lands in y, is negated and swapped.
                case HumanBodyBones.Jaw:
                    return new Vector3[] { new Vector3(minVector.y, -maxVector.z, minVector.x), new Vector3(maxVector.y, -minVector.z, maxVector.x) };

                // The left thumb proximal joint differs from its intermediate and distal joints,
                // which use (-y, z, x).
                case HumanBodyBones.LeftThumbProximal:
                    return new Vector3[] { new Vector3(-maxVector.y, minVector.x, minVector.z), new Vector3(-minVector.y, maxVector.x, maxVector.z) };
                case HumanBodyBones.LeftThumbIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.y, minVector.z, minVector.x), new Vector3(-minVector.y, maxVector.z, maxVector.x) };
                case HumanBodyBones.LeftThumbDistal:
                    return new Vector3[] { new Vector3(-maxVector.y, minVector.z, minVector.x), new Vector3(-minVector.y, maxVector.z, maxVector.x) };
                // All three joints of the left index, middle, ring and little fingers use one
                // formula, (-x, z, y), identical to the right leg bones. Each bone still has its
                // own line, so editing one line affects only that bone.
                case HumanBodyBones.LeftIndexProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftIndexIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftIndexDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftMiddleProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftMiddleIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftMiddleDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftRingProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftRingIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftRingDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftLittleProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftLittleIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };
                case HumanBodyBones.LeftLittleDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, minVector.y), new Vector3(-minVector.x, maxVector.z, maxVector.y) };

                // The right thumb proximal joint uses the left-shoulder rule (y, -x, -z). The
                // remaining right thumb joints and all right finger joints share (-x, z, -y),
                // which is the left-finger formula with y negated.
                case HumanBodyBones.RightThumbProximal:
                    return new Vector3[] { new Vector3(minVector.y, -maxVector.x, -maxVector.z), new Vector3(maxVector.y, -minVector.x, -minVector.z) };
                case HumanBodyBones.RightThumbIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightThumbDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightIndexProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightIndexIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightIndexDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightMiddleProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightMiddleIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightMiddleDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightRingProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightRingIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightRingDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightLittleProximal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightLittleIntermediate:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                case HumanBodyBones.RightLittleDistal:
                    return new Vector3[] { new Vector3(-maxVector.x, minVector.z, -maxVector.y), new Vector3(-minVector.x, maxVector.z, -minVector.y) };
                // Hips, UpperChest and any other value with no case, including integers cast
                // outside the enum's range, get the inputs back unchanged in a new array.
                default:
                    return new Vector3[] { new Vector3(minVector.x, minVector.y, minVector.z), new Vector3(maxVector.x, maxVector.y, maxVector.z) };
            }

        }

        /// <summary>
        /// Builds the default pose from 55 literal rotations, the count of HumanBodyBones values
        /// from Hips through UpperChest. The list has no keys, so position is the only link between
        /// an entry and its bone; inserting or removing an entry shifts every later one.
        /// </summary>
        public override List<Quaternion> GetDefaultPoseLocalRotations()
        {
            // A new list is created on every call, so a caller may modify the result without
            // affecting later calls.
            List<Quaternion> defaultPoseLocalRotations = new List<Quaternion>();
            // Entries 0 to 10 come before the head-forward assignment below; in HumanBodyBones
            // order, index 10 is Head.
            defaultPoseLocalRotations.Add(new Quaternion(-5.326065E-09f, 0.05525746f, -9.392808E-08f, 0.9984722f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.3066806f, -0.09100357f, 0.9474438f, 0.003973722f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.3066806f, 0.09100407f, 0.9474437f, -0.003973751f));
            defaultPoseLocalRotations.Add(new Quaternion(0.04534696f, -0.6405044f, -0.154287f, 0.7509285f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.04534667f, -0.6405045f, 0.1542873f, 0.7509283f));
            defaultPoseLocalRotations.Add(new Quaternion(0.8613077f, -0.01153457f, -0.5057815f, 0.0469158f));
            defaultPoseLocalRotations.Add(new Quaternion(0.8613077f, 0.01153464f, -0.5057814f, -0.0469161f));
            defaultPoseLocalRotations.Add(new Quaternion(-6.588511E-07f, -0.08683425f, -6.705522E-08f, 0.9962229f));
            defaultPoseLocalRotations.Add(new Quaternion(5.466493E-07f, 0.1107159f, 5.587935E-08f, 0.9938522f));
            defaultPoseLocalRotations.Add(new Quaternion(-3.408992E-07f, 0.09072293f, -9.313224E-08f, 0.9958763f));
            defaultPoseLocalRotations.Add(new Quaternion(3.259629E-08f, -0.08316045f, 8.195638E-08f, 0.9965363f));
            // This sets the inherited headForvardVectorFactor field rather than adding a list
            // entry, so the list size is unaffected. The field receives this value every time the
            // method runs, even when a caller only wants the list.
            headForvardVectorFactor = new Quaternion(-0.007591059f, -1.43195E-07f, 0f, 0.9999712f);
            // Entries resume at index 11 and run to the end with no further side effects.
            defaultPoseLocalRotations.Add(new Quaternion(0.0310666f, -0.03110518f, 0.8088764f, 0.5863331f));
            defaultPoseLocalRotations.Add(new Quaternion(0.03106642f, 0.03110521f, 0.8088745f, -0.5863357f));
            defaultPoseLocalRotations.Add(new Quaternion(0.06705125f, 0.2742374f, 0.2070643f, 0.9367083f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.067051f, 0.2742368f, -0.2070691f, 0.9367075f));
            defaultPoseLocalRotations.Add(new Quaternion(0.04166813f, 0.6741629f, -0.0335505f, 0.7366429f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.04166961f, 0.6741624f, 0.03355164f, 0.7366431f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.7127216f, 0.01514655f, 0.01775554f, 0.7010589f));
            defaultPoseLocalRotations.Add(new Quaternion(0.7127217f, 0.0151461f, -0.01775558f, 0.7010587f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.06246707f, -0.206747f, -0.02363311f, 0.9761123f));
            defaultPoseLocalRotations.Add(new Quaternion(0.06246707f, -0.206747f, 0.02363282f, 0.9761123f));
            defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, -7.105426E-15f, 1f));
            defaultPoseLocalRotations.Add(new Quaternion(-5.960463E-08f, -4.214682E-08f, -4.214683E-08f, 1f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.4174641f, 7.450579E-08f, 0.9086935f, 0f));
            defaultPoseLocalRotations.Add(new Quaternion(0.4750228f, 0.2352335f, 0.4832169f, 0.6967928f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.02712957f, -0.2278618f, -0.06047798f, 0.9714348f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.001161404f, -0.2760046f, -0.06555045f, 0.9589178f));
            defaultPoseLocalRotations.Add(new Quaternion(0.07652514f, -0.2776327f, 0.1379924f, 0.9476404f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.06812162f, -0.3364641f, 0.08350396f, 0.9355099f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.02893996f, -0.3665181f, 0.07232226f, 0.9271444f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.03840708f, -0.2703657f, 0.03771025f, 0.961252f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.05352252f, -0.3468646f, 0.005504518f, 0.9363707f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.02050733f, -0.2969221f, -0.0004123598f, 0.9546815f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.1759579f, -0.2603801f, -0.07737008f, 0.9461792f));
            // Some literals, such as this one at index 34, have negative w. A quaternion and its
            // negation encode the same rotation, so the sign alone does not mean a different pose.
            defaultPoseLocalRotations.Add(new Quaternion(0.04687716f, 0.3342218f, 0.0873596f, -0.9372656f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.03149262f, -0.3468159f, -0.1065629f, 0.9313278f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.1558878f, -0.2518404f, -0.1118225f, 0.9485627f));
            defaultPoseLocalRotations.Add(new Quaternion(0.04915498f, 0.3354818f, 0.07615868f, -0.9376758f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.05360303f, -0.3503223f, -0.07274511f, 0.9322603f));
            defaultPoseLocalRotations.Add(new Quaternion(0.4750246f, -0.2352307f, 0.4832184f, -0.6967914f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.0271306f, 0.227857f, -0.06047627f, -0.971436f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.001163182f, 0.2760049f, -0.0655503f, -0.9589177f));
            defaultPoseLocalRotations.Add(new Quaternion(0.07653165f, 0.2776335f, 0.1379911f, -0.9476398f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.06812426f, 0.3364655f, 0.08350618f, -0.9355089f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.02893802f, 0.3665184f, 0.07232212f, -0.9271443f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.03840095f, 0.2703665f, 0.03770925f, -0.9612521f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.05352511f, 0.3468716f, 0.005506247f, -0.936368f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.0205049f, 0.296923f, -0.0004120468f, -0.9546812f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.1759578f, 0.2603799f, -0.07737217f, -0.9461792f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.04687547f, 0.3342158f, -0.08735786f, -0.937268f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.03149163f, 0.3468155f, -0.1065643f, -0.9313278f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.1558886f, 0.2518404f, -0.111825f, -0.9485623f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.04915369f, 0.3354965f, -0.07615945f, -0.9376705f));
            defaultPoseLocalRotations.Add(new Quaternion(-0.05360362f, 0.3503222f, -0.07274493f, -0.9322603f));
            // The last entry, index 54, is the identity rotation.
            defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, 0f, 1f));

            // Hands back the list itself; nothing is cached on the instance.
            return defaultPoseLocalRotations;
        }
    }
}
