using System;
using System.IO;
using System.Threading;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using Xunit;
using static WebEPGfr.Tests.Installation;

namespace WebEPGfr.Tests
{
    /// <summary>WebEPGfr_planification : le téléchargement planifié, avec WebEPGfr.xml écrit par le test.</summary>
    public class PlanificationTests : IDisposable
    {
        private static readonly string[] Jours = { "dimanche", "lundi", "mardi", "mercredi", "jeudi", "vendredi", "samedi" };
        private readonly Installation _installation = new Installation();

        public void Dispose()
        {
            _installation.Dispose();
        }

        private static void Planifier(int iHeure, int iMinute, params DayOfWeek[] aJours)
        {
            XmlConfig XmlConfig = new XmlConfig();
            foreach (DayOfWeek jour in aJours)
                XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", Jours[(int)jour], true);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "heure", iHeure);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "minute", iMinute);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "planification", true);
        }

        private static string DernierLancement()
        {
            using (Settings reader = new Settings(Config.GetFile(Config.Dir.Config, "WebEPGfr.xml")))
                return reader.GetValueAsString("WebEPGfr", "lastrun", null);
        }

        [Fact]
        public void Start_telecharge_le_jour_coche_a_partir_de_l_heure_choisie_et_Stop_arrete_le_thread()
        {
            _installation.Configurer();
            File.WriteAllText(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini"), "TF1;TF1 HD\n");
            Planifier(0, 0, DateTime.Now.DayOfWeek);
            var planification = new WebEPGfr_planification.WebEPGfr_planification();
            planification.Start();
            for (int i = 0; i < 600 && DernierLancement() == null; i++)
                Thread.Sleep(100);

            Assert.NotNull(DernierLancement());
            Assert.Contains("TF1 HD", File.ReadAllText(Path.Combine(_installation.Xmltv, "TVguide.xml")));
            Assert.False(planification.DisallowShutdown());
            planification.Stop();
            Assert.True(Champ<Thread>(planification, "_thread").Join(3000));
        }
    }
}
