/*
 * Holds a tile image path and per-tile animations. Each frame pairs a duration with a tile id.
 * SpriteAnimationInfo pairs a duration with a Sprite instead of an id.
 */
using UnityEngine;

public class MapImageData
{
    // サブクラス
    [System.Serializable]
    public struct AnimationTiled
    {
        public SpriteAnimationData[] animation;
        public int id; //タイル番号
    }

    [System.Serializable]
    public struct SpriteAnimationData
    {
        public float duration; //経過時間
        public int tileid;  //タイル番号
    }

    [System.Serializable]
    public struct SpriteAnimationInfo
    {
        public float duration;              //既読時間
        public Sprite tileSprite;          //スプライト対応表との連動用タイル番号
    }

    // メインメンバー
    public string image;
    public AnimationTiled[] tiles;
}
