/*
 * Snapshot of one gamepad frame: held, pressed and released face buttons, other buttons, sticks,
 * triggers and d-pad. Axis sums the stick and d-pad vectors. SetArrowDown turns Axis into one-shot
 * direction presses by comparing it with the neutral state saved on the previous call.
 */
using UnityEngine;

namespace GamepadInput
{

    /// <summary>
    /// ゲームパッドの状態
    /// </summary>
    public struct GamepadState
    {
        [System.Serializable]
        public struct Buttons
        {
            public bool A;
            public bool B;

            public bool X;
            public bool Y;

            /// <summary>
            /// 決定ボタン==Bボタン==○
            /// </summary>
            public bool Enter
            {
                get { return B; }
            }
            /// <summary>
            /// キャンセルボタン==Aボタン==×
            /// </summary>
            public bool Cancel
            {
                get { return A; }
            }

        }
        public struct Arrow
        {
            public bool Left;
            public bool Right;
            public bool Up;
            public bool Down;
        }
        /// <summary>
        /// An axis component past 0.7 in a direction counts as pushed that way; at 0.7 or within
        /// it, that direction is neutral.
        /// </summary>
        private const float InputDownThreshold = 0.7f;

        public Buttons Button;
        public Buttons ButtonDown;
        public Buttons ButtonUp;
        public bool Start;
        public bool Back;
        public bool Left;
        public bool Right;
        public bool Up;
        public bool Down;
        public bool LeftStick;
        public bool RightStick;
        public bool RightShoulder;
        public bool LeftShoulder;
        public Vector2 StickAxis;

        public Arrow AxisDown;
        public Arrow StickNeutralState { get; private set; }

        /// <summary>
        /// The caller passes the StickNeutralState left by the last call. Example: Right was
        /// neutral at x 0.5 and x is now 0.8, so Right is down; a next call at x 0.9 gives no press
        /// until x falls back to 0.7 or less. A default Arrow as input yields no press on that
        /// call.
        /// </summary>
        public Arrow SetArrowDown(Arrow beforeNeutralState)
        {
            var downState = new Arrow();
            var neutralState = new Arrow();
            neutralState.Right = Axis.x <= InputDownThreshold;
            if (!neutralState.Right && beforeNeutralState.Right)
            {
                downState.Right = true;
            }

            neutralState.Left = Axis.x >= -InputDownThreshold;
            if (!neutralState.Left && beforeNeutralState.Left)
            {
                downState.Left = true;
            }

            neutralState.Up = Axis.y <= InputDownThreshold;
            if (!neutralState.Up && beforeNeutralState.Up)
            {
                downState.Up = true;
            }

            neutralState.Down = Axis.y >= -InputDownThreshold;
            if (!neutralState.Down && beforeNeutralState.Down)
            {
                downState.Down = true;
            }

            // Because GamepadState is a struct, this saved state is lost if the method runs on a
            // copy rather than on the stored value.
            StickNeutralState = neutralState;

            return downState;
        }



        public Vector2 LeftStickAxis;
        public Vector2 RightStickAxis;
        public Vector2 dPadAxis;
        public float LeftTrigger;
        public float RightTrigger;

        /// <summary>
        /// スタートボタンor戻るボタン
        /// </summary>
        public bool Option
        {
            get { return Start || Back; }
        }

        /// <summary>
        /// スティックボタン(右or左のスティック押下)
        /// </summary>
        public bool Stick
        {
            get { return LeftStick || RightStick; }
        }

        /// <summary>
        /// スティックのベクトル
        /// </summary>
        public Vector2 Axis
        {
            // Not clamped: stick 0.5 plus d-pad 0.5 gives 1.0, which passes the threshold though
            // neither input does alone.
            get { return StickAxis + dPadAxis; }
        }

    }
}
