/*
 * Tests the scheduling plugin by writing its settings straight into WebEPGfr.xml, then mostly
 * building a new WebEPGfr_planification so they are read again. ShouldRunSchedule is private and
 * called through reflection, while GetNextEvent and Start are called directly. Expected dates are
 * computed from today, so each check holds whatever day the test runs.
 */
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
        /// <summary>
        /// Indexed by DayOfWeek, Sunday being 0, so Jours[(int)day] is the setting key for that
        /// day.
        /// </summary>
        private static readonly string[] Jours = { "dimanche", "lundi", "mardi", "mercredi", "jeudi", "vendredi", "samedi" };
        private readonly Installation _installation = new Installation();

        public void Dispose()
        {
            _installation.Dispose();
        }

        /// <summary>
        /// All seven day flags are written each time, clearing those not passed, so a later call
        /// fully replaces the earlier schedule.
        /// </summary>
        private static void Planifier(int iHeure, int iMinute, params DayOfWeek[] aJours)
        {
            XmlConfig XmlConfig = new XmlConfig();
            for (int i = 0; i < 7; i++)
                XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", Jours[i], Array.IndexOf(aJours, (DayOfWeek)i) >= 0);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "heure", iHeure);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "minute", iMinute);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "planification", true);
        }

        private static string DernierLancement()
        {
            using (Settings reader = new Settings(Config.GetFile(Config.Dir.Config, "WebEPGfr.xml")))
                return reader.GetValueAsString("WebEPGfr", "lastrun", null);
        }

        private static void DernierLancement(DateTime date)
        {
            // Stored as yyyy-MM-dd, so only the date counts.
            new XmlConfig().WriteXmlConfig("WebEPGfr", "WebEPGfr", "lastrun", date.ToString("yyyy-MM-dd"));
        }

        private static bool Du(WebEPGfr_planification.WebEPGfr_planification planification)
        {
            return (bool)Appeler(planification, "ShouldRunSchedule");
        }

        [Fact]
        public void Le_planning_suit_les_jours_coches_l_heure_et_la_date_du_dernier_lancement()
        {
            // With no day ticked, the schedule is never due and the next event is a year away.
            Planifier(0, 0);
            var planification = new WebEPGfr_planification.WebEPGfr_planification();
            Assert.False(Du(planification));
            Assert.Equal(DateTime.Today.AddYears(1), planification.GetNextEvent(DateTime.Now));

            // Jour non coché : réveil au prochain jour coché, pas aujourd'hui.
            Planifier(6, 30, DateTime.Now.AddDays(1).DayOfWeek);
            planification = new WebEPGfr_planification.WebEPGfr_planification();
            Assert.False(Du(planification));
            Assert.Equal(DateTime.Today.AddDays(1).Add(new TimeSpan(6, 30, 0)), planification.GetNextEvent(DateTime.Now));

            // Le même jour du mois précédent n'est pas aujourd'hui.
            Planifier(0, 0, DateTime.Now.DayOfWeek);
            // The last run was a month ago on the same day of the month, so today is due again.
            DernierLancement(DateTime.Today.AddMonths(-1));
            planification = new WebEPGfr_planification.WebEPGfr_planification();
            Assert.True(Du(planification));
            Assert.Equal(DateTime.Today, planification.GetNextEvent(DateTime.Now));

            // The same instance is reused and still sees the new lastrun; after a run today, the
            // next event is the same weekday a week later.
            DernierLancement(DateTime.Today);
            Assert.False(Du(planification));
            Assert.Equal(DateTime.Today.AddDays(7), planification.GetNextEvent(DateTime.Now));

            // Skipped during the last minute of the day, since before 23:59 the schedule must
            // report that it is not yet time.
            if (DateTime.Now.TimeOfDay < new TimeSpan(23, 59, 0))
            {
                Planifier(23, 59, DateTime.Now.DayOfWeek);
                DernierLancement(DateTime.Today.AddDays(-1));
                Assert.False(Du(new WebEPGfr_planification.WebEPGfr_planification()));
            }
        }

        [Fact]
        public void Start_telecharge_le_jour_coche_a_partir_de_l_heure_choisie_et_Stop_arrete_le_thread()
        {
            _installation.Configurer();
            File.WriteAllText(Path.Combine(_installation.Xmltv, "KazerIntegrator.ini"), "TF1;TF1 HD\n");
            Planifier(0, 0, DateTime.Now.DayOfWeek);
            var planification = new WebEPGfr_planification.WebEPGfr_planification();
            planification.Start();
            // Waits up to 600 × 100 ms, about a minute, for the background run to write lastrun.
            for (int i = 0; i < 600 && DernierLancement() == null; i++)
                Thread.Sleep(100);

            Assert.NotNull(DernierLancement());
            Assert.Contains("TF1 HD", File.ReadAllText(Path.Combine(_installation.Xmltv, "TVguide.xml")));
            // Once the download is done, nothing holds off shutdown.
            Assert.False(planification.DisallowShutdown());
            Assert.Equal(DateTime.Today.AddDays(7), planification.GetNextEvent(DateTime.Now));
            planification.Stop();
            // Stop must let the worker thread end; Join returns false if it is still running after
            // 3 seconds.
            Assert.True(Champ<Thread>(planification, "_thread").Join(3000));
        }
    }
}
