/*
 * Builds a throwaway MediaPortal installation for each test and holds the reflection and window
 * helpers the tests share. Static members are set up once per process: the repository root, a
 * temporary copy of the sample sites, and a SiteServer on port 18181 that every later instance
 * reuses. Each constructor points the default web proxy at that server, so plugin downloads are
 * answered from the copied files. Instance state is the per-test folder, which becomes
 * Config.BaseDir so that every configuration file lands there until Dispose deletes it. Parallel
 * test runs are turned off, as Config.BaseDir, the proxy and app settings are process-wide.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EpgSites;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;
using MediaPortalHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebEPGfr.Tests
{
    /// <summary>
    /// Un dossier MediaPortal neuf pour chaque test (config avec MediaPortal.xml, plugins, thumbs,
    /// xmltv), les skins du plugin, et les sites de guide (copie de stubs/EpgSites/sample) servis
    /// par le proxy web, comme le fait l'hôte.
    /// </summary>
    public class Installation : IDisposable
    {
        /// <summary>
        /// Found by climbing from the test binaries' folder to the first folder that holds
        /// WebEPGfr.slnx.
        /// </summary>
        public static readonly string Racine = TrouverRacine(AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>
        /// Copied once into a temporary folder, so Servir can add files without touching the
        /// repository copy.
        /// </summary>
        public static readonly string Sites = CopierSites();
        /// <summary>
        /// Shared by all instances; the first constructor starts it and it then stays running.
        /// </summary>
        private static SiteServer _serveur;

        /// <summary>
        /// A dashless GUID keeps each test's folder unique.
        /// </summary>
        public readonly string Dossier = Path.Combine(Path.GetTempPath(), "webepgfr-" + Guid.NewGuid().ToString("N"));
        public readonly string Xmltv;

        public Installation()
        {
            WritableAppSettings.Install();
            WebAddresses.Install();
            // Comme .NET sous le débogueur : toucher un contrôle hors de son thread lève une exception.
            Control.CheckForIllegalCrossThreadCalls = true;
            // Clears GentleConfigFile so that no TV server database is configured unless a test
            // sets one.
            ConfigurationManagerAppSettings(null);
            Xmltv = Path.Combine(Dossier, "xmltv");
            foreach (string sDossier in new[] { "config", "plugins/Windows", "thumbs/tv/logos", "xmltv" })
                Directory.CreateDirectory(Path.Combine(Dossier, sDossier));
            // From here on, Config.GetFile and Config.GetFolder resolve inside the temporary
            // folder.
            Config.BaseDir = Dossier;
            GUIGraphicsContext.Skin = Path.Combine(Racine, "WebEPGfr", "skin");
            // MediaPortal.xml only names the xmltv folder, the one setting the plugin reads from
            // it in these tests.
            File.WriteAllText(Config.GetFile(Config.Dir.Config, "MediaPortal.xml"),
                "<profile><section name=\"xmltv\"><entry name=\"folder\">" + Xmltv + "</entry></section></profile>");
            if (_serveur == null)
            {
                _serveur = new SiteServer(Sites, 18181);
                _serveur.Start();
            }
            // Set on every construction, so WebRequests go through the local server whichever test
            // runs first.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18181/");
        }

        public void Dispose()
        {
            // Recursive delete of this test's folder only; the shared sites copy and the server
            // remain.
            Directory.Delete(Dossier, true);
        }

        private static string TrouverRacine(string sDossier)
        {
            // Recursion stops at the first ancestor holding WebEPGfr.slnx. The trailing '/' is
            // trimmed so GetDirectoryName goes up one level instead of only dropping the
            // separator; if no ancestor has the file, the path eventually becomes null and
            // Path.Combine throws.
            return File.Exists(Path.Combine(sDossier, "WebEPGfr.slnx")) ? sDossier : TrouverRacine(Path.GetDirectoryName(sDossier.TrimEnd('/')));
        }

        private static string CopierSites()
        {
            string sSource = Path.Combine(Racine, "stubs", "EpgSites", "sample");
            string sCopie = Path.Combine(Path.GetTempPath(), "webepgfr-sites-" + Guid.NewGuid().ToString("N"));
            foreach (string sFichier in Directory.GetFiles(sSource, "*", SearchOption.AllDirectories))
            {
                string sCible = sCopie + sFichier.Substring(sSource.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(sCible));
                File.Copy(sFichier, sCible);
            }
            return sCopie;
        }

        /// <summary>Un fichier servi par les sites de guide : www.kazer.org/tvguide.xml?u=x...</summary>
        public static void Servir(string sAdresse, string sContenu)
        {
            string sFichier = Path.Combine(Sites, sAdresse);
            Directory.CreateDirectory(Path.GetDirectoryName(sFichier));
            File.WriteAllText(sFichier, sContenu);
        }

        /// <summary>GentleConfigFile, que le plugin positionne avant d'interroger le serveur télé.</summary>
        public static void ConfigurationManagerAppSettings(string sGentleConfig)
        {
            System.Configuration.ConfigurationManager.AppSettings.Set("GentleConfigFile", sGentleConfig);
        }

        /// <summary>Ce que l'écran de configuration enregistre (WebEPGfr.xml, xmltv.dtd).</summary>
        public void Configurer(string sGrabber = "Kazer", string sDossierWebEPGfr = null, bool bBackup = false, bool bPostProcess = false, string sUtilisateur = "demo")
        {
            // By default WebEPGfr's folder is MediaPortal's xmltv folder, so guides and mapping
            // files share it.
            sDossierWebEPGfr = sDossierWebEPGfr ?? Xmltv;
            Directory.CreateDirectory(sDossierWebEPGfr);
            // The DTD is taken from the served sites and overwritten if present, matching what
            // saving from the form leaves in the folder.
            File.Copy(Path.Combine(Sites, "membled.com/work/apps/xmltv/cvs_working/xmltv.dtd"), Path.Combine(sDossierWebEPGfr, "xmltv.dtd"), true);
            XmlConfig XmlConfig = new XmlConfig();
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de MP", Xmltv);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de WebEPGfr", sDossierWebEPGfr);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de WebEPGfr", "TVguide.xml");
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Grabber actif", sGrabber);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "backup", bBackup);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "PostProcess", bPostProcess);
            XmlConfig.WriteXmlConfig("WebEPGfr", "Kazer", "Uri", sUtilisateur);
            XmlConfig.WriteXmlConfig("WebEPGfr", "ZguideTV", "Uri", "http://xmltv.dtdns.net/download/tnt.zip");
        }

        /// <summary>Un guide XMLTV : une chaîne (id "nom.id") et un programme par nom.</summary>
        public static void Guide(string sChemin, params string[] aChaines)
        {
            // For example, Guide(p, "TF1") writes one channel with id "TF1.id" and display-name
            // TF1, plus one programme on that channel titled TF1.
            File.WriteAllText(sChemin, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<tv>\n"
                + string.Concat(aChaines.Select(c => "  <channel id=\"" + c + ".id\">\n    <display-name>" + c + "</display-name>\n  </channel>\n"))
                + string.Concat(aChaines.Select(c => "  <programme start=\"20261215080000 +0100\" channel=\"" + c + ".id\">\n    <title>" + c + "</title>\n  </programme>\n"))
                + "</tv>\n");
        }

        /// <summary>L'écran 10124 ouvert comme le fait MediaPortal : Init, enregistrement, OnPageLoad.</summary>
        public static WebEPGfr Fenetre()
        {
            WebEPGfr fenetre = new WebEPGfr();
            // Init must succeed before registration. The OK dialog is registered as well because
            // the window opens it when the configuration is incomplete, and ActivateWindow
            // triggers OnPageLoad.
            Assert.True(fenetre.Init());
            GUIWindowManager.Add(fenetre);
            GUIWindowManager.Add(new GUIDialogOK());
            GUIWindowManager.ActivateWindow(fenetre.GetID);
            return fenetre;
        }

        /// <summary>Un clic sur un bouton, puis Process jusqu'à la fin du traitement ; rend le message.</summary>
        public static string Bouton(WebEPGfr fenetre, int iBouton)
        {
            // Click may start work on tTransport, which is polled every 50 ms until the window
            // clears it; one Process call then runs before control 8's label is read.
            fenetre.Click(iBouton);
            while (Champ<Thread>(fenetre, "tTransport") != null)
                Thread.Sleep(50);
            fenetre.Process();
            return fenetre.GetControl(8).Label;
        }

        public static GUIDialogOK Dialogue()
        {
            // The dialog that Fenetre registered, fetched by its window id.
            return (GUIDialogOK)GUIWindowManager.GetWindow(2002);
        }

        public static object Appeler(object oObjet, string sMethode, params object[] aArguments)
        {
            // Finds public or non-public instance methods by name; GetMethod throws when the name
            // is overloaded.
            return oObjet.GetType().GetMethod(sMethode, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(oObjet, aArguments);
        }

        public static T Champ<T>(object oObjet, string sChamp)
        {
            // Reads public or non-public instance fields; private fields declared in a base class
            // are not found, and a wrong T makes the cast throw.
            return (T)oObjet.GetType().GetField(sChamp, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(oObjet);
        }

        /// <summary>
        /// Lance une action qui ouvre des fenêtres modales : chacune est passée à regarder puis
        /// fermée, comme le ferait l'utilisateur.
        /// </summary>
        public static void Modal(System.Action action, Action<Form> regarder)
        {
            // The timer ticks through the message loop that the modal form runs while action
            // blocks, and every 300 ms all open forms are shown to regarder and closed.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing forms changes Application.OpenForms
                    // during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        regarder(form);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Le texte d'une boîte de message (ses champs de texte).</summary>
        public static string Texte(Form form)
        {
            // Joins the values of the form's private string fields with "|", in the order
            // reflection returns them.
            return string.Join("|", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form)));
        }
    }
}
