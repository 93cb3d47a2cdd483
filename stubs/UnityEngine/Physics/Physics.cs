// Stand-in for UnityEngine physics (plain math): colliders with world bounds, Physics.Raycast against enabled colliders
// in active objects (boxes and meshes as oriented boxes), LayerMask with Unity's built-in layer names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public struct LayerMask
    {
        public static readonly string[] layerNames = new string[32];
        static LayerMask() { layerNames[0] = "Default"; layerNames[1] = "TransparentFX"; layerNames[2] = "Ignore Raycast"; layerNames[4] = "Water"; layerNames[5] = "UI"; }
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask m) => m.m_Mask;
        public static implicit operator LayerMask(int i) => new LayerMask { m_Mask = i };
        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? layerNames[layer] ?? "" : "";
        public static int NameToLayer(string name) => Array.IndexOf(layerNames, name);
        public static int GetMask(params string[] names)
        {
            int m = 0;
            foreach (var n in names) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        // the collider as a box in local space
        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.zero);
        public Bounds bounds
        {
            get
            {
                var lb = LocalBox;
                var b = new Bounds(transform.TransformPoint(lb.min), Vector3.zero);
                for (int i = 1; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) == 0 ? lb.min.x : lb.max.x, (i & 2) == 0 ? lb.min.y : lb.max.y, (i & 4) == 0 ? lb.min.z : lb.max.z)));
                return b;
            }
        }
        public Vector3 ClosestPointOnBounds(Vector3 p) { var b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, p)); }

        internal bool Hit(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            var o = transform.InverseTransformPoint(ray.origin);
            var d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            if (!LocalBox.IntersectRay(new Ray(o, d), out float t)) return false;
            var localPoint = o + d.normalized * t;
            var point = transform.TransformPoint(localPoint);
            float dist = (point - ray.origin).magnitude;
            if (dist > maxDistance) return false;
            var lb = LocalBox;
            Vector3 n = Vector3.zero; float best = float.MaxValue;
            for (int a = 0; a < 3; a++)
            {
                float dm = Math.Abs(localPoint[a] - lb.min[a]), dx = Math.Abs(localPoint[a] - lb.max[a]);
                if (dm < best) { best = dm; n = Vector3.zero; n[a] = -1; }
                if (dx < best) { best = dx; n = Vector3.zero; n[a] = 1; }
            }
            hit = new RaycastHit { point = point, distance = dist, normal = transform.TransformDirection(n).normalized, collider = this };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        // until set, the box fits the object's mesh, as Unity sizes a box added to a mesh object
        Vector3? m_Center, m_Size;
        Bounds? MeshBox { get { var m = GetComponent<MeshFilter>()?.sharedMesh; return m != null && m.vertexCount > 0 ? m.bounds : (Bounds?)null; } }
        public Vector3 center { get => m_Center ?? MeshBox?.center ?? Vector3.zero; set => m_Center = value; }
        public Vector3 size { get => m_Size ?? MeshBox?.size ?? Vector3.one; set => m_Size = value; }
        internal override Bounds LocalBox => new Bounds(center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// A sphere is tested as the cube that holds it, so a ray can hit its corners, unlike
        /// Unity, which tests the true sphere.
        /// </summary>
        internal override Bounds LocalBox => new Bounds(center, Vector3.one * radius * 2);
    }

    public class MeshCollider : Collider
    {
        Mesh mesh;
        public Mesh sharedMesh { get => mesh ?? GetComponent<MeshFilter>()?.sharedMesh; set => mesh = value; }
        public bool convex { get; set; }
        /// <summary>
        /// The mesh is tested as its bounding box, not its triangles as in Unity, so hits,
        /// distances and normals are those of the box.
        /// </summary>
        internal override Bounds LocalBox => sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        /// <summary>
        /// Never filled by Hit and stays zero, while Unity fills it for hits on a mesh collider.
        /// </summary>
        public Vector2 textureCoord;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = -1;
        public const int IgnoreRaycastLayer = 1 << 2;
        public static bool queriesHitTriggers = true;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            var hits = new List<RaycastHit>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (c.isTrigger && !triggers)) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.Hit(ray, maxDistance, out var h)) hits.Add(h);
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => RaycastAll(new Ray(origin, direction), maxDistance, layerMask);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask, q);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);
    }
}
