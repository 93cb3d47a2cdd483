/*
 * Turns each SpriteBurstList message into flat triangle objects that are textured with the reduced
 * screen capture. doRender clears IsFrameDraw on every pooled SpriteInfo, then reads each sprite's
 * Posuv values in groups of twelve. For each group it reuses the pooled object at a running index,
 * or creates one under breakRootObject when the pool runs short. Each triangle gets three vertex
 * colors, centred vertices, UVs and the sprite's sort order. Pooled objects left unused in the
 * frame are then deactivated. doRender depends on the material that Awake creates.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using static Msg.SpriteBurstList;

/// <summary>
/// フレーム毎の破片表示を管理する
/// </summary>
public class SpriteBurstManager : RenderManager<SpriteBurstManager, Msg.SpriteBurstList>
{
    /// <summary>
    /// 破片表示に使用するマテリアル
    /// </summary>
    [SerializeField]
    public Material breakMaterial;

    /// <summary>
    /// Pool of triangle objects. It only grows, and its index runs across all sprites of a message,
    /// so entry n is always the n-th triangle drawn.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<SpriteInfo> breakSpriteList_ = new System.Collections.Generic.List<SpriteInfo>();

    /// <summary>
    /// 破片の親オブジェクト
    /// </summary>
    public GameObject breakRootObject;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // Replaces any material set in the inspector. Every triangle shares this one instance.
        breakMaterial = new Material(Shader.Find("Unlit/Texture/Culloff"));
    }

    /// <summary>
    /// 描画
    /// </summary>
    /// <param name="mes"></param>
    protected override void doRender(Msg.SpriteBurstList mes)
    {
        // Cleared first so the final loop can tell which pooled objects this frame left unused.
        foreach (var ninfo in breakSpriteList_)
        {
            ninfo.IsFrameDraw = false;
        }

        // cnt is the pool index over the whole message. colCnt restarts for each sprite and
        // advances three per triangle.
        int cnt = 0;
        int colCnt = 0;
        for (int i = 0; i < mes.Sprites.Count; i++)
        {
            var flaginfo = mes.Sprites[i];
            colCnt = 0;
            // j is advanced only inside the body, twelve per triangle: six position values, then
            // six UV values.
            for (int j = 0; j < flaginfo.Posuv.Count;)
            {
                SpriteInfo info;
                GameObject obj;
                MeshRenderer mr;
                MeshFilter mf;
                // Example: if the pool holds 5 objects and the message has 7 triangles, two new
                // objects are created and appended.
                if (breakSpriteList_.Count <= cnt)
                {
                    obj = new GameObject();
                    // Unity throws if the "Sprite" tag is not defined in the project.
                    obj.layer = 8;
                    obj.tag = "Sprite";
                    obj.transform.SetParent(breakRootObject.transform);
                    obj.transform.position = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    info = obj.AddComponent<SpriteInfo>();
                    breakSpriteList_.Add(info);
                    mr = obj.AddComponent<MeshRenderer>();
                    mf = obj.AddComponent<MeshFilter>();
                    mf.mesh = new Mesh();

                    info.MeshRenderer = mr;
                    info.MeshFilter = mf;

                    mr.lightProbeUsage = LightProbeUsage.Off;
                    mr.reflectionProbeUsage = ReflectionProbeUsage.Off;
                    mr.shadowCastingMode = ShadowCastingMode.Off;
                    mr.receiveShadows = false;
                    mr.allowOcclusionWhenDynamic = false;
                }
                else
                {
                    info = breakSpriteList_[cnt];
                    obj = info.gameObject;
                    mr = info.MeshRenderer;
                    mf = info.MeshFilter;
                }

                // Set on the shared material, so all triangles show the same capture.
                breakMaterial.mainTexture = SerializedMonoSingleton<CameraCaptureManager>.Instance.ScreenCaptureTexture(ScreenCaptureManager.CAPTURE_TYPE.REDUCTION);
                mr.material = breakMaterial;

                Mesh mesh = mf.mesh;
                // Each colour is packed as RGBA bytes from high to low. For example, 0xFF000080
                // gives r=1, g=0, b=0, a≈0.502.
                Color col1 = new Color(((flaginfo.Color[colCnt] >> 24) & 0xff) / 255.0f, ((flaginfo.Color[colCnt] >> 16) & 0xff) / 255.0f, ((flaginfo.Color[colCnt] >> 8) & 0xff) / 255.0f, ((flaginfo.Color[colCnt]) & 0xff) / 255.0f); colCnt++;
                Color col2 = new Color(((flaginfo.Color[colCnt] >> 24) & 0xff) / 255.0f, ((flaginfo.Color[colCnt] >> 16) & 0xff) / 255.0f, ((flaginfo.Color[colCnt] >> 8) & 0xff) / 255.0f, ((flaginfo.Color[colCnt]) & 0xff) / 255.0f); colCnt++;
                Color col3 = new Color(((flaginfo.Color[colCnt] >> 24) & 0xff) / 255.0f, ((flaginfo.Color[colCnt] >> 16) & 0xff) / 255.0f, ((flaginfo.Color[colCnt] >> 8) & 0xff) / 255.0f, ((flaginfo.Color[colCnt]) & 0xff) / 255.0f); colCnt++;
                Vector3[] verts = new Vector3[3];
                // x is divided by 100, and y is flipped against 1080 before dividing. For example,
                // (960, 0) becomes (9.6, 10.8).
                verts[0].x = flaginfo.Posuv[j++] / 100f;
                verts[0].y = (1080f - flaginfo.Posuv[j++]) / 100f;
                verts[1].x = flaginfo.Posuv[j++] / 100f;
                verts[1].y = (1080f - flaginfo.Posuv[j++]) / 100f;
                verts[2].x = flaginfo.Posuv[j++] / 100f;
                verts[2].y = (1080f - flaginfo.Posuv[j++]) / 100f;
                Vector2[] uvs;

                // The centroid becomes the object's local position and the vertices are made
                // relative to it. For example, x values 0, 3 and 6 give a centre of 3 and offsets
                // of -3, 0 and 3.
                float center_x = (verts[0].x + verts[1].x + verts[2].x) / 3;
                float center_y = (verts[0].y + verts[1].y + verts[2].y) / 3;
                verts[0].x -= center_x;
                verts[0].y -= center_y;
                verts[1].x -= center_x;
                verts[1].y -= center_y;
                verts[2].x -= center_x;
                verts[2].y -= center_y;


                obj.transform.localPosition = new Vector3(center_x, center_y, 0);
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;

                mesh.vertices = new Vector3[]
                {
            new Vector3(verts[0].x, verts[0].y, verts[0].z),
            new Vector3(verts[1].x, verts[1].y, verts[1].z),
            new Vector3(verts[2].x, verts[2].y, verts[2].z)
                };

                uvs = new Vector2[3];
                // U is used as given and V is flipped, so 0.25 becomes 0.75.
                uvs[0].x = flaginfo.Posuv[j++];
                uvs[0].y = 1 - flaginfo.Posuv[j++];
                uvs[1].x = flaginfo.Posuv[j++];
                uvs[1].y = 1 - flaginfo.Posuv[j++];
                uvs[2].x = flaginfo.Posuv[j++];
                uvs[2].y = 1 - flaginfo.Posuv[j++];

                mesh.uv = new Vector2[]
                {
                    new Vector2(uvs[0].x, uvs[0].y), new Vector2(uvs[1].x, uvs[1].y), new Vector2(uvs[2].x, uvs[2].y)
                };
                // Assigned after the vertices so that indices 0 to 2 are in range when Unity
                // checks them.
                mesh.triangles = new int[]
                {
                    0, 1, 2
                };

                mesh.colors = new Color[]
                {
                    col1, col2, col3
                };

                mr.sortingOrder = flaginfo.Header.SortOrderNo;

                // Passing false keeps the mesh readable, so it can be rewritten next frame.
                mesh.UploadMeshData(false);

                info.IsFrameDraw = true;
                obj.SetActiveEx(true);

                cnt++;
            }
        }

        // Unused objects are only hidden. They stay in the pool for later frames.
        foreach (var ninfo in breakSpriteList_)
        {
            if (ninfo.IsFrameDraw == false)
            {
                ninfo.gameObject.SetActiveEx(false);
            }
        }
    }
}
