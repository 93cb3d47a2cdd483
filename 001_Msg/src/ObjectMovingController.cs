/*
 * Pans the Host transform in world space by mouse drag once SetMoveAble is called, and keeps it
 * gliding with a decaying speed after release. Update runs TouchEvent each frame, which measures
 * the pointer in viewport coordinates against the press point. The drag branch stores a direction
 * and power that SmoothDumpStop, called every frame, uses for inertia. ClearMoveData resets this
 * state when the pointer stays still too long.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectMovingController : MonoBehaviour
{
    public Transform Host;
    public Camera ViewCamera;

    [SerializeField] private bool moveable = false;
    private Vector3 touchStart; //タッチ開始した際のポジション
    private Vector3 OriginPosition;

    public float ScrollDumpDistance;

    public float lastMoveDistacnePower;

    public Vector3 lastMoveDirection;       //最後のドラッグ方向　移動後の慣性向きつき

    public Vector3 lastMovePosition;


    public float ScrollDumpStartTime;

    public float DragingStartTime;
    public float lastDistance;
    void Awake()
    {
        // Without a Host there is nothing to move, so the component turns itself off.
        if (Host == null)
        {
            this.enabled = false;
        }
        if (ViewCamera == null)
        {
            this.ViewCamera = Camera.main;
        }
    }

    private void Update()
    {
        if (moveable)
        {
            TouchEvent();
        }
    }

    public void SetMoveAble()
    {
        moveable = true;
        OriginPosition = Host.localPosition;
    }

    public void SetUnMoveAble()
    {
        moveable = false;
    }

    private void TouchEvent()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touchStart = GetScreenInputPositin();
            ScrollDumpDistance = 0;
            lastMoveDirection = Vector3.zero;
        }
        else if (Input.GetMouseButton(0))
        {
            float distance = Vector3.Distance(touchStart, GetScreenInputPositin());
            if (lastDistance == distance)
            {
                // When the pointer is held still longer than the wait time, the press point moves
                // to the pointer. Inertia then stops and the next motion is measured afresh.
                if (Time.time - DragingStartTime > GameMainParameter.Instance.GameCameraScrollDumpWaitTime)
                {
                    ClearMoveData();
                    return;
                }
            }
            else
            {
                lastMovePosition = GetScreenInputPositin();
                DragingStartTime = Time.time;
                //　上下反転
                Vector3 screenInputPositin = GetScreenInputPositin();
                // Each offset is the press point minus the current point. After the swizzle, the
                // scaling and the swizzle back, viewport x drives world x times the scroll
                // direction's z, and viewport y drives world z times its x. Both points share the
                // near-plane depth, so world y gets nothing.
                Vector3 moveDirection = new Vector3(touchStart.y - screenInputPositin.y, touchStart.z - screenInputPositin.z, touchStart.x - screenInputPositin.x);
                moveDirection.Scale(GameMainParameter.Instance.GameCameraScrollDirection);
                lastMoveDirection = new Vector3(moveDirection.normalized.z,moveDirection.normalized.y,moveDirection.normalized.x);
                // The offset is the whole distance from the press point, not the last frame's
                // change. For example, a drag of 0.2 viewport units gives a damping value of 20,
                // above the threshold of 10 that SmoothDumpStop needs.
                ScrollDumpDistance = distance * 100f;
                lastMoveDistacnePower = distance;
                AddPosition(new Vector3(moveDirection.z,moveDirection.y,moveDirection.x) * Time.deltaTime * GameMainParameter.Instance.GameCameraScrollSpeed, false);
            }
            if (lastDistance != distance)
            {
                lastDistance = distance;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            ScrollDumpStartTime = Time.time;
            touchStart = GetScreenInputPositin();
        }

        SmoothDumpStop();
    }

    /// <summary>
    /// マウスポジションを取得
    /// </summary>
    /// <returns> スクリーンポジション</returns>
    public Vector3 GetScreenInputPositin()
    {
        return ViewCamera.ScreenToViewportPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ViewCamera.nearClipPlane));
    }

    /// <summary>
    /// 指を動かしている最中か取得
    /// </summary>
    /// <returns>指を動かしている最中</returns>
    public bool isDraging()
    {
        return lastMovePosition != GetScreenInputPositin();
    }

    /// <summary>
    /// 滑らかに停止させる制御
    /// </summary>
    public void SmoothDumpStop()
    {
        if (ScrollDumpDistance > 10f)
        {
            // Time counts from the last release. Each frame the damping value is multiplied by the
            // curve value, so inertia ends once it drops to 10 or below, and the glide speed is
            // capped at the maximum speed.
            var nowTime = Time.time - ScrollDumpStartTime;

            var curveV1 = GameMainParameter.Instance.GameCameraScrollDumpSpeed * GameMainParameter.Instance.GameCameraScrollDumpCurve.Evaluate(nowTime);
            var curveV2 = Mathf.Min(GameMainParameter.Instance.GameCameraScrollSpeed * lastMoveDistacnePower, GameMainParameter.Instance.GameCameraScrollDumpMaxSpeed) * GameMainParameter.Instance.GameCameraScrollDumpCurve.Evaluate(nowTime);
            ScrollDumpDistance *= curveV1;
            AddPosition(lastMoveDirection * Time.deltaTime * curveV2, false);
        }
    }

    public void ClearMoveData()
    {
        touchStart = GetScreenInputPositin();
        DragingStartTime = Time.time;
        lastMovePosition = touchStart;
        ScrollDumpDistance = 0;
        lastMoveDirection = Vector3.zero;
        lastMoveDistacnePower = 0;
    }

    public void SetNewPosition(Vector3 position, bool isLocal)
    {
        if (isLocal)
        {
            Host.localPosition = position;
        }
        else
        {
            Host.position = position;
        }
    }

    public void AddPosition(Vector3 position, bool isLocal)
    {
        if (isLocal)
        {
            Host.localPosition += position;
        }
        else
        {
            Host.position += position;
        }
    }
}
