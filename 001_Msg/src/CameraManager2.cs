/*
 * Holds the panic and hanron flags and the objects that doRender switches with them.
 */
using UnityEngine.Rendering;
using UnityEngine;

public partial class CameraManager : RenderManager<CameraManager, Msg.CameraList>
{

    /// <summary>
    /// パニック演出で現在どのカメラが使われているか。
    /// 画面分割モードの際に使われる。
    /// </summary>
    public bool IsPanicMode = false;
    /// <summary>
    /// doRender reads this but never sets it; while true, the camera quads are reshaped and the
    /// curtain stays hidden.
    /// </summary>
    public bool IsHanronMode = false;       //半論駁コール中かどうか
    /// <summary>
    /// パニック演出時、ステージポジションを変更するGameObject
    /// </summary>
    public GameObject ObjSeparateCamera = null;

    /// <summary>
    /// パニック演出時、ステージポジションを変更するGameObject
    /// </summary>
    public GameObject ObjPanicCurtain = null;

    public GameObject[] PanicCameras = new GameObject[4];

}
