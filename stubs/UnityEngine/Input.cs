// Stand-in for the Unity engine's Input: a key that the host presses for one frame.
namespace UnityEngine
{
    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == down;
        }

        /// <summary>The host's key press: the key is down during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            down = key;
        }
    }
}
