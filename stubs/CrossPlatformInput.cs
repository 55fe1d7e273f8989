// A small replacement for Standard Assets' CrossPlatformInputManager: with no virtual controls, it
// reads each axis from Input, as the standalone input does.
namespace UnityStandardAssets.CrossPlatformInput {
    public static class CrossPlatformInputManager {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
    }
}
