// A plain stand-in for Unity's engine, not the engine: Physics.Raycast against BoxColliders, RaycastHit and LayerMask.
namespace UnityEngine
{
    public static class Physics
    {
        //The nearest hit within maxDistance on a BoxCollider whose object's layer is in layerMask
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool didHit = false;
            // This stub tests BoxColliders only and ignores their transform's scale, unlike Unity,
            // which tests every collider type and scales a box with its transform.
            foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                RaycastHit boxHit;
                if ((layerMask & (1 << box.gameObject.layer)) != 0 && box.Raycast(origin, direction.normalized, out boxHit) &&
                    boxHit.distance <= maxDistance && (!didHit || boxHit.distance < hitInfo.distance))
                {
                    hitInfo = boxHit;
                    didHit = true;
                }
            }
            return didHit;
        }
    }

    /// <summary>
    /// This stub's hit carries only point, normal and distance, unlike Unity's RaycastHit, which
    /// also gives the collider and transform that were hit.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }

    public struct LayerMask
    {
        private int mask;

        public static implicit operator int(LayerMask layerMask) { return layerMask.mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { mask = mask }; }
    }

    //A box of the given size around center, in its transform's frame
    public class BoxCollider : Component
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1, 1, 1);

        //Slab test in the box's frame; a ray that starts inside the box does not hit it
        internal bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Quaternion toBox = Quaternion.Inverse(transform.rotation);
            Vector3 localOrigin = toBox * (origin - transform.position) - center;
            Vector3 localDirection = toBox * direction;
            float[] o = { localOrigin.x, localOrigin.y, localOrigin.z };
            float[] d = { localDirection.x, localDirection.y, localDirection.z };
            float[] half = { size.x / 2, size.y / 2, size.z / 2 };

            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            float[] normal = new float[3];
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(d[i]) < 1E-08f)
                {
                    if (System.Math.Abs(o[i]) > half[i]) return false;
                    continue;
                }
                float near = (-System.Math.Sign(d[i]) * half[i] - o[i]) / d[i];
                float far = (System.Math.Sign(d[i]) * half[i] - o[i]) / d[i];
                if (near > enter)
                {
                    enter = near;
                    normal = new float[3];
                    normal[i] = -System.Math.Sign(d[i]);
                }
                exit = System.Math.Min(exit, far);
            }
            if (enter < 0 || enter > exit) return false;

            hit.distance = enter;
            hit.point = origin + direction * enter;
            hit.normal = transform.rotation * new Vector3(normal[0], normal[1], normal[2]);
            return true;
        }
    }
}
