/*
 * Switches the main game between Cinemachine virtual cameras according to a camera mode and a view
 * state. ChangeState activates one camera, starts a blend and sets isCameraMoveing. Update then
 * watches the main camera until it reaches that camera, clears the flag and replays a pending
 * ExploreMap request. Explore views take their offsets from the mode's normal camera through
 * per-mode controllers. After a dice throw, Update raises the explore camera's height step by
 * step.
 */
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;

public class MainGameCameraStateMachine : MonoBehaviour
{
    public CinemachineBrain cinemachineBrain;
    public CinemachineVirtualCamera defaultCamera;

    /// <summary>
    /// NormalCameras, ExploreCameras and ExploreCameraControllers are indexed by (int)CameraMode,
    /// so each needs one entry per mode in enum order. Loops over NormalCameras.Count also index
    /// ExploreCameras.
    /// </summary>
    public List<CinemachineVirtualCamera> NormalCameras = new List<CinemachineVirtualCamera>();
    public List<CinemachineVirtualCamera> ExploreCameras = new List<CinemachineVirtualCamera>();
    public List<CinemachineMovingController> ExploreCameraControllers = new List<CinemachineMovingController>();
    /// <summary>
    /// Set only while an explore state is shown, and cleared on return to a normal state. Update
    /// reads it only when IsOnAnyExploreView is true.
    /// </summary>
    public CinemachineMovingController currentxploreCameraController;

    public CinemachineVirtualCamera currentCamera;

    public MainGameCameraState CurrentState = MainGameCameraState.Normal;

    /// <summary>
    /// The last state requested through ChangeState. It is kept even when the request is held back
    /// because a blend is running.
    /// </summary>
    public MainGameCameraState nextState = MainGameCameraState.Normal;
    public CameraMode CurrentCameraMode = CameraMode.OutsideMode;

    public Transform aimTarget;
    public Transform followTarget;

    /// <summary>
    /// While true, ChangeState only records requests; Update clears the flag once the blend ends.
    /// </summary>
    public bool isCameraMoveing = false;
    public bool ThrowDiceMoveing = false;

    public bool OnEditorMode = false;

    /// <summary>
    /// The order matters. States below ExploreMap count as normal views and states above it as
    /// explore views. ExploreMap itself only dispatches to one of the two explore states, and
    /// ChangeState never stores it in CurrentState.
    /// </summary>
    public enum MainGameCameraState
    {
        Normal,
        Topdown,
        ExploreMap,
        NormalExploreMap,
        TopdownExploreMap
    }

    void Update()
    {
        if (currentCamera == null)
        {
            return;
        }

        if (isCameraMoveing)
        {
            // Unity compares Vector3 values with a small tolerance, so the blend counts as
            // finished once the main camera reaches the active virtual camera's position.
            if (DRAGameMaster.Instance.mainCamera.transform.position == currentCamera.transform.position)
            {
                isCameraMoveing = false;
                // Only a deferred ExploreMap request is replayed here. Other requests made during
                // a blend stay in nextState and are not applied.
                if (nextState == MainGameCameraState.ExploreMap)
                {
                    ChangeToExploreMapState();
                }
            }
        }
        else if (ThrowDiceMoveing)
        {
            if (IsOnAnyExploreView())
            {
                var currentHignt = currentxploreCameraController.GetTraceOffsetPosition();
                // Eases the height toward AfterThrowZoomOutHight by the speed fraction each frame;
                // for example, height 2, target 10 and speed 0.1 give 2.8. Once the height is
                // within 0.1 of the target, or above it, the zoom ends.
                if (currentHignt.y < GameMainParameter.Instance.AfterThrowZoomOutHight - 0.1f)
                {
                    var newHight = Mathf.Lerp(currentHignt.y,
                        GameMainParameter.Instance.AfterThrowZoomOutHight,
                        GameMainParameter.Instance.AfterThrowZoomOutSpeed
                    );

                    currentxploreCameraController.SetTraceOffsetPosition(
                        new Vector3(
                            currentHignt.x,
                            newHight,
                            currentHignt.z
                        )
                    );
                }
                else
                {
                    // Direction hints come back after the zoom only if the player is not already
                    // moving.
                    if (!DRAGameMaster.Instance.Player.isMoving)
                    {
                        CharacterMoveDirectionHint.Instance.EnableShowDirections(true);
                    }
                    ThrowDiceMoveing = false;
                }
            }
        }
    }

    /// <summary>
    /// Sets Follow on every camera, including the default one. With asAimTarget, the target also
    /// becomes their LookAt.
    /// </summary>
    public void BindFollowTarget(Transform newTarget, bool asAimTarget = false)
    {
        followTarget = newTarget;
        if (asAimTarget)
        {
            aimTarget = newTarget;
            SetAimTarget(aimTarget);
        }
        SetFollowTarget(newTarget);
    }

    public void BindLookAtTarget(Transform newTarget)
    {
        aimTarget = newTarget;
        SetAimTarget(aimTarget);
    }

    /// <summary>
    /// Relies on enum order; ExploreMap itself is neither a normal view nor an explore view.
    /// </summary>
    public bool IsOnAnyNormalView()
    {
        return (int)CurrentState < (int)MainGameCameraState.ExploreMap;
    }

    public bool IsOnAnyExploreView()
    {
        return (int)CurrentState > (int)MainGameCameraState.ExploreMap;
    }

    /// <summary>
    /// カメラモードを切り替える（じぶん、俯瞰）
    /// </summary>
    /// <param name="newMode"></param>
    public void ChangeCameraMode(CameraMode newMode)
    {
        CurrentCameraMode = newMode;
    }

    /// <summary>
    /// キャラクタードリブンステートに戻る
    /// </summary>
    public void ChangeToNormalState()
    {
        ChangeState(MainGameCameraState.Normal);
    }

    public void ChangeToExploreMapState()
    {
        ChangeState(MainGameCameraState.ExploreMap);
    }

    /// <summary>
    /// During a blend, the request is only noted in nextState. Otherwise each concrete state
    /// switches cameras and sets isCameraMoveing, which blocks further changes until Update sees
    /// the blend end.
    /// </summary>
    public void ChangeState(MainGameCameraState newState)
    {
        if (nextState != newState)
        {
            nextState = newState;
        }

        if (isCameraMoveing)
        {
            return;
        }

        switch (newState)
        {
            case MainGameCameraState.Normal:
                DRAGameMaster.Instance.BindCameraFollowerToCharacter();
                cinemachineBrain.m_DefaultBlend.m_Time = GameMainParameter.Instance.CameraSwitchNormalDuration;
                CurrentState = MainGameCameraState.Normal;

                // The offsets come from the parameter tables for the current mode. They are
                // written before the switch so that SwitchCameraByModeAndState copies them to the
                // default camera.
                NormalCameras[(int)CurrentCameraMode].GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset = GameMainParameter.Instance.CameraPositionSettings[(int)CurrentCameraMode];
                NormalCameras[(int)CurrentCameraMode].GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset = GameMainParameter.Instance.CameraRotationSettings[(int)CurrentCameraMode];

                SwitchCameraByModeAndState(CurrentCameraMode, CurrentState);
                isCameraMoveing = true;
                break;
            case MainGameCameraState.Topdown:
                DRAGameMaster.Instance.BindCameraFollowerToCharacter();
                cinemachineBrain.m_DefaultBlend.m_Time = GameMainParameter.Instance.CameraSwitchNormalDuration;
                CurrentState = MainGameCameraState.Topdown;
                SwitchCameraByModeAndState(CurrentCameraMode, CurrentState);
                isCameraMoveing = true;
                break;
            // Sets the moving blend time, then resolves by mode: OutsideMode goes to
            // NormalExploreMap, and the inside and custom modes go to TopdownExploreMap. The
            // recursive call runs at once because no blend has started yet.
            case MainGameCameraState.ExploreMap:
                cinemachineBrain.m_DefaultBlend.m_Time = GameMainParameter.Instance.CameraSwitchMovingDuration;
                switch (CurrentCameraMode)
                {
                    case CameraMode.OutsideMode:
                        ChangeState(MainGameCameraState.NormalExploreMap);
                        break;
                    case CameraMode.InsideMode_01:
                    case CameraMode.InsideMode_02:
                    case CameraMode.InsideMode_03:
                    case CameraMode.CustomCamera:
                        ChangeState(MainGameCameraState.TopdownExploreMap);
                        break;
                }
                break;
            // Detaches the camera follower from the character. The blend time is whatever was set
            // before, so a direct call skips the moving duration that ExploreMap sets.
            case MainGameCameraState.NormalExploreMap:
                DRAGameMaster.Instance.RemoveCameraFollowerFromCharacter();
                CurrentState = MainGameCameraState.NormalExploreMap;
                SwitchCameraByModeAndState(CurrentCameraMode, CurrentState);
                isCameraMoveing = true;
                break;
            case MainGameCameraState.TopdownExploreMap:
                DRAGameMaster.Instance.RemoveCameraFollowerFromCharacter();
                CurrentState = MainGameCameraState.TopdownExploreMap;
                SwitchCameraByModeAndState(CurrentCameraMode, CurrentState);
                if (CurrentCameraMode == CameraMode.CustomCamera)
                {
                    // The camera editor modal opens only in editor mode and only when no instance
                    // exists yet.
                    if (!CameraEditorModal.Instance && OnEditorMode)
                    {
                        Browser.ShowModal("CameraEditorModal");
                    }
                }
                isCameraMoveing = true;
                break;
        }
    }

    void CloseCameraAll()
    {
        for (int i = 0; i < NormalCameras.Count; i++)
        {
            NormalCameras[i].gameObject.SetActive(false);
            ExploreCameras[i].gameObject.SetActive(false);
        }
    }

    void SwitchCameraByModeAndState(CameraMode currentMode, MainGameCameraState currentCameraState)
    {
        CloseCameraAll();

        if ((int)currentCameraState < (int)MainGameCameraState.ExploreMap)
        {
            // Moves the outgoing camera back to the default camera's position and rotation before
            // the new normal camera takes over.
            if (currentCamera != null)
            {
                currentCamera.transform.position = defaultCamera.transform.position;
                currentCamera.transform.eulerAngles = defaultCamera.transform.eulerAngles;
            }
            NormalCameras[(int)currentMode].gameObject.SetActive(true);
            currentCamera = NormalCameras[(int)currentMode];

            // The default camera copies the new camera's aim and framing offsets.
            defaultCamera.GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset = currentCamera.GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;
            defaultCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset = currentCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset;
            currentxploreCameraController = null;
        }
        else
        {
            ExploreCameras[(int)currentMode].gameObject.SetActive(true);
            currentCamera = ExploreCameras[(int)currentMode];

            // The mode's normal camera, now inactive, is moved to the default pose, and its
            // offsets seed the explore controller. The explore view therefore starts with the same
            // framing and aim as the normal view.
            NormalCameras[(int)currentMode].gameObject.transform.position = defaultCamera.transform.position;
            var currentxploreCamera = NormalCameras[(int)currentMode];

            var tracepos = currentxploreCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset;
            var rotationOffset = currentxploreCamera.GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;

            defaultCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset = tracepos;
            ExploreCameraControllers[(int)currentMode].SetTraceOffsetPosition(tracepos);
            ExploreCameraControllers[(int)currentMode].SetRotationOffset(rotationOffset);
            currentxploreCameraController = ExploreCameraControllers[(int)currentMode];

        }
    }

    /// <summary>
    /// Copies the current mode's normal camera offsets to the default camera without switching
    /// cameras.
    /// </summary>
    public void ForceUpdateDefaultCamera()
    {
        defaultCamera.GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset = NormalCameras[(int)CurrentCameraMode].GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;
        defaultCamera.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset = NormalCameras[(int)CurrentCameraMode].GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset;
    }

    void SetFollowTarget(Transform target)
    {
        for (int i = 0; i < NormalCameras.Count; i++)
        {
            NormalCameras[i].Follow = target;
            ExploreCameras[i].Follow = target;
        }
        defaultCamera.Follow = target;
    }
    void SetAimTarget(Transform target)
    {
        for (int i = 0; i < NormalCameras.Count; i++)
        {
            NormalCameras[i].LookAt = target;
            ExploreCameras[i].LookAt = target;
        }
        defaultCamera.LookAt = target;
    }

    /// <summary>
    /// Only sets the flag; Update performs the zoom-out and re-enables direction hints when it
    /// finishes.
    /// </summary>
    public void SetNormalExploreTopViewAfterThrowDice()
    {
        ThrowDiceMoveing = true;
    }

}
