using System;
using System.Collections.Generic;

// PluginEventActionList - Object passed by timer and events to the host service
// by the plugins to trigger various events
// The host services runs the actions in a certain order, so there are multiple action lists.

namespace PluginContract
{
    public class PluginEventActionList
    {
       	public List<PluginEventAction> ActionsToTake;
        
        public PluginEventActionList()
        {
            // With no field initializer this always runs, so every new instance starts with an
            // empty list.
            if (ActionsToTake == null)
            {
                ActionsToTake = new List<PluginEventAction>();
            }
        }
    }
}
