using System;
using System.Collections.Concurrent;

namespace PluginContract
{
    [Serializable]
    public struct PluginEventAction
    {
        public PluginActionType ActionToTake;       // What does the host service need to do?
        public PluginAssemblyType TargetPluginAssemblyType; // What type of assembly is the target?
    }

    /// <summary>
    /// Explicit values keep the numbers stable if members are later reordered.
    /// </summary>
    public enum PluginStatus
    {
        Stopped = 0,
        Running = 1,
        Processing = 2
    }
}
