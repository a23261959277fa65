// Part of the MediaPortal host stand-in. On Windows, Process.Start of a web address opens it in the
// default browser. Mono 6.8 fails there (its shell execute gives up once it has found xdg-open), so
// the host hands web addresses to xdg-open itself, which honours BROWSER.
using System.Diagnostics;
using HarmonyLib;

namespace MediaPortalHost
{
    public static class WebAddresses
    {
        private static bool _installed;

        public static void Install()
        {
            if (_installed)
                return;
            _installed = true;
            new Harmony("MediaPortalHost.WebAddresses").Patch(typeof(Process).GetMethod("Start", new[] { typeof(string) }),
                prefix: new HarmonyMethod(typeof(WebAddresses), nameof(Open)));
        }

        private static bool Open(string fileName, ref Process __result)
        {
            if (!fileName.StartsWith("http://") && !fileName.StartsWith("https://"))
                return true;
            __result = Process.Start("xdg-open", fileName);
            return false;
        }
    }
}
