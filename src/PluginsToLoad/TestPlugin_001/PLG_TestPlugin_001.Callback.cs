/*
 * Raises CallbackEvent to pass plugin messages and actions to subscribers, and does nothing when
 * none are attached.
 */
using System;

namespace PLG_TestPlugin_001
{
    public partial class PLG_TestPlugin_001
    {


        public event EventHandler<PluginContract.PluginEventArgs> CallbackEvent;

        public void DoCallback(PluginContract.PluginEventArgs e)
        {
            if (CallbackEvent != null)
            {
                CallbackEvent(this, e);
            }
        }
    }
}
