/*
 * Applies camera messages (Msg.CameraList) to the scene's Unity cameras, and passes touch hit
 * tests through to a touch material renderer. doRender first hides the in and front 3D cameras and
 * sets panic mode from the first entry. Then, for each entry with CamType 0, it copies position,
 * rotation and a scaled field of view into Camera3D slot 0, 1 or 2, chosen by CamNo. In panic or
 * hanron mode it also bends the RenderCamera3D quad meshes to the entry's display corners and
 * offsets the matching RenderMesh. The panic and hanron flags live in the other part of this class
 * and also switch PanicCameras, the separate-camera object and the curtain.
 */
using Cysharp.Text;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Rendering;

using Object = UnityEngine.Object;

public partial class CameraManager : RenderManager<CameraManager, Msg.CameraList>
{
    /// <summary>
    /// When true, doRender logs every camera entry, and in the back-camera panic path it also logs
    /// the first four quad vertices before they are replaced.
    /// </summary>
    public static bool LogEnabled = false;
    public static bool PostEffectLogEnabled = false;

    /// <summary>
    /// 3Dカメラ
    /// </summary>
    [SerializeField()] public Camera[] Camera3D = null;

    /// <summary>
    /// 2Dカメラ
    /// </summary>
    [SerializeField()] public Camera Camera2D = null;

    /// <summary>
    /// 2D背景カメラ
    /// </summary>
    [SerializeField()] public Camera Camera2DBg = null;

    /// <summary>
    /// 3Dカメラ
    /// </summary>
    [SerializeField()] public Camera Camera3DOffscreen = null;

    /// <summary>
    /// 3DSpriteカメラ
    /// </summary>
    [SerializeField()] public Camera CameraSprite3D = null;

    /// <summary>
    /// ミニゲーム3Dカメラ
    /// </summary>
    [SerializeField()] public Camera Camera3Dminigame = null;

    /// <summary>
    /// タッチマテリアルレンダリング
    /// </summary>
    [SerializeField()] public TouchMaterialRender touchMaterialRender_ = null;

    /// <summary>
    /// Set from Camera3D[0] in Awake; it is null if that camera has no CameraPostEffect component.
    /// </summary>
    public CameraPostEffect CameraPostEffect { get; private set; }

    [SerializeField]
    private Dictionary<int, string> cameraList_ = new Dictionary<int, string>();

    private Vector3 camera2dTopLeft_;
    private Vector3 camera2dBottomRight_;

    /// <summary>
    /// Width is scaled by 1920/1906 and height is multiplied by 1080/1080, which leaves it
    /// unchanged; e.g. a UI width of 1906 gives 1920.
    /// </summary>
    public Vector2 GetCaptureTextureSize()
    {
        var info = CamScaler.CurrentScreenInfo;
        var w = info.UiFullWidth * 1920 / 1906;
        var h = info.UiFullHeight * 1080 / 1080;
        return new Vector2(w, h);
    }

    /// <summary>
    /// Named values for an entry's CamNo; the shown code uses them only to print names in the log.
    /// </summary>
    private enum eGameCameraNo
    {
        GAME_CAMERA_NO0 = 0, // 【ゲーム画面】奥     （固定）
        GAME_CAMERA_NO1 = 1, // 【ゲーム画面】真ん中 （固定）
        GAME_CAMERA_NO2 = 2, // 【ゲーム画面】手前   （固定）
        GAME_CAMERA_NO0_BG = 10, // 【ゲーム画面】奥     （固定） 背景カメラ
        GAME_CAMERA_NO1_BG = 11, // 【ゲーム画面】真ん中 （固定） 背景カメラ
        GAME_CAMERA_NO2_BG = 12, // 【ゲーム画面】手前   （固定） 背景カメラ
        GAME_CAMERA_NO0_2D_MODEL = 20, // 【ゲーム画面】奥     （固定） 2Dモデルカメラ
        GAME_CAMERA_NO1_2D_MODEL = 21, // 【ゲーム画面】真ん中 （固定） 2Dモデルカメラ
        GAME_CAMERA_NO2_2D_MODEL = 22, // 【ゲーム画面】手前   （固定） 2Dモデルカメラ
        GAME_CAMERA_NO_ALL = 30, // 【ゲーム画面】全体
        GAME_CAMERA_NO_ALL_BG = 31, // 【ゲーム画面】全体他「GAME_CAMERA_NO_ALL_BG以外」で共通１つ 背景カメラ
        GAME_CAMERA_NO_ALL_2D_MODEL = 32, // 【ゲーム画面】全体他「GAME_CAMERA_NO_ALL_BG以外」で共通１つ 2Dモデルカメラ
        GAME_CAMERA_DISPLAY = -1, // 【ゲーム画面】表示用
        GAME_CAMERA_FOREGROUND = -2, // 【ゲーム画面】前面 （固定）
    };

    private enum eGameRenderTarget
    {
        GAME_RENDERTARGET_NON = -1, // 描画しない
        GAME_RENDERTARGET_3D = 0, // 標準3Dレンダリング
        GAME_RENDERTARGET_DISPLAY = 1, // ゲームパネル上のRenderTextureへ描画
        GAME_RENDERTARGET_CAPTURE = 2, // キャプチャ（カットイン演出２フレーム目、背景を除く）
        GAME_RENDERTARGET_CAPTURE_BG = 3, // キャプチャ（カットイン演出１フレーム目以降、背景のみ）
        GAME_RENDERTARGET_SNAP = 4, // パーティのビデオ用スナップショット（透過付き大統一版）
    };

    /// <summary>
    /// Named values for CamType, used here only for the log; doRender acts only on entries whose
    /// CamType is 0 (None).
    /// </summary>
    private enum CameraType
    {
        None = 0, // ゲーム指定なし
        Back = 1, // バックカメラ
        In = 2, // インカメラ
        Front = 3, // フロントカメラ
        Ui = -1, // UIカメラ
        Top = -2, // 前面表示用カメラ
    }

    /// <summary>
    /// 割り込みカメラの起動
    /// </summary>
    public GameObject[] RenderCamera3D = null;
    /// <summary>
    /// メッシュレンダー
    /// </summary>
    public MeshRenderer[] RenderMesh = null;



    /// <summary>
    /// Runs the base setup first, then caches the post effect, so Camera3D must already hold at
    /// least one camera when Awake runs.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        CameraPostEffect = Camera3D[0].GetComponent<CameraPostEffect>();
    }

    /// <summary>
    /// Handles one message; an empty list returns at once and leaves every camera, flag and object
    /// as it was.
    /// </summary>
    protected override void doRender(Msg.CameraList mes)
    {
        if(mes.Camera.Count == 0)
        {
            return;
        }

        if(LogEnabled)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"[CameraManager] count:{mes.Camera.Count}");
            for(int i = 0; i < mes.Camera.Count; i++)
            {
                var cam = mes.Camera[i];
                var camText = System.Enum.GetName(typeof(eGameCameraNo), cam.CamNo);
                var typeText = System.Enum.GetName(typeof(CameraType), cam.CamType);
                sb.AppendLine($"sortNo:{cam.Header.SortOrderNo} no:{camText} type:({cam.CamType}){typeText} mat:{cam.Mat.Count} screen:{cam.Screen0X},{cam.Screen0Y},{cam.Screen1X},{cam.Screen1Y},{cam.Screen2X},{cam.Screen2Y},{cam.Screen3X},{cam.Screen3Y} display:{cam.Display0X},{cam.Display0Y},{cam.Display1X},{cam.Display1Y},{cam.Display2X},{cam.Display2Y},{cam.Display3X},{cam.Display3Y}");
            }
            Debug.Log(sb);
        }

        // Slots 1 and 2 start each non-empty message hidden and are shown again only by an enabled
        // entry with CamNo 1 or 2, so a camera absent from the message stays off; slot 0 is not
        // reset and keeps its last state.
        Camera3D[1].gameObject.SetActive(false);
        Camera3D[2].gameObject.SetActive(false);

        // Panic mode depends on the first entry only: CamNo 0 with Screen0X other than -960 turns
        // it on, and anything else turns it off; -960 is the x that the mesh formulas below map to
        // 0.
        if (mes.Camera[0].CamNo == 0 && mes.Camera[0].Screen0X != -960)      //mes.Camera[0].CamNo == 0のみ処理
        {
            IsPanicMode = true;
        }
        else
        {
            IsPanicMode = false;
        }
        // Every PanicCameras object follows the new flag on each message.
        for (int i = 0; i < PanicCameras.Length; i++)
        {
            PanicCameras[i].SetActiveEx(IsPanicMode);
        }


        // パネル3Dのみ処理
        for (int i = 0; i < mes.Camera.Count; i++)
        {
            var cam = mes.Camera[i];

            // バックカメラ
            if (cam.CamNo == 0 && cam.CamType == 0 && cam.PositionX != 0)
            {
                // The back camera is chosen by CamNo 0 and CamType 0, and unlike slots 1 and 2 it
                // checks PositionX != 0 instead of Enable, so an entry at x = 0 is ignored.
                Camera3D[0].transform.localPosition = new Vector3(cam.PositionX, cam.PositionY, cam.PositionZ);
                Camera3D[0].transform.localRotation = Quaternion.Euler(new Vector3(cam.RotationX, cam.RotationY, cam.RotationZ));
                // Field of view is FovY × 5/8; e.g. FovY 80 gives 50.
                Camera3D[0].fieldOfView = cam.FovY * 5 / 8;
                Camera3D[0].gameObject.SetActive(true);

                //パニックもしくは半論の場合のみ、描画カメラ向きを割り込みカメラに向ける
                if (IsPanicMode || IsHanronMode)
                {
                    // In panic or hanron mode slot 3 copies the back camera's pose and field of
                    // view; only the back camera drives slot 3.
                    Camera3D[3].transform.localPosition = new Vector3(cam.PositionX, cam.PositionY, cam.PositionZ);
                    Camera3D[3].transform.localRotation = Quaternion.Euler(new Vector3(cam.RotationX, cam.RotationY, cam.RotationZ));
                    Camera3D[3].fieldOfView = cam.FovY * 5 / 8;
                    Camera3D[3].gameObject.SetActive(true);

                    // The singleton instance is used here instead of this; RenderCamera3D and
                    // RenderMesh need at least three entries to serve all three branches, and the
                    // log below reads four vertices.
                    var mesh = SerializedMonoSingleton<CameraManager>.Instance.RenderCamera3D[0].GetComponent<MeshFilter>().mesh;
                    if (LogEnabled)
                    {
                        Debug.Log("xy0:" + mesh.vertices[0].x + "," + mesh.vertices[0].y);
                        Debug.Log("xy1:" + mesh.vertices[1].x + "," + mesh.vertices[1].y);
                        Debug.Log("xy2:" + mesh.vertices[2].x + "," + mesh.vertices[2].y);
                        Debug.Log("xy3:" + mesh.vertices[3].x + "," + mesh.vertices[3].y);
                    }
                    // Display corners map from a centred 1920×1088 pixel space to mesh units at
                    // 100 pixels per unit with y flipped: x' = (x + 960)/100 and y' = (544 −
                    // y)/100. E.g. (−960, −544) becomes (0, 10.88) and (960, 544) becomes (19.2,
                    // 0). Corners go in the order Display2, 1, 3, 0, labelled bottom-left,
                    // bottom-right, top-right, top-left, and the mesh's triangles depend on that
                    // order.
                    mesh.vertices = new Vector3[]
                    {
                            new((cam.Display2X + 960f) / 100f,(1088f - (cam.Display2Y + 544f)) / 100f,0), // 左下
                            new((cam.Display1X + 960f) / 100f,(1088f - (cam.Display1Y + 544f)) / 100f, 0), // 右下
                            new((cam.Display3X + 960f) / 100f,(1088f - (cam.Display3Y + 544f)) / 100f, 0), // 右上
                            new((cam.Display0X + 960f) / 100f,(1088f - (cam.Display0Y + 544f)) / 100f, 0), // 左上
                    };
                    // Bounds are recomputed after the vertex change so that they match the new
                    // shape.
                    mesh.RecalculateBounds();
                    // The quad is offset by the Display0 − Screen0 difference in units, plus (9.6,
                    // 5.46), with y negated as in the vertices; e.g. Display0 equal to Screen0
                    // gives (9.6, 5.46, 0), and Display0X 100 above Screen0X adds 1 to x.
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[0].transform.localPosition = new Vector3((cam.Display0X - cam.Screen0X) / 100f + 9.6f, (cam.Display0Y - cam.Screen0Y) / -100f + 5.46f, 0);
                }
            }
            // インカメラ
            if (cam.CamNo == 1 && cam.CamType == 0 && cam.Enable)
            {
                // The in camera needs Enable and follows the same pose and 5/8 field-of-view rules
                // as the back camera, but it has no slot-3 copy and uses RenderCamera3D[1] and
                // RenderMesh[1].
                Camera3D[1].transform.localPosition = new Vector3(cam.PositionX, cam.PositionY, cam.PositionZ);
                Camera3D[1].transform.localRotation = Quaternion.Euler(new Vector3(cam.RotationX, cam.RotationY, cam.RotationZ));
                Camera3D[1].fieldOfView = cam.FovY * 5 / 8;
                Camera3D[1].gameObject.SetActive(true);

                // パニックもしくは半論の場合のみ、描画カメラ向きを割り込みカメラに向ける
                if (IsPanicMode || IsHanronMode)
                {
                    var mesh = SerializedMonoSingleton<CameraManager>.Instance.RenderCamera3D[1].GetComponent<MeshFilter>().mesh;
                    mesh.vertices = new Vector3[]
                    {
                            new((cam.Display2X + 960f) / 100f,(1088f - (cam.Display2Y + 544f)) / 100f,0), // 左下
                            new((cam.Display1X + 960f) / 100f,(1088f - (cam.Display1Y + 544f)) / 100f, 0), // 右下
                            new((cam.Display3X + 960f) / 100f,(1088f - (cam.Display3Y + 544f)) / 100f, 0), // 右上
                            new((cam.Display0X + 960f) / 100f,(1088f - (cam.Display0Y + 544f)) / 100f, 0), // 左上
                    };
                    mesh.RecalculateBounds();
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[1].transform.localPosition = new Vector3((cam.Display0X - cam.Screen0X) / 100f + 9.6f, (cam.Display0Y - cam.Screen0Y) / -100f + 5.46f, 0);
                }
            }
            // フロントカメラ
            if (cam.CamNo == 2 && cam.CamType == 0 && cam.Enable)
            {
                // The front camera works like the in camera, using slot 2, RenderCamera3D[2] and
                // RenderMesh[2].
                Camera3D[2].transform.localPosition = new Vector3(cam.PositionX, cam.PositionY, cam.PositionZ);
                Camera3D[2].transform.localRotation = Quaternion.Euler(new Vector3(cam.RotationX, cam.RotationY, cam.RotationZ));
                Camera3D[2].fieldOfView = cam.FovY * 5 / 8;
                Camera3D[2].gameObject.SetActive(true);

                // パニックもしくは半論の場合のみ、描画カメラ向きを割り込みカメラに向ける
                if (IsPanicMode || IsHanronMode)
                {
                    var mesh = SerializedMonoSingleton<CameraManager>.Instance.RenderCamera3D[2].GetComponent<MeshFilter>().mesh;
                    mesh.vertices = new Vector3[]
                    {
                                new((cam.Display2X + 960f) / 100f,(1088f - (cam.Display2Y + 544f)) / 100f,0), // 左下
                                new((cam.Display1X + 960f) / 100f,(1088f - (cam.Display1Y + 544f)) / 100f, 0), // 右下
                                new((cam.Display3X + 960f) / 100f,(1088f - (cam.Display3Y + 544f)) / 100f, 0), // 右上
                                new((cam.Display0X + 960f) / 100f,(1088f - (cam.Display0Y + 544f)) / 100f, 0), // 左上
                    };
                    mesh.RecalculateBounds();
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[2].transform.localPosition = new Vector3((cam.Display0X - cam.Screen0X) / 100f + 9.6f, (cam.Display0Y - cam.Screen0Y) / -100f + 5.46f, 0);
                }
            }

        }


        // 2Dカメラのワールド座標範囲
        camera2dTopLeft_ = Camera2D.ScreenToWorldPoint(Vector3.zero);
        // The 2D camera's view corners are computed after the 3D cameras: screen (0,0) and
        // (Screen.width, Screen.height) are converted to world space, and y is negated so the
        // stored y grows downward.
        camera2dTopLeft_.Scale(new Vector3(1, -1, 1));
        camera2dBottomRight_ = Camera2D.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        camera2dBottomRight_.Scale(new Vector3(1, -1, 1));


        //Panic用のマスクや枠を制御する
        if (ObjSeparateCamera != null)
        {
            // The separate-camera object shows in panic or hanron mode; both objects are skipped
            // when ObjSeparateCamera is not assigned.
            ObjSeparateCamera.SetActiveEx(IsPanicMode || IsHanronMode);
            // The curtain shows only in panic without hanron, so a hanron call hides it even
            // during panic.
            ObjPanicCurtain.SetActiveEx(IsPanicMode && IsHanronMode == false);       //半論弁明時はカーテンOFF
        }
    }

    /// <summary>
    /// 前面描画用RenderTextureの有効化
    /// </summary>
    /// <param name="enable"></param>
    public void SetEnableOffscreen(bool enable)
    {
        // Passes the flag straight to touchMaterialRender_.
        touchMaterialRender_.OffscreenEnable = enable;
    }

    /// <summary>
    /// タッチ面の当たり判定を行う
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="type"></param>
    /// <param name="no"></param>
    /// <returns>ヒットしたらtrue</returns>
    public bool HitCheck(float x, float y, out int type, out int no, out Color color)
    {
        // Delegates the test, so type, no and color all come from touchMaterialRender_.
        return touchMaterialRender_.HitCheck(x, y, out type, out no, out color);
    }

    public int GetHitColor(float x, float y)
    {
        // Calls the renderer's GetHitColor2, not HitCheck, and returns its integer result
        // unchanged.
        return touchMaterialRender_.GetHitColor2(x, y);
    }

    /// <summary>
    /// フロントカメラの前面描画RenderTextureを返す
    /// </summary>
    /// <returns></returns>
    public RenderTexture GetOffscreenTexture()
    {
        // Returns the same RenderTexture object that touchMaterialRender_ exposes.
        return touchMaterialRender_.RenderTexture;
    }
}
