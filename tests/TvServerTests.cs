/*
 * Tests the plugin's TV-server path against a MySQL-compatible database. The constructor marks
 * TvPlugin.dll as present, points gentle.config at the test database and refills Channel with
 * three TV channels and one radio channel, so every test starts from the same rows. Executer opens
 * a new connection for each statement. The tests check three things: that the setup window reads
 * the xmlTv setting or reports an unreachable server, that channel mapping lists TV channels in
 * sort order, and that a post-processed download keeps only those channels.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MySqlConnector;
using Xunit;
using static WebEPGfr.Tests.Installation;

namespace WebEPGfr.Tests
{
    /// <summary>
    /// La variante serveur télé (TvPlugin.dll présent) : sa base dans MariaDB, lue par le
    /// stand-in de Gentle/TvDatabase d'après gentle.config.
    /// </summary>
    public class TvServerTests : IDisposable
    {
        /// <summary>
        /// The WEBEPGFR_TEST_DB environment variable overrides the local default, and gentle.config
        /// is written from the same string, so the code under test and Executer reach one database.
        /// </summary>
        private static readonly string Connexion = Environment.GetEnvironmentVariable("WEBEPGFR_TEST_DB") ?? "Server=127.0.0.1;Port=3307;User ID=root;Database=tvserver";
        private readonly Installation _installation = new Installation();

        public TvServerTests()
        {
            // An empty file is enough here, because only its presence in the plugin folder matters
            // for choosing the TV-server variant.
            File.WriteAllText(Config.GetFile(Config.Dir.Plugins, "Windows/TvPlugin.dll"), "");
            GentleConfig(Connexion);
            // Setting is emptied as well, so an xmlTv value written by one test cannot be seen by
            // the next.
            Executer("DELETE FROM Channel");
            Executer("DELETE FROM Setting");
            // Each tuple is display name, isTv flag and sortOrder. France Inter is the radio row.
            // Sort orders 1, 2 and 3 give TF1 HD, France 2 and France 5, the order the tests
            // expect.
            foreach (var chaine in new[] { Tuple.Create("France 2", 1, 2), Tuple.Create("TF1 HD", 1, 1), Tuple.Create("France Inter", 0, 0), Tuple.Create("France 5", 1, 3) })
                Executer("INSERT INTO Channel (displayName, isTv, sortOrder) VALUES (@nom, @tv, @ordre)", "@nom", chaine.Item1, "@tv", chaine.Item2, "@ordre", chaine.Item3);
        }

        public void Dispose()
        {
            _installation.Dispose();
        }

        private static void GentleConfig(string sConnexion)
        {
            File.WriteAllText(Config.GetFile(Config.Dir.Config, "gentle.config"),
                "<Gentle.Framework><DefaultProvider name=\"MySQL\" connectionString=\"" + sConnexion + "\"/></Gentle.Framework>");
        }

        private static void Executer(string sSql, params object[] aParametres)
        {
            using (MySqlConnection connexion = new MySqlConnection(Connexion))
            {
                connexion.Open();
                MySqlCommand commande = new MySqlCommand(sSql, connexion);
                // Parameters arrive as flat pairs, with the name at each even index and its value
                // right after, so the array must hold an even count.
                for (int i = 0; i < aParametres.Length; i += 2)
                    commande.Parameters.AddWithValue((string)aParametres[i], aParametres[i + 1]);
                commande.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ShowPlugin_lit_le_reglage_xmlTv_du_serveur_tele_ou_signale_le_serveur_absent()
        {
            Executer("INSERT INTO Setting (tag, value) VALUES (@tag, @valeur)", "@tag", "xmlTv", "@valeur", "/srv/tvserver/xmltv");
            WebEPGfrSetup setup = null;
            // The callback keeps the last form that is a WebEPGfrSetup and ignores any other
            // dialog shown along the way.
            Modal(() => new WebEPGfr().ShowPlugin(), form => setup = form as WebEPGfrSetup ?? setup);
            Assert.Equal("/srv/tvserver/xmltv", Champ<Label>(setup, "Repertoire_XMLTV_MP").Text);

            // Port 1 makes the connection fail, so ShowPlugin should show only an error message;
            // every form's type name and text are collected for the checks below.
            GentleConfig("Server=127.0.0.1;Port=1;User ID=root;Database=tvserver");
            string sMessages = "";
            Modal(() => new WebEPGfr().ShowPlugin(), form => sMessages += form.GetType().Name + ":" + Texte(form));
            Assert.Contains("Problème avec le Serveur Télé", sMessages);
            Assert.DoesNotContain("WebEPGfrSetup", sMessages);
        }

        [Fact]
        public void Correspondance_de_chaines_propose_les_chaines_tele_du_serveur_dans_leur_ordre()
        {
            _installation.Configurer();
            ConfigurationManagerAppSettings(Config.GetFile(Config.Dir.Config, "gentle.config"));
            File.WriteAllText(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini"), "TF1;TF1 HD\n");
            // A Windows Forms synchronization context is installed so that work posted by the
            // background channel-loading thread can run here while Application.DoEvents pumps
            // messages.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            WebEPGfrSetup setup = new WebEPGfrSetup();
            setup.Show();
            TabControl onglets = Champ<TabControl>(setup, "tabControl1");
            // The Selecting handler is called directly with the mapping page at index 2, and then
            // SelectedIndex is set.
            Appeler(setup, "tabControl1_Selecting", onglets, new TabControlCancelEventArgs(Champ<TabPage>(setup, "tabMapping"), 2, false, TabControlAction.Selecting));
            onglets.SelectedIndex = 2;
            // The loop waits until tMajListeChaine is null, pumping messages meanwhile; it has no
            // timeout, so a thread that never clears the field hangs the test.
            while (Champ<System.Threading.Thread>(setup, "tMajListeChaine") != null)
                Application.DoEvents();

            ListView liste = Champ<ListView>(setup, "liste_chaines");
            // Only TF1 HD is mapped, by the ini line TF1;TF1 HD. France Inter is absent because it
            // is not a TV channel, and the others show the unmapped text.
            Assert.Equal(new[] { "TF1 HD|TF1", "France 2|rien pour l'instant", "France 5|rien pour l'instant" },
                liste.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text));
            System.Drawing.Rectangle ligne = liste.Items[1].Bounds;
            // A left click a few pixels inside the second row's bounds should make the
            // channel-choice combo box visible.
            Appeler(setup, "liste_chaines_MouseUp", liste, new MouseEventArgs(MouseButtons.Left, 1, ligne.X + 5, ligne.Y + 2, 0));
            Assert.True(Champ<ComboBox>(setup, "cbxListKazerChannel").Visible);
            setup.Close();
        }

        [Fact]
        public void Telecharger_avec_PostProcess_garde_les_chaines_tele_du_serveur()
        {
            _installation.Configurer(bPostProcess: true);
            File.WriteAllText(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini"), "TF1;TF1 HD\n");
            ConfigurationManagerAppSettings(Config.GetFile(Config.Dir.Config, "gentle.config"));
            WebEPGfr fenetre = Fenetre();
            Assert.Equal("Téléchargement terminé", Bouton(fenetre, 2));
            // ChannelsToKeep follows the server's sortOrder and leaves out the radio channel.
            Assert.Equal(new[] { "TF1 HD", "France 2", "France 5" }, Champ<XMLGrabber>(fenetre, "oIntegration").ChannelsToKeep.ToArray());

            XMLTVFile guide = new XMLTVFile();
            guide.Load(Path.Combine(_installation.Xmltv, "TVguide.xml"));
            // The saved guide is expected to hold just France 2 and TF1 HD, in that order.
            Assert.Equal(new[] { "France 2", "TF1 HD" }, guide.Channel_List().ToArray());
        }
    }
}
