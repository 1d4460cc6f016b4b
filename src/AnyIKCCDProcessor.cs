/*
 * Solves an IK chain by cyclic coordinate descent, one bone per call. Element 0 of the bone list
 * is the end effector. Each Iterate call turns the bone at index i so the direction from it to the
 * end effector swings toward the target, by a capped angle, then advances i. All per-chain state
 * (i, showIsOn, endEffectorTransform, the leftover rotation) lives in the
 * AnyIKProcessingParameters passed in; the processor's own fields are scratch values overwritten
 * on every call. InitializeRound must run before Iterate each round, because it sets showIsOn, the
 * end effector and the starting index.
 */
using UnityEngine;

namespace AnyIKLibrary
{
    public class AnyIKCCDProcessor : IAnyIKProcessor
    {
        // Internal Working Set
        private Transform currentTransform;
        private Vector3 currentBoneVector;
        private Vector3 currentTargetVector;
        private Quaternion rotationFactor;
        private Quaternion currentAimedRotation;

        /// <summary>
        /// A zero or negative weight, or an empty bone list, sets showIsOn to false, which makes
        /// Iterate and FinalizeRound do nothing for this round. A weight above 1 is clamped in the
        /// shared parameters.
        /// </summary>
        public void InitializeRound(Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters)
        {
            if (anyIKProcessingParameters.weight <= 0 || anyIKProcessingParameters.boneList == null || !(anyIKProcessingParameters.boneList.Count > 0))
            {
                anyIKProcessingParameters.showIsOn = false;
                return;
            }

            if (anyIKProcessingParameters.weight > 1) { anyIKProcessingParameters.weight = 1; }

            anyIKProcessingParameters.showIsOn = true;
            anyIKProcessingParameters.internalWeight = 1.0f;

            anyIKProcessingParameters.endEffectorTransform = anyIKProcessingParameters.boneList[0].GetBoneTransform();

            // Applies only when the end effector should match the target rotation, leftover
            // processing is on, and a second bone with a transform exists. The rotation returned
            // from applying the offset target rotation to bone 0 is pre-multiplied by the end
            // effector's world rotation and applied to bone 1.
            if (anyIKProcessingParameters.weight > 0 && 
                anyIKProcessingParameters.chainsFirstBoneMatchesTargetRotation && 
                anyIKProcessingParameters.processLeftOverRotation &&
                anyIKProcessingParameters.boneList.Count > 1 &&
                anyIKProcessingParameters.boneList[1].GetBoneTransform() != null)
            {
                Quaternion targetRotationWithOffset = targetRotation * Quaternion.Euler(anyIKProcessingParameters.chainsFirstBoneTargetRotationOffset);
                anyIKProcessingParameters.leftoverEndEffectorRotation = anyIKProcessingParameters.boneList[0].ApplyTheRotation(targetRotationWithOffset, anyIKProcessingParameters, true);
                anyIKProcessingParameters.leftoverEndEffectorRotation = anyIKProcessingParameters.endEffectorTransform.rotation * anyIKProcessingParameters.leftoverEndEffectorRotation;
                anyIKProcessingParameters.boneList[1].ApplyTheRotation(anyIKProcessingParameters.leftoverEndEffectorRotation, anyIKProcessingParameters, false, true);
            }

            // The sweep starts at the end effector's neighbour; bone 0 is never turned by a CCD
            // step.
            anyIKProcessingParameters.i = 1;

            return;
        }

        //Returns true if processing should contiunue
        public bool Iterate(int iteration, Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters)
        {
            if (!anyIKProcessingParameters.showIsOn) { return false; }

            if (anyIKProcessingParameters.endEffectorTransform == null) return false;

            // Wraps i back to 1 after the last bone. With 4 bones, i runs 1, 2, 3, then 4 resets
            // to 1.
            if (anyIKProcessingParameters.i <= 0 || anyIKProcessingParameters.i >= anyIKProcessingParameters.boneList.Count) anyIKProcessingParameters.i = 1;

            // Continues while the pass count is below maxIKIterationCount times the number of
            // movable bones, and either the effector is farther than IKStopAtDistance (compared
            // squared) or a sweep is starting. With 4 bones and 10 iterations that allows 30
            // passes. With 12 bones it would allow 110, so the coordinator's 100-pass cap ends the
            // loop first.
            if (iteration < anyIKProcessingParameters.maxIKIterationCount * (anyIKProcessingParameters.boneList.Count - 1) &&
                (((anyIKProcessingParameters.endEffectorTransform.position - targetPosition).sqrMagnitude > anyIKProcessingParameters.IKStopAtDistance * anyIKProcessingParameters.IKStopAtDistance) ||
                anyIKProcessingParameters.i <= 1) )
            {
                // Skipped bones still return true, so they use up a pass without ending the chain.
                if (anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].process == false || anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].GetBoneTransform() == null)
                {
                    anyIKProcessingParameters.i++;
                    return true;
                }

                currentTransform = anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].GetBoneTransform();
                if (currentTransform == null) { anyIKProcessingParameters.i++; return true; }

                // Both vectors start at the current bone and are normalized, so only their
                // directions matter to FromToRotation.
                currentBoneVector = anyIKProcessingParameters.endEffectorTransform.position - currentTransform.position;
                currentTargetVector = targetPosition - currentTransform.position;
                currentBoneVector.Normalize();
                currentTargetVector.Normalize();

                rotationFactor = Quaternion.FromToRotation(currentBoneVector, currentTargetVector);

                // The world-space correction is applied on top of the current world rotation, and
                // the step is capped at the larger of 15 degrees and iterationMaxAngleDegrees. A
                // setting of 5 therefore still allows 15 degrees per step.
                currentAimedRotation = Quaternion.RotateTowards(currentTransform.rotation, rotationFactor * currentTransform.rotation, Mathf.Max(15,anyIKProcessingParameters.iterationMaxAngleDegrees));

                anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].ApplyTheRotation(currentAimedRotation, anyIKProcessingParameters);
                anyIKProcessingParameters.i++;

                // Re-applied after every parent step, because turning a parent also turns the end
                // effector away from the target orientation.
                if (anyIKProcessingParameters.chainsFirstBoneMatchesTargetRotation)
                {
                    Quaternion targetRotationWithOffset = targetRotation * Quaternion.Euler(anyIKProcessingParameters.chainsFirstBoneTargetRotationOffset);
                    anyIKProcessingParameters.boneList[0].ApplyTheRotation(targetRotationWithOffset, anyIKProcessingParameters);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// A last re-application of the target rotation after all passes, so the end effector keeps
        /// it even if the final step moved a parent.
        /// </summary>
        public void FinalizeRound(Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters)
        {
            if(!anyIKProcessingParameters.showIsOn) { return; }
            if (anyIKProcessingParameters.endEffectorTransform == null) return;

            if (anyIKProcessingParameters.chainsFirstBoneMatchesTargetRotation)
            {
                Quaternion targetRotationWithOffset = targetRotation * Quaternion.Euler(anyIKProcessingParameters.chainsFirstBoneTargetRotationOffset);
                anyIKProcessingParameters.boneList[0].ApplyTheRotation(targetRotationWithOffset, anyIKProcessingParameters);
            }
        }
    }
}
