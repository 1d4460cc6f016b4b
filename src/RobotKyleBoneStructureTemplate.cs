/*
 * Supplies per-bone data for one fixed skeleton layout by overriding two members of
 * BaseBoneStructureTemplate. One method rewrites a pair of min/max vectors into another axis order
 * and sign, choosing the rewrite with a switch on the HumanBodyBones value. The other builds a
 * fixed list of local rotations for a default pose and, as a side effect, assigns the inherited
 * headForvardVectorFactor field. The two methods share no state, and neither reads instance data,
 * so they can be called in any order.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AnyIKLibrary
{
    /// <summary>
    /// Has no fields of its own. Both overrides are lookups keyed on a bone or on a list position,
    /// with every value written inline.
    /// </summary>
    public class RobotKyleBoneStructureTemplate : BaseBoneStructureTemplate
	{

		/// <summary>
		/// Takes a range as two vectors and returns a two-element array: index 0 is the converted
		/// minimum and index 1 the converted maximum. Each case may reorder the x, y and z
		/// components and negate some of them. A negated component takes its value from the
		/// opposite bound. So if min ≤ max held for each component on input, it still holds on
		/// output, because a ≤ b implies -b ≤ -a.
		/// </summary>
		public override Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone)
		{
			// Every case, including default, assigns both locals, which is what lets the compiler
			// accept their use at the return.
			Vector3 minConvertedAxis;
			Vector3 maxConvertedAxis;
			// Many bones share one formula. Changing a single case alters only that bone's
			// mapping, even where neighbouring cases are written identically.
			switch (humanBone) {
			// Worked example with min (-10,-20,-30) and max (40,50,60): the result is min
			// (-40,-50,-30) and max (10,20,60). x and y flip sign and trade bounds, while z passes
			// through.
			case HumanBodyBones.LeftUpperLeg:
				minConvertedAxis = new Vector3 (-maxVector.x, -maxVector.y, minVector.z);
				maxConvertedAxis = new Vector3 (-minVector.x, -minVector.y, maxVector.z);
				break;
				
			// Returns both vectors unchanged, the same result the default branch gives.
			case HumanBodyBones.RightUpperLeg:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, minVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, maxVector.z);
				break;
				
			// Permutes as well as negates: output x is the negated input y range, output y is
			// input x, and output z is input z. With min (-10,-20,-30) and max (40,50,60), this
			// gives min (-50,-10,-30) and max (20,40,60).
			case HumanBodyBones.LeftLowerLeg:
				minConvertedAxis = new Vector3 (-maxVector.y, minVector.x, minVector.z);
				maxConvertedAxis = new Vector3 (-minVector.y, maxVector.x, maxVector.z);
				break;
			
			// Differs from the left lower leg: output x takes input y with its sign kept, while
			// output y and z are the negated x and z ranges.
			case HumanBodyBones.RightLowerLeg:
				minConvertedAxis = new Vector3 (minVector.y, -maxVector.x, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.y, -minVector.x, -minVector.z);
				break;
			
			// Negates x and z and keeps y, so only the y bounds stay in place.
			case HumanBodyBones.LeftFoot:
				minConvertedAxis = new Vector3 (-maxVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (-minVector.x, maxVector.y, -minVector.z);
				break;
			
			// Negates only y. Its formula differs from LeftFoot's, which negates x and z instead.
			case HumanBodyBones.RightFoot:
				minConvertedAxis = new Vector3 (minVector.x, -maxVector.y, minVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, -minVector.y, maxVector.z);
				break;
			
			// Spine and Chest use the same formula as LeftUpperLeg: negate x and y, keep z.
			case HumanBodyBones.Spine:
				minConvertedAxis = new Vector3 (-maxVector.x, -maxVector.y, minVector.z);
				maxConvertedAxis = new Vector3 (-minVector.x, -minVector.y, maxVector.z);
				break;
			
			case HumanBodyBones.Chest:
				minConvertedAxis = new Vector3 (-maxVector.x, -maxVector.y, minVector.z);
				maxConvertedAxis = new Vector3 (-minVector.x, -minVector.y, maxVector.z);
				break;
			
			// Neck and Head share one mapping: output x is negated input z, output y is input x,
			// and output z is negated input y. With min (-10,-20,-30) and max (40,50,60), this
			// gives min (-60,-10,-50) and max (30,40,20).
			case HumanBodyBones.Neck:
				minConvertedAxis = new Vector3 (-maxVector.z, minVector.x, -maxVector.y);
				maxConvertedAxis = new Vector3 (-minVector.z, maxVector.x, -minVector.y);
				break;
			
			case HumanBodyBones.Head:
				minConvertedAxis = new Vector3 (-maxVector.z, minVector.x, -maxVector.y);
				maxConvertedAxis = new Vector3 (-minVector.z, maxVector.x, -minVector.y);
				break;
			
			// The left and right shoulders use different permutations. In each, every output
			// component draws from a distinct input axis, so no input range is used twice.
			case HumanBodyBones.LeftShoulder:
				minConvertedAxis = new Vector3 (minVector.y, -maxVector.z, -maxVector.x);
				maxConvertedAxis = new Vector3 (maxVector.y, -minVector.z, -minVector.x);
				break;
			
			case HumanBodyBones.RightShoulder:
				minConvertedAxis = new Vector3 (-maxVector.y, minVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, maxVector.z, maxVector.x);
				break;
			
			// Both upper arms negate all three components, which swaps every bound: min
			// (-10,-20,-30) and max (40,50,60) become min (-40,-50,-60) and max (10,20,30).
			case HumanBodyBones.LeftUpperArm:
				minConvertedAxis = new Vector3 (-maxVector.x, -maxVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (-minVector.x, -minVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightUpperArm:
				minConvertedAxis = new Vector3 (-maxVector.x, -maxVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (-minVector.x, -minVector.y, -minVector.z);
				break;
			
			// Both lower arms map to (-y, -z, x). The same formula is used later for the three
			// right thumb bones.
			case HumanBodyBones.LeftLowerArm:
				minConvertedAxis = new Vector3 (-maxVector.y, -maxVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, -minVector.z, maxVector.x);
				break;
			
			case HumanBodyBones.RightLowerArm:
				minConvertedAxis = new Vector3 (-maxVector.y, -maxVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, -minVector.z, maxVector.x);
				break;
			
			// Negates only z, the rule also used by every left and right index, middle, ring and
			// little finger case.
			case HumanBodyBones.LeftHand:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			// Output y is the negated input z range and output z is input y, so this differs from
			// LeftHand in both order and sign.
			case HumanBodyBones.RightHand:
				minConvertedAxis = new Vector3 (minVector.x, -maxVector.z, minVector.y);
				maxConvertedAxis = new Vector3 (maxVector.x, -minVector.z, maxVector.y);
				break;
			
			// Swaps x and z with no sign change, so min (-10,-20,-30) and max (40,50,60) become
			// min (-30,-20,-10) and max (60,50,40).
			case HumanBodyBones.LeftToes:
				minConvertedAxis = new Vector3 (minVector.z, minVector.y, minVector.x);
				maxConvertedAxis = new Vector3 (maxVector.z, maxVector.y, maxVector.x);
				break;
			
			case HumanBodyBones.RightToes:
				minConvertedAxis = new Vector3 (minVector.z, minVector.y, minVector.x);
				maxConvertedAxis = new Vector3 (maxVector.z, maxVector.y, maxVector.x);
				break;
				
			// LeftEye and Jaw share (-z, -y, x). RightEye differs only by keeping the sign of y.
			case HumanBodyBones.LeftEye:
				minConvertedAxis = new Vector3 (-maxVector.z, -maxVector.y, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.z, -minVector.y, maxVector.x);
				break;
				
			case HumanBodyBones.RightEye:
				minConvertedAxis = new Vector3 (-maxVector.z, minVector.y, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.z, maxVector.y, maxVector.x);
				break;
				
			case HumanBodyBones.Jaw:
				minConvertedAxis = new Vector3 (-maxVector.z, -maxVector.y, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.z, -minVector.y, maxVector.x);
				break;
			
			// All three left thumb bones use the RightShoulder formula (-y, z, x), in which only y
			// is negated.
			case HumanBodyBones.LeftThumbProximal:
				minConvertedAxis = new Vector3 (-maxVector.y, minVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, maxVector.z, maxVector.x);
				break;
			
			case HumanBodyBones.LeftThumbIntermediate:
				minConvertedAxis = new Vector3 (-maxVector.y, minVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, maxVector.z, maxVector.x);
				break;
			
			case HumanBodyBones.LeftThumbDistal:
				minConvertedAxis = new Vector3 (-maxVector.y, minVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, maxVector.z, maxVector.x);
				break;
			
			// From here through LeftLittleDistal, and again from RightIndexProximal through
			// RightLittleDistal, each case negates z alone and keeps x and y as given.
			case HumanBodyBones.LeftIndexProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftIndexIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftIndexDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftMiddleProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftMiddleIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftMiddleDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftRingProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftRingIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
				
			case HumanBodyBones.LeftRingDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftLittleProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftLittleIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.LeftLittleDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			// The right thumb bones use (-y, -z, x), unlike the left thumb's (-y, z, x).
			case HumanBodyBones.RightThumbProximal:
				minConvertedAxis = new Vector3 (-maxVector.y, -maxVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, -minVector.z, maxVector.x);
				break;
			
			case HumanBodyBones.RightThumbIntermediate:
				minConvertedAxis = new Vector3 (-maxVector.y, -maxVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, -minVector.z, maxVector.x);
				break;
			
			case HumanBodyBones.RightThumbDistal:
				minConvertedAxis = new Vector3 (-maxVector.y, -maxVector.z, minVector.x);
				maxConvertedAxis = new Vector3 (-minVector.y, -minVector.z, maxVector.x);
				break;
			
			case HumanBodyBones.RightIndexProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightIndexIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightIndexDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightMiddleProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightMiddleIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightMiddleDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightRingProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightRingIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightRingDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightLittleProximal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightLittleIntermediate:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			case HumanBodyBones.RightLittleDistal:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, -maxVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, -minVector.z);
				break;
			
			// Any HumanBodyBones value without its own case falls through here and gets both
			// vectors unchanged.
			default:
				minConvertedAxis = new Vector3 (minVector.x, minVector.y, minVector.z);
				maxConvertedAxis = new Vector3 (maxVector.x, maxVector.y, maxVector.z);
				break;
			}
			
			// Builds a fresh array on every call, so a caller can keep or change it without
			// affecting later results.
			return new Vector3[]{minConvertedAxis,maxConvertedAxis};
		}

		
		
		/// <summary>
		/// Returns a new list of 55 rotations on every call. Each entry's position comes solely
		/// from the order of the Add calls, so inserting or removing one shifts every later index.
		/// Each call also reassigns headForvardVectorFactor.
		/// </summary>
		public override List<Quaternion> GetDefaultPoseLocalRotations()
		{
			// A new list is built on each call, so changes a caller makes to the returned list do
			// not carry into the next call.
			List<Quaternion> defaultPoseLocalRotationsList = new List<Quaternion>();
			
			// Unity's Quaternion constructor takes x, y, z, w in that order and does not
			// normalise. Entries here are used exactly as written, including components near
			// 1E-08.
			defaultPoseLocalRotationsList.Add(new Quaternion(0.4729446f, -0.5256647f, -0.4729447f, 0.5256648f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.9857396f, 0.1682781f, 6.705521E-08f, 3.352761E-08f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 4.097819E-08f, -0.9857396f, -0.1682781f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-2.391977E-08f, 1.043013E-08f, -0.628217f, 0.7780383f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-4.639446E-08f, -1.453882E-08f, 0.6282172f, 0.7780382f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.8692545f, 0.4943649f, 1.215333E-08f, 1.04747E-08f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-1.047469E-08f, 1.215333E-08f, 0.4943649f, -0.8692545f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-1.532092E-08f, -1.50389E-08f, -0.009375259f, 0.9999562f));
			// Index 8 is (0,0,0,1), the identity rotation. As a local rotation, it leaves the bone
			// aligned with its parent.
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			defaultPoseLocalRotationsList.Add(new Quaternion(3.427392E-10f, 4.506814E-09f, -0.1512236f, 0.9884997f));
			defaultPoseLocalRotationsList.Add(new Quaternion(1.481364E-08f, 1.612669E-09f, -2.980232E-08f, 1f));
			
			// Sits between index 10 and index 11 of the list but does not affect list order. The
			// field is written every time this method runs, whatever value it held before.
			headForvardVectorFactor = new Quaternion(0, 0.7071071f, 0, 0.7071065f);
			
			// The remaining 44 entries start here at index 11, bringing the total to 55.
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.4105823f, 0.4478345f, 0.5367563f, 0.5854564f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.4478345f, 0.4105823f, -0.5854563f, 0.5367563f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.1411251f, 0.3708157f, 0.3844472f, 0.8335347f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.003659337f, 0.3093793f, 0.3602718f, 0.8800429f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.2315226f, 0.563175f, -0.4828543f, 0.6293513f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.6127183f, -0.4689913f, 0.445621f, -0.4539225f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.00276804f, 0.008098036f, 0.4626804f, 0.886484f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.705121f, 0.008241682f, -0.01290172f, -0.7089218f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.227292f, -0.6695808f, -0.227292f, 0.6695808f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-4.682871E-09f, 1.089646E-07f, -0.3214395f, 0.9469302f));
			// Indices 21, 22 and 23 are all identity rotations.
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.3177522f, 0.5300698f, -0.1523237f, 0.7712699f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.3755471f, -0.5257301f, 0.1668913f, 0.7447951f));
			// Index 26 is another identity entry.
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			// Indices 27 to 38 form four runs of three, and the second and third members of each
			// run have closely matching values.
			defaultPoseLocalRotationsList.Add(new Quaternion(0.02861567f, 0.1155386f, 0.2668789f, 0.9563512f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.01675982f, 0.03996032f, 0.3210741f, 0.9460623f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.005085853f, 0.03624707f, 0.2890429f, 0.9566163f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.02769087f, 0.07756057f, 0.2719049f, 0.9587937f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.01682487f, 0.03992539f, 0.3202231f, 0.9463511f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.005309306f, 0.03625617f, 0.2907822f, 0.9560875f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.02543956f, 0.001935386f, 0.2809353f, 0.9593876f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.01671521f, 0.03998579f, 0.3216862f, 0.945854f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.004926126f, 0.03624059f, 0.2877912f, 0.9569947f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.02405835f, -0.03526124f, 0.2849033f, 0.9576054f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.01652399f, 0.04010865f, 0.3245653f, 0.9448681f));
			defaultPoseLocalRotationsList.Add(new Quaternion(0.004181281f, 0.03620899f, 0.2818828f, 0.9587563f));
			// From here to the end, every non-identity entry has a negative w. Since q and -q give
			// the same rotation, negating all four components would leave the pose unchanged but
			// would alter raw component comparisons.
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.3216531f, -0.5338451f, 0.1627383f, -0.7648956f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.08295999f, 0.1693126f, -0.4744478f, -0.8598548f));
			// Index 41 is an identity rotation.
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.03224342f, -0.1238301f, -0.257177f, -0.9578553f));
			// Index 43 is almost exactly the negation of index 28 (0.01675982, 0.03996032,
			// 0.3210741, 0.9460623), so the two describe nearly the same rotation.
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.01676249f, -0.03996008f, -0.3210739f, -0.9460624f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.005088008f, -0.03624697f, -0.2890428f, -0.9566163f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.0309856f, -0.0858914f, -0.262166f, -0.9606933f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.01682278f, -0.03992561f, -0.3202231f, -0.946351f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.005306936f, -0.03625627f, -0.2907824f, -0.9560874f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.02807071f, -0.01029735f, -0.2712114f, -0.9620554f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.01671519f, -0.03998577f, -0.3216863f, -0.945854f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.004925988f, -0.03624058f, -0.2877914f, -0.9569945f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.02635772f, 0.0268979f, -0.2752038f, -0.9606481f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.01652327f, -0.0401087f, -0.3245651f, -0.9448683f));
			defaultPoseLocalRotationsList.Add(new Quaternion(-0.004180565f, -0.03620909f, -0.281883f, -0.9587563f));
			// The last entry, index 54, is an identity rotation, so the list's Count is 55.
			defaultPoseLocalRotationsList.Add(new Quaternion(0f, 0f, 0f, 1f));
			
			
			// Returns the list built in this call, with its 55 entries in Add order.
			return defaultPoseLocalRotationsList;
		}


	}
}
