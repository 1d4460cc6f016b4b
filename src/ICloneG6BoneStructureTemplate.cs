/*
 * Converts rotation-limit ranges per bone and supplies a table of default local rotations for one
 * humanoid skeleton layout, as overrides of BaseBoneStructureTemplate.
 * GetAxisConvertedVectorForHumanBone takes a min/max pair of Vector3 limits for one HumanBodyBones
 * value. It returns them reordered and sign-flipped into another axis frame, and leaves bones
 * without a case unchanged. GetDefaultPoseLocalRotations builds a fresh list of fixed quaternions
 * and, as a side effect, resets the inherited headForvardVectorFactor to the identity rotation.
 * Neither method reads the other's results, so they can be called in any order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AnyIKLibrary
{
    /// <summary>
    /// HumanBone configuration of ICLone's G6 humanoid modele.
    /// </summary>
    public class ICloneG6BoneStructureTemplate : BaseBoneStructureTemplate
    {
        /// <summary>
        /// For each bone it picks which input axis feeds each output axis and whether that axis's
        /// sign flips. A negated axis takes its min from the negated max and its max from the
        /// negated min, so when the input has min &lt;= max on every axis, the output does too. The
        /// result is a two-element array: index 0 is the converted min and index 1 the converted
        /// max. The arguments are Vector3 structs passed by value, so the caller's vectors are not
        /// modified.
        /// </summary>
        public override Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone)
        {
            // Left unassigned here. Every case, default included, assigns both, which the
            // compiler's definite-assignment check requires before the return, so any new case
            // must set both.
            Vector3 minVectorFixed;
            Vector3 maxVectorFixed;

            // Each case ends in break and builds only its own pair, so one bone's mapping can be
            // edited without affecting any other bone.
            switch (humanBone)
            {
                // Output x comes from input z, y from negated x and z from negated y. With min
                // (-10,-20,-30) and max (40,50,60), the min becomes (-30,-40,-50) and the max
                // (60,10,20), still ordered per axis.
                case
                HumanBodyBones.LeftUpperLeg:
                    minVectorFixed = new Vector3(minVector.z, -maxVector.x, -maxVector.y);
                    // The max line mirrors the min line: where the min line reads a negated value
                    // from maxVector, this line reads it from minVector.
                    maxVectorFixed = new Vector3(maxVector.z, -minVector.x, -minVector.y);
                    break;
                // Uses the same axis order as LeftUpperLeg (x from z, y from x, z from y) but with
                // no sign flips, so mins come only from minVector and maxes only from maxVector.
                // RightLowerLeg below uses this exact mapping.
                case
                HumanBodyBones.RightUpperLeg:
                    minVectorFixed = new Vector3(minVector.z, minVector.x, minVector.y);
                    maxVectorFixed = new Vector3(maxVector.z, maxVector.x, maxVector.y);
                    break;
                // Only output z is negated here, so only that component swaps between min and max;
                // output x and y keep their sources' bounds.
                case
                HumanBodyBones.LeftLowerLeg:
                    minVectorFixed = new Vector3(minVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(maxVector.z, maxVector.x, -minVector.y);
                    break;
                case
                HumanBodyBones.RightLowerLeg:
                    minVectorFixed = new Vector3(minVector.z, minVector.x, minVector.y);
                    maxVectorFixed = new Vector3(maxVector.z, maxVector.x, maxVector.y);
                    break;
                // Output x is negated input z, output y is input x unchanged, and output z is
                // negated input y. Spine, Chest, Neck, Head and LeftEye use this same mapping.
                case
                HumanBodyBones.LeftFoot:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                // Differs from LeftFoot only in output z, which takes input y without the sign
                // flip.
                case
                HumanBodyBones.RightFoot:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, minVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, maxVector.y);
                    break;
                case
                HumanBodyBones.Spine:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                case
                HumanBodyBones.Chest:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                case
                HumanBodyBones.Neck:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                case
                HumanBodyBones.Head:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                // Keeps the axis order but negates y and z, so min (1,2,3) and max (4,5,6) become
                // min (1,-5,-6) and max (4,-2,-3).
                case
                HumanBodyBones.LeftShoulder:
                    minVectorFixed = new Vector3(minVector.x, -maxVector.y, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.x, -minVector.y, -minVector.z);
                    break;
                // Copies both vectors unchanged, which gives the same result as the default
                // branch; Jaw and LeftThumbIntermediate do the same.
                case
                HumanBodyBones.RightShoulder:
                    minVectorFixed = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
                // Output x is negated input y, output y is input x, and output z is negated input
                // z. LeftHand uses the same mapping.
                case
                HumanBodyBones.LeftUpperArm:
                    minVectorFixed = new Vector3(-maxVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(-minVector.y, maxVector.x, -minVector.z);
                    break;
                // Here both output x and output y are negated, taken from input y and input x
                // respectively, while z passes through.
                case
                HumanBodyBones.RightUpperArm:
                    minVectorFixed = new Vector3(-maxVector.y, -maxVector.x, minVector.z);
                    maxVectorFixed = new Vector3(-minVector.y, -minVector.x, maxVector.z);
                    break;
                // Swaps x and z, with output x negated and y kept. LeftToes and RightToes share
                // this mapping.
                case
                HumanBodyBones.LeftLowerArm:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.y, minVector.x);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.y, maxVector.x);
                    break;
                // Like LeftLowerArm, except that output z, taken from input x, is also negated.
                case
                HumanBodyBones.RightLowerArm:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.y, -maxVector.x);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.y, -minVector.x);
                    break;
                case
                HumanBodyBones.LeftHand:
                    minVectorFixed = new Vector3(-maxVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(-minVector.y, maxVector.x, -minVector.z);
                    break;
                // Like LeftHand, except that output z keeps the input z sign.
                case
                HumanBodyBones.RightHand:
                    minVectorFixed = new Vector3(-maxVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(-minVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.LeftToes:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.y, minVector.x);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.y, maxVector.x);
                    break;
                case
                HumanBodyBones.RightToes:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.y, minVector.x);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.y, maxVector.x);
                    break;
                case
                HumanBodyBones.LeftEye:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                // Matches the LeftEye mapping, except that output z keeps the sign of input y.
                case
                HumanBodyBones.RightEye:
                    minVectorFixed = new Vector3(-maxVector.z, minVector.x, minVector.y);
                    maxVectorFixed = new Vector3(-minVector.z, maxVector.x, maxVector.y);
                    break;
                case
                HumanBodyBones.Jaw:
                    minVectorFixed = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
                // Swaps x and z with no sign change; LeftThumbDistal and RightThumbDistal use the
                // same swap.
                case
                HumanBodyBones.LeftThumbProximal:
                    minVectorFixed = new Vector3(minVector.z, minVector.y, minVector.x);
                    maxVectorFixed = new Vector3(maxVector.z, maxVector.y, maxVector.x);
                    break;
                case
                HumanBodyBones.LeftThumbIntermediate:
                    minVectorFixed = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
                case
                HumanBodyBones.LeftThumbDistal:
                    minVectorFixed = new Vector3(minVector.z, minVector.y, minVector.x);
                    maxVectorFixed = new Vector3(maxVector.z, maxVector.y, maxVector.x);
                    break;
                // All twelve left index, middle, ring and little finger bones from here through
                // LeftLittleDistal share one mapping: x and y are swapped and z is negated.
                case
                HumanBodyBones.LeftIndexProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftIndexIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftIndexDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftMiddleProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftMiddleIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftMiddleDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftRingProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftRingIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftRingDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftLittleProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftLittleIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                case
                HumanBodyBones.LeftLittleDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, -minVector.z);
                    break;
                // Output x comes from input z, y from negated input y, and z from input x.
                case
                HumanBodyBones.RightThumbProximal:
                    minVectorFixed = new Vector3(minVector.z, -maxVector.y, minVector.x);
                    maxVectorFixed = new Vector3(maxVector.z, -minVector.y, maxVector.x);
                    break;
                // Keeps the axis order and negates only z.
                case
                HumanBodyBones.RightThumbIntermediate:
                    minVectorFixed = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxVectorFixed = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case
                HumanBodyBones.RightThumbDistal:
                    minVectorFixed = new Vector3(minVector.z, minVector.y, minVector.x);
                    maxVectorFixed = new Vector3(maxVector.z, maxVector.y, maxVector.x);
                    break;
                // All twelve right finger bones from here through RightLittleDistal swap x and y
                // with no sign change. Their left counterparts also negate z.
                case
                HumanBodyBones.RightIndexProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightIndexIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightIndexDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightMiddleProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightMiddleIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightMiddleDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightRingProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightRingIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightRingDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightLittleProximal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightLittleIntermediate:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                case
                HumanBodyBones.RightLittleDistal:
                    minVectorFixed = new Vector3(minVector.y, minVector.x, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.y, maxVector.x, maxVector.z);
                    break;
                // Any bone without a case, such as Hips or UpperChest, gets an unchanged copy of
                // its range.
                default:
                    minVectorFixed = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxVectorFixed = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
            }

            // A new array is allocated on each call, so callers may change it freely.
            return new Vector3[] { minVectorFixed, maxVectorFixed };
        }

        /// <summary>
        /// Builds a new list on each call, so edits made by a caller do not reach later calls. It
        /// holds 55 quaternions, the same count as Unity's HumanBodyBones values before LastBone.
        /// Many neighbouring entries are mirror pairs: the fourth is (-0.6510559, 0.01267884,
        /// 0.001054167, 0.7589233), and the fifth has about the same x and w with y and z negated.
        /// Later entries with negative w are the negation of such a mirror, which is the same
        /// rotation because q and -q rotate alike.
        /// </summary>
        public override List<Quaternion> GetDefaultPoseLocalRotations()
        {
            // Sets the inherited headForvardVectorFactor to the identity quaternion every time the
            // list is requested, so after this call it adds no extra head rotation.
            headForvardVectorFactor = new Quaternion(0f, 0f, 0f, 1.0f);

            //Initial rotation of the bones when G6_Humanoid standing up in T Pose.
            //The X axis is labeled right, the Y axis up, and the Z axis forward.
            List<Quaternion> defaultPoseLocalRotations = new List<Quaternion> {
                new Quaternion(0.7071068f,1.74645696E-06f,-1.66974869E-06f,0.707107f),
                new Quaternion(0.002886384f,0.3468243f,0.9378847f,-0.008777617f),
                new Quaternion(-0.002847254f,0.3468717f,0.9378664f,0.008868365f),
                new Quaternion(-0.6510559f,0.01267884f,0.001054167f,0.7589233f),
                new Quaternion(-0.6510801f,-0.01267604f,-0.001050226f,0.7589025f),
                new Quaternion(-0.01445073f,0.0002509057f,-0.01080586f,0.9998373f),
                new Quaternion(-0.01446849f,-0.0002508098f,0.01080383f,0.999837f),
                new Quaternion(-0.3662201f,0.0008119046f,0.002468705f,0.9305248f),
                new Quaternion(-0.01529756f,1.85072389E-05f,-0.003703028f,0.9998762f),
                new Quaternion(0.2190651f,-0.0004124343f,0.004167228f,0.9757013f),
                new Quaternion(-0.1200181f,0.0003056377f,-0.002867967f,0.9927676f),
                new Quaternion(-0.01396222f,-0.1527365f,0.6843003f,0.7128884f),
                new Quaternion(-0.01435021f,0.1527011f,-0.6824921f,0.7146196f),
                new Quaternion(0.3431584f,-0.05232473f,0.3735506f,0.8602119f),
                new Quaternion(0.3431588f,0.05232415f,-0.3735471f,0.8602133f),
                new Quaternion(0.6687614f,-0.01823287f,-0.05454602f,0.7412494f),
                new Quaternion(0.6687618f,0.01823096f,0.0545444f,0.7412492f),
                new Quaternion(0.07011691f,-0.008842914f,0.02430138f,0.9972036f),
                new Quaternion(0.07011684f,0.008843089f,-0.02430159f,0.9972036f),
                new Quaternion(0.6943271f,0.02072719f,-0.04755034f,0.71779f),
                new Quaternion(0.6943269f,-0.02072793f,0.04755029f,0.71779f),
                new Quaternion(-1.81794242E-06f,-2.980232E-08f,0f,1f),
                new Quaternion(-1.81794242E-06f,-2.980232E-08f,0f,1f),
                new Quaternion(-0.004170442f,0.007411482f,-0.4930125f,0.8699808f),
                new Quaternion(0.2532721f,0.6878421f,0.38409f,0.561428f),
                new Quaternion(-0.1624686f,-0.7064129f,-0.1624947f,0.6694629f),
                new Quaternion(-0.1849392f,-0.00592649f,0.006057218f,0.9827136f),
                new Quaternion(0.03493413f,0.05847137f,0.2633761f,0.9622858f),
                new Quaternion(0.0003475956f,0.03519747f,0.3167855f,0.947844f),
                new Quaternion(0.002096176f,0.02141041f,0.2989351f,0.9540311f),
                new Quaternion(-0.004763972f,0.05914146f,0.2671727f,0.9618204f),
                new Quaternion(0.0006611318f,0.0310691f,0.3129202f,0.949271f),
                new Quaternion(0.001225277f,0.027494f,0.307283f,0.9512202f),
                new Quaternion(-0.07817507f,0.05776243f,0.2684156f,0.9583869f),
                new Quaternion(0.0006605767f,0.02611152f,0.3190202f,0.9473879f),
                new Quaternion(0.0008784643f,0.02942798f,0.2928738f,0.9556978f),
                new Quaternion(-0.1150336f,0.05578363f,0.2670434f,0.9551668f),
                new Quaternion(-0.003064477f,0.03464545f,0.3190068f,0.9471141f),
                new Quaternion(-0.007855162f,0.0216479f,0.2966493f,0.9547089f),
                new Quaternion(-0.2532715f,0.687842f,0.3840909f,-0.561428f),
                new Quaternion(0.1625024f,-0.7064049f,-0.1624906f,-0.6694641f),
                new Quaternion(0.1849395f,-0.005916446f,0.006056934f,-0.9827135f),
                new Quaternion(-0.03493381f,0.05847191f,0.2633759f,-0.9622858f),
                new Quaternion(-0.0003468897f,0.03519828f,0.3167858f,-0.9478438f),
                new Quaternion(-0.00209559f,0.02141104f,0.2989356f,-0.9540309f),
                new Quaternion(0.004765128f,0.05914172f,0.2671727f,-0.9618204f),
                new Quaternion(-0.0006605126f,0.0310691f,0.3129205f,-0.9492709f),
                new Quaternion(-0.001224644f,0.02749472f,0.3072831f,-0.9512202f),
                new Quaternion(0.07817553f,0.05776259f,0.2684156f,-0.9583868f),
                new Quaternion(-0.0006595402f,0.02611189f,0.3190201f,-0.9473881f),
                new Quaternion(-0.000878034f,0.02942828f,0.292874f,-0.9556977f),
                new Quaternion(0.115035f,0.05578388f,0.2670433f,-0.9551666f),
                new Quaternion(0.00306575f,0.03464526f,0.3190064f,-0.9471142f),
                new Quaternion(0.007855371f,0.02164795f,0.2966495f,-0.9547088f),
                new Quaternion(0f, 0f, 0f, 1.0f)
            };

            // The list is not cached, so each call allocates all 55 entries again.
            return defaultPoseLocalRotations;
        }
    }
}
