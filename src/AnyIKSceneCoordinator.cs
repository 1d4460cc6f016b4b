/*
 * Drives every registered IK controller through one solve per frame. All rounds are initialized
 * first; Iterate passes then repeat while any controller returns true, up to a hard pass limit;
 * finally all rounds are finalized. Only entries that also implement IAnyIKIteratable and report
 * IK enabled take part. An exception from one controller is logged and does not stop the rest.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AnyIKLibrary {
    [DisallowMultipleComponent]
    public class AnyIKSceneCoordinator : MonoBehaviour {

        public bool showInEditor = false;

        [SerializeField]
        public List<IAnyIKBoneStructureCoordinator> controllers;

        /// <summary>
        /// Caps the passes per frame: a chain of 8 bones with maxIKIterationCount 15 could ask for
        /// 120 steps, but the loop stops after 100 passes.
        /// </summary>
        private int iterationHardLimit = 100;
        // Use this for initialization
        void Start() {

        }

        public void RegisterController(IAnyIKBoneStructureCoordinator controller) {

            if (controllers == null) {
                controllers = new List<IAnyIKBoneStructureCoordinator>();
            }

            // Duplicates are ignored, so each controller is driven once per pass.
            if (!controllers.Contains(controller)) {
                controllers.Add(controller);
            }
        }

        public void DeRegisterController(IAnyIKBoneStructureCoordinator controller) {
            if (controllers == null) {
                controllers = new List<IAnyIKBoneStructureCoordinator>();
            }

            if (controllers.Contains(controller)) {
                controllers.Remove(controller);
            }

        }


        void LateUpdate() {
            if (controllers == null || !(controllers.Count > 0)) {
                return;
            }

            int iterationCounter = 0;
            bool needsToBeRepeated = false;

            foreach (IAnyIKBoneStructureCoordinator controller in controllers) {

                try {
                    if (controller is IAnyIKIteratable && ((IAnyIKIteratable)controller).isIKEnabled()) {
                        ((IAnyIKIteratable)controller).InitializeRound();
                    }
                }
                catch (System.Exception err) {
                    Debug.Log(err);
                }
            }

            do {
                needsToBeRepeated = false;

                foreach (IAnyIKBoneStructureCoordinator controller in controllers) {

                    try {
                        if (controller is IAnyIKIteratable && ((IAnyIKIteratable)controller).isIKEnabled()) {
                            // Iterate is evaluated before the OR, so every controller still gets
                            // its pass after an earlier one has already asked for a repeat.
                            needsToBeRepeated = ((IAnyIKIteratable)controller).Iterate(iterationCounter) || needsToBeRepeated;
                        }
                    }
                    catch (System.Exception err) {
                        Debug.Log(err);
                    }
                }
                iterationCounter++;
            }
            while (needsToBeRepeated && iterationCounter < iterationHardLimit);

            foreach (IAnyIKBoneStructureCoordinator controller in controllers) {

                try {
                    if (controller is IAnyIKIteratable && ((IAnyIKIteratable)controller).isIKEnabled()) {
                        ((IAnyIKIteratable)controller).FinalizeRound();
                    }
                }
                catch (System.Exception err) {
                    Debug.Log(err);
                }
            }
        }
    }
}
