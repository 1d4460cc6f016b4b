/*
 * Turns a bone chain toward a target and then turns the eyes, spread over three calls per frame.
 * InitializeRound records each bone's local rotation and runs a trial pass to measure how much
 * rotation the chain cannot reach. It sets internalWeight and showIsOn from that angle and then
 * restores the recorded pose. Iterate handles one bone per call through the shared cursor i: it
 * rotates the bone by a capped step and carries the rotation not yet reached to the next bone in
 * relativeRotationToTarget. FinalizeRound turns the first bone most of the remaining way and aims
 * the eyes from the head's new facing. The private fields hold this carried state between calls.
 */
using UnityEngine;

using System;

namespace AnyIKLibrary {
    public class AnyIKHeadLookProcessor : IAnyIKProcessor {

        /// <summary>
        /// Set once the first processable bone has computed the aim; later bones in the same pass
        /// reuse the carried rotation instead of aiming again.
        /// </summary>
        private bool firstAvailableFound = false;
        private Vector3 targetVector;

        private Quaternion relativeRotationToTarget;

        private Quaternion currentMaxAimedRotation;

        private Quaternion currentAimedRotation;

        private Transform currentTransform;

        public void InitializeRound(Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters) {
            // A round runs only when weight is above zero and there is at least one bone;
            // otherwise showIsOn is cleared, and Iterate and FinalizeRound do nothing this frame.
            if (!(anyIKProcessingParameters != null && !(anyIKProcessingParameters.weight <= 0f) && anyIKProcessingParameters.boneList.Count > 0)) {
                anyIKProcessingParameters.showIsOn = false;
            } else {
                anyIKProcessingParameters.showIsOn = true;
                anyIKProcessingParameters.i = 0;
                anyIKProcessingParameters.internalWeight = 1f;

                // When unreachable targets are followed anyway, the trial pass is skipped and
                // internalWeight stays at 1.
                if (anyIKProcessingParameters.followTargetsThatCantBeMatched) {
                    return;
                }

                //record initial starts to zero out
                //this is faster when we have nested bonestructures but we are not using any such setup yet.
                foreach (BoneData boneData in anyIKProcessingParameters.boneList) {
                    currentTransform = boneData.GetBoneTransform();
                    if (currentTransform != null)
                        boneData.frameStartRotation = currentTransform.localRotation;
                }

                //first we calculate and check the distance
                firstAvailableFound = false;
                foreach (BoneData boneData in anyIKProcessingParameters.boneList) {
                    currentTransform = boneData.GetBoneTransform();
                    if (boneData.process && currentTransform != null) {

                        if (!firstAvailableFound) {
                            targetVector = (targetPosition - currentTransform.position).normalized;

                            // The rotation that takes the first processable bone's adjusted
                            // forward onto the target direction, for example 90 degrees about the
                            // up axis for a target directly to its side.
                            relativeRotationToTarget = Quaternion.FromToRotation((anyIKProcessingParameters.headForwardVectorFactor * currentTransform.forward).normalized, targetVector);
                            firstAvailableFound = true;
                        }

                        // Each bone gets the carried rotation applied to its world rotation and
                        // returns what it could not take; that remainder becomes the carry for the
                        // next bone.
                        relativeRotationToTarget = boneData.ApplyTheRotation(relativeRotationToTarget * currentTransform.rotation, anyIKProcessingParameters, true);
                    }
                }

                if (firstAvailableFound) {
                    anyIKProcessingParameters.remainingAngle = Quaternion.Angle(Quaternion.identity, relativeRotationToTarget);
                    // Fades the round out as the unreachable angle passes the tolerance. With a
                    // tolerance of 20, a leftover of 20 or less gives 1, a leftover of 30 gives 1
                    // - 0.5 = 0.5, and 40 or more gives 0, which turns showIsOn off below.
                    anyIKProcessingParameters.internalWeight = anyIKProcessingParameters.followTargetsThatCantBeMatched ? 1f : (1f - Mathf.Clamp((anyIKProcessingParameters.remainingAngle - anyIKProcessingParameters.followTargetAngleTolerance) / anyIKProcessingParameters.followTargetAngleTolerance, 0f, 1f));
                }
                else {
                    anyIKProcessingParameters.remainingAngle = 0;
                    anyIKProcessingParameters.internalWeight = 0;
                }


                if (anyIKProcessingParameters.internalWeight <= 0f)
                    anyIKProcessingParameters.showIsOn = false;

                // Cleared so the trial result does not leak into Iterate, which computes the aim
                // again when i is 0.
                relativeRotationToTarget = Quaternion.identity;

                // Undoes whatever the trial pass did to the bones, so measuring leaves the pose as
                // it was at the start of the round.
                foreach (BoneData boneData in anyIKProcessingParameters.boneList) {
                    currentTransform = boneData.GetBoneTransform();
                    if (currentTransform != null)
                        currentTransform.localRotation = boneData.frameStartRotation;
                }
            }
        }

        public bool Iterate(int iteration, Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters) {

            if (anyIKProcessingParameters == null || anyIKProcessingParameters.weight <= 0f)
                return false;

            if (!anyIKProcessingParameters.showIsOn) {
                return false;
            }

            // The cursor persists in the parameters across calls and wraps to the first bone after
            // the last one, so passes cycle over the chain.
            if (!(anyIKProcessingParameters.i < anyIKProcessingParameters.boneList.Count)) {
                anyIKProcessingParameters.i = 0;
            }

            // The budget counts single-bone steps: with maxIKIterationCount 10 and two bones,
            // calls with iteration 0 to 19 do work.
            if (iteration < anyIKProcessingParameters.maxIKIterationCount * anyIKProcessingParameters.boneList.Count) {

                if (anyIKProcessingParameters.i == 0) {
                    firstAvailableFound = false;
                }


                currentTransform = anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].GetBoneTransform();

                // A skipped bone still returns true, so the outer loop moves on to the next bone.
                if (!anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].process || currentTransform == null) {
                    anyIKProcessingParameters.i++;
                    return true;
                }


                //aim at the target
                if (!firstAvailableFound) {
                    targetVector = (targetPosition - currentTransform.position).normalized;

                    relativeRotationToTarget = Quaternion.FromToRotation((anyIKProcessingParameters.headForwardVectorFactor * currentTransform.forward).normalized, targetVector);
                    firstAvailableFound = true;
                }


                // When nothing is left to turn, this returns false so the controller stops asking
                // for passes; the cursor still advances.
                if (BoneData.IsIdentity(relativeRotationToTarget)) {
                    anyIKProcessingParameters.i++;
                    return false;
                }

                //concern here, are we gonna get a gimbal lock?

                currentAimedRotation = relativeRotationToTarget * currentTransform.rotation;

                // Caps the step at iterationMaxAngleDegrees but never below 5: the default of 15
                // allows 15 degrees per step, and a setting of 2 is raised to 5.
                currentMaxAimedRotation = Quaternion.RotateTowards(currentTransform.rotation, currentAimedRotation, Mathf.Max(5, anyIKProcessingParameters.iterationMaxAngleDegrees));

                relativeRotationToTarget = anyIKProcessingParameters.boneList[anyIKProcessingParameters.i].ApplyTheRotation(currentMaxAimedRotation, anyIKProcessingParameters, true);

                // Adds back the part of the aim that the step cap cut off. Aiming 40 degrees with
                // a 15-degree cap carries the 25 untried degrees, plus whatever the bone returned,
                // on to the next bone.
                relativeRotationToTarget = currentAimedRotation * Quaternion.Inverse(currentMaxAimedRotation) * relativeRotationToTarget;

                anyIKProcessingParameters.remainingAngle = Quaternion.Angle(Quaternion.identity, relativeRotationToTarget);
                anyIKProcessingParameters.i++;

                return true;
            }
            else {
                anyIKProcessingParameters.i++;
                return false;
            }
        }

        public void FinalizeRound(Vector3 targetPosition, Quaternion targetRotation, AnyIKProcessingParameters anyIKProcessingParameters) {

            if (anyIKProcessingParameters == null || anyIKProcessingParameters.weight <= 0f)
                return;

            if (!anyIKProcessingParameters.showIsOn) {
                return;
            }


            //Set the head rotation adding relative rotation needed
            currentTransform = anyIKProcessingParameters.boneList[0].GetBoneTransform();

            if (currentTransform == null)
                return;

            targetVector = (targetPosition - currentTransform.position).normalized;

            relativeRotationToTarget = Quaternion.FromToRotation((anyIKProcessingParameters.headForwardVectorFactor * currentTransform.forward).normalized, targetVector);

            if (anyIKProcessingParameters.boneList[0].process) {
                currentAimedRotation = relativeRotationToTarget * currentTransform.rotation;

                // Moves 80 percent of the way, so a head still 10 degrees off turns about 8
                // degrees here.
                anyIKProcessingParameters.boneList[0].ApplyTheRotation(Quaternion.Lerp(currentTransform.rotation, currentAimedRotation, 0.8f), anyIKProcessingParameters);
            }

            // Recomputed because the head's forward vector changed above. The eyes are aimed along
            // the direction taken from the head position, not from each eye.
            relativeRotationToTarget = Quaternion.FromToRotation((anyIKProcessingParameters.headForwardVectorFactor * currentTransform.forward).normalized, targetVector);
            //Apply the eye bone rotations
            if (anyIKProcessingParameters.eyeMovementEnabled && anyIKProcessingParameters.eyeBoneList != null && anyIKProcessingParameters.eyeBoneList.Count > 0) {
                foreach (BoneData boneData in anyIKProcessingParameters.eyeBoneList) {
                    currentTransform = boneData.GetBoneTransform();
                    if (boneData.process && currentTransform != null) {
                        boneData.ApplyTheRotation(relativeRotationToTarget * currentTransform.rotation, anyIKProcessingParameters);
                    }
                }
            }
        }
    }
}
