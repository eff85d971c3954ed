/*
 * Calls BasicPlugin's Start, Stop, ReceiveEvent and SetData directly, then checks either the
 * message boxes they show or the Text of the plugin's first two child controls. Shown captures the
 * boxes, which block the call that shows them, by polling with a timer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types.Events;
using Xunit;

namespace Alredor.Ssm.Sdk.Samples.BasicPlugin.Tests
{
    public class BasicPluginTests
    {
        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so every test starts with a
        /// fresh plugin.
        /// </summary>
        private BasicPlugin plugin = new BasicPlugin();

        /// <summary>
        /// Runs action and returns the texts of the message boxes it shows, closing each
        /// </summary>
        private static List<string> Shown(Action action)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks through the message loop that a shown message box runs,
            // so it can close boxes the action is still blocked on. This is why it must start
            // before the action.
            Timer timer = new Timer();
            timer.Interval = 10;
            timer.Tick += delegate
            {
                if (Application.OpenForms.Count > 0)
                {
                    // Each tick reads and closes only the first open form, so boxes that appear
                    // one after another are recorded in order.
                    Form box = Application.OpenForms[0];
                    // Reads a non-public instance field by reflection. If the open form's type has
                    // no field of that name, GetField gives null and GetValue throws.
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void StartShowsMessagesInOrder()
        {
            Assert.Equal(new[] { "This plugin is a sample for PlugIn SDK.", "Before Plugin Start: BasicPlugin", "BasicPlugin is Started!!", "After Plugin Start: BasicPlugin" }, Shown(plugin.Start));
        }

        [Fact]
        public void StopShowsMessagesInOrder()
        {
            Assert.Equal(new[] { "Before Plugin Stop: BasicPlugin", "BasicPlugin is Stoped!!", "After Plugin Stop: BasicPlugin" }, Shown(plugin.Stop));
        }

        [Fact]
        public void EventIsShownInFirstLabel()
        {
            SsmEvent ssmEvent = new SsmEvent();
            ssmEvent.EventType = "Motion";
            ssmEvent.LocalTime = new DateTime(2026, 12, 11, 10, 30, 0);
            plugin.ReceiveEvent(ssmEvent);
            Assert.Equal(string.Format("Type: Alredor.Ssm.Common.Types.Events.SsmEvent, EventType: Motion, Time: {0}", ssmEvent.LocalTime), plugin.Controls[0].Text);
        }

        [Fact]
        public void SetDataIsShownInSecondLabel()
        {
            plugin.SetData("operator", "secret", "127.0.0.1", "8080", "hello");
            Assert.Equal("ID: operator, Password: secret, IP: 127.0.0.1, Port: 8080, Customizing Text: hello", plugin.Controls[1].Text);
        }
    }
}
