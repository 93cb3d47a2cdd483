/*
 * Draws line segments from a LineList message by reusing a growing pool of GameObjects, each with
 * a LineRenderer and a LineInfo. Each message clears every IsFrameDraw flag, fills the first pool
 * entries in message order, creates objects only when the pool is too short, then deactivates the
 * entries left unflagged.
 */
using System.Collections.Generic;
using UnityEngine;
using Google.ProtocolBuffers;

public class LineManager : SerializedMonoSingleton<LineManager>
{
    public static bool LogEnabled = false;

    public GameObject ObjectPlaces;

    [SerializeField]
    private List<GameObject> lineList_ = new List<GameObject>();

    [SerializeField]
    public Material material;

    protected override void Awake()
    {
        base.Awake();

        // One material is built once and shared by every line renderer in the pool.
        material = new Material(Shader.Find("Mobile/Particles/Additive"));
    }

	public void ResvMessage(Msg.LineList mes)
    {

        // Flags are reset first so the final pass can tell which entries this message did not
        // reuse.
        foreach (var line in lineList_)
        {
            LineInfo li = line.GetComponent<LineInfo>();
            li.IsFrameDraw = false;
        }

        int no= 0;
        int count = mes.Lines.Count;
        for (int i = 0; i < count; i++)
        {
            var lineInfo = mes.Lines[i];
            GameObject go;
            LineRenderer lineRenderer;

            // 追加の時だけ生成
            if (lineList_.Count <= no)
            {
                go = new GameObject();

                go.layer = 14; // Text
                go.tag = "Text";

                go.transform.SetParent(ObjectPlaces.transform);
                go.transform.position = Vector3.zero;

                go.AddComponent<LineInfo>();
                lineList_.Add(go);

                lineRenderer = go.AddComponent<LineRenderer>();
            }
            else
            {
                go = lineList_[no];
                lineRenderer = go.GetComponent<LineRenderer>();
            }

            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;

            // Color is packed as RGBA with red in the top byte; e.g. 0xFF0000FF gives opaque red
            // (1, 0, 0, 1).
            Color color = new Color((lineInfo.Color >> 24 & 0xFF) / 255f,
                (lineInfo.Color >> 16 & 0xFF) / 255f,
                (lineInfo.Color >> 8 & 0xFF) / 255f,
                (lineInfo.Color & 0xFF) / 255f);

            Vector3[] vec = new Vector3[4];
            // For float coordinates this maps -1..1 to 0..19.2 on x and 0..10.8 on y; e.g. x = 0
            // gives (0 + 1) / 2 * 1920 / 100 = 9.6.
            vec[0].x = (lineInfo.Pos[0] + 1) / 2 * 1920 / 100;
            vec[0].y = (lineInfo.Pos[1] + 1) / 2 * 1080 / 100;
            vec[1].x = (lineInfo.Pos[2] + 1) / 2 * 1920 / 100;
            vec[1].y = (lineInfo.Pos[3] + 1) / 2 * 1080 / 100;
            vec[2].x = (lineInfo.Pos[4] + 1) / 2 * 1920 / 100;
            vec[2].y = (lineInfo.Pos[5] + 1) / 2 * 1080 / 100;
            vec[3].x = (lineInfo.Pos[6] + 1) / 2 * 1920 / 100;
            vec[3].y = (lineInfo.Pos[7] + 1) / 2 * 1080 / 100;

            // 毎回ローカル設定しなければならない
            lineRenderer.material = material;
            lineRenderer.useWorldSpace = false;
            lineRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            lineRenderer.startWidth = 0.05f;
            lineRenderer.endWidth = 0.05f;
            lineRenderer.startColor = color;
            lineRenderer.endColor = color;
            lineRenderer.positionCount = 2;
            lineRenderer.SetPosition(0, vec[0]);
            lineRenderer.SetPosition(1, vec[1]);
            // Sort order from the message header decides draw order among overlapping renderers.
            lineRenderer.sortingOrder = lineInfo.Header.SortOrderNo;

            go.GetComponent<LineInfo>().IsFrameDraw = true;
            go.SetActive(true);

            ++no;
        }

        // 今回使用していない背景は非表示
        foreach (var line in lineList_)
        {
            LineInfo li = line.GetComponent<LineInfo>();

            // Hidden entries stay in the pool and are reactivated by go.SetActive(true) when a
            // later message needs them.
            if (li.IsFrameDraw == false)
            {
                li.gameObject.SetActive(false);
            }
        }

    }
}
