using UnityEngine;

/// <summary>
/// The Brain Drive mini game view: each BrainDriveInfo from the game logic sets its state and moves
/// its camera.
/// </summary>
public class BrainDriveGame : RenderManager<BrainDriveGame, Msg.BrainDriveInfo>
{
    public Camera Camera;

    public int State { get; private set; }

    protected override void doRender(Msg.BrainDriveInfo mes)
    {
        State = mes.State;
        var cam = mes.Camera;
        if (Camera == null || cam == null) return;
        Camera.transform.position = new Vector3(cam.PosX, cam.PosY, cam.PosZ);
        var dir = new Vector3(cam.DirX, cam.DirY, cam.DirZ);
        if (dir != Vector3.zero)
        {
            Camera.transform.rotation = Quaternion.LookRotation(dir);
        }
        Camera.fieldOfView = cam.Fov;
        Camera.nearClipPlane = cam.NearClip;
        Camera.farClipPlane = cam.FarClip;
    }
}
