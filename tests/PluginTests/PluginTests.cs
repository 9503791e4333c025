/*
 * Tests the plugin through IPlugin by queuing each event argument it raises into a
 * BlockingCollection, so the test thread can wait for callbacks raised on other threads. xUnit
 * builds a new class instance for each test, so every test gets a fresh plugin and an empty queue.
 * The tests check the message order for start, stop while running, stop before start, and
 * ProcessEnded after a stop. One test points Mono's event log at a temporary folder to check what
 * LogError writes.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PluginContract;
using Xunit;

namespace PluginTests
{
    public class PluginTests
    {
        private IPlugin plugin = new PLG_TestPlugin_001.PLG_TestPlugin_001();
        private BlockingCollection<PluginEventArgs> callbacks = new BlockingCollection<PluginEventArgs>();

        public PluginTests()
        {
            // The handler only enqueues, so messages keep the order in which the plugin raised
            // them.
            plugin.CallbackEvent += (sender, e) => callbacks.Add(e);
        }

        private PluginEventArgs Next()
        {
            PluginEventArgs e;
            // The test fails if no callback arrives within five seconds.
            Assert.True(callbacks.TryTake(out e, TimeSpan.FromSeconds(5)), "no callback came");
            return e;
        }

        [Fact]
        public void StartReportsAndCountsEverySecond()
        {
            Assert.True(plugin.Start());
            Assert.Equal(PluginStatus.Running, plugin.GetStatus());
            Assert.Equal("001 Started", Next().Message);
            // Two counter messages in a row show that the timer keeps firing after the first tick.
            Assert.Equal("Counter elapsed from: Plugin 001", Next().Message);
            Assert.Equal("Counter elapsed from: Plugin 001", Next().Message);
        }

        [Fact]
        public void StopWhileRunningUnloadsOnNextTick()
        {
            plugin.Start();
            plugin.Stop();
            // While the plugin is running, Stop only records the request; the next counter tick
            // acts on it, which gives this five-message sequence before the Unload action.
            Assert.Equal(new[] { "001 Started", "Stop called but process is running from: Plugin 001", "Counter elapsed from: Plugin 001", "Acting on terminate signal: Plugin 001", "Calling die, stopping process, sending UNLOAD...  from: Plugin 001" },
                Enumerable.Range(0, 5).Select(i => Next().Message));
            PluginEventArgs unload = Next();
            Assert.Equal(PluginEventMessageType.Action, unload.MessageType);
            Assert.Equal(PluginActionType.Unload, unload.EventAction.ActionToTake);
            Assert.Equal(PluginStatus.Stopped, plugin.GetStatus());
            Assert.True(plugin.TerminateRequestReceived());
        }

        [Fact]
        public void StopBeforeStartUnloadsAtOnce()
        {
            plugin.Stop();
            Assert.Equal("Stop called from: Plugin 001", Next().Message);
            // The second message is consumed without checking its text.
            Next();
            Assert.Equal(PluginActionType.Unload, Next().EventAction.ActionToTake);
        }

        [Fact]
        public void ProcessEndedAfterTerminateRequestStopsTheCounterAndAsksForUnload()
        {
            plugin.Start();
            plugin.Stop();
            plugin.ProcessEnded();
            Next();
            Next();
            Assert.Equal(PluginActionType.Unload, Next().EventAction.ActionToTake);
            PluginEventArgs e;
            // Three quiet seconds after the Unload show that the counter no longer ticks.
            Assert.False(callbacks.TryTake(out e, TimeSpan.FromSeconds(3)));
        }

        [Fact]
        public void LogErrorWritesToTheApplicationLog()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // With local:<folder>, Mono's EventLog writes each entry as a file under that folder,
            // grouped by log name.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            plugin.LogError("Plugin 001 failed", EventLogEntryType.Error);
            string entry = File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Application"), "*", SearchOption.AllDirectories).Single());
            // The folder is deleted before the asserts run, so a failed assert does not leave it
            // behind.
            Directory.Delete(folder, true);
            Assert.Contains("Plugin 001 failed", entry);
            Assert.Contains("Source: VetImpress Service", entry);
            Assert.Contains("InstanceID: 1310", entry);
        }
    }
}
