using System;
using System.Collections.Concurrent;
using System.Reflection;


namespace PluginContract
{
    /// <summary>
    /// Numbers are explicit, so existing values stay the same if members are added.
    /// </summary>
    public enum CallbackEventType
    {
        AssemblyLoad = 0,		// An Assembly is done loading
        AssemblyUnload = 1,		// An Assembly is about to be unloaded
        AssemblyStop = 2,		// An Assembly is done stopping
        AssemblyStart = 3,		// An Assembly is about to start
        ProcessStart = 4,
        ProcessStop = 5,
    }

    /// <summary>
    /// Sent by a plugin to the host service through its CallbackEvent.
    /// </summary>
    [Serializable]
    public class PluginEventArgs : EventArgs
    {
        public PluginEventMessageType MessageType;
        public string Message;
        public PluginEventAction EventAction;

        /// <summary>
        /// Message events leave EventAction at its default; the host reads it only when MessageType
        /// is Action.
        /// </summary>
        public PluginEventArgs(PluginEventMessageType MessageType, string Message, PluginEventAction EventAction = default(PluginEventAction))
        {
            this.MessageType = MessageType;
            this.Message = Message;
            this.EventAction = EventAction;
        }
    }
}
