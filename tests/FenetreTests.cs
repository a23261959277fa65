/*
 * Exercises the MediaPortal window by opening it as MediaPortal would through
 * Installation.Fenetre, clicking numbered buttons with Bouton and reading the labels of numbered
 * controls. Every test starts from a fresh temporary installation. Settings, mapping files and
 * guides are written before the window opens because it reads them when the page loads. Most
 * checks compare the status text that Bouton returns or the label and visibility of one control.
 */
using System;
using System.IO;
using System.Linq;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using Xunit;
using static WebEPGfr.Tests.Installation;

namespace WebEPGfr.Tests
{
    /// <summary>L'écran 10124 : ouverture, Télécharger (2), Mise à jour (3), Restaurer (9).</summary>
    public class FenetreTests : IDisposable
    {
        /// <summary>
        /// A fresh temporary MediaPortal folder for each test, deleted in Dispose.
        /// </summary>
        private readonly Installation _installation = new Installation();
        private readonly string _sGuideMP;

        public FenetreTests()
        {
            // MediaPortal's own guide in the temporary xmltv folder: the file that downloads
            // replace, that backups copy to .bak and that restore overwrites.
            _sGuideMP = Path.Combine(_installation.Xmltv, "TVguide.xml");
        }

        public void Dispose()
        {
            _installation.Dispose();
        }

        /// <summary>
        /// Writes the Kazer mapping file in the xmltv folder, one "mapped;MediaPortal" pair per
        /// line.
        /// </summary>
        private void Correspondance(string sContenu)
        {
            File.WriteAllText(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini"), sContenu);
        }

        [Fact]
        public void Ouverture_verifie_la_configuration_puis_affiche_les_dates_des_guides()
        {
            // With nothing configured, opening the window shows the OK dialog, whose third line
            // names the problem.
            Fenetre();
            Assert.Equal("Vous n'avez pas configuré WebEPGfr", Dialogue().Lines[2]);

            // Configured but with no mapping file, the dialog sends the user to the mapping tab to
            // save.
            _installation.Configurer(bBackup: true);
            Fenetre();
            Assert.Equal(new[] { "Erreur de configuration", "Allez dans l'onglet 'Correspondance de", "chaînes' du site Kazer", "et cliquez sur Sauver." },
                new[] { Dialogue().Heading }.Concat(Dialogue().Lines.Skip(1)));
            // An empty mapping file gets a different fourth line from a missing one: it asks for
            // the mappings to be defined.
            Correspondance("");
            Fenetre();
            Assert.Equal("et définissez les correspondances.", Dialogue().Lines[3]);

            // With a mapping and a guide the window opens normally and becomes the active window.
            Correspondance("TF1;TF1 HD\n");
            Guide(_sGuideMP, "TF1 HD");
            WebEPGfr fenetre = Fenetre();
            Assert.Equal(fenetre.GetID, GUIWindowManager.ActiveWindow);
            Assert.Equal("WebEPGfr - Kazer", fenetre.GetControl(1).Label);
            // The label shows the guide's last write time in the "dd MMMM yyyy à HH:mm:ss" form,
            // in the current culture.
            Assert.Equal(File.GetLastWriteTime(_sGuideMP).ToString("dd MMMM yyyy à HH:mm:ss"), fenetre.GetControl(6).Label);
            Assert.Equal("Sauvegarde inexistante", fenetre.GetControl(12).Label);
            // Sauvegarde sans copie du guide : les zones de sauvegarde prennent la place des zones de copie.
            Assert.False(fenetre.GetControl(3).IsVisible);
            Assert.True(fenetre.GetControl(9).IsVisible);
            Assert.Equal(fenetre.GetControl(3).YPosition, fenetre.GetControl(9).YPosition);
            Assert.Equal(fenetre.GetControl(5).YPosition, fenetre.GetControl(10).YPosition);

            // ZGuideTV with its own WebEPGfr folder: the mapping file is read from that folder,
            // the copy zones come back, restore is hidden, and control 7 reports that no guide
            // exists there.
            _installation.Configurer("ZGuideTV", Path.Combine(_installation.Dossier, "webepgfr"));
            File.WriteAllText(Path.Combine(_installation.Dossier, "webepgfr", "ZGuideTVIntegrator.ini"), "TF1;TF1 HD\n");
            fenetre = Fenetre();
            Assert.Equal("WebEPGfr - ZguideTV", fenetre.GetControl(1).Label);
            Assert.True(fenetre.GetControl(3).IsVisible);
            Assert.Equal("Guide télé inexistant", fenetre.GetControl(7).Label);
            Assert.False(fenetre.GetControl(9).IsVisible);
        }

        [Fact]
        public void Telecharger_sauvegarde_garde_les_chaines_de_MediaPortal_et_applique_la_correspondance()
        {
            // Backup and PostProcess are both on, so the old guide must survive as .bak and only
            // channels present in MediaPortal's guide are kept.
            _installation.Configurer(bBackup: true, bPostProcess: true);
            Correspondance("TF1;TF1 HD\nFrance 2;France 2\n");
            Guide(_sGuideMP, "TF1 HD", "France 2");
            string sAncienGuide = File.ReadAllText(_sGuideMP);
            WebEPGfr fenetre = Fenetre();

            // After the download, the grabber held in oIntegration carries the user name from
            // WebEPGfr.xml as its hash.
            Assert.Equal("Téléchargement terminé", Bouton(fenetre, 2));
            Assert.Equal("demo", Champ<XMLGrabber>(fenetre, "oIntegration").Configuration.UserHash);
            Assert.Equal(sAncienGuide, File.ReadAllText(_sGuideMP + ".bak"));
            XMLTVFile guide = new XMLTVFile();
            guide.Load(_sGuideMP);
            Assert.Equal(new[] { "France 2", "TF1 HD" }, guide.Channel_List().ToArray());
            Assert.Equal(6, guide.GetElementsByTagName("programme").Count);
            // Downloading also stores a logo for TF1 under thumbs/tv/logos.
            Assert.True(File.Exists(Path.Combine(Config.GetFolder(Config.Dir.Thumbs), "tv/logos/tf1.png")));

            // No file is served for "inconnu", so the download fails and the button reports it.
            new XmlConfig().WriteXmlConfig("WebEPGfr", "Kazer", "Uri", "inconnu");
            Assert.Equal("le Téléchargement a échoué", Bouton(Fenetre(), 2));
            // Served text that is not a guide makes the download end with "Fichier non Conforme".
            Servir("www.kazer.org/tvguide.xml?u=pasxml", "ceci n'est pas un guide");
            new XmlConfig().WriteXmlConfig("WebEPGfr", "Kazer", "Uri", "pasxml");
            Assert.Equal("Fichier non Conforme", Bouton(Fenetre(), 2));

            // Seul le nom entier est remplacé : TF1 Séries Films reste tel quel.
            Guide(Path.Combine(Sites, "www.kazer.org", "tvguide.xml?u=series"), "TF1", "TF1 Séries Films");
            // The MediaPortal guide lists both names, so PostProcess keeps both channels, and only
            // the exact name TF1 is mapped to TF1 HD.
            Guide(_sGuideMP, "TF1 HD", "TF1 Séries Films");
            new XmlConfig().WriteXmlConfig("WebEPGfr", "Kazer", "Uri", "series");
            Assert.Equal("Téléchargement terminé", Bouton(Fenetre(), 2));
            guide.Load(_sGuideMP);
            Assert.Equal(new[] { "TF1 HD", "TF1 Séries Films" }, guide.Channel_List().ToArray());
        }

        [Fact]
        public void Telecharger_un_guide_zip_sans_PostProcess_garde_toutes_les_chaines()
        {
            // Without PostProcess every channel of the downloaded archive's guide is kept, and the
            // mapping only renames France 3 to France 3 HD.
            _installation.Configurer("ZGuideTV");
            File.WriteAllText(Path.Combine(_installation.Xmltv, "ZGuideTVIntegrator.ini"), "France 3;France 3 HD\n");
            Assert.Equal("Téléchargement terminé", Bouton(Fenetre(), 2));
            XMLTVFile guide = new XMLTVFile();
            guide.Load(_sGuideMP);
            Assert.Equal(new[] { "France 2", "France 3 HD", "TF1" }, guide.Channel_List().ToArray());

            // Le guide de WebEPGfr peut porter le nom du fichier de l'archive.
            new XmlConfig().WriteXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de WebEPGfr", "tnt.xml");
            // The guide file name setting is changed to "tnt.xml", and the download must write a
            // file under that name.
            Assert.Equal("Téléchargement terminé", Bouton(Fenetre(), 2));
            Assert.True(File.Exists(Path.Combine(_installation.Xmltv, "tnt.xml")));
        }

        [Fact]
        public void Mise_a_jour_copie_le_guide_de_WebEPGfr_s_il_est_plus_recent()
        {
            // A separate WebEPGfr folder, so that Mise à jour has a second guide to copy from.
            string sDossierWebEPGfr = Path.Combine(_installation.Dossier, "webepgfr");
            _installation.Configurer(sDossierWebEPGfr: sDossierWebEPGfr, bBackup: true);
            Guide(_sGuideMP, "Ancienne");
            // Backdated by a day so that the WebEPGfr guide written next is the newer one.
            File.SetLastWriteTime(_sGuideMP, DateTime.Now.AddDays(-1));
            Guide(Path.Combine(sDossierWebEPGfr, "TVguide.xml"), "Nouvelle");
            WebEPGfr fenetre = Fenetre();

            Assert.Equal("Mise à jour terminée", Bouton(fenetre, 3));
            Assert.Contains("Nouvelle", File.ReadAllText(_sGuideMP));
            Assert.Contains("Ancienne", File.ReadAllText(_sGuideMP + ".bak"));
            // A second click finds MediaPortal's guide already current and copies nothing.
            Assert.Equal("Guide Télé de MediaPortal déjà à jour", Bouton(fenetre, 3));
        }

        [Fact]
        public void Restaurer_remet_la_sauvegarde_du_guide()
        {
            _installation.Configurer(bBackup: true);
            Guide(_sGuideMP, "Actuelle");
            WebEPGfr fenetre = Fenetre();
            // No .bak exists yet, so restoring is refused with a message.
            Assert.Equal("La sauvegarde du Guide Télé n'existe pas", Bouton(fenetre, 9));

            Guide(_sGuideMP + ".bak", "Sauvegardee");
            // Once a .bak exists, restore copies it back over MediaPortal's guide.
            Assert.Equal("Restauration du Guide Télé terminée", Bouton(fenetre, 9));
            Assert.Contains("Sauvegardee", File.ReadAllText(_sGuideMP));
        }
    }
}
