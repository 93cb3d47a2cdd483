/*
 * Handles ScreenCaptureRequest messages by passing the capture type to the CameraPostEffect on the
 * first 3D camera. If that camera has no such component, it replies at once with a
 * ScreenCaptureResponse of the same type. ScreenCaptureTexture returns that component's texture.
 */
using UnityEngine;
using Msg;

public class CameraCaptureManager : RenderManager<CameraCaptureManager, ScreenCaptureRequest>
{
    public static bool LogEnabled = false;

    protected override void doRender(ScreenCaptureRequest mes)
    {
        if (LogEnabled) {
            Debug.Log(string.Format("[ResvMessage][ScreenCaptureRequest] type:{0} mode:{1}", mes.CaptureType, mes.CaptureMode));
        }

        var cameraPostEffect = CameraManager.Instance.Camera3D[0].GetComponent<CameraPostEffect>();

        if (cameraPostEffect)
        {
            cameraPostEffect.CaputureType = mes.CaptureType;
        }
        else
        {
            var res = new ScreenCaptureResponse();
            res.CaptureType = mes.CaptureType;
            SerializedMonoSingleton<GameManager>.Instance.WriteMessage(res);
        }
    }

    public Texture2D ScreenCaptureTexture(int type)
    {
        var cameraPostEffect = CameraManager.Instance.Camera3D[0].GetComponent<CameraPostEffect>();
        return cameraPostEffect.Texture;
    }
}
