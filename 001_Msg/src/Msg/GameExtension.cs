/*
 * Extension methods converting between the Drs vector and color types and Unity's Vector2, Vector3
 * and Color.
 */
using UnityEngine;

namespace Msg
{
    /// <summary>
    /// 游戏-相关扩展。
    /// </summary>
    public static class GameExtension
    {
        public static Vector3 ToUnityVector3(this DrsVector3 v)
        {
            // Negates X, so (1, 2, 3) becomes (-1, 2, 3); ToRawVector3 keeps the components
            // unchanged.
            return new Vector3(-v.X, v.Y, v.Z);
        }
        public static Vector3 ToRawVector3(this DrsVector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
        public static Color ToColor(this DrsColor v)
        {
            // Scales 0-255 channels to Unity's 0-1 range, so 255 gives 1 and 51 gives 0.2.
            return new Color(v.R / 255f, v.G / 255f, v.B / 255f, v.A / 255f);
        }
        public static Vector3 ToColorVec3(this DrsColor v)
        {
            // Keeps the raw 0-255 scale and drops alpha.
            return new Vector3(v.R, v.G, v.B);
        }
        public static DrsVector2 ToDrsVector(this Vector2 v)
            => new DrsVector2() { X = v.x, Y = v.y };
        public static DrsVector3 ToDrsVector(this Vector3 v)
            => new DrsVector3() { X = v.x, Y = v.y, Z = v.z };

        public static Vector2 ToVector(this DrsVector2 v)
            => new Vector2() { x = v.X, y = v.Y };
        public static Vector2 ToUiPosition(this DrsVector2 v)
            => AppUtil.NativeToUiPosition(v.ToVector());
    }
}
