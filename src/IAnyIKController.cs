/*
 * Declares what an IK controller exposes: a check of whether to process for a given camera
 * position, a weight getter and setter, and per-bone rotation, limit and axis-conversion queries
 * matching the coordinator's, with access to that coordinator and to an Animator.
 */
using UnityEngine;

namespace AnyIKLibrary
{
	public interface IAnyIKController
	{
        bool shouldProcessForCamera(Vector3 cameraPosition);
        Quaternion GetInitialRotationsForHumanBone(HumanBodyBones humanBone);
        Quaternion GetSceneStartRotationsForHumanBone(HumanBodyBones humanBone);
        Animator GetAnimator();
        IAnyIKBoneStructureCoordinator GetBoneStructureCoordinator();
        void ResetRotationLimits(HumanBodyBones humanoidBone, out Vector3 minVector, out Vector3 maxVector);
        void ResetAllRotationLimits();
        Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone);
        void InitializeParameters();
        bool UseSceneStartRotations();
        float GetWeight();
        void SetWeight(float weight);
    }
}
