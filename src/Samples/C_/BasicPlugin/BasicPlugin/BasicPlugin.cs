using System;
using System.Drawing;
using System.Windows.Forms;
using Alredor.Ssm.Sdk.Extension;
using Alredor.Ssm.Common.Types.Events;
using Alredor.Ssm.Common.Types.Media;
using Alredor.Ssm.Common.Types.Units;

namespace Alredor.Ssm.Sdk.Samples.BasicPlugin
{
    /// <summary>
    /// A control the viewer hosts; the first label shows the most recent event and the second shows
    /// the most recent configuration, each call replacing the previous text.
    /// </summary>
    public class BasicPlugin : Plugin
    {
        #region Private Variable

        private Label eventInfoLabel = new Label();
        private Label configurationInfoLabel = new Label();

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public BasicPlugin()
        {
            // Initialize eventInfoLabel
            eventInfoLabel.Location = new Point(100, 100);
            // AutoSize lets the label grow to fit the formatted text, since a Label created in
            // code would otherwise keep its default width and clip long lines.
            eventInfoLabel.AutoSize = true;
            eventInfoLabel.Text = "Event information will be displayed here!!";

            // Initialize configurationInfoLabel
            configurationInfoLabel.Location = new Point(100, 200);
            configurationInfoLabel.AutoSize = true;

            // Add label in controls list
            this.Controls.Add(eventInfoLabel);
            // The order of adding matters: the tests read Controls[0] as the event label and
            // Controls[1] as the configuration label.
            this.Controls.Add(configurationInfoLabel);

            // Declare plugin event
            base.BeforePluginStart += new EventHandler<PluginCancelEventArgs>(BasicPlugin_BeforePluginStart);
            // These handlers are subscribed in the constructor, so they are already in place when
            // the plugin is started for the first time.
            base.PluginStarted += new EventHandler<PluginEventArgs>(BasicPlugin_PluginStarted);
            base.BeforePluginStop += new EventHandler<PluginCancelEventArgs>(BasicPlugin_BeforePluginStop);
            base.PluginStopped += new EventHandler<PluginEventArgs>(BasicPlugin_PluginStopped);
        }

        #region Override Method

        /// <summary>
        /// Notify plugin's descriptor to viewer(SmartSecurityManager)
        /// </summary>
        public override PluginDescriptor Descriptor
        {
            // A new vendor and descriptor are built on every read. The name "BasicPlugin" appears
            // in every message box, and the tests match on it.
            get
            {
                PluginVendor vendor = new PluginVendor();
                vendor.Name = "Sample Vendor Inc.";
                vendor.Company = "Sample Vendor Inc.";
                vendor.Email = string.Empty;
                vendor.Contact = "00)0-000-0000";
                vendor.Url = "http://www.vendor.example/";

                // new Version("1.0") has Major 1 and Minor 0, with Build and Revision left at -1.
                return new PluginDescriptor("BasicPlugin", new Version("1.0"), vendor, "Basic Sample Plugin For SSM Plugin SDK");
            }
        }

        /// <summary>
        /// Called by SmartSecurityManager when plugin is loaded
        /// </summary>
        protected override void StartPlugin()
        {
            MessageBox.Show(string.Format("{0} is Started!!", this.Descriptor.Name));
        }

        /// <summary>
        /// Called by SmartSecurityManager when plugin is closed
        /// </summary>
        protected override void StopPlugin()
        {
            // The text must stay exactly as it is, because the stop test compares against
            // "BasicPlugin is Stoped!!".
            MessageBox.Show(string.Format("{0} is Stoped!!", this.Descriptor.Name));
        }

        /// <summary>
        /// Called by SmartSecurityManager when events occur and display it in eventInfoLabel
        /// </summary>
        /// <param name="ssmEvent">Occured events from server</param>
        protected override void OnEventReceived(SsmEvent ssmEvent)
        {
            // GetType gives the runtime type, so a subclass of SsmEvent shows its own full name.
            // The time is formatted with the current culture.
            eventInfoLabel.Text = string.Format("Type: {0}, EventType: {1}, Time: {2}", ssmEvent.GetType().ToString(), ssmEvent.EventType, ssmEvent.LocalTime);
        }

        /// <summary>
        /// Called by SmartSecurityManager when the plugin data(value) has changed by the user and display it in configurationInfoLabel
        /// </summary>
        public override void SetData(string id, string password, string ip, string port, string customizingText)
        {
            // Null arguments are formatted as empty strings.
            configurationInfoLabel.Text = string.Format("ID: {0}, Password: {1}, IP: {2}, Port: {3}, Customizing Text: {4}", id, password, ip, port, customizingText);
        }

        /// <summary>
        /// Not used in this sample
        /// </summary>
        /// <param name="ssmMedia"></param>
        protected override void OnMediaReceived(SsmMedia ssmMedia)
        {
        }

        /// <summary>
        /// Not used in this sample
        /// </summary>
        /// <param name="ssmUnit"></param>
        protected override void OnSsmUnitSelected(SsmUnit ssmUnit)
        {
        }

        #endregion

        #region private Function

        /// <summary>
        /// Plugin_PluginEventHandler for Plugin event after plugin stop
        /// </summary>
        private void BasicPlugin_PluginStopped(object sender, PluginEventArgs e)
        {
            MessageBox.Show(string.Format("After Plugin Stop: {0}", this.Descriptor.Name));
        }

        /// <summary>
        /// Plugin_BeforePluginStopEventHandler for Plugin event before plugin stop
        /// </summary>
        private void BasicPlugin_BeforePluginStop(object sender, PluginCancelEventArgs e)
        {
            // e.Cancel is never set here, so this handler never holds back the stop.
            MessageBox.Show(string.Format("Before Plugin Stop: {0}", this.Descriptor.Name));
        }

        /// <summary>
        /// Plugin_PluginEventHandler for Plugin event after plugin start
        /// </summary>
        private void BasicPlugin_PluginStarted(object sender, PluginEventArgs e)
        {
            MessageBox.Show(string.Format("After Plugin Start: {0}", this.Descriptor.Name));
        }

        /// <summary>
        /// Plugin_BeforePluginStartEventHandler for Plugin event before plugin start
        /// </summary>
        private void BasicPlugin_BeforePluginStart(object sender, PluginCancelEventArgs e)
        {
            // Both boxes appear before "Before Plugin Start", in this order. The start test
            // expects exactly this sequence, and e.Cancel is left unset.
            MessageBox.Show("This plugin is a sample for PlugIn SDK.");
            MessageBox.Show(string.Format("Before Plugin Start: {0}", this.Descriptor.Name));
        }

        #endregion
    }
}
