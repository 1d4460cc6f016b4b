/*
 * Supplies two fixed per-bone tables for a humanoid rig template: a remapping of joint rotation
 * limits from one axis convention into another, and a set of local rotations that make up a
 * default pose. GetAxisConvertedVectorForHumanBone takes a lower and upper limit vector for one
 * HumanBodyBones value and returns both, reordered and sign-flipped for that bone, as a
 * two-element array. GetDefaultPoseLocalRotations builds a new list on each call, with one
 * rotation per bone placed at the index equal to that bone's HumanBodyBones integer value. As a
 * side effect it also sets the inherited headForvardVectorFactor, so that field only holds this
 * template's value once the pose method has run. Neither method reads any instance state, and the
 * axis conversion writes none.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AnyIKLibrary{
    /// <summary>
    /// Overrides two members of BaseBoneStructureTemplate with hard-coded data and declares no
    /// fields of its own. Every value it produces comes from the switch and the literal list below.
    /// </summary>
    public class MixamoBoneStructureTemplate : BaseBoneStructureTemplate{
		/// <summary>
		/// Each output component is copied from one chosen input component, either as is or
		/// negated. When a component is negated, the lower output takes the negated upper input and
		/// the upper output takes the negated lower input. This keeps each output lower value at or
		/// below its upper value, provided the inputs were ordered. Vector3 is a struct, so the
		/// caller's vectors are not modified.
		/// </summary>
		public override Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone){
	        // IMPORTANT: For this to work, the vector has to be scaled down/up to the least or highest value before sent here. In this reference, x is the lowest possible rotation value, 
	        // y is the middle value and z is the highest. This can be seen by comparing the axis values for joints between Mixamo and Mecanim. 
	        // https://www.mixamo.com/#/?page=1&limit=40&type=Motion%2CMotionPack
	        // https://docs.unity3d.com/Manual/AvatarCreationandSetup.html
	        Vector3 finalMinVector;
	        Vector3 finalMaxVector;

	        // Each case lists the target x, y and z in order, naming the source component that
	        // fills each slot. A "-maxVector" entry in finalMinVector always pairs with the
	        // matching "-minVector" entry in finalMaxVector. Mirrored left and right bones usually
	        // differ only in which slots are negated, not in the order of the source components.
	        switch(humanBone){
	            // -------- Master root joint for legs --------
	            case HumanBodyBones.LeftUpperLeg:
	                // Worked example: with min (-10,-20,-30) and max (40,50,60), finalMinVector
	                // becomes (-30,-40,-50) and finalMaxVector becomes (60,10,20). Source z moves
	                // to x unchanged, while source x and y are negated into y and z with their
	                // bounds swapped.
	                finalMinVector = new Vector3(minVector.z, -maxVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(maxVector.z, -minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.RightUpperLeg:
	                // The right upper leg only rotates the component order (z,x,y) with no sign
	                // change. That is the same order as the left leg above, but without negating
	                // the last two slots.
	                finalMinVector = new Vector3(minVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(maxVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.LeftLowerLeg:
	                // The left lower leg uses the right leg's component order but negates only the
	                // third slot. With the earlier example, the result would be min (-30,-10,-50)
	                // and max (60,40,20).
	                finalMinVector = new Vector3(minVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(maxVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.RightLowerLeg:
	                finalMinVector = new Vector3(minVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(maxVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.LeftFoot:
	                // All three slots are negated here, so every lower bound in the result comes
	                // from an upper input and every upper bound from a lower input.
	                finalMinVector = new Vector3(-maxVector.z, -maxVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, -minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.RightFoot:
	                // The right foot matches the left foot in its first two slots but keeps source
	                // y unnegated in the third.
	                finalMinVector = new Vector3(-maxVector.z, -maxVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, -minVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.Spine:
	                // Spine and Chest use identical formulas. Changing one case leaves the other
	                // as it is, because each bone has its own case.
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.Chest:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.Neck:
	                // Neck and Head share one formula with each other, written out separately for
	                // each bone.
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.Head:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, minVector.x, -minVector.y);
	                break;
	            // -------- Master root joint for arms --------
	            case HumanBodyBones.LeftShoulder:
	                // The shoulders keep the source order x,y,z and differ from the leg and finger
	                // cases in that source x stays in slot x. The left shoulder negates y and z,
	                // and the right shoulder below negates only x.
	                finalMinVector = new Vector3(minVector.x, -maxVector.y, -maxVector.z);
	                finalMaxVector = new Vector3(maxVector.x, -minVector.y, -minVector.z);
	                break;
	            case HumanBodyBones.RightShoulder:
	                finalMinVector = new Vector3(-maxVector.x, minVector.y, minVector.z);
	                finalMaxVector = new Vector3(-minVector.x, maxVector.y, maxVector.z);
	                break;
	            case HumanBodyBones.LeftUpperArm:
	                // The left upper arm uses the (z,x,y) order with only source z negated. The
	                // right upper arm below negates all three slots.
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightUpperArm:
	                finalMinVector = new Vector3(-maxVector.z, -maxVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, -minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftLowerArm:
	                // The left lower arm is a straight copy of the inputs, giving the same result
	                // as the default branch. Only its right counterpart flips the last two slots.
	                finalMinVector = new Vector3(minVector.x, minVector.y, minVector.z);
	                finalMaxVector = new Vector3(maxVector.x, maxVector.y, maxVector.z);
	                break;
	            case HumanBodyBones.RightLowerArm:
	                finalMinVector = new Vector3(minVector.x, -maxVector.y, -maxVector.z);
	                finalMaxVector = new Vector3(maxVector.x, -minVector.y, -minVector.z);
	                break;
	            case HumanBodyBones.LeftHand:
	                // The hands reuse the foot formulas: left hand matches RightFoot, and right
	                // hand matches LeftFoot.
	                finalMinVector = new Vector3(-maxVector.z, -maxVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, -minVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightHand:
	                finalMinVector = new Vector3(-maxVector.z, -maxVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, -minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftToes:
	                // For both toe bones, source y fills slot y and source x fills slot z, while
	                // source z is negated into slot x. With the earlier example, the result is min
	                // (-60,-20,-10) and max (30,50,40).
	                finalMinVector = new Vector3(-maxVector.z, minVector.y, minVector.x);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.y, maxVector.x);
	                break;
	            case HumanBodyBones.RightToes:
	                finalMinVector = new Vector3(-maxVector.z, minVector.y, minVector.x);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.y, maxVector.x);
	                break;
	            case HumanBodyBones.LeftEye:
	                // The eyes use the same formula as Neck and Head.
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.RightEye:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, minVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.Jaw:
	                // The jaw takes source y into slot x, negated source z into slot y, and source
	                // x into slot z.
	                finalMinVector = new Vector3(minVector.y, -maxVector.z, minVector.x);
	                finalMaxVector = new Vector3(maxVector.y, -minVector.z, maxVector.x);
	                break;
	            case HumanBodyBones.LeftThumbProximal:
	                // The left thumb's proximal joint keeps the source order with x and z negated.
	                // Its intermediate and distal joints below instead swap x and y into the first
	                // two slots.
	                finalMinVector = new Vector3(-maxVector.x, minVector.y, -maxVector.z);
	                finalMaxVector = new Vector3(-minVector.x, maxVector.y, -minVector.z);
	                break;
	            case HumanBodyBones.LeftThumbIntermediate:
	                finalMinVector = new Vector3(-maxVector.y, minVector.x, -maxVector.z);
	                finalMaxVector = new Vector3(-minVector.y, maxVector.x, -minVector.z);
	                break;
	            case HumanBodyBones.LeftThumbDistal:
	                finalMinVector = new Vector3(-maxVector.y, minVector.x, -maxVector.z);
	                finalMaxVector = new Vector3(-minVector.y, maxVector.x, -minVector.z);
	                break;
	            case HumanBodyBones.LeftIndexProximal:
	                // All twelve left index, middle, ring and little phalanges share this one (-z,
	                // x, -y) mapping, repeated case by case so each bone can be tuned on its own.
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftIndexIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftIndexDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftMiddleProximal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftMiddleIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftMiddleDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftRingProximal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftRingIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftRingDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftLittleProximal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftLittleIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.LeftLittleDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, -maxVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, -minVector.y);
	                break;
	            case HumanBodyBones.RightThumbProximal:
	                // The right thumb's proximal joint negates only slot y. Its intermediate and
	                // distal joints below negate only slot x, which is the reverse of the left
	                // thumb's first-slot pattern.
	                finalMinVector = new Vector3(minVector.x, -maxVector.y, minVector.z);
	                finalMaxVector = new Vector3(maxVector.x, -minVector.y, maxVector.z);
	                break;
	            case HumanBodyBones.RightThumbIntermediate:
	                finalMinVector = new Vector3(-maxVector.x, minVector.y, minVector.z);
	                finalMaxVector = new Vector3(-minVector.x, maxVector.y, maxVector.z);
	                break;
	            case HumanBodyBones.RightThumbDistal:
	                finalMinVector = new Vector3(-maxVector.x, minVector.y, minVector.z);
	                finalMaxVector = new Vector3(-minVector.x, maxVector.y, maxVector.z);
	                break;
	            case HumanBodyBones.RightIndexProximal:
	                // The right index, middle, ring and little phalanges use the left-hand mapping
	                // with the third slot left unnegated: (-z, x, y).
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightIndexIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightIndexDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightMiddleProximal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightMiddleIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightMiddleDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightRingProximal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightRingIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightRingDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightLittleProximal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightLittleIntermediate:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            case HumanBodyBones.RightLittleDistal:
	                finalMinVector = new Vector3(-maxVector.z, minVector.x, minVector.y);
	                finalMaxVector = new Vector3(-minVector.z, maxVector.x, maxVector.y);
	                break;
	            default:
	                // Any bone without a case is returned unchanged as fresh copies of the inputs,
	                // for example Hips, UpperChest or LastBone.
	                finalMinVector = new Vector3(minVector.x, minVector.y, minVector.z);
	                finalMaxVector = new Vector3(maxVector.x, maxVector.y, maxVector.z);
	                break;
	        }
			// Callers read index 0 as the lower limit and index 1 as the upper limit. A new array
			// is allocated on each call.
			return new Vector3[] {finalMinVector, finalMaxVector};
	    }

		/// <summary>
		/// A new list is built on every call, so a caller may change it without affecting later
		/// calls. The 55 entries must stay in this order: the bone named in each trailing comment
		/// matches its index as a HumanBodyBones integer, from Hips at 0 to UpperChest at 54.
		/// Inserting, dropping or reordering a line shifts every bone after it.
		/// </summary>
		public override List<Quaternion> GetDefaultPoseLocalRotations(){
			List<Quaternion> defaultPoseLocalRotations = new List<Quaternion>();
			// The Quaternion constructor stores the four components as written, in x,y,z,w order,
			// so these literals enter the list unnormalised. Each of them is close to unit length.
			defaultPoseLocalRotations.Add(new Quaternion(1.488688e-08f, 2.115075e-08f, 2.481258e-06f, 1f)); // HumanBodyBones.Hips
			defaultPoseLocalRotations.Add(new Quaternion(-0.0001817047f, 0.2620495f, 0.9650542f, 0.0008446425f)); // HumanBodyBones.LeftUpperLeg
			defaultPoseLocalRotations.Add(new Quaternion(0.0001810193f, 0.2621302f, 0.9650322f, -0.0008227228f)); // HumanBodyBones.RightUpperLeg
			defaultPoseLocalRotations.Add(new Quaternion(-0.6710972f, -1.320988e-05f, 0.001345426f, 0.7413682f)); // HumanBodyBones.LeftLowerLeg
			defaultPoseLocalRotations.Add(new Quaternion(-0.6712225f, 1.283915e-05f, -0.001317054f, 0.7412549f)); // HumanBodyBones.RightLowerLeg
			defaultPoseLocalRotations.Add(new Quaternion(0.4605705f, -0.0002270192f, -0.0008883773f, 0.8876227f)); // HumanBodyBones.LeftFoot
			defaultPoseLocalRotations.Add(new Quaternion(0.4606461f, 0.0003400891f, 0.0007699355f, 0.8875836f)); // HumanBodyBones.RightFoot
			defaultPoseLocalRotations.Add(new Quaternion(-0.04087917f, 5.379318e-06f, -0.0001298785f, 0.9991642f)); // HumanBodyBones.Spine
			defaultPoseLocalRotations.Add(new Quaternion(-0.0190745f, 4.61936e-07f, -2.69115e-05f, 0.9998181f)); // HumanBodyBones.Chest
			defaultPoseLocalRotations.Add(new Quaternion(0.05993018f, -7.033347e-06f, 0.0001541227f, 0.9982026f)); // HumanBodyBones.Neck
			// Head has an identity rotation, meaning no offset from its parent in the default
			// pose.
			defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, 0f, 1f)); // HumanBodyBones.Head
			// This assignment sits between two Add calls but adds nothing to the list, so it does
			// not shift any indices. It sets the inherited field to identity each time this method
			// runs.
			headForvardVectorFactor =  new Quaternion(0f, 0f, 0f, 1f);
			// The two shoulder entries have nearly mirrored components, and the right one has a
			// negative w.
			defaultPoseLocalRotations.Add(new Quaternion(0.4382382f, -0.5370535f, 0.5657568f, 0.4465875f)); // HumanBodyBones.LeftShoulder
			defaultPoseLocalRotations.Add(new Quaternion(-0.4381236f, -0.5371263f, 0.5655956f, -0.4468165f)); // HumanBodyBones.RightShoulder
			defaultPoseLocalRotations.Add(new Quaternion(0.3565935f, -0.04072453f, -0.2872845f, 0.8880599f)); // HumanBodyBones.LeftUpperArm
			defaultPoseLocalRotations.Add(new Quaternion(0.356591f, 0.04070094f, 0.2872114f, 0.8880856f)); // HumanBodyBones.RightUpperArm
			defaultPoseLocalRotations.Add(new Quaternion(0.1012129f, -0.0005592945f, -0.634724f, 0.7660818f)); // HumanBodyBones.LeftLowerArm
			defaultPoseLocalRotations.Add(new Quaternion(0.1012472f, 0.0005565918f, 0.6347182f, 0.766082f)); // HumanBodyBones.RightLowerArm
			defaultPoseLocalRotations.Add(new Quaternion(0.007990353f, -0.07923841f, 0.04818419f, 0.9956586f)); // HumanBodyBones.LeftHand
			defaultPoseLocalRotations.Add(new Quaternion(0.007984355f, 0.07926593f, -0.04818819f, 0.9956562f)); // HumanBodyBones.RightHand
			defaultPoseLocalRotations.Add(new Quaternion(0.3344662f, -2.801418e-06f, 9.983776e-07f, 0.9424078f)); // HumanBodyBones.LeftToes
			defaultPoseLocalRotations.Add(new Quaternion(0.3344662f, 2.592802e-06f, -9.387731e-07f, 0.9424079f)); // HumanBodyBones.RightToes
			// Eyes and jaw default to identity, like Head.
			defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, 0f, 1f)); // HumanBodyBones.LeftEye
			defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, 0f, 1f)); // HumanBodyBones.RightEye
			defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, 0f, 1f)); // HumanBodyBones.Jaw
			// The left thumb and finger entries run proximal, intermediate, distal per finger, in
			// the thumb, index, middle, ring, little order that HumanBodyBones uses.
			defaultPoseLocalRotations.Add(new Quaternion(0.1864724f, 0.03301362f, -0.4686378f, 0.8628539f)); // HumanBodyBones.LeftThumbProximal
			defaultPoseLocalRotations.Add(new Quaternion(-0.01905842f, 0.02617923f, 0.0946511f, 0.9949839f)); // HumanBodyBones.LeftThumbIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(-0.0189192f, 0.0245979f, 0.299257f, 0.9536679f)); // HumanBodyBones.LeftThumbDistal
			defaultPoseLocalRotations.Add(new Quaternion(0.2748056f, -0.01523288f, -0.1170575f, 0.9542261f)); // HumanBodyBones.LeftIndexProximal
			defaultPoseLocalRotations.Add(new Quaternion(0.3133671f, -0.002562582f, -0.0004310608f, 0.9496287f)); // HumanBodyBones.LeftIndexIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(0.3133641f, 0.002884581f, -0.01628482f, 0.9494892f)); // HumanBodyBones.LeftIndexDistal
			defaultPoseLocalRotations.Add(new Quaternion(0.2754692f, -0.01424384f, -0.08125431f, 0.9577639f)); // HumanBodyBones.LeftMiddleProximal
			defaultPoseLocalRotations.Add(new Quaternion(0.3133717f, 0.001841769f, -0.01156271f, 0.9495585f)); // HumanBodyBones.LeftMiddleIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(0.3133751f, 0.001140207f, 0.01449269f, 0.9495183f)); // HumanBodyBones.LeftMiddleDistal
			defaultPoseLocalRotations.Add(new Quaternion(0.275541f, -0.01514765f, -0.007294892f, 0.9611424f)); // HumanBodyBones.LeftRingProximal
			defaultPoseLocalRotations.Add(new Quaternion(0.3133714f, -0.001178428f, 0.0008036195f, 0.9496296f)); // HumanBodyBones.LeftRingIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(0.3133734f, 0.000390321f, -0.009015769f, 0.9495871f)); // HumanBodyBones.LeftRingDistal
			defaultPoseLocalRotations.Add(new Quaternion(0.2752262f, -0.01664136f, 0.02605399f, 0.9608824f)); // HumanBodyBones.LeftLittleProximal
			defaultPoseLocalRotations.Add(new Quaternion(0.313356f, -0.0005585104f, 0.004398583f, 0.9496255f)); // HumanBodyBones.LeftLittleIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(0.3133508f, -0.001870841f, -0.008010626f, 0.9496019f)); // HumanBodyBones.LeftLittleDistal
			// From here on, the right-hand finger entries have a negative w. A unit quaternion and
			// its negation encode the same rotation, so the sign only shows up in code that reads
			// raw components.
			defaultPoseLocalRotations.Add(new Quaternion(-0.1864707f, 0.03301491f, -0.4686686f, -0.8628376f)); // HumanBodyBones.RightThumbProximal
			defaultPoseLocalRotations.Add(new Quaternion(0.01905649f, 0.02617682f, 0.09465151f, -0.9949839f)); // HumanBodyBones.RightThumbIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(0.01891777f, 0.02459677f, 0.2992574f, -0.9536679f)); // HumanBodyBones.RightThumbDistal
			defaultPoseLocalRotations.Add(new Quaternion(-0.2748094f, -0.01523426f, -0.1170613f, -0.9542246f)); // HumanBodyBones.RightIndexProximal
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133674f, -0.002563208f, -0.0004312545f, -0.9496285f)); // HumanBodyBones.RightIndexIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133641f, 0.002883911f, -0.016285f, -0.9494891f)); // HumanBodyBones.RightIndexDistal
			defaultPoseLocalRotations.Add(new Quaternion(-0.2754736f, -0.01423952f, -0.08125693f, -0.9577625f)); // HumanBodyBones.RightMiddleProximal
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133718f, 0.001841336f, -0.01155892f, -0.9495585f)); // HumanBodyBones.RightMiddleIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133754f, 0.001139849f, 0.01449624f, -0.9495181f)); // HumanBodyBones.RightMiddleDistal
			defaultPoseLocalRotations.Add(new Quaternion(-0.2755451f, -0.01513547f, -0.0072954f, -0.9611413f)); // HumanBodyBones.RightRingProximal
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133718f, -0.001178473f, 0.0008128582f, -0.9496295f)); // HumanBodyBones.RightRingIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133738f, 0.0003902018f, -0.009006873f, -0.9495872f)); // HumanBodyBones.RightRingDistal
			defaultPoseLocalRotations.Add(new Quaternion(-0.275229f, -0.01662049f, 0.02605607f, -0.9608819f)); // HumanBodyBones.RightLittleProximal
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133562f, -0.0005586445f, 0.004413366f, -0.9496254f)); // HumanBodyBones.RightLittleIntermediate
			defaultPoseLocalRotations.Add(new Quaternion(-0.3133509f, -0.0018709f, -0.007995738f, -0.9496019f)); // HumanBodyBones.RightLittleDistal
			// UpperChest comes last, after all finger bones, because its HumanBodyBones value
			// follows RightLittleDistal rather than Chest. Its identity entry leaves the default
			// pose unchanged on rigs that map that bone.
			defaultPoseLocalRotations.Add(new Quaternion(0f, 0f, 0f, 1f)); // HumanBodyBones.UpperChest

			// The caller receives the only reference to this list, and the method keeps no copy.
			return defaultPoseLocalRotations;
		}
    }
}
