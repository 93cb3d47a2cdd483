/// <summary>
/// Two option sets: three joystick types and the choice of which axes are used.
/// </summary>
public enum JoystickType { Fixed, Floating, Dynamic }
public enum AxisOptions { Both, Horizontal, Vertical }
