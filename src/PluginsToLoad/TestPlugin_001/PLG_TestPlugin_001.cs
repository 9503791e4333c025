/*
 * Implements IPlugin as a timer-driven test process that reports to its host only through
 * DoCallback. Start sends a message and calls RunProcess, which sets status to Running and starts
 * a repeating timer whose ticks run OnCounterElapsed. Stop sets the terminate flag and either ends
 * at once or leaves the next tick to end it, depending on the current status. Both paths finish in
 * Call_Die, which marks the plugin Stopped and sends an Unload action.
 */
using System;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using PluginContract;

namespace PLG_TestPlugin_001
{
    [Serializable()]
    public partial class PLG_TestPlugin_001 : IPlugin
    {
        #region IPlugin Members

        public string PluginID() { return _pluginID; }
        public string GetName() { return _pluginName;}
        public string GetVersion() { return ""; }
        public PluginStatus GetStatus() { return _Status; }

        public void ProcessEnded()
        {
            // Acts only once Stop has set the flag: it stops the timer if one exists and sends an
            // Unload action with no message text.
            if (this._terminateRequestReceived == true)
            {
                if (counter != null)
                {
                    counter.Stop();
                }
                PluginEventAction EAction = new PluginEventAction();
                EAction.ActionToTake = PluginActionType.Unload;
                DoCallback(new PluginEventArgs(PluginEventMessageType.Action, null, EAction));
            }
        }

        public bool TerminateRequestReceived()
        {
            return _terminateRequestReceived;
        }
        

        public bool Start()
        {
            // The string RunProcess returns is ignored, and Start reports success without checking
            // anything.
            DoCallback(new PluginEventArgs(PluginEventMessageType.Message, "001 Started"));
            RunProcess();
            return true;
        }

        public void LogError(string Message, System.Diagnostics.EventLogEntryType LogType)
        {
            EventLogger.LogEvent(Message, LogType);
        }

        public void OnCounterElapsed(object sender, System.EventArgs e)
        {
            // While a tick runs, the status is Processing rather than Running, so a Stop called
            // during this window takes its immediate branch.
            _Status = PluginStatus.Processing;
            DoCallback(new PluginEventArgs(PluginEventMessageType.Message, "Counter elapsed from: " + this._pluginName));
            // The flag is set by Stop while the status was Running. In that case this tick
            // completes the deferred stop: it halts the timer and calls Call_Die.
            if(_terminateRequestReceived == true)
                {
                    counter.Stop();
                    DoCallback(new PluginEventArgs(PluginEventMessageType.Message, "Acting on terminate signal: " + this._pluginName));
                    _Status = PluginStatus.Stopped;
                    Call_Die();
                }
                else
                {
                    _Status = PluginStatus.Running;
                };
            
        }

        public void Call_Die()

        {
            // Each stop path ends here. It sets Stopped, sends a message, then asks the host to
            // unload through an Action event carrying PluginActionType.Unload.
            _Status = PluginStatus.Stopped;
            DoCallback(new PluginEventArgs(PluginEventMessageType.Message, "Calling die, stopping process, sending UNLOAD...  from: " + this._pluginName));
            PluginEventAction EAction = new PluginEventAction();
            EAction.ActionToTake = PluginActionType.Unload;
            DoCallback(new PluginEventArgs(PluginEventMessageType.Action, null, EAction));
        }
     


        public bool Stop()
        {
            // When Running, only the flag is set and the next timer tick finishes the stop. In any
            // other status, the stop and unload happen immediately.
            if (_Status == PluginStatus.Running)
            {
                _terminateRequestReceived = true;
                DoCallback(new PluginEventArgs(PluginEventMessageType.Message, "Stop called but process is running from: " + this._pluginName));
            }
            else
            {
                // The timer is null if RunProcess has never run.
                if (counter != null)
                {
                    counter.Stop();
                }
                _terminateRequestReceived = true;
                DoCallback(new PluginEventArgs(PluginEventMessageType.Message, "Stop called from: " + this._pluginName));
                Call_Die();
            }
            return true;
        }



        public string RunProcess()
        {
            // ////////////////////////////////////////////////////////////
            // THIS IS WHERE THE LOADED DLL STARTS, AND BEHAVES LIKE A MAIN
            // This test process runs a counter, with timers and so on. A good test process
            // because it runs for ever in a thread and the scheduler needs to know how to handle this
            // //////////////////////////////////////////////////////////////
            _Status = PluginStatus.Running;
            // The first call creates the timer. Later calls reuse it after stopping it and
            // resetting its interval.
            if (counter == null)
            {
                counter = new System.Timers.Timer(this._timerInterval);
            }
            else
            {
                counter.Stop();
                counter.Enabled = false;
                counter.Interval = this._timerInterval;
            };
            counter.Elapsed += new System.Timers.ElapsedEventHandler(this.OnCounterElapsed);
            // System.Timers.Timer repeats by default, so ticks keep arriving every _timerInterval
            // milliseconds until something stops the timer.
            counter.Start();
            return "";
        }
        #endregion
    }
}
