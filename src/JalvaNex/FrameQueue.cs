using Microsoft.Win32;

namespace JalvaNex
{
    /// <summary>
    /// Shared by the camera sessions and kept under the settings key; the sessions create it once
    /// and use nothing else of it.
    /// </summary>
    internal sealed class FrameQueue
    {
        private RegistryKey rootKey;
        private string keyPath;
        private uint capacity;

        public FrameQueue(RegistryKey rootKey, string keyPath, uint capacity)
        {
            this.rootKey = rootKey;
            this.keyPath = keyPath;
            this.capacity = capacity;
        }
    }
}
