/*
 * Aims a character's head and eye bones at a target by handing a per-frame solve to a head-look
 * processor, and supplies the target's current position and rotation on each call. The target
 * transform comes from a GameObject and can be narrowed to one humanoid bone of that target's
 * Animator. A bone structure coordinator on the same GameObject supplies start rotations, the
 * animator, rotation limits and the head forward factor, and this component registers itself with
 * it. InitializeParameters builds the processor and the shared processing parameters only when
 * they are missing. It runs from Start and Reset, and from LateUpdate whenever the processor or
 * coordinator is null. An outside loop then drives InitializeRound, Iterate and FinalizeRound in
 * that order each frame.
 */
using UnityEngine;
using System;

namespace AnyIKLibrary {
    [RequireComponent(typeof(AnyIKBoneStructureCoordinator))]
    [DisallowMultipleComponent]
    public class AnyIKHeadLookController : MonoBehaviour, IAnyIKController, IAnyIKIteratable {

        //processing related values
        public bool ikEnabled = true;
        /// <summary>
        /// Camera distance limit used by shouldProcessForCamera; a value of 0 turns the limit off.
        /// </summary>
        public float rangeToProcess = 0f;


        /// <summary>
        /// A fresh Guid is appended so that each instance gets a different default name.
        /// </summary>
        public string givenName = "Head Look Controller (" + Guid.NewGuid() + ")";

        //You can use this to track IK targets on a different bone
        public HumanBodyBones targetBone = HumanBodyBones.Head;
        /// <summary>
        /// Only honoured when the target has an Animator; ExtractTargetTransform forces this flag
        /// to false otherwise.
        /// </summary>
        public bool targetHasHumanoidAnimator = false;

        //we can have the starting rotations come from bone coordinator
        public IAnyIKBoneStructureCoordinator boneStructureCoordinator;

        public IAnyIKProcessor ikProcessor;

        public GameObject target;

        //these are the joints will be processed
        public AnyIKProcessingParameters anyIKProcessingParameters;

        private Transform targetTransform;

        public Animator targetAnimator;

        void Start() {
            InitializeParameters();
        }

        void LateUpdate() {
            // Both fields are interface-typed, and Unity's serializer does not store such fields,
            // so they can be null after a reload. Setup re-runs each frame until both exist.
            if (ikProcessor == null || boneStructureCoordinator == null) {
                InitializeParameters();
            }
        }

        void Reset() {
            InitializeParameters();
        }

        public void InitializeParameters() {
            SetBoneStructureCoordinator();

            // Re-derives targetTransform from target on every call, which overwrites any transform
            // passed directly to SetTarget(Transform).
            SetTarget(target, targetHasHumanoidAnimator, targetBone);

            if (ikProcessor == null) {
                ikProcessor = new AnyIKHeadLookProcessor();
            }

            if (anyIKProcessingParameters == null) {
                // Defaults: no first-bone rotation match, zero offset, no stop distance, 10
                // iterations per bone and full weight.
                SetAnyIKProcessingParameters(false, Vector3.zero, 0f, 10, 1f);
            }

            anyIKProcessingParameters.ikController = this;
            // Refreshed from the coordinator on every initialization; the processor rotates each
            // bone's forward vector by this before aiming.
            anyIKProcessingParameters.headForwardVectorFactor = boneStructureCoordinator.GetHeadForwardVectorFactor();

            //safety measure
            foreach (BoneData boneData in anyIKProcessingParameters.boneList) {
                boneData.ikController = this;
            }


            //eye bones are returned as null if not already initialized
            if (anyIKProcessingParameters.eyeBoneList != null) {
                foreach (BoneData boneData in anyIKProcessingParameters.eyeBoneList) {
                    boneData.ikController = this;
                }
            }
        }

        public bool UseSceneStartRotations() {
            return boneStructureCoordinator.UseSceneStartRotations();
        }

        public Quaternion GetSceneStartRotationsForHumanBone(HumanBodyBones humanBone) {
            return boneStructureCoordinator.GetSceneStartRotationsForHumanBone(humanBone);
        }

        public void SetAnyIKProcessingParameters(bool chainsFirstBoneMatchesTargetRotation, Vector3 chainsFirstBoneTargetRotationOffset, float IKStopAtDistance, int maxIKIterationCount, float weight) {
            if (anyIKProcessingParameters == null) {
                anyIKProcessingParameters = new AnyIKProcessingParameters(this, this.gameObject);
            }

            anyIKProcessingParameters.SetAnyIKProcessingParameters(chainsFirstBoneMatchesTargetRotation, chainsFirstBoneTargetRotationOffset, IKStopAtDistance, maxIKIterationCount, weight, this);
        }

        public void SetBoneStructureCoordinator() {
            // RequireComponent guarantees that an AnyIKBoneStructureCoordinator is present; it is
            // looked up through its interface and told about this controller.
            boneStructureCoordinator = GetComponent<IAnyIKBoneStructureCoordinator>();
            boneStructureCoordinator.RegisterController(this);
        }

        public bool shouldProcessForCamera(Vector3 cameraPosition) {
            // Compares squared distances, so no square root is needed. With rangeToProcess 10 the
            // threshold is 100: a camera 8 units away (64) passes and one 11 units away (121) does
            // not.
            return rangeToProcess == 0f || (cameraPosition - this.gameObject.transform.position).sqrMagnitude <= (rangeToProcess * rangeToProcess);
        }

        public Quaternion GetInitialRotationsForHumanBone(HumanBodyBones humanBone) {
            return boneStructureCoordinator.GetInitialRotationsForHumanBone(humanBone);
        }

        public Animator GetAnimator() {
            return boneStructureCoordinator.GetAnimator();
        }

        public void SetTarget(GameObject target, bool targetHasHumanoidAnimator, HumanBodyBones targetBone) {
            this.target = target;
            targetTransform = ExtractTargetTransform(target, targetHasHumanoidAnimator, targetBone);
        }

        /// <summary>
        /// Sets only the transform and leaves target and the humanoid flags as they were. A later
        /// InitializeParameters call replaces this transform with the one derived from target.
        /// </summary>
        public void SetTarget(Transform targetTransform) {
            this.targetTransform = targetTransform;
        }

        public IAnyIKBoneStructureCoordinator GetBoneStructureCoordinator() {
            return boneStructureCoordinator;
        }

        public void ResetRotationLimits(HumanBodyBones humanoidBone, out Vector3 minVector, out Vector3 maxVector) {
            // This can run before InitializeParameters, for example from inspector tools, so the
            // coordinator is fetched here if it is missing.
            if (boneStructureCoordinator == null)
                boneStructureCoordinator = GetComponent<AnyIKBoneStructureCoordinator>();

            boneStructureCoordinator.ResetRotationLimits(humanoidBone, out minVector, out maxVector);
        }

        public void ResetAllRotationLimits() {
            if (anyIKProcessingParameters == null || anyIKProcessingParameters.boneList == null)
                return;

            foreach (BoneData boneData in anyIKProcessingParameters.boneList) {
                // Bones created elsewhere may have no controller, so one is assigned before the
                // bone resets its limits.
                if (boneData.ikController == null)
                    boneData.ikController = this;
                boneData.ResetRotationLimits();
            }
        }

        public Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone) {
            return boneStructureCoordinator.GetAxisConvertedVectorForHumanBone(minVector, maxVector, humanBone);
        }

        #region processing related functions

        public bool Iterate(int iteration) {

            // Without a target nothing is solved, and returning false tells the caller that this
            // controller needs no further passes.
            if (targetTransform == null)
                return false;

            return ikProcessor.Iterate(iteration, targetTransform.position, targetTransform.rotation, this.anyIKProcessingParameters);
        }

        public void InitializeRound() {
            if (targetTransform == null)
                return;
            ikProcessor.InitializeRound(targetTransform.position, targetTransform.rotation, this.anyIKProcessingParameters);
        }

        public void FinalizeRound() {
            if (targetTransform == null)
                return;
            ikProcessor.FinalizeRound(targetTransform.position, targetTransform.rotation, this.anyIKProcessingParameters);
        }

        public bool isIKEnabled() {
            // True only when the component is active and enabled and the ikEnabled flag is set.
            return this.isActiveAndEnabled && ikEnabled;
        }

        #endregion

        #region utility functions

        public string GetGivenName() {
            return givenName;

        }

        //we might use a specific bone in the character to track instead of the root,
        //both characters need humanoid rigs
        private Transform ExtractTargetTransform(GameObject target, bool useHumanoidForTarget, HumanBodyBones targetBone) {
            if (target == null)
                return null;

            // Besides returning the transform, this also records targetBone, targetAnimator and
            // the humanoid flag on the component.
            this.targetBone = targetBone;
            targetAnimator = target.GetComponent<Animator>();
            targetTransform = target.transform;

            if (targetAnimator != null) {
                targetHasHumanoidAnimator = useHumanoidForTarget;
                if (useHumanoidForTarget) {
                    // For a humanoid target the chosen bone is tracked; if the Animator has no
                    // such bone, the target's root transform is kept.
                    targetTransform = targetAnimator.GetBoneTransform(targetBone);

                    if (targetTransform == null)
                        targetTransform = target.transform;
                }
            }
            else {
                targetHasHumanoidAnimator = false;
            }

            return targetTransform;
        }


        #endregion

        #region utility functions for setting up through inspector at runtime

        public void InitializeHeadBones() {
            if (anyIKProcessingParameters == null)
                InitializeParameters();

            // A list is created only when none exists or it is empty, so bones that are already
            // configured stay untouched. The new list holds just the Head bone.
            if (anyIKProcessingParameters.boneList == null || !(anyIKProcessingParameters.boneList.Count > 0)) {
                anyIKProcessingParameters.boneList = new System.Collections.Generic.List<BoneData>();
                BoneData boneData = new BoneData(this);
                boneData.humanoidBone = HumanBodyBones.Head;
                boneData.ResetRotationLimits();
                anyIKProcessingParameters.boneList.Add(boneData);
            }

        }

        public void InitializeEyeBones() {
            if (anyIKProcessingParameters == null)
                InitializeParameters();

            // Follows the same rule as the head list: an existing non-empty eye list is kept;
            // otherwise a left eye bone and a right eye bone are added, in that order.
            if (anyIKProcessingParameters.eyeBoneList == null || !(anyIKProcessingParameters.eyeBoneList.Count > 0)) {
                anyIKProcessingParameters.eyeBoneList = new System.Collections.Generic.List<BoneData>();
                BoneData boneData1 = new BoneData(this);
                boneData1.humanoidBone = HumanBodyBones.LeftEye;
                boneData1.ResetRotationLimits();

                BoneData boneData2 = new BoneData(this);
                boneData2.humanoidBone = HumanBodyBones.RightEye;
                boneData2.ResetRotationLimits();
                anyIKProcessingParameters.eyeBoneList.Add(boneData1);
                anyIKProcessingParameters.eyeBoneList.Add(boneData2);
            }

        }

        public string CheckParameters() {
            string message = "";

            // Returns an empty string when the coordinator has an Animator; otherwise the message
            // depends on whether an AnyIKAnimatorRelay is attached.
            if (boneStructureCoordinator.GetAnimator() == null) {
                if (GetComponent<AnyIKAnimatorRelay>() == null)
                    message += "\nNo animator component found. IK scripts are supposed to be used on animated characters!\n";
                else
                    message += "\nAnimator will be detected at runtime.\n";
            }


            return message;
        }

        public float GetWeight() {
            return anyIKProcessingParameters.weight;
        }

        public void SetWeight(float weight) {
            // The parameters clamp the weight to 0..1, so 1.5 is stored as 1.
            anyIKProcessingParameters.SetWeight(weight);
        }

        #endregion
    }
}
