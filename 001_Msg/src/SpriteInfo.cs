using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// プレファブのスプライト情報を管理していたりする
/// SerializedMonoBehaviourに修正したのでSRDより切り離せます。
/// </summary>
public class SpriteInfo : SerializedMonoBehaviour
{
    /// <summary>
    /// ファイル識別Hash
    /// </summary>
    public ulong keyhash;

    /// <summary>
    /// ファイル更新Hash
    /// </summary>
    public ulong updatehash;

    /// <summary>
    /// フレーム内に描画されるべきか
    /// </summary>
    public bool IsFrameDraw = false;

    /// <summary>
    /// ビルボードか否か
    /// </summary>
    public bool isBillbord = false;

    /// <summary>
    /// srdのパス
    /// </summary>
    public string srdPath;

    /// <summary>
    /// filepath
    /// </summary>
    public string filePath;

    /// <summary>
    /// Sequence No.
    /// </summary>
    public int sequence_no;

    /// <summary>
    /// Layer No.
    /// </summary>
    public int layer_no;

    /// <summary>
    /// Priority No.
    /// </summary>
    public int priority_no;

    /// <summary>
    /// Sortoder No.
    /// </summary>
    public int sort_order_no;

    /// <summary>
    /// Z位置
    /// </summary>
    public float pos_z = 0;

    /// <summary>
    /// MeshRenderer格納
    /// </summary>
    public MeshRenderer MeshRenderer;

    /// <summary>
    /// MeshFilter格納
    /// </summary>
    public MeshFilter MeshFilter;

    /// <summary>
    /// Renderer格納
    /// </summary>
    public Renderer Renderer;

    /// <summary>
    /// 頂点座標
    /// </summary>
    public Vector2 vert0;

    /// <summary>
    /// 頂点座標
    /// </summary>
    public Vector2 vert1;

    /// <summary>
    /// 頂点座標
    /// </summary>
    public Vector2 vert2;

    /// <summary>
    /// 頂点座標
    /// </summary>
    public Vector2 vert3;
}
