/*
 * Pans a target transform by mouse drag. OnButtonDown anchors the cursor's hit point on the plane
 * z = groundZ, and OnButton, called while the button is held, turns the offset from that anchor
 * into world X/Z movement. Speed, direction and per-axis limits come from GameMainParameter, and
 * each axis moves only while it stays within its range of Center.
 */
using UnityEngine;

public class CameraScroll : MonoBehaviour
{
    public Camera Camera;
    public Transform Center;
    public Transform obj;
    public float groundZ;//绝对平面的Z轴值
    public float speed = 1f;
    public float Xrange;//限制X轴始终
    public float Zrange;//限制Z轴始终
    Vector3 lastScreenPos = new Vector3();
    Vector3 lastPos = new Vector3();
    Vector3 Delta1;


    void Awake()
    {
        if (Camera == null)
        {
            Camera = Camera.main;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        speed = GameMainParameter.Instance.GameCameraScrollSpeed;
        Xrange = GameMainParameter.Instance.CameraMoveHorizontalLimit;
        Zrange = GameMainParameter.Instance.CameraMoveVerticalLimit;
    }


    public void reset() { Delta1 = Vector3.zero; }
    //拖动速度调整
    public void OnButtonDown()
    {
        
        if (speed != GameMainParameter.Instance.GameCameraScrollSpeed)
        {
            speed = GameMainParameter.Instance.GameCameraScrollSpeed;
        }
        lastPos = GetWorldPosition(groundZ);
        lastScreenPos = Camera.ScreenToViewportPoint(Input.mousePosition);
    }


    public void OnButton()
    {
        // If the cursor has not moved since the last call, the anchor is reset to the current hit
        // point and nothing moves this frame.
        if (lastScreenPos == Camera.ScreenToViewportPoint(Input.mousePosition))//判断鼠标位置与上次是否相同  相同则按下的时候一进来
        {
            lastPos = GetWorldPosition(groundZ);
            return;
        }
        Delta1 = lastPos - GetWorldPosition(groundZ);
        // The plane faces along z, so the plane's y offset becomes forward movement; the world y
        // offset is dropped.
        Delta1 = new Vector3(Delta1.x, 0, Delta1.y);
        Delta1.Scale(GameMainParameter.Instance.GameCameraScrollDirection);
        Vector3 move = Delta1 * Time.deltaTime * speed;
        // Each axis is tested alone. With Center.x 0, Xrange 10, obj.x 9.5 and move.x 1, disx is
        // 10.5, so X is skipped while Z may still move.
        float disx = Vector2.Distance(new Vector2(Center.position.x, 0), new Vector2(obj.position.x + move.x, 0));
        float disz = Vector2.Distance(new Vector2(0, Center.position.z), new Vector2(0, obj.position.z + move.z));
        if (disx <= Xrange)
        {
            obj.Translate(Vector3.right * move.x, Space.World);
        }
        if (disz <= Zrange)
        {
            obj.Translate(Vector3.forward * move.z, Space.World);
        }
        lastScreenPos = Camera.ScreenToViewportPoint(Input.mousePosition);

    }

    //获取z= groungZ平面的交点
    Vector3 GetWorldPosition(float z)
    {
        // Returns the point where the mouse ray crosses the plane z = z.
        Ray ray = Camera.ScreenPointToRay(Input.mousePosition);
        Plane surface = new Plane(Vector3.forward, new Vector3(0, 0, z));
        surface.Raycast(ray, out var distance);
        return ray.GetPoint(distance);
    }
}
