/*
 * Supplies an Animator to the AnyIK components when it sits on another GameObject. Each LateUpdate
 * it takes the Animator from a referenced object or finds that object by name, and records once
 * whether the rig is humanoid. Assigning an Animator makes the bone structure coordinator
 * reinitialize its controllers.
 */
using UnityEngine;

namespace AnyIKLibrary
{
    public class AnyIKAnimatorRelay : MonoBehaviour
    {
        public bool isRuntimeCreated = true;
        public Animator animator;
        public GameObject gameObjectWithAnimator;
        public bool isHumanoid = true;
        private bool humanoidChecked = false;

        public bool tryToFindGameObjectByName = false;
        public string gameObjectName;

        private void LateUpdate()
        {
            // A name lookup only stores the found object; its Animator is taken by this first
            // branch on a later frame.
            if (animator == null && gameObjectWithAnimator != null)
            {
                SetAnimator(gameObjectWithAnimator.GetComponent<Animator>());
            }
            else if (tryToFindGameObjectByName && gameObjectName != null)
            {
                gameObjectWithAnimator = GameObject.Find(gameObjectName);
            }

            if ( (animator != null) && !humanoidChecked )
            {
                isHumanoid = animator.isHuman;
                // Set only once, on the first frame an animator is known; a later SetAnimator call
                // does not refresh isHumanoid.
                humanoidChecked = true;
            }
        }

        public void SetAnimator(Animator animator)
        {
            this.animator = animator;

            // Controllers cache animator-dependent data, so they re-run InitializeParameters once
            // the animator changes.
            if (GetComponent<AnyIKBoneStructureCoordinator>() != null) GetComponent<AnyIKBoneStructureCoordinator>().InitializeAllControllers();
        }

        public Animator GetAnimator()
        {
            return animator;
        }
    }
}
