// Stand-in for the MediaPortal host program (not rebuilt): does MediaPortal's part of starting the
// plugins found in the plugins folder of the MediaPortal folder (MEDIAPORTAL_DIR).
//   setup                            configuration program: ISetupForm.ShowPlugin() of the window plugin
//   window [download|maj|restore]    GUI: Init, OnPageLoad, then a click on button 2, 3 or 9
//   planification                    process plugin manager and power scheduler: Start, wait, Stop
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;

namespace MediaPortalHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            WritableAppSettings.Install();
            WebAddresses.Install();
            // With the TV Server, MediaPortal's TvPlugin points Gentle at the config folder's gentle.config.
            string gentleConfig = Config.GetFile(Config.Dir.Config, "gentle.config");
            if (File.Exists(gentleConfig))
                System.Configuration.ConfigurationManager.AppSettings.Set("GentleConfigFile", gentleConfig);
            GUIGraphicsContext.Skin = Config.GetFolder(Config.Dir.Skin);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => ResolvePlugin(new AssemblyName(e.Name).Name);
            switch (args.Length > 0 ? args[0] : "")
            {
                case "setup":
                    ((ISetupForm)CreatePlugin("Windows", typeof(ISetupForm))).ShowPlugin();
                    return 0;
                case "window":
                    return ShowWindow(args.Length > 1 ? args[1] : "");
                case "planification":
                    return RunSchedule();
            }
            Console.Error.WriteLine("usage: MediaPortalHost setup | window [download|maj|restore] | planification");
            return 2;
        }

        private static Assembly ResolvePlugin(string name)
        {
            foreach (string folder in new[] { "Windows", "process" })
            {
                string file = Path.Combine(Config.GetFolder(Config.Dir.Plugins), folder, name + ".dll");
                if (File.Exists(file))
                    return Assembly.LoadFrom(file);
            }
            return null;
        }

        /// <summary>
        /// Only the first non-abstract type of the wanted kind, in the first DLL that has one, is
        /// created, whereas MediaPortal loads every plugin of the folder.
        /// </summary>
        private static object CreatePlugin(string folder, Type type)
        {
            foreach (string file in Directory.GetFiles(Path.Combine(Config.GetFolder(Config.Dir.Plugins), folder), "*.dll"))
            {
                Type found;
                try { found = Assembly.LoadFrom(file).GetExportedTypes().FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract); }
                catch (BadImageFormatException) { continue; }
                if (found != null)
                    return Activator.CreateInstance(found);
            }
            throw new InvalidOperationException("No " + type.Name + " in plugins/" + folder);
        }

        private static int ShowWindow(string action)
        {
            GUIWindow window = (GUIWindow)CreatePlugin("Windows", typeof(GUIWindow));
            if (!window.Init())
            {
                Console.WriteLine("Skin not found for window {0}", window.GetID);
                return 1;
            }
            GUIWindowManager.Add(window);
            GUIWindowManager.Add(new GUIDialogOK());
            GUIWindowManager.ActivateWindow(window.GetID);
            int button = action == "download" ? 2 : action == "maj" ? 3 : action == "restore" ? 9 : 0;
            if (button != 0 && !window.GetControl(button).IsVisible)
                Console.WriteLine("Button {0} is hidden", button);
            else if (button != 0 && GUIWindowManager.ActiveWindow == window.GetID)
            {
                window.Click(button);
                // MediaPortal's render loop calls Process until the plugin's worker has ended.
                FieldInfo worker = window.GetType().GetField("tTransport", BindingFlags.Instance | BindingFlags.NonPublic);
                // Unlike MediaPortal, which keeps rendering, this gives up after 300000 ms, that
                // is at most 3000 calls of Process 100 ms apart, plus one more after the loop.
                for (int waited = 0; worker.GetValue(window) != null && waited < 300000; waited += 100)
                {
                    window.Process();
                    Thread.Sleep(100);
                }
                window.Process();
            }
            Console.WriteLine("Active window: {0}", GUIWindowManager.ActiveWindow);
            foreach (GUIControl control in window.Children)
                Console.WriteLine("  control {0,2} {1,-6} y={2,-4} {3}  {4}", control.GetID, control is GUIButtonControl ? "button" : "label",
                    control.YPosition, control.IsVisible ? "visible" : "hidden ", control.Label);
            return 0;
        }

        private static int RunSchedule()
        {
            object plugin = CreatePlugin("process", typeof(IPlugin));
            bool enabled;
            using (Settings settings = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
                enabled = settings.GetValueAsBool("plugins", ((ISetupForm)plugin).PluginName(), false);
            IWakeable wakeable = (IWakeable)plugin;
            Console.WriteLine("Plugin enabled: {0}", enabled);
            if (enabled)
            {
                ((IPlugin)plugin).Start();
                // A due run starts at once; wait (bounded) until it has finished.
                bool running = false;
                for (int waited = 0; waited < 300000 && (waited < 2000 || wakeable.DisallowShutdown()); waited += 50)
                {
                    running |= wakeable.DisallowShutdown();
                    Thread.Sleep(50);
                }
                Thread.Sleep(1000);
                Console.WriteLine("DisallowShutdown during a run: {0}", running);
            }
            // GetNextEvent and DisallowShutdown are asked once here, where MediaPortal's power
            // scheduler keeps polling them while it runs.
            Console.WriteLine("GetNextEvent: {0:yyyy-MM-dd HH:mm}", wakeable.GetNextEvent(DateTime.Now));
            Console.WriteLine("DisallowShutdown: {0}", wakeable.DisallowShutdown());
            if (enabled)
                ((IPlugin)plugin).Stop();
            return 0;
        }
    }
}
