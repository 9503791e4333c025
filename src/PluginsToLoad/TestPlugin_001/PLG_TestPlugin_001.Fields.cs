/*
 * Shared state for this partial class, read and changed by the timer handler and the start and
 * stop methods.
 */
using System;
using System.Timers;
using PluginContract;

namespace PLG_TestPlugin_001
{
    public partial class PLG_TestPlugin_001
    {
        private System.Timers.Timer counter;
        private string _pluginName = "Plugin 001";
        /// <summary>
        /// Milliseconds between timer ticks, applied by RunProcess.
        /// </summary>
        private int _timerInterval = 1000;
        private bool _terminateRequestReceived = false;
        private PluginStatus _Status = PluginStatus.Stopped;

        private string _pluginID = "5F1037F4-6B63-4A8A-AA8B-9BB95C4A675D";
    }
}
