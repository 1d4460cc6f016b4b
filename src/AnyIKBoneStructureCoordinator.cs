/*
 * Drives every IK controller registered on one character in a fixed order each frame. A round
 * calls InitializeRound on each eligible controller, then moves the hips by the lowest offset they
 * requested. It then runs Iterate passes until no controller reports more work or 100 passes are
 * reached, and ends with FinalizeRound. With useSceneCoordinator set, LateUpdate returns early and
 * the same three phases run through the public InitializeRound, Iterate and FinalizeRound methods,
 * driven from outside. It also builds the bone limit and bone structure templates from choice
 * indices and stores per-bone default-pose and scene-start rotations. Controllers query it for
 * those rotations, limits and the Animator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AnyIKLibrary
{
    [DisallowMultipleComponent]
    public class AnyIKBoneStructureCoordinator : MonoBehaviour, IAnyIKBoneStructureCoordinator, IAnyIKIteratable
    {
        //This parameters are for editor inspector only
        public bool showInEditor = false;
        public bool showInEditorControllers = false;

        /// <summary>
        /// An index into boneLimitTemplateClassList; 0 makes SetBoneLimitTemplate load the type
        /// named in boneLimitTemplateName instead of using the list.
        /// </summary>
        public int boneLimitTemplateChoiceIndex = 1; //This is for inspector only - dont try to use this
        /// <summary>
        /// An index into boneStructureTemplateClassList; 0 loads the type named in
        /// boneStructureTemplateName instead.
        /// </summary>
        public int boneStructureTemplateChoiceIndex = 1; //This is for inspector only - dont try to use this

        public string boneLimitTemplateName = ""; //This is for inspector only - dont try to use this
        public string boneStructureTemplateName = ""; //This is for inspector only - dont try to use this

        /// <summary>
        /// Entry 0 is never instantiated by SetBoneLimitTemplate, because index 0 switches to the
        /// by-name lookup.
        /// </summary>
        public static Type[] boneLimitTemplateClassList = {
            typeof(BaseBoneLimitTemplate), typeof(UnityDefaultBoneLimitTemplate),
            typeof(AnyIKDefaultBoneLimitTemplate), typeof(AnyIKTPoseBoneLimitTemplate)};
        public static Type[] boneStructureTemplateClassList = {
            typeof(BaseBoneStructureTemplate), typeof(DefaultBoneStructureTemplate), typeof(MCSBoneStructureTemplate),
            typeof(MakehumanBoneStructureTemplate), typeof(RobotKyleBoneStructureTemplate),
            typeof(ICloneG6BoneStructureTemplate), typeof(UMABoneStructureTemplate), typeof(MixamoBoneStructureTemplate)};

        public bool ikEnabled = true;
        public bool filterIKprocessByCamera = false;
        public bool useSceneCoordinator = false;
        /// <summary>
        /// The Guid is generated when the component instance is constructed, so each instance
        /// starts with a distinct default name.
        /// </summary>
        public string givenName = "Bone Structure Controller (" + Guid.NewGuid() + ")";

        //Internal Parameters
        public List<Quaternion> initialLocalRotations;
        /// <summary>
        /// Indexed by (int)HumanBodyBones and filled from the Animator's bone local rotations at
        /// capture time; a bone the rig lacks gets identity.
        /// </summary>
        public List<Quaternion> sceneStartRotations;

        /// <summary>
        /// When true, GetAxisConvertedVectorForHumanBone returns limits without template axis
        /// conversion.
        /// </summary>
        public bool useSceneStartRotations = false;

        public GameObject currentCamera;
        public AnyIKSceneCoordinator sceneCoordinator;

        public List<IAnyIKController> controllers;
        public BaseBoneLimitTemplate boneLimitTemplate;
        public BaseBoneStructureTemplate boneStructureTemplate;

        /// <summary>
        /// Caps the Iterate passes per frame regardless of what the controllers report.
        /// </summary>
        private int iterationHardLimit = 100;
        /// <summary>
        /// Holds the lowest offset requested this round. It starts each round at 0 and
        /// SetHipsAndOffset only lowers it, so hips can only move down. For example, requests of
        /// -0.1 and -0.3 give -0.3, and a request of +0.2 is ignored.
        /// </summary>
        private float hipsTransformOffset = 0;
        private Transform hipsTransform;
        private Animator animator;

        /// <summary>
        /// Has an effect only while an enabled foot placement controller passes the camera filter.
        /// A null hipsTransform keeps the previously stored one.
        /// </summary>
        public void SetHipsAndOffset(Transform hipsTransform, float offset)
        {
            if (CheckIfFootIKExists())
            {
                if (hipsTransform != null)
                    this.hipsTransform = hipsTransform;

                if (offset < hipsTransformOffset)
                    hipsTransformOffset = offset;
            }
        }

        /// <summary>
        /// Uses the same camera filter as every controller loop here: a controller passes when
        /// filtering is off, when no camera was found, or when its own range check accepts the
        /// camera position.
        /// </summary>
        public bool CheckIfFootIKExists()
        {
            foreach (IAnyIKController controller in controllers)
                if (controller is AnyIKFootPlacementController && (controller as IAnyIKIteratable).isIKEnabled() &&
                    (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                    return true;

            return false;
        }

        public string GetGivenName()
        {
            return givenName;
        }

        // Use this for initialization
        void Start()
        {
            InitializeParameters();
        }

        public bool UseSceneStartRotations()
        {
            return useSceneStartRotations;
        }

        /// <summary>
        /// Registers with a scene coordinator only when one exists in the scene. Bone rotations are
        /// set up before the camera lookup, and DetectAllBoneRotations creates any missing
        /// templates before reading from them.
        /// </summary>
        public void InitializeParameters()
        {
            if (useSceneCoordinator)
            {
                DetectSceneCoordinator();
                if (sceneCoordinator != null)
                {
                    sceneCoordinator.RegisterController(this);
                }
            }

            DetectAllBoneRotations();
            DetectCurrentCamera();
        }

        // Update is called once per frame
        void LateUpdate()
        {
            // Reset before any early return so that SetHipsAndOffset calls this frame compare
            // against 0 and not against last frame's value.
            hipsTransformOffset = 0;

            // Templates are rebuilt lazily whenever either one is missing.
            if (boneLimitTemplate == null || boneStructureTemplate == null)
            {
                InitializeParameters();
            }

            // Note that this return also skips the ikEnabled check below; the external driver
            // decides when rounds run.
            if(useSceneCoordinator) //If we are using scene coordinator, it will control this controller 
            {
                return;
            }

            if (!isActiveAndEnabled || !ikEnabled) return; //If we are inactive from the start, do not enter here.

            if (controllers == null) return;

            int iteration = 0;
            bool moveContinue = false;

            // Each controller is wrapped in its own try, so one throwing controller is logged and
            // the rest still initialize.
            foreach (IAnyIKController controller in controllers)
            {
                try
                {
                    if (controller is IAnyIKIteratable &&
                        ((IAnyIKIteratable)controller).isIKEnabled() &&
                        (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                        ((IAnyIKIteratable)controller).InitializeRound();
                }
                catch (Exception err)
                {
                    //Catching the error that unity might throw
                    Debug.Log(err);
                }
            }

            // Applied only after every controller's InitializeRound, so the lowest requested
            // offset is used, added to the world Y position.
            if (hipsTransform != null)
            {
                hipsTransform.position = hipsTransform.position + new Vector3(0, hipsTransformOffset, 0);
            }

            // A do-while, so at least one pass runs. The pass counter is handed to controllers,
            // which use it for their own limits. Iterate is called before the OR, so
            // short-circuiting never skips a controller, and the loop continues while any
            // controller returns true.
            do
            {
                moveContinue = false;
                foreach (IAnyIKController controller in controllers)
                {
                    try
                    {
                        if (controller is IAnyIKIteratable && 
                            ((IAnyIKIteratable)controller).isIKEnabled() &&
                            (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                            moveContinue = ((IAnyIKIteratable)controller).Iterate(iteration) || moveContinue;
                    }
                    catch (Exception err)
                    {
                        //Catching the error that unity might throw
                        Debug.Log(err);
                    }
                }
                iteration++;
            } while (moveContinue && iteration < iterationHardLimit);

            // FinalizeRound goes to the same eligible controllers after the iteration loop ends.
            foreach (IAnyIKController controller in controllers)
            {
                try
                {
                    if (controller is IAnyIKIteratable && 
                        ((IAnyIKIteratable)controller).isIKEnabled() &&
                        (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                        ((IAnyIKIteratable)controller).FinalizeRound();
                }
                catch (Exception err)
                {
                    //Catching the error that unity might throw
                    Debug.Log(err);
                }
            }
        }

        /// <summary>
        /// Called by the Unity editor when the component is added or reset, so templates, rotations
        /// and camera are set up while editing.
        /// </summary>
        void Reset() //Function called when script is first added to the object
        {
            InitializeParameters();
        }

        /// <summary>
        /// Stores the coordinator either way but registers with it only when useSceneCoordinator is
        /// set.
        /// </summary>
        public void SetSceneCoordinator(AnyIKSceneCoordinator coordinator)
        {
            sceneCoordinator = coordinator;
            if (sceneCoordinator != null)
            {
                if (useSceneCoordinator) sceneCoordinator.RegisterController(this);
            }
        }

        /// <summary>
        /// Registration order is processing order in every loop; a duplicate registration is
        /// ignored.
        /// </summary>
        public void RegisterController(IAnyIKController controller)
        {
            if(controllers == null)
            {
                controllers = new List<IAnyIKController>();
            }

            if(!controllers.Contains(controller))
            {
                controllers.Add(controller);
            }
        }

        /// <summary>
        /// Removing an unregistered controller does nothing; the list is created if it is still
        /// null.
        /// </summary>
        public void UnregisterController(IAnyIKController controller)
        {
            if (controllers == null)
            {
                controllers = new List<IAnyIKController>();
            }

            if (controllers.Contains(controller))
            {
                controllers.Remove(controller);
            }
        }

        /// <summary>
        /// Stores the first coordinator found and returns how many exist; returns -1 and leaves
        /// sceneCoordinator unchanged when there are none.
        /// </summary>
        public int DetectSceneCoordinator()
        {
            AnyIKSceneCoordinator[] coordinators = FindObjectsOfType(typeof(AnyIKSceneCoordinator)) as AnyIKSceneCoordinator[];
            if(coordinators != null && coordinators.Length > 0)
            {
                sceneCoordinator = coordinators[0];
                return coordinators.Length;
            }

            return -1;
        }

        /// <summary>
        /// Performs one pass for an external driver, the same as one pass of the loop in
        /// LateUpdate. It returns true if any eligible controller wants another pass.
        /// </summary>
        public bool Iterate(int iteration)
        {
            if (controllers == null) return false;
            bool moveContinue = false;
            foreach (IAnyIKController controller in controllers)
            {
                try
                {
                    if (controller is IAnyIKIteratable &&
                        ((IAnyIKIteratable)controller).isIKEnabled() &&
                        (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                        moveContinue = ((IAnyIKIteratable)controller).Iterate(iteration) || moveContinue;
                }
                catch (Exception err)
                {
                    //Catching the error that unity might throw
                    Debug.Log(err);
                }
            }
            return moveContinue;
        }

        /// <summary>
        /// Mirrors the first phase of LateUpdate: resets the hip offset, lets controllers request
        /// offsets, then applies the lowest one to the hips.
        /// </summary>
        public void InitializeRound()
        {
            hipsTransformOffset = 0;

            if (controllers == null) return;

            foreach (IAnyIKController controller in controllers)
            {
                try
                {
                    if (controller is IAnyIKIteratable && 
                        ((IAnyIKIteratable)controller).isIKEnabled() &&
                        (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                        ((IAnyIKIteratable)controller).InitializeRound();
                }
                catch (Exception err)
                {
                    //Catching the error that unity might throw
                    Debug.Log(err);
                }
            }

            if (hipsTransform != null)
            {
                hipsTransform.position = hipsTransform.position + new Vector3(0, hipsTransformOffset, 0);
            }
        }
        public void FinalizeRound()
        {
            if (controllers == null) return;

            foreach (IAnyIKController controller in controllers)
            {
                try
                {
                    if (controller is IAnyIKIteratable && 
                        ((IAnyIKIteratable)controller).isIKEnabled() &&
                        (!filterIKprocessByCamera || currentCamera == null || controller.shouldProcessForCamera(currentCamera.transform.position)))
                        ((IAnyIKIteratable)controller).FinalizeRound();
                }
                catch (Exception err)
                {
                    //Catching the error that unity might throw
                    Debug.Log(err);
                }
            }
        }

        /// <summary>
        /// Searches only while no camera is set, using the standard "MainCamera" tag.
        /// </summary>
        public void DetectCurrentCamera()
        {
            if (currentCamera == null)
            {
                currentCamera = GameObject.FindWithTag("MainCamera");
            }
        }

        public bool isIKEnabled()
        {
            return isActiveAndEnabled && ikEnabled;
        }

        /// <summary>
        /// The structure template must exist before its default-pose rotations are read, hence the
        /// lazy creation first.
        /// </summary>
        public void DetectAllBoneRotations()
        {
            if(boneLimitTemplate == null) { SetBoneLimitTemplate(boneLimitTemplateChoiceIndex); }
            if(boneStructureTemplate == null) { SetBoneStructureTemplate(boneStructureTemplateChoiceIndex); }

            initialLocalRotations = boneStructureTemplate.GetDefaultPoseLocalRotations();
            sceneStartRotations = GetSceneStartRotations();
        }

        /// <summary>
        /// Returns null when no Animator is available. Otherwise it returns one rotation per
        /// HumanBodyBones value below LastBone, with identity for bones the rig lacks. It also
        /// stores the list in sceneStartRotations.
        /// </summary>
        public virtual List<Quaternion> GetSceneStartRotations()
        {
            if (GetAnimator() == null) return null;

            sceneStartRotations = new List<Quaternion>();

            for (int i = 0; i < (int)HumanBodyBones.LastBone; i++)
            {
                sceneStartRotations.Add(animator.GetBoneTransform((HumanBodyBones)(i)) != null ?
                    animator.GetBoneTransform((HumanBodyBones)(i)).localRotation : Quaternion.identity);
            }

            return sceneStartRotations;
        }

        /// <summary>
        /// Any bone index outside the captured list returns identity.
        /// </summary>
        public Quaternion GetInitialRotationsForHumanBone(HumanBodyBones humanBone)
        {
            int index = (int)humanBone;
            if (index < 0 || index > initialLocalRotations.Count - 1)
            {
                return Quaternion.identity;
            }
            return initialLocalRotations[index];
        }

        /// <summary>
        /// Capture is retried lazily, so an Animator that appears after startup is still used;
        /// identity is returned while none exists.
        /// </summary>
        public Quaternion GetSceneStartRotationsForHumanBone(HumanBodyBones humanBone)
        {
            if (sceneStartRotations == null)
            {
                sceneStartRotations = GetSceneStartRotations();

                if (sceneStartRotations == null) return Quaternion.identity;
            }

            int index = (int)humanBone;
            if (index < 0 || index > sceneStartRotations.Count - 1)
            {
                return Quaternion.identity;
            }
            return sceneStartRotations[index];
        }

        /// <summary>
        /// Limits pass through unchanged when scene-start rotations are in use or the bone index is
        /// out of range. Only otherwise does the structure template convert them to its axes.
        /// </summary>
        public Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone)
        {
            if (useSceneStartRotations)
            {
                return new Vector3[] { minVector, maxVector };
            }

            int index = (int)humanBone;
            if (index < 0 || index > initialLocalRotations.Count - 1)
            {
                return new Vector3[] { minVector, maxVector };
            }
            return boneStructureTemplate.GetAxisConvertedVectorForHumanBone(minVector, maxVector, humanBone);
        }

        /// <summary>
        /// On the first call it resolves the Animator through the relay if present, else from this
        /// GameObject. With a relay it returns the relay's isHumanoid flag instead of the
        /// Animator's isHuman. Once an Animator is cached, isHuman comes from it directly.
        /// </summary>
        public bool isHuman()
        {
            if (animator == null)
            {
                animator = GetComponent<AnyIKAnimatorRelay>() != null ? GetComponent<AnyIKAnimatorRelay>().GetAnimator() : GetComponent<Animator>();
                
                return GetComponent<AnyIKAnimatorRelay>() != null ? GetComponent<AnyIKAnimatorRelay>().isHumanoid : animator != null && animator.isHuman;
            }
            return animator.isHuman;
        }

        /// <summary>
        /// Prefers the relay's Animator over one on this GameObject. A null result is not cached,
        /// so later calls retry.
        /// </summary>
        public Animator GetAnimator()
        {
            if (animator == null)
            {
                animator = GetComponent<AnyIKAnimatorRelay>() != null ? GetComponent<AnyIKAnimatorRelay>().GetAnimator() : GetComponent<Animator>();
            }

            return animator;
        }

        /// <summary>
        /// Humanoid rigs get the limit template's per-bone min and max, each passed through
        /// BoneData.CleanRotation. Other rigs get the full -180 to 180 range on every axis.
        /// </summary>
        public void ResetRotationLimits(HumanBodyBones humanoidBone, out Vector3 minVector, out Vector3 maxVector)
        {
            if (boneLimitTemplate == null) InitializeParameters();

            if (isHuman())
            {
                Vector3 minBoneLimit = boneLimitTemplate.GetMinVectorForHumanBone(humanoidBone);
                Vector3 maxBoneLimit = boneLimitTemplate.GetMaxVectorForHumanBone(humanoidBone);

                minVector = new Vector3(minBoneLimit.x, minBoneLimit.y, minBoneLimit.z);
                maxVector = new Vector3(maxBoneLimit.x, maxBoneLimit.y, maxBoneLimit.z);

                minVector = BoneData.CleanRotation(minVector);
                maxVector = BoneData.CleanRotation(maxVector);
            }
            else
            {
                minVector.x = -180;
                maxVector.x = 180;
                minVector.y = -180;
                maxVector.y = 180;
                minVector.z = -180;
                maxVector.z = 180;
            }
        }

        public void SetBoneLimitTemplate(BaseBoneLimitTemplate boneLimitTemplate)
        {
            this.boneLimitTemplate = boneLimitTemplate;
        }

        public void SetBoneStructureTemplate(BaseBoneStructureTemplate boneStructureTemplate)
        {
            this.boneStructureTemplate = boneStructureTemplate;
        }

        /// <summary>
        /// Index 0 loads the type named in boneLimitTemplateName, case-insensitive, throwing if not
        /// found. Other indices instantiate from the class list, so 2 gives
        /// AnyIKDefaultBoneLimitTemplate. Any failure, such as index 9 being out of range or a bad
        /// name, falls back to index 1 with UnityDefaultBoneLimitTemplate and logs the exception.
        /// </summary>
        public void SetBoneLimitTemplate(int index)
        {
            boneLimitTemplateChoiceIndex = index;
            try
            {
                if (boneLimitTemplateChoiceIndex == 0)
                    boneLimitTemplate = (BaseBoneLimitTemplate)Activator.CreateInstance(Type.GetType(boneLimitTemplateName, true, true));
                else
                    boneLimitTemplate = (BaseBoneLimitTemplate)Activator.CreateInstance(boneLimitTemplateClassList[boneLimitTemplateChoiceIndex]);
            }
            catch (Exception err)
            {
                boneLimitTemplateChoiceIndex = 1;
                boneLimitTemplate = new UnityDefaultBoneLimitTemplate();
                Debug.Log(err);
            }
        }

        /// <summary>
        /// Same scheme as the limit template: 7 gives MixamoBoneStructureTemplate, while 8 or a bad
        /// name falls back to index 1 and DefaultBoneStructureTemplate.
        /// </summary>
        public void SetBoneStructureTemplate(int index)
        {
            boneStructureTemplateChoiceIndex = index;
            try
            {
                if (boneStructureTemplateChoiceIndex == 0)
                    boneStructureTemplate = (BaseBoneStructureTemplate)Activator.CreateInstance(Type.GetType(boneStructureTemplateName, true, true));
                else
                    boneStructureTemplate = (BaseBoneStructureTemplate)Activator.CreateInstance(boneStructureTemplateClassList[boneStructureTemplateChoiceIndex]);
            }
            catch (Exception err)
            {
                boneStructureTemplateChoiceIndex = 1;
                boneStructureTemplate = new DefaultBoneStructureTemplate();
                Debug.Log(err);
            }
        }

        /// <summary>
        /// Initializes lazily so the value is available even if called before Start.
        /// </summary>
        public Quaternion GetHeadForwardVectorFactor()
        {
            if(boneStructureTemplate == null)
            {
                InitializeParameters();
            }
            return boneStructureTemplate.headForvardVectorFactor;
        }

        /// <summary>
        /// Called by AnyIKAnimatorRelay.SetAnimator; with no controllers registered yet it does
        /// nothing.
        /// </summary>
        public void InitializeAllControllers()
        {
            if(controllers != null)
                foreach (IAnyIKController controller in controllers)
                {
                    controller.InitializeParameters();
                }
        }
    }

}
