/*
 * Defines one IK chain: a target transform, the bone list and settings in
 * AnyIKProcessingParameters, and a processor that is an AnyIKCCDProcessor unless another is
 * assigned. It does not move bones in its own LateUpdate. It registers with the
 * AnyIKBoneStructureCoordinator on the same GameObject, which calls InitializeRound, Iterate and
 * FinalizeRound. Those calls hand the target's current pose and the parameters to the processor.
 * It can also request a downward hip offset from the coordinator. Rotation, limit and Animator
 * queries are delegated to that coordinator.
 */
using System;
using UnityEngine;

namespace AnyIKLibrary
{
    [RequireComponent(typeof(AnyIKBoneStructureCoordinator))]
    public class AnyIKChainController : MonoBehaviour, IAnyIKController, IAnyIKIteratable
    {
        public string givenName = "IK Chain Controller (" + Guid.NewGuid() + ")";
        public bool ikEnabled = true;
        /// <summary>
        /// 0 disables the range check; otherwise the chain runs only when the camera is within this
        /// distance, so 20 skips a camera 25 units away.
        /// </summary>
        public float rangeToProcess = 0f;

        /// <summary>
        /// Recreated as an AnyIKCCDProcessor whenever it is found null in InitializeParameters.
        /// </summary>
        public IAnyIKProcessor ikProcessor; //Ik processing algorythm
        public Transform target; //IK target
        public Transform hipsTransform; //hips
        public bool adjustHipHeightToReachTarget = false; //moves hip so all bones reach the target
        /// <summary>
        /// Passed to BoneData.CalculateVerticalHipAdjustmentForReach as the number of bones used
        /// for the reach estimate.
        /// </summary>
        public int chainLengthForReachCheck = 3; //how many bones to process for reach aproximation
        /// <summary>
        /// The largest downward hip offset this chain may request per round.
        /// </summary>
        public float maxOffsetChange = 0.45f;
        public bool adjustHipsForCloseTargets = true;
        public AnyIKProcessingParameters anyIKProcessingParameters;

        public IAnyIKBoneStructureCoordinator boneStructureCoordinator;

        public string GetGivenName()
        {
            return givenName;
        }

        // Use this for initialization
        void Start()
        {
            InitializeParameters();
        }

        // Update is called once per frame
        void LateUpdate()
        {
            if (ikProcessor == null || boneStructureCoordinator == null)
            {
                InitializeParameters();
            }

            if(hipsTransform == null)
            {
                hipsTransform = boneStructureCoordinator.GetAnimator() != null ? boneStructureCoordinator.GetAnimator().GetBoneTransform(HumanBodyBones.Hips) : null;
            }
        }

        void Reset() //Function called when script is first added to the object
        {
            InitializeParameters();
        }

        public bool UseSceneStartRotations()
        {
            return boneStructureCoordinator.UseSceneStartRotations();
        }

        public Quaternion GetSceneStartRotationsForHumanBone(HumanBodyBones humanBone)
        {
            return boneStructureCoordinator.GetSceneStartRotationsForHumanBone(humanBone);
        }

        /// <summary>
        /// The coordinator is found first because the later steps use it. Defaults are: no rotation
        /// matching, a zero offset, stop distance 0, 10 iterations and weight 1. Every bone gets a
        /// back-reference to this controller. Hips are looked up only on humanoid rigs.
        /// </summary>
        public void InitializeParameters()
        {
            SetBoneStructureCoordinator();
            if (ikProcessor == null) { ikProcessor = new AnyIKCCDProcessor(); }
            if (anyIKProcessingParameters == null)
            {
                SetAnyIKProcessingParameters(false, Vector3.zero, 0.0f, 10, 1.0f);
            }
            else
            {
                anyIKProcessingParameters.ikController = this;
            }
            
            foreach (BoneData boneData in anyIKProcessingParameters.boneList)
            {
                boneData.ikController = this;
            }

            if(boneStructureCoordinator.isHuman())
            {
                hipsTransform = boneStructureCoordinator.GetAnimator() != null ? boneStructureCoordinator.GetAnimator().GetBoneTransform(HumanBodyBones.Hips) : null;
            }
        }

        /// <summary>
        /// RequireComponent ensures the coordinator exists; calling this repeatedly is harmless
        /// because the coordinator ignores duplicate registrations.
        /// </summary>
        public void SetBoneStructureCoordinator()
        {
            boneStructureCoordinator = GetComponent<IAnyIKBoneStructureCoordinator>();
            boneStructureCoordinator.RegisterController(this);
        }

        public Animator GetAnimator()
        {
            return boneStructureCoordinator.GetAnimator();
        }

        /// <summary>
        /// Creates the parameters object on first use, then overwrites its settings with the given
        /// values.
        /// </summary>
        public void SetAnyIKProcessingParameters(bool chainsFirstBoneMatchesTargetRotation, Vector3 chainsFirstBoneTargetRotationOffset, float IKStopAtDistance, int maxIKIterationCount, float weight)
        {
            if(anyIKProcessingParameters == null)
            {
                anyIKProcessingParameters = new AnyIKProcessingParameters(this, this.gameObject);
            }

            anyIKProcessingParameters.SetAnyIKProcessingParameters
                (chainsFirstBoneMatchesTargetRotation, chainsFirstBoneTargetRotationOffset, IKStopAtDistance, maxIKIterationCount, weight, this);
        }

        public Quaternion GetInitialRotationsForHumanBone(HumanBodyBones humanBone)
        {
            return boneStructureCoordinator.GetInitialRotationsForHumanBone(humanBone);
        }

        public Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone)
        {
            return boneStructureCoordinator.GetAxisConvertedVectorForHumanBone(minVector, maxVector, humanBone);
        }

        public AnyIKProcessingParameters GetAnyIKProcessingParameters()
        {
            return anyIKProcessingParameters;
        }

        /// <summary>
        /// The target's pose is read on every pass; a missing target returns false so it never
        /// keeps the coordinator's loop running.
        /// </summary>
        public bool Iterate(int iteration)
        {
            if (target == null) return false;
            return ikProcessor.Iterate(iteration, target.position, target.rotation, anyIKProcessingParameters);
        }

        /// <summary>
        /// The hip request is the reach adjustment scaled by weight, clamped to no less than
        /// -maxOffsetChange. For example, -0.6 becomes -0.45 while -0.2 is kept. The coordinator
        /// applies it only while foot placement IK is active, and ignores positive values. It moves
        /// the hips after every controller's InitializeRound, so this processor initialization sees
        /// the hips unmoved.
        /// </summary>
        public void InitializeRound()
        {
            if (target == null) return;
            if (adjustHipHeightToReachTarget)
            {
                //Adjust hip height to ensure all bones can reach 
                float hipOffsetChange = BoneData.CalculateVerticalHipAdjustmentForReach(anyIKProcessingParameters.boneList,
                    chainLengthForReachCheck, target.transform.position, adjustHipsForCloseTargets) * anyIKProcessingParameters.weight;

                if (-1 * hipOffsetChange > maxOffsetChange) { hipOffsetChange = -1 * maxOffsetChange; }

                boneStructureCoordinator.SetHipsAndOffset(hipsTransform, hipOffsetChange);
            }

            ikProcessor.InitializeRound(target.position, target.rotation, anyIKProcessingParameters);
        }
        public void FinalizeRound()
        {
            if (target == null) return;
            ikProcessor.FinalizeRound(target.position, target.rotation, anyIKProcessingParameters);
        }

        public bool isIKEnabled()
        {
            return isActiveAndEnabled && ikEnabled;
        }

        /// <summary>
        /// Compares squared distances, so no square root is needed.
        /// </summary>
        public bool shouldProcessForCamera(Vector3 cameraPosition)
        {
            return rangeToProcess == 0 || (cameraPosition - this.gameObject.transform.position).sqrMagnitude <= rangeToProcess * rangeToProcess;
        }

        /// <summary>
        /// Returns an empty string when nothing is wrong, otherwise newline-separated messages.
        /// Humanoid rigs flag bones whose humanoidBone is -1, and other rigs flag bones without a
        /// transform, each reported by slot index.
        /// </summary>
        public string CheckParameters()
        {
            string errors = "";

            if (boneStructureCoordinator.GetAnimator() == null)
            {
                if (GetComponent<AnyIKAnimatorRelay>() == null)
                    errors += "\nNo animator component found. IK scripts are supposed to be used on animated characters!\n";
                else
                    errors += "\nAnimator will be detected at runtime.\n";
            }

            if (target == null)
            {
                errors += "\nThere is no IK target. IK chain cannot be processed!\n";
            }

            if (anyIKProcessingParameters.maxIKIterationCount < 6)
            {
                errors += "\nIK movement is iterative over bone list. Less then 6 iterations might cause inaccurate target matching. \n";
            }

            if (anyIKProcessingParameters.boneList == null || anyIKProcessingParameters.boneList.Count < 2)
            {
                errors += "\nAt least two bones are required to process IK!\n";
            }
            else
            {
                int boneCounter = 0;

                foreach (BoneData bone in anyIKProcessingParameters.boneList)
                {
                    if (boneStructureCoordinator.isHuman())
                    {
                        if ((int)bone.humanoidBone == -1)
                        {
                            errors += "\nBone in slot " + boneCounter + " is undefined! IK chain will not be processed properly!\n";
                        }
                    }
                    else
                    {
                        if (bone.boneTransform == null)
                        {
                            errors += "\nBone in slot " + boneCounter + " is undefined! IK chain will not be processed properly!\n";
                        }
                    }
                    boneCounter++;
                }
            }

            return (errors);
        }

        public IAnyIKBoneStructureCoordinator GetBoneStructureCoordinator()
        {
            return boneStructureCoordinator;
        }

        /// <summary>
        /// Falls back to the coordinator on this GameObject when called before
        /// InitializeParameters, for example from the editor.
        /// </summary>
        public void ResetRotationLimits(HumanBodyBones humanoidBone, out Vector3 minVector, out Vector3 maxVector)
        {
            if (boneStructureCoordinator == null) boneStructureCoordinator = GetComponent<AnyIKBoneStructureCoordinator>();

            boneStructureCoordinator.ResetRotationLimits(humanoidBone, out minVector, out maxVector);
        }

        /// <summary>
        /// Sets missing back-references first, because each bone resets its limits through its
        /// ikController.
        /// </summary>
        public void ResetAllRotationLimits()
        {
            if (anyIKProcessingParameters == null || anyIKProcessingParameters.boneList == null) return;

            foreach (BoneData bone in anyIKProcessingParameters.boneList)
            {
                if (bone.ikController == null) bone.ikController = this;

                bone.ResetRotationLimits();
            }
        }

        public float GetWeight()
        {
            return anyIKProcessingParameters.weight;
        }

        /// <summary>
        /// Passes the weight through the parameters object's own setter rather than writing the
        /// field.
        /// </summary>
        public void SetWeight(float weight)
        {
            anyIKProcessingParameters.SetWeight(weight);
        }
    }
}
