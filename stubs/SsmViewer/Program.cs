// Stand-in for the SmartSecurityManager viewer: loads a plugin, shows, starts, feeds and stops it.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types.Events;
using Alredor.Ssm.Sdk.Extension;

namespace SsmViewer
{
    public static class Program
    {
        /// <summary>
        /// SsmViewer.exe PLUGIN.dll ID PASSWORD IP PORT TEXT [EVENTTYPE...]
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Type type = Array.Find(Assembly.LoadFrom(args[0]).GetTypes(), t => t.IsSubclassOf(typeof(Plugin)) && !t.IsAbstract);
            Plugin plugin = (Plugin)Activator.CreateInstance(type);
            plugin.Dock = DockStyle.Fill;

            Form window = new Form();
            window.Text = string.Format("{0} {1}", plugin.Descriptor.Name, plugin.Descriptor.Version);
            window.Size = new Size(800, 400);
            window.Controls.Add(plugin);
            window.Shown += delegate
            {
                plugin.Start();
                plugin.SetData(args[1], args[2], args[3], args[4], args[5]);
                for (int i = 6; i < args.Length; i++)
                {
                    SsmEvent ssmEvent = new SsmEvent();
                    ssmEvent.EventType = args[i];
                    ssmEvent.LocalTime = DateTime.Now;
                    plugin.ReceiveEvent(ssmEvent);
                }
            };
            window.FormClosed += delegate { plugin.Stop(); };
            Application.Run(window);
        }
    }
}
