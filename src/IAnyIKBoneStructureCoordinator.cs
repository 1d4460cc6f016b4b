/*
 * Declares what a bone structure coordinator exposes: per-bone initial and scene-start rotations,
 * default rotation limits, conversion of min/max limit vectors into a bone's axis layout, and the
 * Animator, plus calls to register, unregister and initialize IAnyIKController instances.
 */
using UnityEngine;

namespace AnyIKLibrary
{
	public interface IAnyIKBoneStructureCoordinator
	{
        void DetectAllBoneRotations();
        Quaternion GetInitialRotationsForHumanBone(HumanBodyBones humanBone);
        Quaternion GetSceneStartRotationsForHumanBone(HumanBodyBones humanBone);
        void ResetRotationLimits(HumanBodyBones humanoidBone, out Vector3 minVector, out Vector3 maxVector);
        void RegisterController(IAnyIKController controller);
        void UnregisterController(IAnyIKController controller);
        Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone);
        Quaternion GetHeadForwardVectorFactor();
        Animator GetAnimator();
        bool isHuman();
        void InitializeAllControllers();
        bool UseSceneStartRotations();
        void SetHipsAndOffset(Transform hipsTransform, float offset);
    }
}
