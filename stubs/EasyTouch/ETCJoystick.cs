// Stand-in for EasyTouch Controls' joystick (plain): its two axes hold the values last set.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}
