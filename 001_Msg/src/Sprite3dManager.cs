/*
 * Draws the sprites of a Sprite3dList message as quad meshes on pooled GameObjects. doRender first
 * hides every pooled object. Then, for each sprite with a texture, it reuses the object at the
 * same list index or creates one under ObjectPlaces, rebuilds its mesh from the packed Pos floats,
 * applies colours and a Matrix_3d transform, and shows it; objects not reached stay hidden.
 * GetCacheMaterial separately builds materials from a hashed sprite key and the ShaderManager
 * lookup.
 */
using Msg;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cysharp.Text;
using System.Security.Cryptography;
using Sirenix.OdinInspector;

/// <summary>
/// for prefab Sprite3d
/// </summary>
public class Sprite3dInfo : SerializedMonoBehaviour
{
    public string srdPath;
    public string filePath;
    public int sequence_no;
    public int layer_no;
    public int priority_no;
    public int sort_order_no;
    public float pos_z;
    public MeshRenderer MeshRenderer;
    public MeshFilter MeshFilter;
    public Renderer Renderer;
    public string pixelShader;
    public string vertexShader;
    public Vector3 vert0;
    public Vector3 vert1;
    public Vector3 vert2;
    public Vector3 vert3;
    public Vector2 uv0;
    public Vector2 uv1;
    public Vector2 uv2;
    public Vector2 uv3;
    public Matrix4x4 mat4x4;
    public Vector3 pPos;
    public Vector3 pRot;
    public Vector3 pScale;
    public Vector3 matrix_m;
    public Vector3 rotate012;
    public Vector3 rotate3;
}

public class Sprite3dManager : RenderManager<Sprite3dManager,Msg.Sprite3dList>
{
    public static bool LogEnabled = false;
    public static bool UseDummyTexture = false;
    public GameObject ObjectPlaces;
    public GameObject ObjectPlaces_MiniGame;

    Dictionary<byte[], Material> cacheMaterials__ = new Dictionary<byte[], Material>();

	/// <summary>
	/// Slot i is reused for sprite i on later frames. A new object is appended only when i has no
	/// slot yet.
	/// </summary>
	List<GameObject> cacheSprite_ = new List<GameObject>();

    List<byte[]> removeMaterialList_;

    /// <summary>
    /// The shader falls through in order: the one from ShaderManager.GetShader, then general slot 1
    /// for the MaskBase bit, slot 2 for the MaskTexture bit, and slot 0 otherwise. MaskBase is
    /// tested first, so a sprite with both bits gets slot 1.
    /// </summary>
    Material GetCacheMaterial(Msg.Sprite3dList.Types.Sprite3dInfo spr)
    {
        // ColorAdd is packed RGBA from high byte to low: 0xFF8000FF gives r 1, g about 0.502, b 0,
        // a 1.
        var col = new Color(((spr.ColorAdd >> 24) & 0xFF) / 255.0f, ((spr.ColorAdd >> 16) & 0xFF) / 255.0f, ((spr.ColorAdd >> 8) & 0xFF) / 255.0f, ((spr.ColorAdd >> 0) & 0xFF) / 255.0f);

        Material material;
        var shaderParam = spr.Shader;

        // The key text joins the status as eight hex digits, the colour's RGB and both paths, then
        // hashes it. ToHtmlStringRGB drops alpha, so sprites differing only in ColorAdd alpha
        // share a key. Status 5 with the colour above starts 00000005-FF8000-.
        var key = StringLib.GenHashLite(ZString.Format("{0:X8}-{1}-{2}/{3}", (int)spr.Status, ColorUtility.ToHtmlStringRGB(col), spr.SrdPath, spr.FilePath)).Hash;

        if (cacheMaterials__.ContainsKey(key))
        {
            removeMaterialList_.Remove(key);
            material = cacheMaterials__[key];
        }
        else
        {
            var shader = SerializedMonoSingleton<ShaderManager>.Instance.GetShader(spr);
            if(shader != null)
            {
                material = new Material(shader);

                if (shaderParam.IsMaskShader)
                {
                    var maskTexture = SerializedMonoSingleton<PkgResourceManager>.Instance.GetTexture(shaderParam.MaskTextureSrdPath, shaderParam.MaskTextureFilePath);
                    material.SetTexture("_sampMask", maskTexture);
                }
            }
            else
            if(( spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0)
            {
                material = new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(1));
            }
            else
            if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
            {
                material = new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(2));
            }
            else
            {
                material = new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(0));
            }
            cacheMaterials__.Add(key, material);
        }

        return material;
    }

    protected override void doRender(Sprite3dList mes)
    {
        {
            // Because every object is hidden first, a sprite skipped this frame (filtered path or
            // missing texture) leaves its pooled object hidden instead of showing last frame's
            // quad.
            foreach(var s in cacheSprite_)
            {
                s.SetActive(false);
            }
        }
        
        {
            for (var i = 0; i < mes.Sprite3ds.Count; i++)
            {
                var spr = mes.Sprite3ds[i];
                if(spr.FilePath == "Polygon" )
				{
                    continue;
                }

                if(spr.SrdPath == "t_tohyo_frame.srd" && spr.FilePath=="t_tohyo_frame_000.png")
				{
                    continue;
                }

                // A missing texture skips the sprite unless UseDummyTexture is set, in which case
                // the dummy texture stands in so the quad still appears.
                var tex = SerializedMonoSingleton<PkgResourceManager>.Instance.GetTexture(spr.SrdPath, spr.FilePath);
                if (!tex)
                {
                    if (!UseDummyTexture)
					{
                        continue;
                    }

                    tex = SerializedMonoSingleton<PkgResourceManager>.Instance.DummySpriteTexture;
                }

                GameObject g;
                MeshRenderer mr;
                MeshFilter cg;
                Vector3[] vert ;
                Vector2[] uv;
                Matrix4x4 matrix_m;
                Color color;

                // The reused object's transform is reset here, so a sprite without Matrix_3d does
                // not inherit last frame's position, scale or rotation.
                if (i < cacheSprite_.Count)
                {
                    g = cacheSprite_[i];
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localScale = Vector3.one;
                    g.transform.localRotation = Quaternion.identity;
                    var gInfo = g.transform.GetComponent<Sprite3dInfo>();
                    mr = g.transform.GetComponent<MeshRenderer>();
                    cg = g.transform.GetComponent<MeshFilter>();
                }
                else
                {
                    g = new GameObject();

                    g.tag = "Model";
                    g.transform.SetParent(ObjectPlaces.transform);

                    g.SetLayer(28);
                    g.tag = "Model";
                    g.SetLayer((int)UILayer.MainChara);

                    cacheSprite_.Add(g);
                    var gInfo = g.AddComponent<Sprite3dInfo>();
                    mr = g.AddComponent<MeshRenderer>();
                    
                    // The shader slot is chosen only at creation, from the SrdPath of the sprite
                    // that first fills this index: 4 for t_sub_kuro_focus.srd, 3 otherwise. A
                    // reused object keeps that material.
                    var shader_number = 3;

                    if (spr.SrdPath == "t_sub_kuro_focus.srd")  shader_number = 4;

                    mr.SetMaterial(new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(shader_number)), index: 0);

                    cg = g.AddComponent<MeshFilter>();
                }

                {

                    // Reading mr.material gives this renderer its own material instance, so the
                    // texture and colour set on it stay local to this object.
                    mr.material.SetTexture("_samp", tex);


                    vert = new Vector3[4];
                    uv = new Vector2[4];


                    // Pos holds five floats per corner in 3D mode (x, y, z, u, v) and four in 2D
                    // mode (x, y, u, v). In 2D mode z keeps the 0 the new array starts with.
                    if (spr.Is_3dVertex)
                    {
                        for (var j = 0; j < 4; j++)
                        {
                            vert[j].x = spr.Pos[j * 5];
                            vert[j].y = spr.Pos[j * 5 + 1];
                            vert[j].z = spr.Pos[j * 5 + 2];

                            uv[j].x = spr.Pos[j * 5 + 3];
                            uv[j].y = spr.Pos[j * 5 + 4];
                        }
                    }
                    else
                    {
                        for (var j = 0; j < 4; j++)
                        {
                            if (spr.SrdPath == "t_sub_kuro_focus.srd")
                            {
                                // Here y is flipped against 1080 and both axes are divided by 100:
                                // (960, 540) maps to (9.6, 5.4). These values do not reach this
                                // srd's mesh, which uses the fixed quad below; only its UVs are
                                // used.
                                vert[j].x = spr.Pos[j * 4] / 100;
                                vert[j].y = (1080 - spr.Pos[j * 4 + 1]) / 100;
                            }
                            else
                            {
                                // This is a factor of -0.0001 on both axes: x 200 becomes -0.02.
                                vert[j].x = (spr.Pos[j * 4] * -0.01f) / 100;
                                vert[j].y = (spr.Pos[j * 4 + 1] * -0.01f) / 100;
                            }
                            uv[j].x = spr.Pos[j * 4 + 2];
                            uv[j].y = spr.Pos[j * 4 + 3];
                        }
                    }

                    // A new Mesh is made every frame per sprite and the previous one is
                    // destroyed.
                    if (cg.sharedMesh != null)
                    {
                        UnityEngine.Object.Destroy(cg.sharedMesh);
                    }
                    cg.mesh = new Mesh();
                    cg.name = "";

                    if (spr.SrdPath == "t_sub_kuro_focus.srd")
                    {
                        // This is a unit quad centred on the origin; its placement comes from the
                        // Matrix_3d transform below.
                        cg.mesh.vertices = new Vector3[] {
                            new Vector3(-1f/2.0f, -1f/2.0f , 0),
                            new Vector3(1/2.0f, -1/2.0f, 0),
                            new Vector3(-1/2.0f, 1/2.0f, 0),
                            new Vector3(1f/2.0f, 1f/2.0f, 0)};
                    }
                    else
                    {
                        cg.mesh.vertices = new Vector3[] {
                            new Vector3(vert[0].x, vert[0].y, vert[0].z),
                            new Vector3(vert[1].x, vert[1].y, vert[1].z),
                            new Vector3(vert[2].x, vert[2].y, vert[2].z),
                            new Vector3(vert[3].x, vert[3].y, vert[3].z)};
                    }

                    //20210424 modified, 旧モバイルの描画が温かったのでuvの設定を調整

                    cg.mesh.uv = new Vector2[] {
                        new Vector2(uv[0].x, uv[2].y),
                        new Vector2(uv[1].x, uv[3].y),
                        new Vector2(uv[2].x, uv[0].y),
                        new Vector2(uv[3].x, uv[1].y)
                    };

                    // The UVs above keep each corner's u but swap v between corners 0 and 2 and
                    // between 1 and 3: uv[0] (0,0) and uv[2] (0,1) become (0,1) and (0,0). The
                    // triangles 3-0-1 and 3-2-0 share the 3 to 0 diagonal and cover all four
                    // corners.
                    cg.mesh.triangles = new int[] { 3, 0, 1, 3, 2, 0 };

                    // Bounds are recomputed after the vertices change so that Unity's culling uses
                    // the new quad.
                    cg.mesh.RecalculateBounds();
                    cg.mesh.RecalculateNormals();

                    
                    mr.sortingOrder = spr.Header.SortOrderNo;
                    color = new Color(((spr.ColorAdd >> 24) & 0xFF) / 255.0f, ((spr.ColorAdd >> 16) & 0xFF) / 255.0f, ((spr.ColorAdd >> 8) & 0xFF) / 255.0f, ((spr.ColorAdd >> 0) & 0xFF) / 255.0f);
                    mr.material.color = color;

                    // Exactly the first four Vcolor entries are read as per-corner RGBA in vertex
                    // order, so a non-empty list needs at least four.
                    if (spr.Vcolor.Count > 0)
                    {
                        var clr = new Color[4];
                        for (var s = 0; s < 4; s++)
                        {
                            var uval = (uint)spr.Vcolor[s];
                            clr[s] = new Color(((uval >> 24) & 0xFF) / 255.0f, ((uval >> 16) & 0xFF) / 255.0f, ((uval >> 8) & 0xFF) / 255.0f, ((uval >> 0) & 0xFF) / 255.0f);
                        }
                        cg.mesh.colors = clr;
                    }

                    // The Matrix4x4 Vector4 constructor takes columns, so Matrix_3d[k] becomes
                    // column k. Four entries with four Val values each are read.
                    if (spr.Matrix_3d.Count > 0)
                    {
                        matrix_m = new Matrix4x4(
                            new Vector4(spr.Matrix_3d[0].Val[0], spr.Matrix_3d[0].Val[1], spr.Matrix_3d[0].Val[2], spr.Matrix_3d[0].Val[3]),
                            new Vector4(spr.Matrix_3d[1].Val[0], spr.Matrix_3d[1].Val[1], spr.Matrix_3d[1].Val[2], spr.Matrix_3d[1].Val[3]),
                            new Vector4(spr.Matrix_3d[2].Val[0], spr.Matrix_3d[2].Val[1], spr.Matrix_3d[2].Val[2], spr.Matrix_3d[2].Val[3]),
                            new Vector4(spr.Matrix_3d[3].Val[0], spr.Matrix_3d[3].Val[1], spr.Matrix_3d[3].Val[2], spr.Matrix_3d[3].Val[3])
                        );

                        if (spr.SrdPath == "t_sub_kuro_focus.srd")
                        {
                            g.transform.localPosition = matrix_m.GetTranslation();
                            g.transform.localScale = Vector3.one;
                            // The object faces along column 2 with column 1 as up, at unit scale.
                            g.transform.localRotation = Quaternion.LookRotation(matrix_m.GetColumn(2), matrix_m.GetColumn(1));
                        }
                        else
                        {
                            g.transform.localPosition = Vector3.zero;
                            g.transform.localScale = Vector3.one;
                            g.transform.localRotation = Quaternion.identity;

                            // Here the object is placed by the matrix translation, scaled by
                            // DebugData entries 6 to 8 times 100 (0.5 gives 50) and turned to face
                            // the first 3D camera. Without DebugData the transform stays at the
                            // origin.
                            if (spr.DebugData.Count > 0)
                            {
                                g.transform.localPosition = matrix_m.GetTranslation();
                                g.transform.localScale = new Vector3(spr.DebugData[6], spr.DebugData[7], spr.DebugData[8]) * 100;
                                g.transform.LookAt(SerializedMonoSingleton<CameraManager>.Instance.Camera3D[0].transform);
                            }
                        }


                    }

                    g.SetActive(true);
                }

            }
        }
    }
}
