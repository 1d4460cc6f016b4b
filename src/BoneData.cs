/*
 * Ties one bone, taken from a humanoid Animator or from a custom Transform, to an IAnyIKController
 * and turns an aimed world rotation into a limited local rotation. ApplyTheRotation converts the
 * aim into the parent's space. CalculateLimitedRotation then expresses it relative to the bone's
 * initial rotation and clamps each enabled axis in degrees. The result is blended onto the bone by
 * weight and internalWeight. The static helpers measure bone chains and work out how far the hips
 * must drop to reach a low target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AnyIKLibrary {
	[System.Serializable]
	public class BoneData {
		public HumanBodyBones humanoidBone = HumanBodyBones.Hips;
		public Transform boneTransform;
		public bool showInEditor = false;
		public Vector3 minVector = new Vector3(-180,-180,-180);
		public Vector3 maxVector = new Vector3(180,180,180);
		public bool applyLimitX = true;
		public bool applyLimitY = true;
		public bool applyLimitZ = true;
		public Quaternion initialRotation = Quaternion.identity;
		public Quaternion frameStartRotation;
		public IAnyIKController ikController;
		public bool process = true;

		public BoneData(IAnyIKController ikController){
			this.ikController = ikController;
		}

		/// <summary>
		/// Leaves initialRotation untouched when no controller is set; CalculateLimitedRotation
		/// replaces this value on each call anyway.
		/// </summary>
		public void ResetInitialRotation () {
			if (ikController != null) { 
				initialRotation = ikController.GetInitialRotationsForHumanBone(humanoidBone);
			}
		}

		/// <summary>
		/// Humanoid rigs read the bone from the Animator by humanoidBone, so boneTransform is only
		/// used for non-humanoid rigs; returns null when there is no controller or no Animator.
		/// </summary>
		public Transform GetBoneTransform() {
			if(ikController == null || ikController.GetAnimator() == null) {
				return null;
			} else if(ikController.GetAnimator().isHuman){
				return ikController.GetAnimator().GetBoneTransform(humanoidBone);
			} else {
				return boneTransform; //return custom bone (non Humanoid character)
			}
		}

		//Aim with limit angles
		public void ApplyTheRotation(Quaternion aimedGlobalRotation, AnyIKProcessingParameters parameters){
			ApplyTheRotation(aimedGlobalRotation, parameters, false);
		}

		public Quaternion ApplyTheRotation(Quaternion aimedRotation, AnyIKProcessingParameters parameters, bool returnRemaining) {
			return ApplyTheRotation(aimedRotation, parameters, returnRemaining, false);
		}

		/// <summary>
		/// Blends toward the clamped local rotation by weight times internalWeight, so 0.5 and 1
		/// move halfway. Unity's Quaternion.Lerp clamps that factor to 0..1. The bone and its
		/// parent must exist.
		/// </summary>
		public Quaternion ApplyTheRotation(Quaternion aimedRotation, AnyIKProcessingParameters parameters, bool returnRemaining, bool noLimits) {
			// The unclamped world-space blend runs only when every axis flag is off and noLimits
			// is false; it reports no remainder.
			if(!applyLimitX && !applyLimitY && !applyLimitZ && (!noLimits)) {
				GetBoneTransform().rotation = Quaternion.Lerp (GetBoneTransform().rotation, aimedRotation, parameters.weight * parameters.internalWeight);
				return Quaternion.identity;
			}

			//go from GLOBAL aim rotation to LOCAL aim rotation 
			Quaternion aimedLocalRotation = Quaternion.Inverse(GetBoneTransform().parent.rotation) * aimedRotation;

			//Internally, update the LOCAL rotation values in relationship to initial rotations
			Quaternion limitedLocalRotation = CalculateLimitedRotation(aimedLocalRotation);

			//Then, assign as local rotation to the bone
			GetBoneTransform().localRotation = Quaternion.Lerp (GetBoneTransform().localRotation, limitedLocalRotation, parameters.weight * parameters.internalWeight);
			
			//Return overflowing rotation if needed
			if(returnRemaining) {
				// The remainder R satisfies limited * R = aimedLocal, so it is identity when no
				// axis was clamped; it is taken from the full limited rotation, not the blended
				// one.
				return Quaternion.Inverse(limitedLocalRotation) * (aimedLocalRotation);
			} else {
				return Quaternion.identity;
			}
		}

        //Goes from Local to CLAMPED Local, dont touch this any further
        public Quaternion CalculateLimitedRotation(Quaternion localRotation) {
			// Reads the reference rotation fresh on every call, from scene-start rotations when
			// the controller asks for them, otherwise from its initial rotations.
			initialRotation = ikController.UseSceneStartRotations() ? ikController.GetSceneStartRotationsForHumanBone(humanoidBone) : ikController.GetInitialRotationsForHumanBone(humanoidBone);
			// relative * initial equals localRotation, so a bone still in its initial pose gives
			// identity and is not moved by the clamps.
			Quaternion relativeRotationToInitalRotation = localRotation * Quaternion.Inverse(initialRotation); //since initialRotation could have an offset we need to know the CURRENT LOCAL vs INITIAL LOCAL relations to not change bone rotations at the start

			// Both limit vectors are first folded toward -180..180 before the controller converts
			// their axes.
			Vector3[] axisConverted = ikController.GetAxisConvertedVectorForHumanBone(CleanRotation(minVector), CleanRotation(maxVector), humanoidBone);

			// Axes are clamped in the order X, Y, Z, each on the output of the previous step.
			if(applyLimitX)
				relativeRotationToInitalRotation = ClampRotationAroundXAxis(relativeRotationToInitalRotation, axisConverted[0].x, axisConverted[1].x);
			if(applyLimitY)
				relativeRotationToInitalRotation = ClampRotationAroundYAxis(relativeRotationToInitalRotation, axisConverted[0].y, axisConverted[1].y);
			if(applyLimitZ)
				relativeRotationToInitalRotation = ClampRotationAroundZAxis(relativeRotationToInitalRotation, axisConverted[0].z, axisConverted[1].z);

			// Puts the initial rotation back; the clamped quaternion has w scaled to 1 and is not
			// renormalized here.
			return relativeRotationToInitalRotation * initialRotation;
		}


		//------------------
		//THE FOLLOWING CLAMP RELATIVE-LOCAL ROTATIONS, NOT GLOBAL OR SEPERATE LOCAL !!!!!!!!!!!!!!!      
		private Quaternion ClampRotationAroundXAxis(Quaternion q, float MinimumX, float MaximumX) 
		{
			// Dividing by w turns the x part of a pure X rotation into tan(angle/2).
			q.x /= q.w;
			q.y /= q.w;
			q.z /= q.w;
			q.w = 1.0f;

			// Example: 90 degrees about X is (0.707,0,0,0.707), x becomes 1, atan gives 45, so
			// angleX is 90; a limit of 60 writes back tan(30) = 0.577.
			float angleX = 2.0f * Mathf.Rad2Deg * Mathf.Atan (q.x);
			angleX = Mathf.Clamp (angleX, MinimumX, MaximumX);
			q.x = Mathf.Tan (0.5f * Mathf.Deg2Rad * angleX);

			return q;
		}
		
		/// <summary>
		/// Same tangent-half-angle clamp as the X version, applied to the y part only.
		/// </summary>
		private Quaternion ClampRotationAroundYAxis(Quaternion q, float MinimumY, float MaximumY) 
		{
			q.x /= q.w;
			q.y /= q.w;
			q.z /= q.w;
			q.w = 1.0f;
			
			float angleY = 2.0f * Mathf.Rad2Deg * Mathf.Atan(q.y);
			angleY = Mathf.Clamp(angleY, MinimumY, MaximumY);
			q.y = Mathf.Tan(0.5f * Mathf.Deg2Rad * angleY);
			
			return q;
		}
		
		/// <summary>
		/// Same tangent-half-angle clamp, applied to the z part only.
		/// </summary>
		private Quaternion ClampRotationAroundZAxis(Quaternion q, float MinimumZ, float MaximumZ) 
		{
			q.x /= q.w;
			q.y /= q.w;
			q.z /= q.w;
			q.w = 1.0f;
			
			float angleZ = 2.0f * Mathf.Rad2Deg * Mathf.Atan (q.z);
			angleZ = Mathf.Clamp(angleZ, MinimumZ, MaximumZ);
			q.z = Mathf.Tan(0.5f * Mathf.Deg2Rad * angleZ);
			
			return q;
		}
		
		/// <summary>
		/// Uses exact float equality, so tiny rounding noise or the equivalent (0,0,0,-1) does not
		/// count as identity.
		/// </summary>
		public static bool IsIdentity(Quaternion relativeRotationToTarget) {
			return relativeRotationToTarget.x == 0 && relativeRotationToTarget.y == 0 && relativeRotationToTarget.z == 0 && relativeRotationToTarget.w == 1;
		}

		/// <summary>
		/// Shifts each axis by at most one 360, so 270 becomes -90 but 600 becomes 240 and stays
		/// outside -180..180.
		/// </summary>
		public static Vector3 CleanRotation(Vector3 euler){	

			if (euler.x > 180)
				euler.x = euler.x - 360;
			if (euler.x < -180) 
				euler.x = euler.x + 360;
			if (euler.y > 180) 
				euler.y = euler.y - 360;
			if (euler.y < -180) 
				euler.y = euler.y + 360;
			if (euler.z > 180) 
				euler.z = euler.z - 360;
			if (euler.z < -180) 
				euler.z = euler.z + 360;

			return euler;
		}
		public static Quaternion NormalizeQuaternion(Quaternion q)
		{
			float mag = Mathf.Sqrt((q.x * q.x) + (q.y * q.y) + (q.z * q.z) + (q.w * q.w));
			return new Quaternion (q.x / mag, q.y / mag, q.z / mag, q.w / mag);
		}

		/// <summary>
		/// Overwrites both limit vectors through out parameters with whatever the controller
		/// supplies for this bone.
		/// </summary>
		public void ResetRotationLimits(){
			ikController.ResetRotationLimits(humanoidBone, out minVector, out maxVector);
		}

		/// <summary>
		/// Rotation that turns the bone's forward onto the object's forward; identity if either
		/// input is null.
		/// </summary>
		public static Quaternion GetRelativeRotationToForwardVector(Transform boneTransform, GameObject gameObject) {
			if(boneTransform == null || gameObject == null)
				return Quaternion.identity;
			
			return NormalizeQuaternion(Quaternion.FromToRotation(boneTransform.forward.normalized, gameObject.transform.forward.normalized));
		}

		/// <summary>
		/// Sums gaps between consecutive bones in the first length entries; bones at (0,0,0),
		/// (0,1,0), (0,3,0) with length 3 give 1 + 2 = 3.
		/// </summary>
		public static float FindChainLength(List<BoneData> boneList, int length) {
			if (length <= 1)
				return 0.0f;

			if (length > boneList.Count)
				length = boneList.Count;
		
			float dist = 0.0f;
			for (int i = 1; i < length; i++)
				dist += (boneList[i].GetBoneTransform().position - boneList[i - 1].GetBoneTransform().position).magnitude;

			return dist;
		}
		/// <summary>
		/// Negative result means lower the hips by that much; zero means no change.
		/// </summary>
		public static float CalculateVerticalHipAdjustmentForReach(List<BoneData> boneList, int chainLengthForReachCheck, Vector3 targetPosition, bool adjustHipsForCloseTargetsOnly){

			if(chainLengthForReachCheck <= 1)
				return 0f;

			if (chainLengthForReachCheck > boneList.Count)
				chainLengthForReachCheck = boneList.Count;

			float sampleChainLength = FindChainLength(boneList, chainLengthForReachCheck);

			// Measures from the last bone of the sampled chain, index chainLengthForReachCheck -
			// 1, to the target.
			Vector3 solverRootToTargetPosition = targetPosition - boneList[chainLengthForReachCheck - 1].GetBoneTransform().position;
			bool applyAdjustDown = solverRootToTargetPosition.y < 0;

			if(applyAdjustDown){
				// A target below by no more than the chain length is reachable, so nothing
				// changes.
				if(solverRootToTargetPosition.y + sampleChainLength >= 0)
					return 0f;

				// With the close-only option, a horizontal distance beyond the chain length damps
				// the drop. Example: chain 1.5 and drop 2 give -0.5; horizontal squared 3 gives (1
				// + 3 - 2.25)^3 = 5.36, so about -0.093.
				if(adjustHipsForCloseTargetsOnly && (solverRootToTargetPosition.sqrMagnitude - solverRootToTargetPosition.y * solverRootToTargetPosition.y) > (sampleChainLength * sampleChainLength))  {
					return (solverRootToTargetPosition.y + sampleChainLength) / Mathf.Pow(1+((solverRootToTargetPosition.sqrMagnitude - solverRootToTargetPosition.y * solverRootToTargetPosition.y) - sampleChainLength * sampleChainLength), 3);
				}
				return solverRootToTargetPosition.y + sampleChainLength;
			}

			return 0f;
		}


	} //End Class

}
