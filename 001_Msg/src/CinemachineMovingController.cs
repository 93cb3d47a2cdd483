/*
 * Moves a Cinemachine virtual camera from touch and mouse input. A two-finger pinch changes the Y
 * of the body component's offset, clamped to the zoom range. One-pointer input tracks drag timing
 * for cameraScroll, and SmoothDumpStop glides the Follow target after release using curve-driven
 * inertia. GetTraceComption caches the body component that matches CameraTraceType, and the offset
 * methods read and write that cached component. DoUpdate does the per-frame work, run either by
 * this object's Update when allowLocalUpdate is set or by an outside caller.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityGameFramework.Runtime;
using static Cinemachine.AxisState;
using Cinemachine;

public class CinemachineMovingController : MonoBehaviour
{
    public enum TouchState
    {
        None,
        TouchMoving
    }

    public enum TraceType
    {
        Cinemachine3rdPersonFollow,
        CinemachineFramingTransposer,
        /// <summary>
        /// No component is cached for this type, so the offset setters do nothing and
        /// GetTraceOffsetPosition returns zero for it.
        /// </summary>
        CinemachineHardLockToTarget,
        CinemachineOrbitalTransposer,
        CinemachineTrackedDolly,
        CinemachineTransposer
    }

    //==================
    //Public Variable
    //==================
    public HedgehogTeam.EasyTouch.EasyTouch easyTouch;
    public CinemachineVirtualCamera Host;
    public Transform MapCenterPoint;
    public TraceType CameraTraceType;

    //==================
    //Private Variable
    //==================
    private Cinemachine3rdPersonFollow cinemachine3rdPersonFollow;
    private CinemachineFramingTransposer cinemachineFramingTransposer;
    private CinemachineOrbitalTransposer cinemachineOrbitalTransposer;
    private CinemachineTrackedDolly cinemachineTrackedDolly;
    private CinemachineTransposer cinemachineTransposer;
    private CinemachineComposer cinemachineComposer;
    public CameraScroll cameraScroll;

    public Camera ViewCamera;

    [SerializeField]
    private bool moveable = false;

    private Vector3 touchStart;
    private Vector3 OriginPosition;

    public float ScrollDumpDistance;
    public float lastMoveDistacnePower;
    public Vector3 lastMoveDirection;
    public Vector3 lastMovePosition;
    public float ScrollDumpStartTime;
    public float DragingStartTime;
    
    public float lastDistance;

    public TouchState currentTouchState = TouchState.None;
    public Vector3 firstTouch_1_Position;
    public Vector3 firstTouch_2_Position;
    public float firstTouchDistance;
    public float lastTouchDistance;
    public float isDragingStopTime;
    public bool isDraging = false;
    /// <summary>
    /// This field is never read, because TwoTouchEvent declares a local variable of the same name.
    /// </summary>
    private float newFov;
    private float scrollMiniDumpDistance;
    /// <summary>
    /// Set to true to make the next DoUpdate re-fetch the cached components, for example after
    /// CameraTraceType changes.
    /// </summary>
    public bool updateType = false;
    public bool allowLocalUpdate = false;
    /// <summary>
    /// -1 marks that no FOV has been recorded yet.
    /// </summary>
    private float orgFov = -1;

    //==================
    //Private Function
    //==================
    private void Awake()
    {

        // Disabling the component stops Unity from calling Update, so no per-frame input handling
        // runs.
        if (Host == null)
        {
            enabled = false;
        }

        if (ViewCamera == null)
            ViewCamera = Camera.main;

        GetTraceComption();
    }


    public void Start()
    {
       
        scrollMiniDumpDistance = GameMainParameter.Instance.GameCameraScrollMiniDumpDistance;
    }

    private void Update()
    {
        if (allowLocalUpdate)
            DoUpdate();
    }

    public void  DoUpdate()
    {
        if (updateType)
        {
            updateType = false;
            GetTraceComption();
        }
        
        // A frame with two touches returns early, so pinching and single-pointer dragging never
        // run in the same frame.
        if (moveable)
        {
            if (TwoTouchEvent())
            {
                return;
            }

            OneTouchEvent();
        }
    }

    public void GetTraceComption()
    {
        switch (CameraTraceType)
        {
            case TraceType.Cinemachine3rdPersonFollow:
                cinemachine3rdPersonFollow = Host.GetCinemachineComponent<Cinemachine3rdPersonFollow>();
                break;
            case TraceType.CinemachineFramingTransposer:
                cinemachineFramingTransposer = Host.GetCinemachineComponent<CinemachineFramingTransposer>();
                break;
            case TraceType.CinemachineOrbitalTransposer:
                cinemachineOrbitalTransposer = Host.GetCinemachineComponent<CinemachineOrbitalTransposer>();
                break;
            case TraceType.CinemachineTrackedDolly:
                cinemachineTrackedDolly = Host.GetCinemachineComponent<CinemachineTrackedDolly>();
                break;
            case TraceType.CinemachineTransposer:
                cinemachineTransposer = Host.GetCinemachineComponent<CinemachineTransposer>();
                break;
        }

        // The composer is fetched whatever the trace type, and SetRotationOffset skips its work
        // while it is missing.
        cinemachineComposer = Host.GetCinemachineComponent<CinemachineComposer>();
    }


    /// <summary>
    /// Only the first value ever passed is kept in orgFov. Every call still sets the lens FOV.
    /// </summary>
    public void SetFov(float newFov)
    {
        if(orgFov == -1)
        {
            orgFov = newFov;
        }
        Host.m_Lens.FieldOfView = newFov;
    }

    public void SetTraceOffsetPosition(Vector3 newOffset)
    {
        switch (CameraTraceType)
        {
            case TraceType.Cinemachine3rdPersonFollow:
                cinemachine3rdPersonFollow.ShoulderOffset = newOffset;
                break;
            case TraceType.CinemachineFramingTransposer:
                cinemachineFramingTransposer.m_TrackedObjectOffset = newOffset;
                break;
            case TraceType.CinemachineOrbitalTransposer:
                cinemachineOrbitalTransposer.m_FollowOffset = newOffset;
                break;
            case TraceType.CinemachineTrackedDolly:
                cinemachineTrackedDolly.m_PathOffset = newOffset;
                break;
            case TraceType.CinemachineTransposer:
                cinemachineTransposer.m_FollowOffset = newOffset;
                break;
        }
    }

    public Vector3 GetTraceOffsetPosition()
    {
        switch (CameraTraceType)
        {
            case TraceType.Cinemachine3rdPersonFollow:
                return cinemachine3rdPersonFollow.ShoulderOffset;
            case TraceType.CinemachineFramingTransposer:
                return cinemachineFramingTransposer.m_TrackedObjectOffset;
            case TraceType.CinemachineOrbitalTransposer:
                return cinemachineOrbitalTransposer.m_FollowOffset;
            case TraceType.CinemachineTrackedDolly:
                return cinemachineTrackedDolly.m_PathOffset ;
            case TraceType.CinemachineTransposer:
                return cinemachineTransposer.m_FollowOffset;
            default:
                return Vector3.zero;
        }
    }



    public void SetRotationOffset(Vector3 newOffset)
    {
        if (cinemachineComposer)
        {
            cinemachineComposer.m_TrackedObjectOffset = newOffset;
        }
    }


    public void AddFollowPosition(Vector3 newOffset)
    {
        // The arguments are the horizontal and vertical limits, even though the overload names
        // them min and max.
        CheckIsOutofRange(Host.Follow.transform, newOffset, GameMainParameter.Instance.CameraMoveHorizontalLimit, GameMainParameter.Instance.CameraMoveVerticalLimit);
    }

    public void AddTraceOffsetPosition(Vector3 newOffset,bool allowY)
    {
        switch (CameraTraceType)
        {
            case TraceType.Cinemachine3rdPersonFollow:
                CheckIsOutofRange(ref cinemachine3rdPersonFollow.ShoulderOffset, newOffset, allowY);
                break;
            case TraceType.CinemachineFramingTransposer:
                CheckIsOutofRange(ref cinemachineFramingTransposer.m_TrackedObjectOffset, newOffset, allowY);
                break;
            case TraceType.CinemachineOrbitalTransposer:
                CheckIsOutofRange(ref cinemachineOrbitalTransposer.m_FollowOffset, newOffset, allowY);
                break;
            case TraceType.CinemachineTrackedDolly:
                CheckIsOutofRange(ref cinemachineTrackedDolly.m_PathOffset, newOffset, allowY);
                break;
            case TraceType.CinemachineTransposer:
                CheckIsOutofRange(ref cinemachineTransposer.m_FollowOffset, newOffset, allowY);
                break;
        }
    }

    /// <summary>
    /// Each axis is tested on its own against the distance from MapCenterPoint after the move.
    /// Vector2.Distance with the other coordinate zeroed is just the absolute difference. For
    /// example, with the centre at x 0, a limit of 10, target x 9.5 and offset x 1, the result is
    /// 10.5, so the x step is rejected while the z step may still apply.
    /// </summary>
    public void CheckIsOutofRange(Transform Target, Vector3 moveOffset, float min, float max)
    {
        float horizontalDistance =
            Vector2.Distance(new Vector2(MapCenterPoint.position.x, 0),
            new Vector2(Target.position.x + moveOffset.x, 0));

        float verticalDistance =
            Vector2.Distance(new Vector2(0, MapCenterPoint.position.z),
            new Vector2(0, Target.position.z + moveOffset.z));

        if (horizontalDistance <= min)
            Target.position += Vector3.right * moveOffset.x;



        if (verticalDistance <= max)
            Target.position += Vector3.forward * moveOffset.z;
    }

    /// <summary>
    /// Same per-axis test, applied to an offset vector passed by ref, so the cached component's
    /// field is changed in place. Y is added and then clamped to CameraZoomMin..CameraZoomMax only
    /// when allowY is set.
    /// </summary>
    public void CheckIsOutofRange(ref Vector3 Target, Vector3 moveOffset,bool alloowY)
    {
        float horizontalDistance =
            Vector2.Distance(new Vector2(MapCenterPoint.position.x, 0),
            new Vector2(Target.x + moveOffset.x, 0));

        float verticalDistance =
            Vector2.Distance(new Vector2(0, MapCenterPoint.position.z),
            new Vector2(0, Target.z + moveOffset.z));

        if (horizontalDistance <= GameMainParameter.Instance.CameraMoveHorizontalLimit)
            Target.x += moveOffset.x;

        if (verticalDistance <= GameMainParameter.Instance.CameraMoveVerticalLimit)
            Target.z += moveOffset.z;


        if (alloowY)
        {
            Target.y += moveOffset.y;
            Target.y = Mathf.Clamp(Target.y, GameMainParameter.Instance.CameraZoomMin, GameMainParameter.Instance.CameraZoomMax);
        }
    }

    /// <summary>
    /// Returns true whenever exactly two touches are down, which tells DoUpdate to skip
    /// single-pointer handling.
    /// </summary>
    private bool TwoTouchEvent()
    {
        if (Input.touchCount == 2)
        {
            DRAGameMaster.Instance.isCameraMoving = true;
            var firstTouch = Input.GetTouch(0);
            var secondTouch = Input.GetTouch(1);
            var distance = Vector2.Distance(secondTouch.position, firstTouch.position);

            // The first frame of a pinch records the starting touches and treats the gesture as
            // active.
            if(currentTouchState == TouchState.None)
            {
                firstTouch_1_Position = firstTouch.position;
                firstTouch_2_Position = secondTouch.position;
                firstTouchDistance = distance;
                lastTouchDistance = distance;
                currentTouchState = TouchState.TouchMoving;
                isDragingStopTime = -1;
                isDraging = true;
            }

            if (currentTouchState == TouchState.TouchMoving)
            {
                // The distance must stay unchanged for more than 0.1 s before the pinch counts as
                // stopped. Any change restarts that wait.
                if (lastTouchDistance == distance)
                {
                    if (isDragingStopTime == -1)
                    {
                        isDragingStopTime = Time.time;
                    }
                    if (Time.time - isDragingStopTime > 0.1f)
                    {
                        isDraging = false;
                    }
                }
                else
                {
                    isDragingStopTime = -1;
                    isDraging = true;
                }
            }

            // Fingers moving apart lower Y, and fingers moving together raise it. The step per
            // frame is CameraZoomPreFrameChangeValue × deltaTime × CameraZoomChangeSpeed, for
            // example 10 × 0.016 × 2 = 0.32, before the clamp.
            if (isDraging)
            {
                if (distance > lastTouchDistance)
                {
                    AddTraceOffsetPosition(-Vector3.up * GameMainParameter.Instance.CameraZoomPreFrameChangeValue * Time.deltaTime * GameMainParameter.Instance.CameraZoomChangeSpeed,true);
                }

                if (distance < lastTouchDistance)
                {
                    AddTraceOffsetPosition(Vector3.up * GameMainParameter.Instance.CameraZoomPreFrameChangeValue * Time.deltaTime * GameMainParameter.Instance.CameraZoomChangeSpeed, true);
                }

                // Updated only while dragging. The comparison at the top of the next frame depends
                // on it.
                lastTouchDistance = distance;

                var newFov = GetTraceOffsetPosition();

                Debug.Log("newFov=" + newFov.y);
            }

            return true;
        }
        else
        {
            // Any touch count other than two clears the pinch state, so the next two-finger touch
            // starts a new gesture.
            DRAGameMaster.Instance.isCameraMoving = false;
            currentTouchState = TouchState.None;

            return false;
        }
    }

    private void OneTouchEvent()
    {
        // cameraScroll.reset runs every frame before the button handlers below.
        cameraScroll.reset();

        if (Input.GetMouseButtonDown(0))
        {
            touchStart = GetScreenInputPositin();
            ScrollDumpDistance = 0;
            
            lastMoveDirection = Vector3.zero;
            cameraScroll.OnButtonDown();
            return;
        }

        if (Input.GetMouseButton(0))
        {
            cameraScroll.OnButton();
            // Distances are measured in viewport units, so they do not depend on screen
            // resolution.
            var currentDistance = Vector3.Distance(touchStart, GetScreenInputPositin());

            // An unchanged distance means the pointer is holding still. After half of
            // GameCameraScrollDumpWaitTime the drag origin is moved to the current point. After
            // the full wait all move data is cleared. For example, with a wait of 0.2 s, 0.15 s
            // still moves the origin and 0.25 s clears the data.
            if (lastDistance == currentDistance)
            {
                float distanceTime = Time.time - DragingStartTime;
                if (distanceTime > GameMainParameter.Instance.GameCameraScrollDumpWaitTime)
                {
                    ClearMoveData();

                    return;
                }
                else if (distanceTime > GameMainParameter.Instance.GameCameraScrollDumpWaitTime / 2)
                {
                    touchStart = GetScreenInputPositin();
                }
            }
            else
            {
                DRAGameMaster.Instance.isCameraMoving = true;
                DragingStartTime = Time.time;
            }

            if (lastDistance != currentDistance)
            {
                lastDistance = currentDistance;
            }

            return;
        }




        if (Input.GetMouseButtonUp(0))
        {
            // Marks the release time, which SmoothDumpStop uses as time zero on the dump curve.
            ScrollDumpStartTime = Time.time;
            DRAGameMaster.Instance.isCameraMoving = false;
            return;
        }

    }

    /// <summary>
    /// Returns viewport coordinates, 0 to 1 across the screen, with z set to the near clip plane.
    /// </summary>
    public Vector3 GetScreenInputPositin()
    {
        return ViewCamera.ScreenToViewportPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ViewCamera.nearClipPlane));
    }

    /// <summary>
    /// Runs only while ScrollDumpDistance is above the minimum from GameMainParameter. Each call
    /// multiplies that distance by dumpPower, so a power below 1 decays it until the check fails.
    /// The speed is min(scroll speed × power, max speed) × curve(t). For example, min(5 × 2, 8) ×
    /// 0.5 = 4 units per second, applied through the range-limited AddFollowPosition.
    /// </summary>
    public void SmoothDumpStop()
    {
        if (ScrollDumpDistance > scrollMiniDumpDistance)
        {

            float dumpLimitTime = (Time.time - ScrollDumpStartTime);
            float dumpPower = GameMainParameter.Instance.GameCameraScrollDumpSpeed * GameMainParameter.Instance.GameCameraScrollDumpCurve.Evaluate(dumpLimitTime);
            float currentTargetSpeed = Mathf.Min(GameMainParameter.Instance.GameCameraScrollSpeed * lastMoveDistacnePower, GameMainParameter.Instance.GameCameraScrollDumpMaxSpeed) * GameMainParameter.Instance.GameCameraScrollDumpCurve.Evaluate(dumpLimitTime);

            ScrollDumpDistance *= dumpPower;
            
            AddFollowPosition(lastMoveDirection * Time.deltaTime * currentTargetSpeed);

        }
    }

    /// <summary>
    /// Moves the drag origin to the current pointer, restarts the timer and zeroes the inertia
    /// values that SmoothDumpStop reads.
    /// </summary>
    public void ClearMoveData()
    {
        touchStart = GetScreenInputPositin();
        DragingStartTime = Time.time;
        lastMovePosition = touchStart;
        ScrollDumpDistance = 0;
        lastMoveDirection = Vector3.zero;
        lastMoveDistacnePower = 0;
    }
}
