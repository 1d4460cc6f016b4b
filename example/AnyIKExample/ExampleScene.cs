using AnyIKLibrary;
using UnityEngine;

namespace AnyIKExample
{
    /// <summary>
    /// Does the engine's part: builds a scene with a humanoid character, adds the IK components as the editor would
    /// and plays Start and frames. The example and the tests build their scenes with it.
    /// </summary>
    public class ExampleScene
    {
        public const float FrameTime = 1f / 30f;
        public static readonly Vector3 DefaultTargetPosition = new Vector3(0.35f, 1.25f, 0.4f);

        public GameObject character;
        public Animator animator;
        public GameObject target;
        public GameObject mainCamera;
        public AnyIKBoneStructureCoordinator coordinator;
        public AnyIKChainController chain;
        public AnyIKHeadLookController headLook;
        public AnyIKFootPlacementController footPlacement;

        /// <summary>
        /// Ground with a step under the left foot, a target, a main camera and a character with all three controllers.
        /// </summary>
        public static ExampleScene Build(Vector3 targetPosition, float stepHeight)
        {
            ExampleScene scene = new ExampleScene();
            AddBox("Ground", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
            if (stepHeight > 0) AddBox("Step", new Vector3(-0.12f, stepHeight / 2, 0.1f), new Vector3(0.16f, stepHeight, 0.5f));

            scene.target = new GameObject("Target");
            scene.target.transform.position = targetPosition;
            scene.mainCamera = new GameObject("Main Camera");
            scene.mainCamera.tag = "MainCamera";
            scene.mainCamera.transform.position = new Vector3(0, 1.6f, 3);

            scene.character = BuildCharacter("Character", Vector3.zero, "");
            scene.animator = scene.character.GetComponent<Animator>();
            scene.coordinator = AddCoordinator(scene.character);
            scene.chain = AddRightArmChain(scene.character, scene.target.transform);
            scene.headLook = AddHeadLook(scene.character, scene.target);
            scene.footPlacement = AddFootPlacement(scene.character);
            return scene;
        }

        /// <summary>
        /// A character in a T-pose with the knees slightly bent, facing +Z, with an Animator on its root.
        /// Its bones are named as the HumanBodyBones members, after the given prefix (a prefix makes a generic rig).
        /// </summary>
        public static GameObject BuildCharacter(string name, Vector3 position, string bonePrefix)
        {
            GameObject character = new GameObject(name);
            character.transform.position = position;
            character.AddComponent<Animator>();

            Transform hips = AddBone(bonePrefix + "Hips", character.transform, 0, 0.95f, 0);
            foreach (int side in new[] { -1, 1 })
            {
                string prefix = bonePrefix + (side < 0 ? "Left" : "Right");
                Transform upperLeg = AddBone(prefix + "UpperLeg", hips, side * 0.1f, -0.05f, 0);
                Transform lowerLeg = AddBone(prefix + "LowerLeg", upperLeg, 0, -0.4f, 0.06f);
                Transform foot = AddBone(prefix + "Foot", lowerLeg, 0, -0.4f, -0.06f);
                AddBone(prefix + "Toes", foot, 0, -0.07f, 0.12f);
            }

            Transform spine = AddBone(bonePrefix + "Spine", hips, 0, 0.1f, 0);
            Transform chest = AddBone(bonePrefix + "Chest", spine, 0, 0.15f, 0);
            Transform upperChest = AddBone(bonePrefix + "UpperChest", chest, 0, 0.15f, 0);
            Transform neck = AddBone(bonePrefix + "Neck", upperChest, 0, 0.15f, 0);
            Transform head = AddBone(bonePrefix + "Head", neck, 0, 0.1f, 0);
            AddBone(bonePrefix + "LeftEye", head, -0.03f, 0.07f, 0.08f);
            AddBone(bonePrefix + "RightEye", head, 0.03f, 0.07f, 0.08f);
            foreach (int side in new[] { -1, 1 })
            {
                string prefix = bonePrefix + (side < 0 ? "Left" : "Right");
                Transform shoulder = AddBone(prefix + "Shoulder", upperChest, side * 0.05f, 0.1f, 0);
                Transform upperArm = AddBone(prefix + "UpperArm", shoulder, side * 0.12f, 0, 0);
                Transform lowerArm = AddBone(prefix + "LowerArm", upperArm, side * 0.28f, 0, 0);
                AddBone(prefix + "Hand", lowerArm, side * 0.25f, 0, 0);
            }
            return character;
        }

        public static AnyIKBoneStructureCoordinator AddCoordinator(GameObject gameObject)
        {
            AnyIKBoneStructureCoordinator coordinator = gameObject.AddComponent<AnyIKBoneStructureCoordinator>();
            coordinator.InitializeParameters(); //as the editor's Reset does
            return coordinator;
        }

        /// <summary>
        /// A chain of the right hand, lower arm and upper arm, built with AddBone as the editor does.
        /// </summary>
        public static AnyIKChainController AddRightArmChain(GameObject gameObject, Transform target)
        {
            AnyIKChainController chain = gameObject.AddComponent<AnyIKChainController>();
            chain.InitializeParameters();
            chain.target = target;
            chain.anyIKProcessingParameters.AddBone().humanoidBone = HumanBodyBones.RightHand;
            chain.anyIKProcessingParameters.AddBone();
            chain.anyIKProcessingParameters.AddBone();
            chain.ResetAllRotationLimits();
            return chain;
        }

        public static AnyIKHeadLookController AddHeadLook(GameObject gameObject, GameObject target)
        {
            AnyIKHeadLookController headLook = gameObject.AddComponent<AnyIKHeadLookController>();
            headLook.target = target;
            headLook.InitializeHeadBones();
            headLook.InitializeEyeBones();
            return headLook;
        }

        public static AnyIKFootPlacementController AddFootPlacement(GameObject gameObject)
        {
            AnyIKFootPlacementController footPlacement = gameObject.AddComponent<AnyIKFootPlacementController>();
            footPlacement.InitializeParameters();
            footPlacement.InitializeDefaultLegs();
            return footPlacement;
        }

        public static BoxCollider AddBox(string name, Vector3 position, Vector3 size)
        {
            GameObject box = new GameObject(name);
            box.transform.position = position;
            BoxCollider collider = box.AddComponent<BoxCollider>();
            collider.size = size;
            return collider;
        }

        public void Start()
        {
            character.SendMessage("Start");
        }

        /// <summary>
        /// Each frame the animator evaluates its pose, then the scripts' LateUpdate runs.
        /// </summary>
        public void PlayFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                animator.Update(FrameTime);
                character.SendMessage("LateUpdate");
            }
        }

        public Transform Bone(HumanBodyBones humanBone)
        {
            return animator.GetBoneTransform(humanBone);
        }

        public float HandDistanceToTarget()
        {
            return Vector3.Distance(Bone(HumanBodyBones.RightHand).position, target.transform.position);
        }

        public float HeadAngleToTarget()
        {
            Transform head = Bone(HumanBodyBones.Head);
            return Vector3.Angle(head.forward, target.transform.position - head.position);
        }

        /// <summary>
        /// Height of the ground under a point, -1 where there is none.
        /// </summary>
        public static float GroundHeightUnder(Vector3 position)
        {
            RaycastHit hit;
            return Physics.Raycast(position + new Vector3(0, 1, 0), Vector3.down, out hit, 10, -1) ? hit.point.y : -1;
        }

        private static Transform AddBone(string name, Transform parent, float x, float y, float z)
        {
            Transform bone = new GameObject(name).transform;
            bone.parent = parent;
            bone.localPosition = new Vector3(x, y, z);
            return bone;
        }
    }
}
