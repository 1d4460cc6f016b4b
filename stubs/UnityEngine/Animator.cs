// A plain stand-in for Unity's engine, not the engine: UnityEngine.Animator.
// A humanoid bone is the descendant named as its HumanBodyBones member; Update plays an idle clip,
// writing back each frame the local pose that the bones had at the first Update.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private List<Transform> bones;
        private List<Vector3> bonePositions;
        private List<Quaternion> boneRotations;

        public bool isHuman { get { return GetBoneTransform(HumanBodyBones.Hips) != null; } }
        public Vector3 rootPosition { get { return transform.position; } }

        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            return FindDescendant(transform, humanBoneId.ToString());
        }

        public void Update(float deltaTime)
        {
            if (bones == null)
            {
                bones = new List<Transform>();
                AddDescendants(transform);
                bonePositions = bones.ConvertAll(bone => bone.localPosition);
                boneRotations = bones.ConvertAll(bone => bone.localRotation);
                return;
            }

            for (int i = 0; i < bones.Count; i++)
            {
                bones[i].localPosition = bonePositions[i];
                bones[i].localRotation = boneRotations[i];
            }
        }

        private void AddDescendants(Transform parent)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                bones.Add(parent.GetChild(i));
                AddDescendants(parent.GetChild(i));
            }
        }

        private static Transform FindDescendant(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform found = parent.GetChild(i).name == name ? parent.GetChild(i) : FindDescendant(parent.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
