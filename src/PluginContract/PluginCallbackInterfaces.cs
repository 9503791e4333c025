using System;
using System.Collections.Concurrent;
using System.Diagnostics;

namespace PluginContract
{
    /// <summary>
    /// Advice to host service about an assembly that's been loaded.
    /// </summary>
    public enum PluginAssemblyType
    {
        None,       // Can't really be used since default
        Command,
        Plugin
    };

    /// <summary>
    /// Values are compared as numbers. Load is 1, Unload 2, RunProcess 3; the last three are
    /// numbered explicitly, so their listed order means nothing.
    /// </summary>
    public enum PluginActionType
    {
        None = 0,
        Load,                           // Load this assembly
        Unload,                         // Unload this assembly
        RunProcess,                     // Run a process- creates a new thread
        UpdateWithInstaller = 6,        // Relaunch with the updater
        SignalTerminate = 5,            // Initiate a self shutdown and maintainance
        /// <summary>
        /// Takes 4, the next value after RunProcess.
        /// </summary>
        TerminateAndUnloadPlugins = 4   // Stop doing stuff
    }

    /// <summary>
    /// Used for Message events between core and plugins (and possibly other processes)
    /// </summary>
    public enum PluginEventMessageType
    {
        Message = 0,
        EventLog,
        Action
    }

    /// <summary>
    /// What a host service calls on a loaded plugin.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// The host learns that a plugin has finished only from an Unload action raised here,
        /// possibly on a timer thread.
        /// </summary>
        event EventHandler<PluginEventArgs> CallbackEvent;

        string PluginID();
        string GetName();
        string GetVersion();
        PluginStatus GetStatus();
        void ProcessEnded();
        bool TerminateRequestReceived();
        bool Start();
        /// <summary>
        /// Returning from Stop does not mean the plugin has stopped; the host waits for the Unload
        /// action.
        /// </summary>
        bool Stop();
        void LogError(string Message, EventLogEntryType LogType);
        string RunProcess();
        void Call_Die();
    }
}
