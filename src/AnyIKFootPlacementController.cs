using System;
using UnityEngine;
using System.Collections.Generic;

namespace AnyIKLibrary
{
    /// <summary>
    /// Foot placement controller for humanoid or generic animated characters.
    /// Two foot chains will be placed on ground and the hip transform will be moved accordingly.
    /// </summary>
    [RequireComponent(typeof(AnyIKBoneStructureCoordinator))]
    [DisallowMultipleComponent]
    public class AnyIKFootPlacementController : MonoBehaviour, IAnyIKController, IAnyIKIteratable
    {
        /// <summary>
        /// Enables/Disables the whole ik module. 
        /// </summary>
        public bool ikEnabled = true;
        /// <summary>
        /// How far so start processing IK from camera in meters.
        /// Zero means no check.
        /// </summary>
        public float rangeToProcess = 0.0f;
        /// <summary>
        /// Bone structure coordinator is a wrapper for humanoid avatars or bone structures.
        /// It also takes care of rotation limit handling.
        /// </summary>
        public IAnyIKBoneStructureCoordinator boneStructureCoordinator;
        /// <summary>
        /// An empty object will be placed at target position if debug is enabled.
        /// </summary>
        public bool debugTargetPlacement = false;
        /// <summary>
        /// Legs which will be placed via ray casting.
        /// </summary>
        public List<LegData> legList;
        private GameObject debugLeftFootPlacement;
        private GameObject debugRightFootPlacement;

        [Range(-80, 80)]
        /// <summary>
        /// Bend angle in degrees for heels and toes.
        /// </summary>
        public float angle = 35f;
        
        /// <summary>
        /// Height which will be added to legs and hips while heel angle is processed.
        /// </summary>
        public float platformHeight = 0f;
        /// <summary>
        /// Toggles toe rotation.
        /// If disabled toes will stay straight.
        /// </summary>
        public bool rotateToeBones = true;
        /// <summary>
        /// Hips transform for the IK chain. If null an attempt will be made to find it.
        /// </summary>
        public Transform hipsTransform;
        private float currentRootHeight;
        private bool currentlyOnGround = false;
        private float lowestOnGroundFootTargetToRootDistance = 0f;
        private Transform currentTransform;
        private Vector3 currentHitPoint;
        private RaycastHit ankleHit;
        private RaycastHit frontHit;
        private RaycastHit backHit;
        private RaycastHit currentHit;
        /// <summary>
        /// Raycast height
        /// </summary>
        public float raycastDistance = 0.5f;
        /// <summary>
        /// If distance between foot and ground is above this, legs will be placed on ground. Otherwise it will be held on current position.
        /// </summary>
        public float groundCheckTolerance = 0.03f;
        private float lastLowestOnGroundFootTargetToRootDistance = 0;

        private bool didAnkleHit = false;
        private bool didFrontHit = false;
        private bool didBackHit = false;

        /// <summary>
        /// Ray caster layer mask
        /// </summary>
        public LayerMask layerMask;

        /// <summary>
        /// Use front and back points of feet to achive better results while the foot is on the edge of the colider. 
        /// </summary>
        public bool raycastFromFrontAndBack = true;
        /// <summary>
        /// Performs a position lerp for hips by the distance from hips to the lowest foot (which is in contact with the ground).
        /// </summary>
        public bool adjustHipsHeightByLowestFoot = true;
        /// <summary>
        /// Enables / Disables foot angle chage independently.
        /// </summary>
        public bool processHeelAngle = false;
        /// <summary>
        /// Name of the Ik Module. For user convenience.
        /// </summary>
        public string givenName = "Foot Placement Controller (" + System.Guid.NewGuid() + ")";
        /// <summary>
        /// Human avatar's hips offset vertically
        /// </summary>
        public float hipsOffset = 0.0f;

        /// <summary>
        /// <see cref="IAnyIKController.GetGivenName"/>
        /// </summary>
        public string GetGivenName()
        {
            return givenName;
        }

        #region Unity Functions
        private void Start()
        {
            InitializeParameters();
        }

        private void LateUpdate()
        {
            if (boneStructureCoordinator == null)
                InitializeParameters();
            if (hipsTransform == null)
                hipsTransform = boneStructureCoordinator.GetAnimator() != null ? boneStructureCoordinator.GetAnimator().GetBoneTransform(HumanBodyBones.Hips) : null;
        }

        private void Reset()
        {
            InitializeParameters();
        }
        #endregion

        #region Interface Functions
        /// <summary>
        /// <see cref="IAnyIKController.UseSceneStartRotations"/>
        /// </summary>
        public bool UseSceneStartRotations()
        {
            return boneStructureCoordinator.UseSceneStartRotations();
        }

        /// <summary>
        /// <see cref="IAnyIKController.GetSceneStartRotationsForHumanBone(HumanBodyBones)"/>
        /// </summary>
        public Quaternion GetSceneStartRotationsForHumanBone(HumanBodyBones humanBone)
        {
            return boneStructureCoordinator.GetSceneStartRotationsForHumanBone(humanBone);
        }
        #endregion

        #region Initilaization Functions
        /// <summary>
        /// Initializes parameters. It is both called from Reset and Start functions. If you add or remove an IK leg during runtime to the character, please call this method.
        /// </summary>
        public void InitializeParameters()
        {
            // A mask of 0 would make every raycast miss, so an unset mask becomes all layers.
            if (layerMask == 0)
            {
                //Set it to everything
                layerMask = -1;
            }
            //Initialize skeletal structure and rotation limits
            SetBoneStructureCoordinator();

            //Then initialize legs
            if (legList == null)
                legList = new List<LegData>();

            // Each leg must have processing parameters, a bone list and a foot bone. The toe bone
            // is optional.
            foreach (var chain in legList)
            {
                if (chain.ikProcessor == null)
                    chain.ikProcessor = new AnyIKCCDProcessor();

               
                //Assign IK controller parameters's IK controller to this.
                chain.anyIKProcessingParameters.ikController = this;
                //Assign end effector bone's IK controller to this.
                chain.footBone.ikController = this;

                if (chain.toeBone != null)
                    chain.toeBone.ikController = this;

                //Assign bone list's controller to this
                foreach (var bone in chain.anyIKProcessingParameters.boneList)
                {
                    bone.ikController = this;
                }
            }

            if (boneStructureCoordinator.isHuman())
                hipsTransform = boneStructureCoordinator.GetAnimator() != null ? boneStructureCoordinator.GetAnimator().GetBoneTransform(HumanBodyBones.Hips) : null;

            if (debugTargetPlacement)
                CreateTargetTransformsIfNotExists();
            if (boneStructureCoordinator == null)
                SetBoneStructureCoordinator();
        }

        /// <summary>
        /// Sets bone structure coordinator and registers this controller to it.
        /// </summary>
        public void SetBoneStructureCoordinator()
        {
            //Get the coordinator first
            boneStructureCoordinator = GetComponent<IAnyIKBoneStructureCoordinator>();

            //Register controller to the coordinator
            boneStructureCoordinator.RegisterController(this);

        }

        private void CreateTargetTransformsIfNotExists()
        {
            //Create a left object if doesnt exist
            if (debugLeftFootPlacement == null)
            {
                debugLeftFootPlacement = new GameObject();
                debugLeftFootPlacement.name = "DebugLeftFootPlacement";
            }

            //Create a right object if doesnt exist
            if (debugRightFootPlacement == null)
            {
                debugRightFootPlacement = new GameObject();
                debugRightFootPlacement.name = "DebugRightFootPlacement";
            }
        }
        #endregion

        #region Processing Functions
        /// <summary>
        /// <see cref="IAnyIKController.FinalizeRound"/>
        /// </summary>
        public void FinalizeRound()
        {
            foreach (var legData in legList)
            {
                legData.ikProcessor.FinalizeRound(legData.targetPosition, legData.targetRotation, legData.anyIKProcessingParameters);

                if (processHeelAngle)
                {
                    currentTransform = legData.footBone.GetBoneTransform();
                    Vector3 forwardVector = currentTransform.forward;
                    if (currentTransform.childCount > 0)
                    {
                        // When the foot has children, the first child's direction defines forward
                        // instead of transform.forward.
                        forwardVector = currentTransform.GetChild(0).position - currentTransform.position;
                        forwardVector.Normalize();
                    }
                    // Uses the direction from the parent bone to the foot as down, so the foot
                    // needs a parent.
                    Vector3 downVector = currentTransform.position - currentTransform.parent.position;
                    downVector.Normalize();
                    ProcessTransformRotation(currentTransform, angle, false, downVector, forwardVector);

                    if (rotateToeBones && legData.toeBone != null)
                    {
                        currentTransform = legData.toeBone.GetBoneTransform();
                        // Toes are turned back by the same angle, which counters the foot's tilt.
                        // The other toes copy the resulting local rotation.
                        Quaternion rot = ProcessTransformRotation(currentTransform, angle, true, downVector, forwardVector);

                        if (legData.toeList != null)
                            foreach (var toe in legData.toeList)
                            {
                                if(toe != null && toe != currentTransform)
                                    toe.localRotation = rot;
                            }
                    }
                    else if (legData.toeBone != null)
                    {
                        currentTransform = legData.toeBone.GetBoneTransform();
                        if (legData.toeList != null)
                            foreach (var toe in legData.toeList)
                            {                                
                                if(toe != null && toe != currentTransform)
                                    toe.localRotation = currentTransform.localRotation;
                            }

                    }
                }
                else
                {
                    if (rotateToeBones && legData.toeBone != null)
                    {
                        currentTransform = legData.toeBone.GetBoneTransform();

                        if (legData.toeList != null)
                            foreach (var toe in legData.toeList)
                            {
                                if (toe != null && toe != currentTransform)
                                    toe.localRotation = currentTransform.localRotation;
                            }
                    }
                }

            }
        }

        /// <summary>
        /// Rotates the forward direction toward the leg's down direction (or away from it for toes)
        /// by angle degrees. The 0 magnitude delta keeps its length. The same world-space turn is
        /// applied to the transform, and the new local rotation is returned.
        /// </summary>
        private Quaternion ProcessTransformRotation(Transform currentTransform, float angle, bool rotateBackwards, Vector3 downVector, Vector3 forwardVector)
        {
            Vector3 targetVector = Vector3.RotateTowards(forwardVector, (rotateBackwards ? -1 : 1) * downVector, angle * Mathf.Deg2Rad,0);

            currentTransform.rotation = Quaternion.FromToRotation(forwardVector, targetVector) * currentTransform.rotation;
            return currentTransform.localRotation;
        }

        /// <summary>
        /// <see cref="IAnyIKController.GetAnimator"/>
        /// </summary>
        public Animator GetAnimator()
        {
            return boneStructureCoordinator.GetAnimator();
        }

        /// <summary>
        /// <see cref="IAnyIKController.GetInitialRotationsForHumanBone(HumanBodyBones)"/>
        /// </summary>
        public Quaternion GetInitialRotationsForHumanBone(HumanBodyBones humanBone)
        {
            return boneStructureCoordinator.GetInitialRotationsForHumanBone(humanBone);
        }

        /// <summary>
        /// <see cref="IAnyIKController.GetAxisConvertedVectorForHumanBone(Vector3, Vector3, HumanBodyBones)"/>
        /// </summary>
        public Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone)
        {
            return boneStructureCoordinator.GetAxisConvertedVectorForHumanBone(minVector, maxVector, humanBone);
        }

        /// <summary>
        /// <see cref="IAnyIKController.InitializeRound"/>
        /// </summary>
        public void InitializeRound()
        {
            // The inspector allows -80 to 80. Values set from code are clamped here to -90 to 90.
            angle = Mathf.Clamp(angle, -90f, 90f);
            currentlyOnGround = false;
            lowestOnGroundFootTargetToRootDistance = 0;
            // The ray starts raycastDistance above the root and is twice that long, so it finds
            // ground within raycastDistance above or below the root. Example: raycastDistance 0.5
            // and a hit at 0.52 give a root height of 0.02, which is on the ground with tolerance
            // 0.03.
            if (Physics.Raycast(GetRootPosition() + new Vector3(0, raycastDistance, 0), Vector3.down, out currentHit, 2 * raycastDistance, layerMask))
            {
                currentRootHeight = currentHit.distance - raycastDistance;
                currentlyOnGround = currentRootHeight <= groundCheckTolerance;
            }
            float maxFootLength = 0;
            foreach (var chain in legList)
            {
                chain.groundIsHigherThanBone = false;
                didFrontHit = false;
                didBackHit = false;
                currentTransform = chain.footBone.GetBoneTransform();
                // Records the foot's height above the root without its ankle height. The leg
                // counts as grounded when the absolute value is within groundCheckTolerance.
                chain.footRootYdiff = currentTransform.position.y - chain.ankleHeight - GetRootPosition().y;
                chain.onGround = (chain.footRootYdiff >= 0 ? chain.footRootYdiff : -1 * chain.footRootYdiff) <= groundCheckTolerance;
                currentlyOnGround |= chain.onGround;
                // Weight is forced to 1 every round, which is why GetWeight and SetWeight refuse
                // to work.
                chain.anyIKProcessingParameters.weight = 1;

                // Turns world forward by the foot's rotation since its initial pose, giving the
                // foot's current facing for the front and back probes.
                Quaternion offsetRotation = Quaternion.FromToRotation(chain.footBone.initialRotation * Vector3.forward, chain.footBone.GetBoneTransform().forward);
                chain.footForwardVector = offsetRotation * Vector3.forward;

                if (raycastFromFrontAndBack)
                {
                    //Trying to hit front of the foot.
                    didFrontHit = Physics.Raycast(currentTransform.position + (chain.footForwardVector * chain.ankleToFrontEnd) + new Vector3(0, raycastDistance, 0), Vector3.down, out frontHit, 2 * raycastDistance, layerMask);

                    //Trying to hit back of the foot.
                    didBackHit = Physics.Raycast(currentTransform.position - (chain.footForwardVector * chain.ankleToBackEnd) + new Vector3(0, raycastDistance, 0), Vector3.down, out backHit, 2 * raycastDistance, layerMask);
                }

                //Hitting its own ankle bone.
                didAnkleHit = Physics.Raycast(currentTransform.position + new Vector3(0, raycastDistance, 0), Vector3.down, out ankleHit, 2 * raycastDistance, layerMask);

                chain.didRaycastHit = (didFrontHit || didBackHit) || didAnkleHit;

                if (chain.didRaycastHit)
                {
                    #region Target Position Calculation
                    // Priority is ankle, then front, then back. Front and back hit points are
                    // shifted back to where the ankle would be.
                    if (didAnkleHit)
                    {
                        currentHit = ankleHit;
                        currentHitPoint = ankleHit.point;
                    }
                    else if (didFrontHit)
                    {
                        currentHit = frontHit;
                        currentHitPoint = frontHit.point - (chain.footForwardVector * chain.ankleToFrontEnd);
                    }
                    else
                    {
                        currentHit = backHit;
                        currentHitPoint = backHit.point + (chain.footForwardVector * chain.ankleToBackEnd);
                    }

                    // On near-flat ground, within 10 degrees of the character's up, the highest
                    // hit wins, so a foot over a step edge rests on the higher surface. On steeper
                    // slopes only the chosen hit is used.
                    if (Vector3.Angle(currentHit.normal, transform.up) < 10)
                    {
                        if (didAnkleHit)
                            currentHitPoint.y = Mathf.Max(ankleHit.point.y, currentHitPoint.y);
                        if (didFrontHit)
                            currentHitPoint.y = Mathf.Max(frontHit.point.y, currentHitPoint.y);
                        if (didBackHit)
                            currentHitPoint.y = Mathf.Max(backHit.point.y, currentHitPoint.y);
                    }

                    // Tracks the largest drop from root to ground under any leg. It starts at 0,
                    // so ground above the root never raises the hips here.
                    if (GetRootPosition().y - currentHitPoint.y > lowestOnGroundFootTargetToRootDistance)
                        lowestOnGroundFootTargetToRootDistance = GetRootPosition().y - currentHitPoint.y;

                    // Offsets the target along the surface normal by the foot's current height
                    // above the root plus ankle height and hipsOffset, preserving the animated
                    // lift.
                    chain.targetPosition = currentHitPoint + (currentHit.normal.normalized * (chain.footRootYdiff + chain.ankleHeight + hipsOffset));
                    #endregion

                    #region Target Rotation Calculation
                    // Only grounded feet align to the surface normal. Airborne feet keep their
                    // animated rotation.
                    if (chain.onGround)
                    {
                        chain.targetRotation = Quaternion.FromToRotation(Vector3.up, currentHit.normal) * currentTransform.rotation;
                    }
                    else
                    {
                        chain.targetRotation = currentTransform.rotation;
                    }

                    if (debugTargetPlacement)
                    {
                        CreateTargetTransformsIfNotExists();
                        if (chain.name == "LeftLeg")
                        {
                            debugLeftFootPlacement.transform.position = chain.targetPosition;
                            debugLeftFootPlacement.transform.rotation = chain.targetRotation;
                        }
                        else if (chain.name == "RightLeg")
                        {
                            debugRightFootPlacement.transform.position = chain.targetPosition;
                            debugRightFootPlacement.transform.rotation = chain.targetRotation;
                        }
                    }
                    #endregion
                }

                // A footLength of 0 means unset and is computed once from the bones.
                if (chain.footLength == 0)
                {
                    ResetFootLength(chain);
                }

                if (chain.footLength > maxFootLength)
                {
                    maxFootLength = chain.footLength;
                }

                if (chain.didRaycastHit)
                {
                    #region Hips Calculation
                    if (processHeelAngle)
                    {
                        // cos(90 - angle) equals sin(angle). Example: angle 35 and footLength 0.14
                        // raise the target by about 0.080 plus platformHeight.
                        chain.targetPosition += new Vector3(0, Mathf.Cos(Mathf.Deg2Rad * (90f - angle)) * chain.footLength + platformHeight, 0);
                    }
                    #endregion
                }

                // The solver starts from the foot's current pose, not the ground target.
                chain.ikProcessor.InitializeRound(chain.footBone.GetBoneTransform().position, chain.footBone.GetBoneTransform().rotation, chain.anyIKProcessingParameters);
            }

            // Halves the change from the previous frame to smooth hip height. Example: last 0.10
            // and current 0.20 give 0.15, which is then stored as the new last value.
            lowestOnGroundFootTargetToRootDistance = Mathf.Lerp(lastLowestOnGroundFootTargetToRootDistance, lowestOnGroundFootTargetToRootDistance, 0.5f);
            lastLowestOnGroundFootTargetToRootDistance = lowestOnGroundFootTargetToRootDistance;

            // This controller moves the hips directly, in addition to any offset the coordinator
            // applies.
            hipsTransform.position += new Vector3(0, hipsOffset, 0);

            if (adjustHipsHeightByLowestFoot)
                hipsTransform.position -= new Vector3(0, lowestOnGroundFootTargetToRootDistance, 0);

            if (processHeelAngle)
            {
                // Uses the longest foot so the hips rise as much as the highest heel lift.
                hipsTransform.position += new Vector3(0, Mathf.Cos(Mathf.Deg2Rad * (90f - angle)) * maxFootLength + platformHeight, 0);
            }
        }

        /// <summary>
        /// Helper function for resetting foot length
        /// </summary>
        /// <param name="legData"></param>
        public void ResetFootLength(LegData legData)
        {
            // Without a usable toe bone, the fallback length is 0.14.
            if (legData.toeBone != null && legData.toeBone.GetBoneTransform() != null)
                legData.footLength = Vector3.Distance(legData.footBone.GetBoneTransform().position, legData.toeBone.GetBoneTransform().position);
            else
                legData.footLength = 0.14f;
        }

        /// <summary>
        /// <see cref="IAnyIKController.Iterate(int)"/>
        /// </summary>
        public bool Iterate(int iteration)
        {
            // Legs whose raycast missed keep their animated pose. The |= does not short-circuit,
            // so every leg iterates.
            bool didAnyIKWork = false;
            foreach (LegData legData in legList)
            {
                if (legData.didRaycastHit)
                {
                    didAnyIKWork |= legData.ikProcessor.Iterate(iteration, legData.targetPosition, legData.targetRotation, legData.anyIKProcessingParameters);
                }
            }
            return didAnyIKWork;
        }


        /// <summary>
        /// <see cref="IAnyIKController.isIKEnabled()"/>
        /// </summary>
        public bool isIKEnabled()
        {
            return isActiveAndEnabled && (ikEnabled);
        }

        /// <summary>
        /// <see cref="IAnyIKController.shouldProcessForCamera(Vector3)"/>
        /// </summary>
        public bool shouldProcessForCamera(Vector3 cameraPosition)
        {
            return (rangeToProcess == 0f || (cameraPosition - this.gameObject.transform.position).sqrMagnitude <= rangeToProcess * rangeToProcess);
        }

        /// <summary>
        /// Gets root position.
        /// </summary>
        private Vector3 GetRootPosition()
        {
            // Prefers the animator's root position and falls back to this object's position.
            if (boneStructureCoordinator.GetAnimator() != null)
            {
                return boneStructureCoordinator.GetAnimator().rootPosition;
            }
            else
            {
                return transform.position;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Initilizes default settings (right after AddComponent call)
        /// </summary>
        public void InitializeDefaultLegs()
        {
            // Needs legList to exist, so InitializeParameters must run first. Each chain lists the
            // foot first, then the lower leg and upper leg. The toe list holds every sibling of
            // the toe bone, including the toe itself, which FinalizeRound skips.
            LegData leftLegData = new LegData();
            leftLegData.ikProcessor = new AnyIKCCDProcessor();

            //Create a Bone Data for toes
            BoneData leftToeBoneData = new BoneData(this);
            leftToeBoneData.humanoidBone = HumanBodyBones.LeftToes;
            leftToeBoneData.ResetRotationLimits();

            //Assign it to toe bone of leg data
            leftLegData.toeBone = leftToeBoneData;

            //Initialize toe list
            leftLegData.toeList = new List<Transform>();

            if (leftLegData.toeBone.GetBoneTransform() != null)
                for (int i = 0; i < leftLegData.toeBone.GetBoneTransform().parent.childCount; i++)
                {
                    leftLegData.toeList.Add(leftLegData.toeBone.GetBoneTransform().parent.GetChild(i).transform);
                }

            //Create a Bone Data for foots
            BoneData leftFootBoneData = new BoneData(this);
            leftFootBoneData.humanoidBone = HumanBodyBones.LeftFoot;
            // The foot's rotation limits are off so it can match the ground rotation freely.
            leftFootBoneData.applyLimitX = false;
            leftFootBoneData.applyLimitY = false;
            leftFootBoneData.applyLimitZ = false;
            leftFootBoneData.ResetRotationLimits();

            //Assign it to foot bone of leg data
            leftLegData.footBone = leftFootBoneData;

            //Then create bone list for left leg parameters
            List<BoneData> leftLegIKChainBones = new List<BoneData>();

            //add foot bone first
            leftLegIKChainBones.Add(leftFootBoneData);

            //add lower leg
            BoneData leftLowerLegBoneData = new BoneData(this);
            leftLowerLegBoneData.humanoidBone = HumanBodyBones.LeftLowerLeg;
            leftLowerLegBoneData.ResetRotationLimits();
            leftLegIKChainBones.Add(leftLowerLegBoneData);

            //add upper leg
            BoneData leftUpperLegBoneData = new BoneData(this);
            leftUpperLegBoneData.humanoidBone = HumanBodyBones.LeftUpperLeg;
            leftUpperLegBoneData.ResetRotationLimits();
            leftLegIKChainBones.Add(leftUpperLegBoneData);

            //Lets create other data for right leg
            LegData rightLegData = new LegData();
            rightLegData.ikProcessor = new AnyIKCCDProcessor();

            //Create a Bone Data for toes
            BoneData rightToeBoneData = new BoneData(this);
            rightToeBoneData.humanoidBone = HumanBodyBones.RightToes;
            rightToeBoneData.ResetRotationLimits();

            //Assign it to toe bone of leg data
            rightLegData.toeBone = rightToeBoneData;

            //Initialize toe list
            rightLegData.toeList = new List<Transform>();

            if (rightLegData.toeBone.GetBoneTransform() != null)
                for (int i = 0; i < rightLegData.toeBone.GetBoneTransform().parent.childCount; i++)
                {
                    rightLegData.toeList.Add(rightLegData.toeBone.GetBoneTransform().parent.GetChild(i).transform);
                }

            //Create a Bone Data for foots
            BoneData rightFootBoneData = new BoneData(this);
            rightFootBoneData.humanoidBone = HumanBodyBones.RightFoot;
            rightFootBoneData.applyLimitX = false;
            rightFootBoneData.applyLimitY = false;
            rightFootBoneData.applyLimitZ = false;
            rightFootBoneData.ResetRotationLimits();

            //Assign it to foot bone of leg data
            rightLegData.footBone = rightFootBoneData;

            //Then create bone list for right leg parameters
            List<BoneData> rightLegIKChainBones = new List<BoneData>();

            //add foot bone first
            rightLegIKChainBones.Add(rightFootBoneData);

            //Add lower leg
            BoneData rightLowerLegBoneData = new BoneData(this);
            rightLowerLegBoneData.humanoidBone = HumanBodyBones.RightLowerLeg;
            rightLowerLegBoneData.ResetRotationLimits();
            rightLegIKChainBones.Add(rightLowerLegBoneData);

            //Add upper leg
            BoneData rightUpperLegBoneData = new BoneData(this);
            rightUpperLegBoneData.humanoidBone = HumanBodyBones.RightUpperLeg;
            rightUpperLegBoneData.ResetRotationLimits();
            rightLegIKChainBones.Add(rightUpperLegBoneData);

            //Create default processing parameters for Left IK Leg
            leftLegData.anyIKProcessingParameters = new AnyIKProcessingParameters(this, this.gameObject);
            // The foot matches the target rotation, with 10 iterations and weight 1.
            leftLegData.anyIKProcessingParameters.SetAnyIKProcessingParameters(true, Vector3.zero, 0f, 10, 1, this);
            leftLegData.anyIKProcessingParameters.processLeftOverRotation = false;

            //Create default processing parameters for Right IK Leg
            rightLegData.anyIKProcessingParameters = new AnyIKProcessingParameters(this, this.gameObject);
            rightLegData.anyIKProcessingParameters.SetAnyIKProcessingParameters(true, Vector3.zero, 0f, 10, 1, this);
            rightLegData.anyIKProcessingParameters.processLeftOverRotation = false;

            //Lastly assign bone lists to processing params
            leftLegData.anyIKProcessingParameters.boneList = leftLegIKChainBones;
            rightLegData.anyIKProcessingParameters.boneList = rightLegIKChainBones;

            // InitializeRound matches these exact names to place the debug markers.
            leftLegData.name = "LeftLeg";
            rightLegData.name = "RightLeg";

            //Give them approximate ankle to toe / end points.
            leftLegData.ankleToFrontEnd = 0.2f;
            leftLegData.ankleToBackEnd = 0.05f;
            rightLegData.ankleToFrontEnd = 0.22f;
            rightLegData.ankleToBackEnd = 0.05f;

            //Add IK Legs to list.
            legList.Add(leftLegData);
            legList.Add(rightLegData);



        }

        /// <summary>
        /// <see cref="IAnyIKController.CheckParameters"/>
        /// </summary>
        public string CheckParameters()
        {
            string errors = "";
            //Animator
            if (boneStructureCoordinator.GetAnimator() == null)
            {
                if (GetComponent<AnyIKAnimatorRelay>() == null)
                    errors += "\nNo animator component found. IK scripts are supposed to be used on animated characters!\n";
                else
                    errors += "\nAnimator will be detected at runtime.\n";
            }

            //Hips Transform
            if (GetComponent<AnyIKAnimatorRelay>() == null && ((!boneStructureCoordinator.isHuman() && hipsTransform == null) || (boneStructureCoordinator.isHuman() && boneStructureCoordinator.GetAnimator().GetBoneTransform(HumanBodyBones.Hips) == null)))
            {
                errors += "\nHips transform cannot be detected!\n";
            }

            //Leg List
            if (legList == null || legList.Count < 1)
            {
                errors += "\nLeg list is empty. No IK chain to process!\n";
            }
            else
            {
                //For each leg in list
                int j = 0;
                foreach (var chain in legList)
                {
                    int i = 0;
                    //Check Bone list's undefined bones.
                    foreach (BoneData boneData in chain.anyIKProcessingParameters.boneList)
                    {
                        //Humanoid controller check
                        if (boneStructureCoordinator.isHuman())
                        {
                            if (boneData == null || boneData.humanoidBone == (HumanBodyBones)(-1))
                            {
                                errors += "\nBone in leg " + j + " slot " + i + " is undefined! IK chain will not be processed properly!\n";
                            }
                        }
                        //Generic controller check
                        else
                        {
                            if (boneData == null || boneData.boneTransform == null)
                            {
                                errors += "\nBone in leg " + j + " slot " + i + " is undefined! IK chain will not be processed properly!\n";
                            }
                        }
                        i++;
                    }
                    j++;
                }
            }
            return errors; //Return all of the errors.
        }

        /// <summary>
        /// <see cref="IAnyIKController.GetBoneStructureCoordinator"/>
        /// </summary>
        public IAnyIKBoneStructureCoordinator GetBoneStructureCoordinator()
        {
            return boneStructureCoordinator;
        }

        /// <summary>
        /// <see cref="IAnyIKController.ResetRotationLimits(HumanBodyBones, out Vector3, out Vector3)"/>
        /// </summary>
        public void ResetRotationLimits(HumanBodyBones humanoidBone, out Vector3 minVector, out Vector3 maxVector)
        {
            boneStructureCoordinator.ResetRotationLimits(humanoidBone, out minVector, out maxVector);
        }

        /// <summary>
        /// <see cref="IAnyIKController.ResetAllRotationLimits"/>
        /// </summary>
        public void ResetAllRotationLimits()
        {
            if (legList == null)
                return;
            foreach (var chain in legList)
            {
                if (chain.anyIKProcessingParameters != null && chain.anyIKProcessingParameters.boneList != null)
                    foreach (BoneData bone in chain.anyIKProcessingParameters.boneList)
                    {
                        // A bone that throws is skipped, and the rest are still reset.
                        try
                        {
                            if (bone.ikController == null)
                                bone.ikController = this;
                            bone.ResetRotationLimits();
                        }
                        catch { }
                    }
            }
        }

        /// <summary>
        /// Throws <see cref="System.NotSupportedException"/> since foot controller manages the weight by distance between foot and floor automatically.
        /// </summary>
        public float GetWeight()
        {
            // Weight is reset to 1 per leg every round, so an external value would not persist.
            throw new System.NotSupportedException("Foot controller manages the weight by distance between foot and floor automatically. Get / Set actions cannot be called on weight!");
        }

        /// <summary>
        /// Throws <see cref="System.NotSupportedException"/> since foot controller manages the weight by distance between foot and floor automatically.
        /// </summary>
        public void SetWeight(float weight)
        {
            throw new System.NotSupportedException("Foot controller manages the weight by distance between foot and floor automatically. Get / Set actions cannot be called on weight!");
        }
        #endregion
    }
}
