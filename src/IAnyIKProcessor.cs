/*
 * Declares a round of IK work against one target position and rotation: InitializeRound, numbered
 * Iterate calls that return a bool, then FinalizeRound.
 */
using UnityEngine;

namespace AnyIKLibrary
{
	public interface IAnyIKProcessor
	{
        void InitializeRound(Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters);
        bool Iterate(int iteration, Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters);
        void FinalizeRound(Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters);
    }
}
