/*
 * Supplies the joint-limit axis conversion and the default-pose local rotations that a
 * BaseBoneStructureTemplate subclass must give for rigs handled by this template.
 * GetAxisConvertedVectorForHumanBone takes a per-bone min/max pair of Vector3s and returns them
 * permuted and sign-flipped into another axis convention. It keeps each returned pair ordered so
 * that every output min component stays at or below its max. GetDefaultPoseLocalRotations builds a
 * fixed, position-ordered list of local rotations, and as a side effect resets the inherited
 * headForvardVectorFactor field to identity each time it runs. Neither method keeps state between
 * calls other than that field.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AnyIKLibrary {
    /// <summary>
    /// Holds only overrides and no fields of its own, so an instance's behaviour is fully fixed by
    /// the tables below plus whatever the base class does with them.
    /// </summary>
    public class MCSBoneStructureTemplate : BaseBoneStructureTemplate {

        /// <summary>
        /// Picks a per-bone mapping and applies it component by component. When an output axis
        /// takes a negated input axis, its min is built from the negated max and its max from the
        /// negated min, because negation reverses order. With input min.x &lt;= max.x, -max.x &lt;=
        /// -min.x, so per-axis ordering survives every case. If a caller passes an input pair whose
        /// components are not ordered, the output inherits that disorder. Bones not listed fall to
        /// the default branch and come back unchanged.
        /// </summary>
        public override Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone) {
            // Both locals are assigned in every branch, including default, which is what lets the
            // compiler accept the return below without initialisers.
            Vector3 minAxisConvertedValue;
            Vector3 maxAxisConvertedValue;
            switch (humanBone) { //V1.31
                // Example: min (-10,-20,-30), max (40,50,60) gives min (-30,-40,-50) and max
                // (60,10,20): z moves to x, negated x moves to y, negated y moves to z.
                case HumanBodyBones.LeftUpperLeg:
                    minAxisConvertedValue = new Vector3(minVector.z, -maxVector.x, -maxVector.y);
                    maxAxisConvertedValue = new Vector3(maxVector.z, -minVector.x, -minVector.y);
                    break;
                // Rotates the axes without any sign change: input z becomes output x, x becomes y,
                // y becomes z. So min (1,2,3) yields (3,1,2).
                case HumanBodyBones.RightUpperLeg:
                    minAxisConvertedValue = new Vector3(minVector.z, minVector.x, minVector.y);
                    maxAxisConvertedValue = new Vector3(maxVector.z, maxVector.x, maxVector.y);
                    break;
                // Reverses the axis order and negates all three. Example: min (1,2,3), max (4,5,6)
                // gives min (-6,-5,-4) and max (-3,-2,-1). The right lower leg below uses the
                // identical mapping, unlike most left/right pairs here.
                case HumanBodyBones.LeftLowerLeg:
                    minAxisConvertedValue = new Vector3(-maxVector.z, -maxVector.y, -maxVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.z, -minVector.y, -minVector.x);
                    break;
                case HumanBodyBones.RightLowerLeg:
                    minAxisConvertedValue = new Vector3(-maxVector.z, -maxVector.y, -maxVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.z, -minVector.y, -minVector.x);
                    break;
                // Same mapping as LeftUpperLeg above, so any change to one of them does not carry
                // over to the other automatically.
                case HumanBodyBones.LeftFoot:
                    minAxisConvertedValue = new Vector3(minVector.z, -maxVector.x, -maxVector.y);
                    maxAxisConvertedValue = new Vector3(maxVector.z, -minVector.x, -minVector.y);
                    break;
                // Matches LeftFoot on the first two output axes, but the third takes y without
                // negation, so its min comes from min.y rather than -max.y.
                case HumanBodyBones.RightFoot:
                    minAxisConvertedValue = new Vector3(minVector.z, -maxVector.x, minVector.y);
                    maxAxisConvertedValue = new Vector3(maxVector.z, -minVector.x, maxVector.y);
                    break;
                // Spine, Chest, Neck and Head all share this mapping: output x is -z, output y is
                // x unchanged, and output z is -y. Example: min (1,2,3), max (4,5,6) gives min
                // (-6,1,-5) and max (-3,4,-2).
                case HumanBodyBones.Spine:
                    minAxisConvertedValue = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxAxisConvertedValue = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                case HumanBodyBones.Chest:
                    minAxisConvertedValue = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxAxisConvertedValue = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                case HumanBodyBones.Neck:
                    minAxisConvertedValue = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxAxisConvertedValue = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                case HumanBodyBones.Head:
                    minAxisConvertedValue = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
                    maxAxisConvertedValue = new Vector3(-minVector.z, maxVector.x, -minVector.y);
                    break;
                // Keeps x and negates y and z, so min (1,2,3), max (4,5,6) gives min (1,-5,-6) and
                // max (4,-2,-3). The right shoulder case that follows is a plain copy, with the
                // same result as the default branch.
                case HumanBodyBones.LeftShoulder:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, -minVector.z);
                    break;
                case HumanBodyBones.RightShoulder:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
                // Negates all three axes in place with no reordering. Example: min (1,2,3), max
                // (4,5,6) gives min (-4,-5,-6) and max (-1,-2,-3).
                case HumanBodyBones.LeftUpperArm:
                    minAxisConvertedValue = new Vector3(-maxVector.x, -maxVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(-minVector.x, -minVector.y, -minVector.z);
                    break;
                // Negates only x, so its min is -max.x. The y and z axes pass through unchanged.
                case HumanBodyBones.RightUpperArm:
                    minAxisConvertedValue = new Vector3(-maxVector.x, minVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(-minVector.x, maxVector.y, maxVector.z);
                    break;
                // Output x is input y, output y is negated z, and output z is input x. Example:
                // min (1,2,3), max (4,5,6) gives min (2,-6,1) and max (5,-3,4).
                case HumanBodyBones.LeftLowerArm:
                    minAxisConvertedValue = new Vector3(minVector.y, -maxVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(maxVector.y, -minVector.z, maxVector.x);
                    break;
                // Differs from the left lower arm: y and z both stay positive as the first two
                // outputs, and x is negated into the third.
                case HumanBodyBones.RightLowerArm:
                    minAxisConvertedValue = new Vector3(minVector.y, minVector.z, -maxVector.x);
                    maxAxisConvertedValue = new Vector3(maxVector.y, maxVector.z, -minVector.x);
                    break;
                // Hands reuse the shoulder mappings: the left hand negates y and z, and the right
                // hand below is an unchanged copy.
                case HumanBodyBones.LeftHand:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, -minVector.z);
                    break;
                case HumanBodyBones.RightHand:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
                // Both toe cases swap x and z with no sign change. Example: min (1,2,3) becomes
                // (3,2,1).
                case HumanBodyBones.LeftToes:
                    minAxisConvertedValue = new Vector3(minVector.z, minVector.y, minVector.x);
                    maxAxisConvertedValue = new Vector3(maxVector.z, maxVector.y, maxVector.x);
                    break;
                case HumanBodyBones.RightToes:
                    minAxisConvertedValue = new Vector3(minVector.z, minVector.y, minVector.x);
                    maxAxisConvertedValue = new Vector3(maxVector.z, maxVector.y, maxVector.x);
                    break;
                // LeftEye and Jaw share this mapping: -z, then -y, then x. RightEye differs only
                // in keeping y positive.
                case HumanBodyBones.LeftEye:
                    minAxisConvertedValue = new Vector3(-maxVector.z, -maxVector.y, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.z, -minVector.y, maxVector.x);
                    break;
                case HumanBodyBones.RightEye:
                    minAxisConvertedValue = new Vector3(-maxVector.z, minVector.y, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.z, maxVector.y, maxVector.x);
                    break;
                case HumanBodyBones.Jaw:
                    minAxisConvertedValue = new Vector3(-maxVector.z, -maxVector.y, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.z, -minVector.y, maxVector.x);
                    break;
                // All three left thumb segments use the same mapping: -y, then z, then x. Example:
                // min (1,2,3), max (4,5,6) gives min (-5,3,1) and max (-2,6,4).
                case HumanBodyBones.LeftThumbProximal:
                    minAxisConvertedValue = new Vector3(-maxVector.y, minVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.y, maxVector.z, maxVector.x);
                    break;
                case HumanBodyBones.LeftThumbIntermediate:
                    minAxisConvertedValue = new Vector3(-maxVector.y, minVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.y, maxVector.z, maxVector.x);
                    break;
                case HumanBodyBones.LeftThumbDistal:
                    minAxisConvertedValue = new Vector3(-maxVector.y, minVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.y, maxVector.z, maxVector.x);
                    break;
                // All twelve left index, middle, ring and little segments negate z alone. Example:
                // min (1,2,3), max (4,5,6) gives min (1,2,-6) and max (4,5,-3).
                case HumanBodyBones.LeftIndexProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftIndexIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftIndexDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftMiddleProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftMiddleIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftMiddleDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftRingProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftRingIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftRingDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftLittleProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftLittleIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                case HumanBodyBones.LeftLittleDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, -maxVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, -minVector.z);
                    break;
                // All three right thumb segments map to -y, -z, x. This differs from the left
                // thumbs in the sign of the second output axis.
                case HumanBodyBones.RightThumbProximal:
                    minAxisConvertedValue = new Vector3(-maxVector.y, -maxVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.y, -minVector.z, maxVector.x);
                    break;
                case HumanBodyBones.RightThumbIntermediate:
                    minAxisConvertedValue = new Vector3(-maxVector.y, -maxVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.y, -minVector.z, maxVector.x);
                    break;
                case HumanBodyBones.RightThumbDistal:
                    minAxisConvertedValue = new Vector3(-maxVector.y, -maxVector.z, minVector.x);
                    maxAxisConvertedValue = new Vector3(-minVector.y, -minVector.z, maxVector.x);
                    break;
                // All twelve right non-thumb finger segments negate y alone, where the left-hand
                // fingers negate z. Example: min (1,2,3), max (4,5,6) gives min (1,-5,3) and max
                // (4,-2,6).
                case HumanBodyBones.RightIndexProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightIndexIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightIndexDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightMiddleProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightMiddleIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightMiddleDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightRingProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightRingIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightRingDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightLittleProximal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightLittleIntermediate:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                case HumanBodyBones.RightLittleDistal:
                    minAxisConvertedValue = new Vector3(minVector.x, -maxVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, -minVector.y, maxVector.z);
                    break;
                // Reached by every HumanBodyBones value not listed above, such as Hips, UpperChest
                // and LastBone. It copies both vectors with no change.
                default:
                    minAxisConvertedValue = new Vector3(minVector.x, minVector.y, minVector.z);
                    maxAxisConvertedValue = new Vector3(maxVector.x, maxVector.y, maxVector.z);
                    break;
            }
            // The result is always a new two-element array, with the converted min at index 0 and
            // the converted max at index 1.
            return new Vector3[] { minAxisConvertedValue, maxAxisConvertedValue };
        }

        /// <summary>
        /// Returns a new list on every call, so callers may modify it without affecting later
        /// calls. Entries are identified only by their position, so inserting, removing or
        /// reordering a line shifts every later entry. The list holds 55 rotations, as many as
        /// there are HumanBodyBones values before LastBone.
        /// </summary>
        public override List<Quaternion> GetDefaultPoseLocalRotations() {
            // Built fresh here rather than cached, so the head factor assignment below runs again
            // on every call.
            List<Quaternion> correctedDefaultPoseLocalRotationsList = new List<Quaternion>();

            // The first entry is the identity rotation (0,0,0,1).
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 0.0f, 1.0f));
            // This entry and the next differ only in the sign of their tiny y component. Several
            // later neighbouring pairs are likewise sign-mirrored copies of each other.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.2588648f, -1.490116E-08f, 0, 0.9659137f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.2588648f, 1.490116E-08f, 0, 0.9659137f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.6427428f, 2.980231E-08f, -1.862645E-08f, 0.7660822f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.6427428f, -2.980231E-08f, 1.862644E-08f, 0.7660822f));
            // Components of order 1E-08 or smaller leave this rotation practically at identity,
            // but they are kept exactly as written.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(5.960464E-08f, 1.776357E-15f, -1.776357E-15f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, -1.776357E-15f, 3.552713E-15f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 0.0f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 0.0f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 0.0f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 0.0f, 1.0f));
            // Assigns an inherited field rather than adding to the list. Its placement between
            // list entries does not affect the list, but it means every call overwrites the field
            // with identity.
            headForvardVectorFactor = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
            // This entry and the next mirror each other in the signs of y and z with equal x and
            // w. The next four entries follow the same mirrored pattern in pairs.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(1.455191E-11f, 0.01594834f, 0.0001051678f, 0.9998729f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(1.455191E-11f, -0.01594834f, -0.0001051678f, 0.9998729f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.00293621f, 0.2175113f, 0.3227876f, 0.9211344f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.002936209f, -0.2175113f, -0.3227877f, 0.9211344f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.006865141f, 0.5018077f, 0.003068363f, 0.8649467f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.006865096f, -0.5018077f, -0.003068333f, 0.8649466f));
            // Rotations like these, with only extremely small non-w components, act as identity in
            // practice.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(4.656612E-10f, 0.0f, 0.0f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 2.328306E-10f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(8.326674E-17f, 4.477788E-33f, -6.245006E-17f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(1.526557E-16f, -1.070998E-32f, 8.326673E-17f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-1.214307E-17f, 0.0f, 0.0f, 1.0f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-1.214307E-17f, 0.0f, 0.0f, 1.0f));
            // This entry rotates about x alone, with y and z exactly zero.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.08963771f, 0.0f, 0.0f, 0.9959745f));
            // This run of entries has positive w. The run starting further down repeats similar
            // magnitudes with w negated.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.01704471f, 0.06628358f, 0.1090093f, 0.991682f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.01901394f, -0.01094064f, 0.002714529f, 0.9997558f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.003553226f, -0.1932492f, -0.03322165f, 0.9805807f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.1030511f, 0.07799285f, 0.266874f, 0.9550267f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0485082f, -0.002864099f, 0.2097666f, 0.9765434f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.1119267f, -0.01768732f, 0.2921729f, 0.9496287f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.1036999f, 0.03988159f, 0.2675244f, 0.9571241f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.09123217f, -0.01904826f, 0.2384486f, 0.9666728f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.1248926f, -0.002406254f, 0.2874047f, 0.9496287f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.08649834f, -0.004299649f, 0.2473414f, 0.9650503f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.08398122f, -0.01761012f, 0.2549525f, 0.9631389f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.1045795f, 0.0001725671f, 0.2954125f, 0.9496288f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.07223454f, -0.006117702f, 0.2303246f, 0.9704099f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.06249449f, -0.02860725f, 0.2360869f, 0.9692984f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.08845741f, -2.744095E-05f, 0.3006339f, 0.9496287f));
            // From here on, w is negative. A unit quaternion and its negation describe the same
            // rotation, so each of these rotates a vector the same way as its all-signs-flipped
            // form. Code that compares or blends components directly would still see the sign.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.01704469f, 0.06628357f, 0.1090093f, -0.991682f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.01901394f, -0.01094064f, 0.002714529f, -0.9997557f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.003553241f, -0.1932492f, -0.03322167f, -0.9805807f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.1030511f, 0.07799289f, 0.266874f, -0.9550267f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.0485082f, -0.002864092f, 0.2097666f, -0.9765434f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.1119267f, -0.01768729f, 0.292173f, -0.9496287f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.1036999f, 0.03988152f, 0.2675245f, -0.9571242f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.09123217f, -0.01904825f, 0.2384486f, -0.9666728f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.1248926f, -0.002406254f, 0.2874047f, -0.9496288f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.08649835f, -0.00429967f, 0.2473415f, -0.9650502f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.08398122f, -0.01761013f, 0.2549525f, -0.9631389f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.1045795f, 0.0001725703f, 0.2954125f, -0.9496288f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.07223454f, -0.006117708f, 0.2303246f, -0.9704099f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.06249449f, -0.02860724f, 0.236087f, -0.9692983f));
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(-0.08845742f, -2.744794E-05f, 0.3006339f, -0.9496288f));
            // The last, 55th entry is the identity rotation again.
            correctedDefaultPoseLocalRotationsList.Add(new Quaternion(0.0f, 0.0f, 0.0f, 1.0f));

            // The caller receives the list just built. By this point headForvardVectorFactor has
            // already been set to identity.
            return correctedDefaultPoseLocalRotationsList;
        }
    }
}
