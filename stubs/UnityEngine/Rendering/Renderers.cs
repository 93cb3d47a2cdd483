// Stand-in for UnityEngine renderers and meshes (plain): Renderer (material instancing as in Unity), MeshRenderer,
// SpriteRenderer, LineRenderer, MeshFilter, Mesh; UnityEngine.Rendering enums. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public enum CullMode { Off, Front, Back }
    public enum BlendOp { Add, Subtract, ReverseSubtract, Min, Max }
    public enum IndexFormat { UInt16, UInt32 }
}

namespace UnityEngine
{
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public class Renderer : Component
    {
        // which renderer made a material instance: a copy of the renderer (Instantiate) makes its own on first use
        static readonly ConditionalWeakTable<Material, Renderer> owners = new ConditionalWeakTable<Material, Renderer>();
        Material[] shared = new Material[0];
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        /// <summary>
        /// Unlike Unity, which keeps the sorting layer ID and name tied to the same layer, this
        /// stub stores the two as separate values, so setting one leaves the other unchanged.
        /// </summary>
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public bool allowOcclusionWhenDynamic { get; set; } = true;
        /// <summary>
        /// Unity reports whether any camera currently sees the renderer. This stub only checks that
        /// the renderer is enabled and its object is active.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// In Unity this is the world-space box around what is drawn. In this base stub it is a
        /// zero-size box at the transform position.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set => sharedMaterials = new[] { value }; }
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set => shared = (Material[])(value ?? new Material[0]).Clone(); }

        Material Instance(int i)
        {
            var m = shared[i];
            if (m != null && !(owners.TryGetValue(m, out var o) && ReferenceEquals(o, this)))
            {
                shared[i] = new Material(m) { name = m.name + " (Instance)" };
                owners.Add(shared[i], this);
            }
            return shared[i];
        }
        public Material material
        {
            get => shared.Length > 0 ? Instance(0) : null;
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < shared.Length; i++) Instance(i); return (Material[])shared.Clone(); }
            set => sharedMaterials = value;
        }
        public void GetSharedMaterials(List<Material> m) { m.Clear(); m.AddRange(shared); }
        public void GetMaterials(List<Material> m) { m.Clear(); m.AddRange(materials); }
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
        public override Bounds bounds
        {
            // Unity's world bounds enclose the rotated mesh. This stub moves the mesh box's center
            // and multiplies its size by the lossy scale but ignores rotation, so a rotated mesh
            // keeps its local extents.
            get { var m = GetComponent<MeshFilter>()?.sharedMesh; return m == null ? base.bounds : new Bounds(transform.TransformPoint(m.bounds.center), Vector3.Scale(m.bounds.size, transform.lossyScale)); }
        }
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; }
    }

    public enum LineAlignment { View, TransformZ }
    public enum LineTextureMode { Stretch, Tile, DistributePerSegment, RepeatPerSegment }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, Math.Max(0, value)); }
        public void SetPosition(int i, Vector3 p) { positions[i] = p; }
        public Vector3 GetPosition(int i) => positions[i];
        public void SetPositions(Vector3[] p) { positions = (Vector3[])p.Clone(); }
        public int GetPositions(Vector3[] p) { int n = Math.Min(p.Length, positions.Length); Array.Copy(positions, p, n); return n; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; } = new AnimationCurve();
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public int numCornerVertices { get; set; }
        public int numCapVertices { get; set; }
        public LineAlignment alignment { get; set; }
        public LineTextureMode textureMode { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        bool own;
        public Mesh sharedMesh { get => shared; set { shared = value; own = false; } }
        public Mesh mesh
        {
            get
            {
                if (shared == null) { shared = new Mesh(); own = true; }
                else if (!own) { var m = new Mesh { name = shared.name + " Instance" }; m.CopyFrom(shared); shared = m; own = true; }
                return shared;
            }
            set { shared = value; own = true; }
        }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
        Vector4[] m_Tangents = new Vector4[0];
        Vector2[] m_Uv = new Vector2[0], m_Uv2 = new Vector2[0], m_Uv3 = new Vector2[0], m_Uv4 = new Vector2[0];
        Color[] m_Colors = new Color[0];
        int[][] subMeshes = { new int[0] };
        public Mesh() { name = ""; }
        public IndexFormat indexFormat { get; set; }
        public Bounds bounds { get; set; }
        public bool isReadable => true;
        public int vertexCount => m_Vertices.Length;
        public int subMeshCount
        {
            get => subMeshes.Length;
            set { var n = new int[Math.Max(0, value)][]; for (int i = 0; i < n.Length; i++) n[i] = i < subMeshes.Length ? subMeshes[i] : new int[0]; subMeshes = n; }
        }
        static T[] C<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();
        public Vector3[] vertices { get => C(m_Vertices); set => m_Vertices = C(value); }
        public Vector3[] normals { get => C(m_Normals); set => m_Normals = C(value); }
        public Vector4[] tangents { get => C(m_Tangents); set => m_Tangents = C(value); }
        public Vector2[] uv { get => C(m_Uv); set => m_Uv = C(value); }
        public Vector2[] uv2 { get => C(m_Uv2); set => m_Uv2 = C(value); }
        public Vector2[] uv3 { get => C(m_Uv3); set => m_Uv3 = C(value); }
        public Vector2[] uv4 { get => C(m_Uv4); set => m_Uv4 = C(value); }
        public Color[] colors { get => C(m_Colors); set => m_Colors = C(value); }
        public Color32[] colors32 { get => m_Colors.Select(c => (Color32)c).ToArray(); set => m_Colors = (value ?? new Color32[0]).Select(c => (Color)c).ToArray(); }
        public int[] triangles { get => subMeshes.SelectMany(s => s).ToArray(); set { subMeshes = new[] { C(value) }; RecalculateBounds(); } }

        public void SetVertices(List<Vector3> v) => vertices = v.ToArray();
        public void SetVertices(Vector3[] v) => vertices = v;
        public void SetNormals(List<Vector3> v) => normals = v.ToArray();
        public void SetColors(List<Color> c) => colors = c.ToArray();
        public void SetColors(List<Color32> c) => colors32 = c.ToArray();
        public void SetUVs(int channel, List<Vector2> uvs)
        {
            var a = uvs.ToArray();
            switch (channel) { case 0: uv = a; break; case 1: uv2 = a; break; case 2: uv3 = a; break; default: uv4 = a; break; }
        }
        public void SetTriangles(int[] t, int submesh) { subMeshCount = Math.Max(subMeshCount, submesh + 1); var n = (int[][])subMeshes.Clone(); n[submesh] = C(t); subMeshes = n; }
        public void SetTriangles(List<int> t, int submesh) => SetTriangles(t.ToArray(), submesh);
        /// <summary>
        /// The topology argument is ignored and the indices are stored like triangles, whereas
        /// Unity records the topology per submesh.
        /// </summary>
        public void SetIndices(int[] idx, MeshTopology topology, int submesh) => SetTriangles(idx, submesh);
        public int[] GetTriangles(int submesh) => C(subMeshes[submesh]);
        public int[] GetIndices(int submesh) => GetTriangles(submesh);
        public void GetVertices(List<Vector3> v) { v.Clear(); v.AddRange(m_Vertices); }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = default; return; }
            Vector3 mn = m_Vertices[0], mx = m_Vertices[0];
            foreach (var v in m_Vertices) { mn = Vector3.Min(mn, v); mx = Vector3.Max(mx, v); }
            var b = new Bounds(); b.SetMinMax(mn, mx); bounds = b;
        }
        public void RecalculateNormals()
        {
            var n = new Vector3[m_Vertices.Length];
            var t = triangles;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                var f = Vector3.Cross(m_Vertices[t[i + 1]] - m_Vertices[t[i]], m_Vertices[t[i + 2]] - m_Vertices[t[i]]);
                n[t[i]] += f; n[t[i + 1]] += f; n[t[i + 2]] += f;
            }
            m_Normals = n.Select(x => x.normalized).ToArray();
        }
        /// <summary>
        /// Empty in this stub: tangents keep whatever was last assigned, while Unity computes them
        /// from the normals and UVs.
        /// </summary>
        public void RecalculateTangents() { }
        /// <summary>
        /// Empty in this stub: isReadable stays true even when markNoLongerReadable is true, while
        /// Unity then drops the CPU-side copy and reports the mesh as unreadable.
        /// </summary>
        public void UploadMeshData(bool markNoLongerReadable) { }
        public void MarkDynamic() { }
        public void Optimize() { }
        public void Clear() => Clear(true);
        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; m_Tangents = new Vector4[0];
            m_Uv = m_Uv2 = m_Uv3 = m_Uv4 = new Vector2[0]; m_Colors = new Color[0];
            subMeshes = new[] { new int[0] }; bounds = default;
        }
        internal void CopyFrom(Mesh s)
        {
            m_Vertices = C(s.m_Vertices); m_Normals = C(s.m_Normals); m_Tangents = C(s.m_Tangents);
            m_Uv = C(s.m_Uv); m_Uv2 = C(s.m_Uv2); m_Uv3 = C(s.m_Uv3); m_Uv4 = C(s.m_Uv4); m_Colors = C(s.m_Colors);
            subMeshes = s.subMeshes.Select(C).ToArray(); bounds = s.bounds; indexFormat = s.indexFormat;
        }
    }
}
