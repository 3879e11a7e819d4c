// Stand-in for the AR SDK's camera device (Vuforia.CameraDevice): there is no camera here; it keeps
// the focus mode it was given.
namespace Vuforia
{
    public class CameraDevice
    {
        public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO, FOCUS_MODE_INFINITY, FOCUS_MODE_MACRO }

        public static CameraDevice Instance { get; } = new CameraDevice();

        public FocusMode Mode { get; private set; }

        public bool SetFocusMode(FocusMode mode)
        {
            Mode = mode;
            UnityEngine.Debug.Log("CameraDevice focus mode " + mode);
            return true;
        }
    }
}
