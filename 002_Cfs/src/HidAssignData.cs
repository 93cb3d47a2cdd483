/*
 * A serializable table assigning a pad input to each game action, filled by JsonUtility in
 * HidControllerBase.
 */
using UnityEngine;


[System.Serializable]
public class HidAssignData
{
    public const int NowVersion = 201706010;

    [SerializeField]
    public int Version;

    /// <summary>
    /// JsonUtility reads these fields as integer ordinals of PadNameEnum, so 15 means ButtonRight;
    /// reordering that enum changes every stored assignment.
    /// </summary>
    public HidControllerBase<HidController>.PadNameEnum Attack;
    public HidControllerBase<HidController>.PadNameEnum Cancel;
    public HidControllerBase<HidController>.PadNameEnum ItemMenu;
    public HidControllerBase<HidController>.PadNameEnum FaceDirection;
    public HidControllerBase<HidController>.PadNameEnum ShotArrow;
    public HidControllerBase<HidController>.PadNameEnum Diagonal;
    public HidControllerBase<HidController>.PadNameEnum MinimapChange;
    public HidControllerBase<HidController>.PadNameEnum FangUseSkill;
    public HidControllerBase<HidController>.PadNameEnum Minimap;
    public HidControllerBase<HidController>.PadNameEnum Help;
    public HidControllerBase<HidController>.PadNameEnum BirdEyeView;
}
