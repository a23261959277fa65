// Part of the MediaPortal host stand-in. On .NET Framework a plugin may set
// ConfigurationManager.AppSettings in memory; under Mono that collection is read-only and made anew
// at each call. This configuration system keeps one writable appSettings for the process.
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;

namespace MediaPortalHost
{
    public class WritableAppSettings : IInternalConfigSystem
    {
        private IInternalConfigSystem _inner;
        private NameValueCollection _appSettings;

        public static void Install()
        {
            if (ConfigurationManager.AppSettings is WritableCollection)
                return;
            WritableAppSettings system = new WritableAppSettings();
            MethodInfo change = typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic);
            system._inner = (IInternalConfigSystem)change.Invoke(null, new object[] { system });
            system._appSettings = new WritableCollection((NameValueCollection)system._inner.GetSection("appSettings"));
        }

        public object GetSection(string configKey)
        {
            return configKey == "appSettings" ? _appSettings : _inner.GetSection(configKey);
        }

        public void RefreshConfig(string sectionName)
        {
            _inner.RefreshConfig(sectionName);
        }

        public bool SupportsUserConfig
        {
            get { return _inner.SupportsUserConfig; }
        }

        private class WritableCollection : NameValueCollection
        {
            public WritableCollection(NameValueCollection values) : base(values) { }
        }
    }
}
