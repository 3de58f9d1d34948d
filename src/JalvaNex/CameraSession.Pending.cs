using System;

namespace JalvaNex
{
    // Temporary: CameraSession.cs needs the forms and joins the build with them. Until then this
    // holds, unchanged from that file, the static members that CameraBase and RegistryPaths call.
    // Delete this file when CameraSession.cs is compiled.
    public sealed class CameraSession
    {
        private static LogHandler OpenCameraPrepareEvent_Handler = null;

        private static TraceSink m_CameraInfoDatabase = new TraceSink();

        public delegate void LogHandler(DateTime timestamp, string cameraName);

        public static TraceSink GetTraceSink()
        {
            return m_CameraInfoDatabase;
        }

        public static void SetTraceSink(TraceSink value)
        {
            m_CameraInfoDatabase = value;
        }

        internal static void RaiseLog(DateTime t, String s)
        {
            if (OpenCameraPrepareEvent_Handler != null)
            {
                OpenCameraPrepareEvent_Handler(t, s);
            }
        }
    }
}
