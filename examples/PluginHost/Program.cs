/*
 * Loads every assembly named on the command line, creates an instance of each public concrete
 * class that implements IPlugin, subscribes OnCallback to it and records it in loadedPlugins. It
 * then starts them all, waits for Enter, and stops them all. Main blocks until OnCallback has
 * removed every plugin in response to its Unload action, then prints each plugin's final status.
 * loadedPlugins is shared between Main and the plugins' callback threads, and its own monitor
 * guards it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using PluginContract;

// Example host: stands in for the host service that loads, starts and stops plugins.

namespace PluginHost
{
    public static class Program
    {
        private static List<IPlugin> loadedPlugins = new List<IPlugin>();

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: mono PluginHost.exe <plugin.dll> [<plugin.dll> ...]");
                return 1;
            }
            foreach (string path in args)
            {
                foreach (Type type in Assembly.LoadFrom(path).GetExportedTypes())
                {
                    if (type.IsClass && !type.IsAbstract && typeof(IPlugin).IsAssignableFrom(type))
                    {
                        IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
                        Console.WriteLine("Loaded " + plugin.GetName() + " (" + plugin.PluginID() + "), status " + plugin.GetStatus());
                        plugin.CallbackEvent += OnCallback;
                        loadedPlugins.Add(plugin);
                    }
                }
            }
            // The copy is iterated instead of loadedPlugins because OnCallback may remove entries
            // meanwhile, and it still holds every plugin for the final status report.
            List<IPlugin> plugins = new List<IPlugin>(loadedPlugins);
            foreach (IPlugin plugin in plugins)
            {
                plugin.Start();
            }
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            foreach (IPlugin plugin in plugins)
            {
                plugin.Stop();
            }
            lock (loadedPlugins)
            {
                // Wait releases the lock while blocked, and PulseAll fires once per unload, so the
                // count is checked again after each wake.
                while (loadedPlugins.Count > 0)
                {
                    Monitor.Wait(loadedPlugins);
                }
            }
            foreach (IPlugin plugin in plugins)
            {
                Console.WriteLine(plugin.GetName() + " final status: " + plugin.GetStatus());
            }
            return 0;
        }

        private static void OnCallback(object sender, PluginEventArgs e)
        {
            IPlugin plugin = (IPlugin)sender;
            Console.WriteLine(plugin.GetName() + " " + e.MessageType + ": " + e.Message);
            // Every message is printed; only an Unload action removes the plugin and wakes Main.
            if (e.MessageType == PluginEventMessageType.Action && e.EventAction.ActionToTake == PluginActionType.Unload)
            {
                lock (loadedPlugins)
                {
                    plugin.CallbackEvent -= OnCallback;
                    loadedPlugins.Remove(plugin);
                    Console.WriteLine("Unloaded " + plugin.GetName());
                    Monitor.PulseAll(loadedPlugins);
                }
            }
        }
    }
}
