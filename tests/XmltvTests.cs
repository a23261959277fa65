/*
 * Tests the zip helper, the XMLTV document class, grabber settings and downloads, and the per-site
 * information class. Each test instance works in a new temporary folder with a GUID name, which
 * Dispose deletes recursively. Guide writes a three-channel file through Installation.Guide and
 * loads it. Chaines flattens a document into its display names, then the channel attribute of each
 * programme, so one string comparison checks channels and programmes together. The XMLTVFile test
 * chains renames, merges, deletions and filters on one document, so each expected string depends
 * on every step before it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Toolbox;
using Xunit;

namespace WebEPGfr.Tests
{
    /// <summary>ZipProcessor, XMLTVFile, XMLGrabber, InfosSuivantSites.</summary>
    public class XmltvTests : IDisposable
    {
        private readonly string _sDossier = Path.Combine(Path.GetTempPath(), "webepgfr-" + Guid.NewGuid().ToString("N"));

        public XmltvTests()
        {
            Directory.CreateDirectory(_sDossier);
        }

        public void Dispose()
        {
            Directory.Delete(_sDossier, true);
        }

        [Fact]
        public void ZipProcessor_compresse_et_decompresse_a_cote_du_fichier_sauf_hors_du_dossier()
        {
            string sGuide = Path.Combine(_sDossier, "tnt.xml");
            File.WriteAllText(sGuide, "<tv/>");
            // The archive is written as tnt.zip next to the source. The source is deleted
            // afterwards, so reading the extracted file proves that extraction recreated it.
            Assert.True(new ZipProcessor(sGuide).ZipFile(".zip", 5));
            File.Delete(sGuide);
            ZipProcessor decompression = new ZipProcessor(Path.Combine(_sDossier, "tnt.zip"));
            Assert.True(decompression.UnZipFile());
            // ToString on the processor is used as the path of the extracted file.
            Assert.Equal("<tv/>", File.ReadAllText(decompression.ToString()));

            string sPiege = Path.Combine(_sDossier, "piege.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(sPiege)))
            {
                // An entry name starting with ../ would resolve to the parent of the temp folder;
                // UnZipFile must return false and must write nothing there.
                zip.PutNextEntry(new ZipEntry("../dehors.xml"));
                zip.Write(new byte[] { 60, 116, 118, 47, 62 }, 0, 5);
            }
            Assert.False(new ZipProcessor(sPiege).UnZipFile());
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(_sDossier), "dehors.xml")));
        }

        private XMLTVFile Guide()
        {
            string sChemin = Path.Combine(_sDossier, "guide.xml");
            Installation.Guide(sChemin, "TF1", "France 2", "Arte");
            XMLTVFile guide = new XMLTVFile();
            guide.Load(sChemin);
            return guide;
        }

        private static string Chaines(XMLTVFile guide)
        {
            return string.Join(",", guide.Channel_List().ToArray()) + " / "
                + string.Join(",", guide.SelectNodes("/tv/programme/@channel").Cast<System.Xml.XmlNode>().Select(n => n.Value));
        }

        [Fact]
        public void XMLTVFile_agit_sur_les_chaines_et_rend_moins_un_pour_une_chaine_inconnue()
        {
            XMLTVFile guide = Guide();
            // Lookup ignores case: the id FRANCE 2.ID and the display name arte both find their
            // channel.
            Assert.Equal("France 2", guide.Channel_Get(new XMLTVChannel { sId = "FRANCE 2.ID" }).sDisplayName);
            Assert.Equal("Arte.id", guide.Channel_Get(new XMLTVChannel { sDisplayName = "arte" }).sId);
            // Rename, Merge and Delete return 0 on success and -1 when a given id matches no
            // channel.
            Assert.Equal(0, guide.Channel_Rename("tf1.id", new XMLTVChannel { sDisplayName = "TF1 HD" }));
            Assert.Equal(-1, guide.Channel_Rename("inconnue", new XMLTVChannel { sDisplayName = "X" }));
            // Merging Arte into France 2 removes the Arte channel and moves its programmes, which
            // is why France 2.id then appears twice among the programmes.
            Assert.Equal(0, guide.Channel_Merge("ARTE.id", "France 2.id"));
            Assert.Equal("France 2,TF1 HD / TF1.id,France 2.id,France 2.id", Chaines(guide));
            Assert.Equal(-1, guide.Channel_Merge("inconnue", "TF1.id"));
            Assert.Equal(-1, guide.Channel_Merge("TF1.id", "inconnue"));
            Assert.Equal(0, guide.Channel_Delete("tf1.ID"));
            Assert.Equal("France 2 / France 2.id,France 2.id", Chaines(guide));
            Assert.Equal(-1, guide.Channel_Delete("inconnue"));
            // A channel object with no id or name set matches nothing and also yields -1.
            Assert.Equal(-1, guide.Channel_Delete(new XMLTVChannel()));

            guide = Guide();
            // Channels to keep may be named by display name (TF1) or by id (Arte.id).
            Assert.Equal(0, guide.Channel_KeepOnly(new ArrayList { "TF1", "Arte.id" }));
            Assert.Equal("Arte,TF1 / TF1.id,Arte.id", Chaines(guide));
            // Once only the wanted channels remain, repeating a filter returns -1;
            // Channel_KeepOnly2 behaves the same on its second call.
            Assert.Equal(-1, guide.Channel_KeepOnly(new ArrayList { "TF1", "Arte" }));
            Assert.Equal(0, guide.Channel_KeepOnly2(new ArrayList { "Arte" }));
            Assert.Equal(-1, guide.Channel_KeepOnly2(new ArrayList { "Arte" }));
            // Setting DocumentPath before Save writes a new file. The result is checked both
            // through the copy constructor and in the raw file text.
            guide.DocumentPath = Path.Combine(_sDossier, "garde.xml");
            guide.Save();
            Assert.Equal("Arte / Arte.id", Chaines(new XMLTVFile(guide)));
            Assert.Contains("Arte.id", File.ReadAllText(guide.DocumentPath));
        }

        [Fact]
        public void XMLGrabber_relit_ses_reglages_et_telecharge_a_l_adresse_de_l_utilisateur()
        {
            using (new Installation())
            {
                // Settings are saved and reread inside a temporary Installation, so they
                // round-trip through its configuration.
                XMLGrabber grabber = new XMLGrabber();
                grabber.Configuration.Repertoire_XMLTV_Mediaportal = _sDossier;
                grabber.Configuration.Repertoire_XMLTV_WebEPGfr = Path.Combine(_sDossier, "webepgfr");
                grabber.Configuration.Fichier_Guide_WebEPGfr = "guide.xml";
                grabber.Configuration.UserHash = "demo";
                grabber.SaveConfig();

                XMLGrabber relu = new XMLGrabber();
                relu.ReadConfig();
                Assert.Equal(grabber.Configuration.Repertoire_XMLTV_Mediaportal, relu.Configuration.Repertoire_XMLTV_Mediaportal);
                Assert.Equal(grabber.Configuration.Repertoire_XMLTV_WebEPGfr, relu.Configuration.Repertoire_XMLTV_WebEPGfr);
                Assert.Equal("guide.xml", relu.Configuration.Fichier_Guide_WebEPGfr);
                Assert.Equal("demo", relu.Configuration.UserHash);
                XMLGrabber kazer = new XMLGrabber();
                kazer.Configuration.Repertoire_XMLTV_WebEPGfr = _sDossier;
                kazer.Configuration.UserHash = "demo";
                // With only the user hash set, the default download into the existing temp folder
                // returns 0.
                Assert.Equal(0, kazer.DownloadXmlTvFile());
                // Le dossier de WebEPGfr n'existe pas : le téléchargement échoue.
                Assert.Equal(-1, relu.DownloadXmlTvFile(new Uri("http://www.kazer.org/tvguide.xml?u=demo")));
                // The default address carries the user hash demo that was saved above.
                Assert.Equal("http://www.kazer.org/tvguide.xml?u=demo", new InfosSuivantSites().URL_de_download());
            }
        }

        [Fact]
        public void InfosSuivantSites_donne_le_grabber_le_fichier_de_correspondance_et_les_adresses()
        {
            // Name lookup ignores case and returns Empty for an unknown name; Empty has no mapping
            // file and gives an empty string.
            Assert.Equal(InfosSuivantSites.Grabber.ZGuideTV, InfosSuivantSites.GetGrabberByName("zguidetv"));
            Assert.Equal(InfosSuivantSites.Grabber.Empty, InfosSuivantSites.GetGrabberByName("inconnu"));
            Assert.Equal("KazerIntegrator.ini", InfosSuivantSites.GetMappingFileName(InfosSuivantSites.Grabber.Kazer));
            Assert.Equal("", InfosSuivantSites.GetMappingFileName(InfosSuivantSites.Grabber.Empty));
            using (new Installation())
            {
                // The Kazer Uri setting supplies the user hash that goes into the default download
                // address.
                new XmlConfig().WriteXmlConfig("WebEPGfr", "Kazer", "Uri", "demo");
                InfosSuivantSites sites = new InfosSuivantSites();
                Assert.Equal("http://www.kazer.org/tvguide.xml?u=demo", sites.URL_de_download());
                Assert.Equal("http://xmltv.dtdns.net/download/tnt.zip", sites.URL_de_download(InfosSuivantSites.Grabber.ZGuideTV));
                Assert.Equal("kazer.xml", sites.skin_a_afficher());
            }
        }
    }
}
