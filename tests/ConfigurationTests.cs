/*
 * Drives the WebEPGfr configuration form through reflection. Champ reads and sets its private
 * controls and Appeler calls its private event handlers, and the tests then check what ends up in
 * WebEPGfr.xml, the XMLTV folder and the scheduler. Each test gets a fresh Installation, built by
 * the instance field and deleted in Dispose, so settings written by one test never reach the next.
 * Handlers are invoked directly rather than through real clicks, so the checks read the status
 * label, button texts and colours that the handlers set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using Xunit;
using static WebEPGfr.Tests.Installation;

namespace WebEPGfr.Tests
{
    /// <summary>L'écran de configuration (ISetupForm.ShowPlugin, WebEPGfrSetup), sous Xvfb.</summary>
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test method, so this runs once per
        /// test and points Config.BaseDir at a new temporary folder.
        /// </summary>
        private readonly Installation _installation = new Installation();

        /// <summary>
        /// Called by xUnit after each test; removes that test's temporary installation folder.
        /// </summary>
        public void Dispose()
        {
            _installation.Dispose();
        }

        /// <summary>
        /// The form reports every action's outcome in this label, and the tests compare its exact
        /// text.
        /// </summary>
        private static string Info(WebEPGfrSetup setup)
        {
            return Champ<Label>(setup, "libinfo").Text;
        }

        /// <summary>
        /// Passes the form as sender and empty arguments, as a button click would, so handlers run
        /// without the form being shown.
        /// </summary>
        private static void Cliquer(WebEPGfrSetup setup, string sGestionnaire)
        {
            Appeler(setup, sGestionnaire, setup, EventArgs.Empty);
        }

        [Fact]
        public void ShowPlugin_ouvre_la_configuration_avec_les_reglages_enregistres()
        {
            // Written before the form opens, so the assertions prove that ShowPlugin loads saved
            // values rather than defaults.
            new XmlConfig().WriteXmlConfig("WebEPGfr", "Kazer", "Uri", "demo");
            new XmlConfig().WriteXmlConfig("WebEPGfr", "WebEPGfr", "heure", 7m);
            WebEPGfrSetup setup = null;
            // ShowPlugin blocks on a modal form. Modal's timer hands every open form to the lambda
            // and closes it, which lets the call return; "?? setup" keeps the captured form when a
            // later tick sees some other form.
            Modal(() => new WebEPGfr().ShowPlugin(), form => setup = form as WebEPGfrSetup ?? setup);

            Assert.NotNull(setup);
            // No WebEPGfr directory was saved, so both directory fields show the xmltv folder that
            // Installation wrote into MediaPortal.xml.
            Assert.Equal(_installation.Xmltv, Champ<Label>(setup, "Repertoire_XMLTV_MP").Text);
            Assert.Equal(_installation.Xmltv, Champ<TextBox>(setup, "Repertoire_XMLTV_WebEPGfr").Text);
            Assert.Equal("TVguide.xml", Champ<TextBox>(setup, "Nom_Fichier_Guide_WebEPGfr").Text);
            Assert.Equal("demo", Champ<TextBox>(setup, "kazer_UserName").Text);
            Assert.Equal(7m, Champ<NumericUpDown>(setup, "heure").Value);
            Assert.Equal("1.0", Champ<Label>(setup, "var_Version").Text);
        }

        [Fact]
        public void Sauver_ecrit_les_reglages_et_la_correspondance_lus_ensuite_par_la_planification()
        {
            // Never shown; that is enough here because the handlers are called directly.
            WebEPGfrSetup setup = new WebEPGfrSetup();
            // With an empty user name, saving must stop with a red message.
            Champ<TextBox>(setup, "kazer_UserName").Text = "";
            Cliquer(setup, "Config_Sauver_Click");
            Assert.Equal("Le nom d'utilisateur est obligatoire", Info(setup));
            Assert.Equal(Color.Red, Champ<Label>(setup, "libinfo").ForeColor);

            Champ<TextBox>(setup, "kazer_UserName").Text = "demo";
            Champ<CheckBox>(setup, "backup").Checked = true;
            Champ<CheckBox>(setup, "lundi").Checked = true;
            Champ<NumericUpDown>(setup, "heure").Value = 6;
            Champ<NumericUpDown>(setup, "minute").Value = 45;
            Champ<CheckBox>(setup, "activation_planif").Checked = true;
            ListView liste = Champ<ListView>(setup, "liste_chaines");
            // The second row keeps the placeholder "rien pour l'instant", and the expected
            // KazerIntegrator.ini holds only the first row as "mapped;MediaPortal", i.e. "TF1;TF1
            // HD".
            liste.Items.Add(new ListViewItem(new[] { "TF1 HD", "TF1" }));
            liste.Items.Add(new ListViewItem(new[] { "Arte", "rien pour l'instant" }));
            Cliquer(setup, "Config_Sauver_Click");

            Assert.Equal("Configuration Kazer sauvegardée", Info(setup));
            // Saving also places xmltv.dtd next to the guide.
            Assert.True(File.Exists(Path.Combine(_installation.Xmltv, "xmltv.dtd")));
            Assert.Equal(new[] { "TF1;TF1 HD" }, File.ReadAllLines(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini")));
            XmlConfig XmlConfig = new XmlConfig();
            Assert.Equal("demo", XmlConfig.ReadXmlConfig("WebEPGfr", "Kazer", "Uri", ""));
            Assert.True(XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "backup", false));
            Assert.Equal("Kazer", XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Grabber actif", ""));

            // A new scheduler reads the settings just saved, which checks that the form and the
            // scheduler use the same keys.
            var planification = new WebEPGfr_planification.WebEPGfr_planification();
            using (Settings mediaPortal = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
                Assert.True(mediaPortal.GetValueAsBool("plugins", "WebEPGfr planification", false));
            // Only Monday is ticked, at 6:45, so the next event is a Monday at 06:45 whatever day
            // the test runs.
            DateTime prochain = planification.GetNextEvent(DateTime.Now);
            Assert.Equal(DayOfWeek.Monday, prochain.DayOfWeek);
            Assert.Equal(new TimeSpan(6, 45, 0), prochain.TimeOfDay);

            // ZguideTV : la correspondance est écrite sous le nom que cherchent l'écran et le grabber.
            Champ<RadioButton>(setup, "Bouton_ZguideTV").Checked = true;
            liste.Items.Add(new ListViewItem(new[] { "France 5", "France 5" }));
            Cliquer(setup, "Config_Sauver_Click");
            Assert.Equal("Configuration ZguideTV sauvegardée", Info(setup));
            // The file name comes from InfosSuivantSites rather than a literal, so the test
            // follows whatever name the form and the grabber share.
            string sMapping = Path.Combine(_installation.Xmltv, InfosSuivantSites.GetMappingFileName(InfosSuivantSites.Grabber.ZGuideTV));
            Assert.True(File.Exists(sMapping));
            Assert.Equal(new[] { "France 5;France 5" }, File.ReadAllLines(sMapping));

            // Clearing both path fields must block the save with one message naming both.
            Champ<TextBox>(setup, "Repertoire_XMLTV_WebEPGfr").Text = "";
            Champ<TextBox>(setup, "Nom_Fichier_Guide_WebEPGfr").Text = "";
            Cliquer(setup, "Config_Sauver_Click");
            Assert.Equal("Le répertoire XMLTV et le nom du fichier guide sont obligatoires", Info(setup));
        }

        [Fact]
        public void Tester_la_configuration_telecharge_et_valide_le_guide()
        {
            // Non-XML content is served for user "pasxml", so that attempt downloads a file which
            // then fails validation.
            Servir("www.kazer.org/tvguide.xml?u=pasxml", "ceci n'est pas un guide");
            WebEPGfrSetup setup = new WebEPGfrSetup();
            Button kazer = Champ<Button>(setup, "btnTestConfig");
            // Each pair is a user name and the expected button text: "demo" succeeds, "inconnu"
            // fails to download, and "pasxml" gets the non-guide text; success turns the button
            // green and failure red.
            foreach (var essai in new[] { Tuple.Create("demo", "Terminé"), Tuple.Create("inconnu", "Erreur"), Tuple.Create("pasxml", "Erreur") })
            {
                Champ<TextBox>(setup, "kazer_UserName").Text = essai.Item1;
                Cliquer(setup, "btnTestConfig_Click");
                Assert.Equal(essai.Item2, kazer.Text);
                Assert.Equal(essai.Item2 == "Terminé" ? Color.Green : Color.Red, kazer.BackColor);
            }

            // Switching to the complete ZguideTV guide; its test is expected to leave complet.xml
            // in the xmltv folder.
            Champ<RadioButton>(setup, "Bouton_ZguideTV").Checked = true;
            Champ<RadioButton>(setup, "Bouton_ZguideTV_complet").Checked = true;
            Cliquer(setup, "btnTestConfigZguideTV_Click");
            Assert.Equal("Terminé", Champ<Button>(setup, "btnTestConfigZguideTV").Text);
            Assert.True(File.Exists(Path.Combine(_installation.Xmltv, "complet.xml")));
        }

        [Fact]
        public void Correspondance_de_chaines_sans_serveur_tele_propose_les_chaines_du_guide_de_MediaPortal()
        {
            // Installation cleared GentleConfigFile, so no TV server is configured and the mapping
            // tab has to build its rows from this MediaPortal guide.
            Guide(Path.Combine(_installation.Xmltv, "TVguide.xml"), "TF1 HD", "Arte");
            _installation.Configurer();
            File.WriteAllText(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini"), "TF1;TF1 HD\n");
            // Lets work queued from the loading thread run on this thread during
            // Application.DoEvents. Installation turns on CheckForIllegalCrossThreadCalls, so
            // touching controls directly from that thread would throw.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            WebEPGfrSetup setup = new WebEPGfrSetup();
            // Shown so that the list gets a handle and its items have real bounds for the mouse
            // click further down.
            setup.Show();
            TabControl onglets = Champ<TabControl>(setup, "tabControl1");
            TabPage mapping = Champ<TabPage>(setup, "tabMapping");
            // Selecting is raised by hand with the mapping page at index 2, and setting
            // SelectedTab next actually switches the page.
            Appeler(setup, "tabControl1_Selecting", onglets, new TabControlCancelEventArgs(mapping, 2, false, TabControlAction.Selecting));
            onglets.SelectedTab = mapping;
            // The form sets tMajListeChaine back to null when loading ends, and pumping messages
            // meanwhile lets the UI work queued by the loader run.
            while (Champ<Thread>(setup, "tMajListeChaine") != null)
                Application.DoEvents();

            ListView liste = Champ<ListView>(setup, "liste_chaines");
            // Rows are sorted by MediaPortal name. Arte has no mapping and shows the placeholder,
            // while TF1 HD keeps the TF1 mapping read from KazerIntegrator.ini.
            Assert.Equal(new[] { "Arte|rien pour l'instant", "TF1 HD|TF1" },
                liste.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text));

            // Clicks 5 and 2 pixels inside the first row's bounds, so the hit test lands on Arte.
            Rectangle ligne = liste.Items[0].Bounds;
            Appeler(setup, "liste_chaines_MouseUp", liste, new MouseEventArgs(MouseButtons.Left, 1, ligne.X + 5, ligne.Y + 2, 0));
            ComboBox choix = Champ<ComboBox>(setup, "cbxListKazerChannel");
            // The combo lists the placeholder first, then the channel names offered for mapping in
            // sorted order.
            Assert.Equal(new[] { "rien pour l'instant", "Arte", "France 2", "TF1" }, choix.Items.Cast<string>());
            choix.SelectedItem = "Arte";
            Cliquer(setup, "Config_Sauver_Click");
            // The saved file lists pairs sorted by mapped name, with the new Arte pair next to the
            // TF1 pair that was already there.
            Assert.Equal(new[] { "Arte;Arte", "TF1;TF1 HD" }, File.ReadAllLines(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini")));
            setup.Close();
        }

        [Fact]
        public void Les_autres_controles_affichent_leur_message_et_Quitter_attend_la_fin_du_chargement()
        {
            // Each control change below raises its handler, which writes its own message to the
            // status label.
            WebEPGfrSetup setup = new WebEPGfrSetup();
            setup.Show();
            Champ<RadioButton>(setup, "Bouton_ZguideTV").Checked = true;
            Assert.Equal("Choix ZguideTV", Info(setup));
            // Choosing the radio button also switches the private grabber field.
            Assert.Equal(InfosSuivantSites.Grabber.ZGuideTV, Champ<InfosSuivantSites.Grabber>(setup, "_GrabberMethod"));
            Champ<RadioButton>(setup, "Bouton_ZguideTV_complet").Checked = true;
            Assert.Equal("Guide Télé complet de ZguideTV", Info(setup));
            Champ<CheckBox>(setup, "mardi").Checked = true;
            Assert.Equal("Téléchargement le Mardi", Info(setup));
            Champ<CheckBox>(setup, "backup").Checked = true;
            Assert.Equal("Sauvegarde activée", Info(setup));
            Champ<CheckBox>(setup, "activation_planif").Checked = true;
            Assert.Equal("Planification activée", Info(setup));
            // Called with null arguments; only the message is checked.
            Appeler(setup, "lien_forum_ZguideTV_LinkClicked", setup, null);
            Assert.Equal("Accès au forum de ZguideTV", Info(setup));

            // A temporary file in the xmltv folder: Quitter must leave it alone while a load is
            // running and delete it on a real exit.
            string sTemporaire = Path.Combine(_installation.Xmltv, "ZallerelTemp.txt");
            File.WriteAllText(sTemporaire, "");
            // Any Thread object in tMajListeChaine makes the form treat a load as under way; this
            // thread is never started.
            typeof(WebEPGfrSetup).GetField("tMajListeChaine", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(setup, new Thread(() => { }));
            Cliquer(setup, "btnTestConfig_Click");
            Assert.Equal("Une action est deja en cours, Patientez ..", Info(setup));
            Cliquer(setup, "Config_Quitter_Click");
            Assert.Equal("Une action est en cours, Patientez..", Info(setup));
            Assert.True(File.Exists(sTemporaire));

            // With the field cleared, Quitter goes through: it deletes the temporary file and
            // disposes the form.
            typeof(WebEPGfrSetup).GetField("tMajListeChaine", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(setup, null);
            Cliquer(setup, "Config_Quitter_Click");
            Assert.False(File.Exists(sTemporaire));
            Assert.True(setup.IsDisposed);
        }
    }
}
