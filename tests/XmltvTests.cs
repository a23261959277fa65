using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Toolbox;
using Xunit;

namespace WebEPGfr.Tests
{
    /// <summary>ZipProcessor, InfosSuivantSites.</summary>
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
            Assert.True(new ZipProcessor(sGuide).ZipFile(".zip", 5));
            File.Delete(sGuide);
            ZipProcessor decompression = new ZipProcessor(Path.Combine(_sDossier, "tnt.zip"));
            Assert.True(decompression.UnZipFile());
            Assert.Equal("<tv/>", File.ReadAllText(decompression.ToString()));

            string sPiege = Path.Combine(_sDossier, "piege.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(sPiege)))
            {
                zip.PutNextEntry(new ZipEntry("../dehors.xml"));
                zip.Write(new byte[] { 60, 116, 118, 47, 62 }, 0, 5);
            }
            Assert.False(new ZipProcessor(sPiege).UnZipFile());
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(_sDossier), "dehors.xml")));
        }

        [Fact]
        public void InfosSuivantSites_donne_le_grabber_le_fichier_de_correspondance_et_les_adresses()
        {
            Assert.Equal(InfosSuivantSites.Grabber.ZGuideTV, InfosSuivantSites.GetGrabberByName("zguidetv"));
            Assert.Equal(InfosSuivantSites.Grabber.Empty, InfosSuivantSites.GetGrabberByName("inconnu"));
            Assert.Equal("KazerIntegrator.ini", InfosSuivantSites.GetMappingFileName(InfosSuivantSites.Grabber.Kazer));
            Assert.Equal("", InfosSuivantSites.GetMappingFileName(InfosSuivantSites.Grabber.Empty));
            using (new Installation())
            {
                new XmlConfig().WriteXmlConfig("WebEPGfr", "Kazer", "Uri", "demo");
                InfosSuivantSites sites = new InfosSuivantSites();
                Assert.Equal("http://www.kazer.org/tvguide.xml?u=demo", sites.URL_de_download());
                Assert.Equal("http://xmltv.dtdns.net/download/tnt.zip", sites.URL_de_download(InfosSuivantSites.Grabber.ZGuideTV));
                Assert.Equal("kazer.xml", sites.skin_a_afficher());
            }
        }
    }
}
