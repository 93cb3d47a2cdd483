using UnityEngine;

public class HidAssign
{
    /// <summary>
    /// Action names; FaceADirection differs from the field FaceDirection, so the two must be
    /// matched by hand and not by name.
    /// </summary>
    public enum AssignNameEnum
    {
        None,
        
        // 攻撃
        Attack,
        // 取り消し
        Cancel,
        // アイテムメニュー
        ItemMenu,
        // 向きの固定
        FaceADirection,
        // 矢発射
        ShotArrow,
        // 斜め移動
        Diagonal,
        // マップ切り替え
        MinimapChange,
        // フンスキル
        FangUseSkill,
        // ミニマップ表記
        Minimap,
        // HELP
        Help,
        // BirdEyeView
        BirdEyeView,
    }
}
