// Stand-in for Unity Standard Assets' cross-platform input: a virtual axis reads what the
// on-screen joystick last set on it.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
        public static float GetAxis(string name) => ejes.TryGetValue(name, out float v) ? v : 0f;
        public static void SetAxis(string name, float value) => ejes[name] = value;
    }
}
