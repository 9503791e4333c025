using System.Collections.Concurrent;
using System.Reflection;


namespace PluginContract
{
    public enum CallbackEventType
    {
        AssemblyLoad = 0,		// An Assembly is done loading
        AssemblyUnload = 1,		// An Assembly is about to be unloaded
        AssemblyStop = 2,		// An Assembly is done stopping
        AssemblyStart = 3,		// An Assembly is about to start
        ProcessStart = 4,
        ProcessStop = 5,
    }
}
