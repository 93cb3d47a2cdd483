// Stand-in for the GamepadInput library's GamePad (plain): no pad is connected, so every read gives a
// neutral state. Kept beside the project's GamepadState, which it returns.
namespace GamepadInput
{
    public static class GamePad
    {
        public enum Index { Any, One, Two, Three, Four }

        public static GamepadState GetState(Index controlIndex, GamepadState previous, bool raw = false) => new GamepadState();
    }
}
