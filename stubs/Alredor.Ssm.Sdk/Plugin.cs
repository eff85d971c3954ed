// Stand-in for the SmartSecurityManager plugin SDK: only what BasicPlugin and the viewer call.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types.Events;
using Alredor.Ssm.Common.Types.Media;
using Alredor.Ssm.Common.Types.Units;

namespace Alredor.Ssm.Common.Types.Events
{
    /// <summary>An event from the server</summary>
    public class SsmEvent
    {
        public string EventType { get; set; }
        public DateTime LocalTime { get; set; }
    }
}

namespace Alredor.Ssm.Common.Types.Media
{
    public class SsmMedia
    {
    }
}

namespace Alredor.Ssm.Common.Types.Units
{
    public class SsmUnit
    {
    }
}

namespace Alredor.Ssm.Sdk.Extension
{
    public class PluginEventArgs : EventArgs
    {
    }

    /// <summary>Setting Cancel stops the start or stop</summary>
    public class PluginCancelEventArgs : CancelEventArgs
    {
    }

    public class PluginVendor
    {
        public string Name { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string Contact { get; set; }
        public string Url { get; set; }
    }

    public class PluginDescriptor
    {
        public PluginDescriptor(string name, Version version, PluginVendor vendor, string description)
        {
            Name = name;
            Version = version;
            Vendor = vendor;
            Description = description;
        }

        public string Name { get; }
        public Version Version { get; }
        public PluginVendor Vendor { get; }
        public string Description { get; }
    }

    /// <summary>A control that the viewer loads, starts, feeds and stops</summary>
    public abstract class Plugin : UserControl
    {
        public event EventHandler<PluginCancelEventArgs> BeforePluginStart;
        public event EventHandler<PluginEventArgs> PluginStarted;
        public event EventHandler<PluginCancelEventArgs> BeforePluginStop;
        public event EventHandler<PluginEventArgs> PluginStopped;

        public abstract PluginDescriptor Descriptor { get; }

        public abstract void SetData(string id, string password, string ip, string port, string customizingText);

        protected abstract void StartPlugin();

        protected abstract void StopPlugin();

        protected abstract void OnEventReceived(SsmEvent ssmEvent);

        protected abstract void OnMediaReceived(SsmMedia ssmMedia);

        protected abstract void OnSsmUnitSelected(SsmUnit ssmUnit);

        public void Start()
        {
            Run(BeforePluginStart, StartPlugin, PluginStarted);
        }

        public void Stop()
        {
            Run(BeforePluginStop, StopPlugin, PluginStopped);
        }

        public void ReceiveEvent(SsmEvent ssmEvent)
        {
            OnEventReceived(ssmEvent);
        }

        private void Run(EventHandler<PluginCancelEventArgs> before, Action action, EventHandler<PluginEventArgs> after)
        {
            PluginCancelEventArgs e = new PluginCancelEventArgs();
            before?.Invoke(this, e);
            if (!e.Cancel)
            {
                action();
                after?.Invoke(this, new PluginEventArgs());
            }
        }
    }
}
