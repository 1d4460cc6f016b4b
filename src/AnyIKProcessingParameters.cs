/*
 * Holds the settings and per-frame working state that a controller shares with its processor; it
 * is serializable, so Unity stores it with the component. User settings such as weight, iteration
 * count, step angle and angle tolerance sit beside fields that the processor writes each frame:
 * the bone cursor i, remainingAngle, internalWeight and showIsOn. The head chain and the eye bones
 * are kept in two separate lists. Methods that take a BoneData, and SetBoneList, assign the stored
 * controller to each bone, and the methods that create bones pass that controller to the new
 * BoneData.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AnyIKLibrary {
    [System.Serializable]
    public class AnyIKProcessingParameters {

        //IK related settings
        [Range(0f, 1f)]
        public float weight = 1f;
        /// <summary>
        /// Written by the processor each round from the unreachable angle; it is separate from the
        /// inspector weight, which the setters clamp.
        /// </summary>
        public float internalWeight = 1f;
        public bool eyeMovementEnabled = true;
        public bool chainsFirstBoneMatchesTargetRotation = false;
        public Vector3 chainsFirstBoneTargetRotationOffset = Vector3.zero;
        public int maxIKIterationCount = 10;
        //in cases where you want to stop when something is close, like the case when the final bone
        //can't be rotated around it's axis it will always have a rotation difference in the order of some degrees.
        //you can get rid of this by using distance
        public float IKStopAtDistance = 0;
        /// <summary>
        /// Per-step rotation cap for the head processor, which raises any value below 5 to 5.
        /// </summary>
        public float iterationMaxAngleDegrees = 15f;
        /// <summary>
        /// Rotation applied to a bone's forward vector before aiming; the controller fills it in
        /// from the bone structure coordinator.
        /// </summary>
        public Quaternion headForwardVectorFactor = Quaternion.identity;

        public bool followTargetsThatCantBeMatched = false;
        /// <summary>
        /// The processor divides by this tolerance, and the inspector range keeps it at 2 or more.
        /// </summary>
        [Range(2, 180)]
        public float followTargetAngleTolerance = 20f;

        /// <summary>
        /// Angle in degrees still unreached, updated after each bone step.
        /// </summary>
        public float remainingAngle = 180f;
        public Quaternion leftoverEndEffectorRotation = Quaternion.identity;
        public Transform endEffectorTransform;

        //operational variables
        public int i = 0;

        //runtime parameters 
        public List<BoneData> boneList;

        public List<BoneData> eyeBoneList;

        /// <summary>
        /// Processor flag that tells Iterate and FinalizeRound whether this frame's round is
        /// active.
        /// </summary>
        public bool showIsOn = false;
        public IAnyIKController ikController;
        public GameObject ikSubjectGameObject;
        public Dictionary<string, object> additionalParameters;

        //Leftover end effector stuff
        public Quaternion remainingRotation;
        public bool processLeftOverRotation = false;


        public AnyIKProcessingParameters(IAnyIKController ikController, GameObject ikSubjectGameObject) {
            this.ikController = ikController;
            this.ikSubjectGameObject = ikSubjectGameObject;
        }

        #region setter functions

        public void SetWeight(float weight) {
            // Clamped, so -0.2 becomes 0 and 1.3 becomes 1; a weight of 0 makes the processor skip
            // the round.
            this.weight = Mathf.Clamp(weight, 0f, 1f);
        }

        public void SetChainsFirstBoneMatchesTargetRotation(bool chainsFirstBoneMatchesTargetRotation) {
            this.chainsFirstBoneMatchesTargetRotation = chainsFirstBoneMatchesTargetRotation;
        }

        public void SetChainsFirstBoneTargetRotationOffset(Vector3 chainsFirstBoneTargetRotationOffset) {
            this.chainsFirstBoneTargetRotationOffset = chainsFirstBoneTargetRotationOffset;
        }

        public void SetMaxIKIterationCount(int maxIKIterationCount) {
            this.maxIKIterationCount = maxIKIterationCount;
        }

        public void SetIKStopAtDistance(float IKStopAtDistance) {
            this.IKStopAtDistance = IKStopAtDistance;
        }

        public void SetBoneList(List<BoneData> boneList) {

            //IK Controller needs to be set accurately before we call Reset Rotation 
            foreach (BoneData boneData in boneList) {
                boneData.ikController = ikController;
            }

            this.boneList = boneList;
        }

        public List<BoneData> GetBoneList() {
            return boneList;
        }

        public void AddBone(BoneData boneData) {
            if (boneList == null) {
                boneList = new List<BoneData>();
            }
            boneData.ikController = ikController;
            boneList.Add(boneData);
        }

        public BoneData AddBone() {
            if (boneList == null) {
                boneList = new List<BoneData>();
            }
            BoneData boneData = new BoneData(ikController);
            boneData.ResetInitialRotation();
            try {
                // Grows the chain upward: the first bone is Hips, and each later one is the
                // humanoid parent of the last bone, for example Neck after Head. An exception here
                // is swallowed, and the bone keeps the humanoidBone its constructor gave it.
                boneData.humanoidBone = (boneList.Count == 0) ? HumanBodyBones.Hips : (HumanBodyBones)HumanTrait.GetParentBone((int)boneList[boneList.Count - 1].humanoidBone);
            }
            catch {

            }
            boneData.ResetRotationLimits();
            boneList.Add(boneData);

            return boneData;
        }

        public BoneData AddEyeBone() {
            if (eyeBoneList == null) {
                eyeBoneList = new List<BoneData>();
            }
            BoneData boneData = new BoneData(ikController);
            boneData.ResetInitialRotation();

            // The first eye added is the left one; every later one is the right.
            boneData.humanoidBone = (eyeBoneList.Count == 0) ? HumanBodyBones.LeftEye : HumanBodyBones.RightEye;
            boneData.ResetRotationLimits();
            eyeBoneList.Add(boneData);
            return boneData;
        }

        public void AddEyeBone(BoneData boneData) {
            if (eyeBoneList == null) {
                eyeBoneList = new List<BoneData>();
            }
            boneData.ikController = ikController;

            eyeBoneList.Add(boneData);
        }

        public void RemoveBone(BoneData boneData) {
            // A null list is replaced by an empty one, so Remove simply finds nothing; RemoveAt
            // with an out-of-range index still raises the list's own exception.
            if (boneList == null) {
                boneList = new List<BoneData>();
            }
            boneList.Remove(boneData);
        }

        public void RemoveBoneAt(int index) {
            if (boneList == null) {
                boneList = new List<BoneData>();
            }
            boneList.RemoveAt(index);
        }

        public void RemoveEyeBone(BoneData boneData) {
            if (eyeBoneList == null) {
                eyeBoneList = new List<BoneData>();
            }
            eyeBoneList.Remove(boneData);
        }

        public void RemoveEyeBoneAt(int index) {
            if (eyeBoneList == null) {
                eyeBoneList = new List<BoneData>();
            }
            eyeBoneList.RemoveAt(index);
        }

        public void SetAnyIKProcessingParameters(bool chainsFirstBoneMatchesTargetRotation, Vector3 chainsFirstBoneTargetRotationOffset,float IKStopAtDistance ,int maxIKIterationCount, float weight, IAnyIKController ikController) {

            // Guarantees a non-null bone list for code that counts or iterates it after setup.
            if (boneList == null) {
                boneList = new List<BoneData>();
            }

            this.chainsFirstBoneMatchesTargetRotation = chainsFirstBoneMatchesTargetRotation;
            this.chainsFirstBoneTargetRotationOffset = chainsFirstBoneTargetRotationOffset;
            this.IKStopAtDistance = IKStopAtDistance;
            this.maxIKIterationCount = maxIKIterationCount;
            this.ikController = ikController;
            // Clamped to 0..1, the same way as in SetWeight.
            this.weight = Mathf.Clamp(weight, 0, 1);
        }

        #endregion
    }
}
