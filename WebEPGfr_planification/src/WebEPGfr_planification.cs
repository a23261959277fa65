/*
 * Runs a scheduled EPG download inside the MediaPortal process. Settings read at construction
 * choose the weekdays and the hour:minute. A low-priority background thread checks once a minute
 * and, when the time is due, runs zone setup, cache transport and update on a new
 * WebEPGfr.WebEPGfr object, then writes today's date as "lastrun". That date in WebEPGfr.xml is
 * the shared state that stops a second run on the same day and shapes the wake time from
 * GetNextEvent, while DisallowShutdown holds off shutdown during a download.
 */
using System;
using System.Threading;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Services;
using MediaPortal.Profile;

namespace WebEPGfr_planification
{
    [PluginIcons("WebEPGfr_planification.WebEPGfr_planification.png", "WebEPGfr_planification.WebEPGfr_planificationDisabled.png")]
    public class WebEPGfr_planification : IPlugin, IWakeable, ISetupForm
    {
        /// <summary>
        /// True only while one download run is in progress; written by the worker thread and read
        /// by DisallowShutdown from another thread.
        /// </summary>
        private bool _downloaderRunning;
        /// <summary>
        /// Loop flag set by Start and cleared by Stop; the run loop and the one-minute wait both
        /// check it, so an idle thread ends within about a second, but a download already running
        /// finishes first.
        /// </summary>
        private bool _run;
        /// <summary>
        /// One flag per weekday, read once in the constructor; ShouldRun maps each DayOfWeek value
        /// to one of them.
        /// </summary>
        private bool _lundi;
        private bool _mardi;
        private bool _mercredi;
        private bool _jeudi;
        private bool _vendredi;
        private bool _samedi;
        private bool _dimanche;
        /// <summary>
        /// Scheduled time of day, read once; ShouldRunSchedule compares it with the clock and
        /// GetNextEvent builds a DateTime from it.
        /// </summary>
        private int _heure;
        private int _minute;
        private bool _planification;
        private Thread _thread = null;
        private ILog _epgLog = null;

        /// <summary>
        /// The schedule is read only here, so later edits to WebEPGfr.xml take effect only with a
        /// new instance; missing keys give every day off and a time of 00:00.
        /// </summary>
        public WebEPGfr_planification()
        {
            _epgLog = GlobalServiceProvider.Instance.Get<ILog>();
            using (Settings reader = new Settings(Config.GetFile(Config.Dir.Config, "WebEPGfr.xml")))
            {
                _lundi      = reader.GetValueAsBool("WebEPGfr", "lundi", false);
                _mardi      = reader.GetValueAsBool("WebEPGfr", "mardi", false);
                _mercredi   = reader.GetValueAsBool("WebEPGfr", "mercredi", false);
                _jeudi      = reader.GetValueAsBool("WebEPGfr", "jeudi", false);
                _vendredi   = reader.GetValueAsBool("WebEPGfr", "vendredi", false);
                _samedi     = reader.GetValueAsBool("WebEPGfr", "samedi", false);
                _dimanche   = reader.GetValueAsBool("WebEPGfr", "dimanche", false);
                _heure      = reader.GetValueAsInt("WebEPGfr", "heure" , 0);
                _minute     = reader.GetValueAsInt("WebEPGfr", "minute", 0);
                _planification = reader.GetValueAsBool("WebEPGfr", "planification", false);
            }

            // Copies the planification flag into MediaPortal.xml's plugin lists, so the plugin's
            // enabled state follows the setting in WebEPGfr.xml.
            using (Settings writer = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
            {
                writer.SetValueAsBool(@"plugins", @"WebEPGfr planification", _planification);
                writer.SetValueAsBool(@"pluginsdlls", @"WebEPGfr_planification.dll", _planification);
            }
            Log.Info("WebEPGfr: planification: {0} à {1}:{2}", _planification, _heure, _minute);
            Log.Info("WebEPGfr: lancement le : lundi:{0}, mardi:{1}, mercredi:{2}, jeudi:{3}, vendredi:{4}, samedi:{5}, dimanche:{6}"
                   , _lundi, _mardi, _mercredi, _jeudi, _vendredi, _samedi, _dimanche);
        }
    
        /// <summary>
        /// A background thread does not keep the process alive at exit; the lowest priority keeps
        /// the polling out of the way of playback.
        /// </summary>
        public void Start()
        {
            _run = true;
            _thread = new Thread(new ThreadStart(Run));
            _thread.IsBackground = true;
            _thread.Name = "WebEPGfr_planification thread";
            _thread.Priority = ThreadPriority.Lowest;
            _thread.Start();
            Log.Info("WebEPGfr_planification : démarré");
        }

        public void Stop()
        {
            _run = false;
            Log.Info("WebEPGfr_planification : arrété");
        }

        private void Run()
        {
            Log.Debug("WebEPGfr_planification.Run: thread démarré");
            // Each pass either runs a download or waits a minute; after a download the loop comes
            // straight back, finds HasRunToday true and waits.
            while (_run)
            {                           
                if (ShouldRunSchedule())
                {
                    _downloaderRunning = true;
                    Log.Info("WebEPGfr_planification.Run: c'est l'heure : {0}", DateTime.Now.ToString());
                    WebEPGfr.WebEPGfr WebEPGfr = new WebEPGfr.WebEPGfr();

                    // Zone setup and cache transport share one try, so a failure in zone setup
                    // skips the transport, but the update step below still runs.
                    try
                    {
                        Log.Info("WebEPGfr_planification.Run: lancement de l'initialisation des zones de WebEPGfr");
                        WebEPGfr.Initialise_zones_WebEPGfr();
                        Log.Info("WebEPGfr_planification.Run: initialisation des zones de WebEPGfr terminé");
                        Log.Info("WebEPGfr_planification.Run: lancement de TransportCacheFolderUnthreaded");
                        WebEPGfr.TransportCacheFolderUnthreaded();
                        Log.Info("WebEPGfr_planification.Run: TransportCacheFolderUnthreaded terminé");
                    }
                    catch (Exception ex)
                    {
                        Log.Error("WebEPGfr_planification.Run: download WebEPGfr exception:{0} {1}", ex.Message, ex.StackTrace);
                        _epgLog.Error(LogType.WebEPG, "WebEPGfr download: erreur fatale");
                        _epgLog.Error(LogType.WebEPG, "WebEPGfr download: {0}", ex.Message);
                    }
                    Log.Info("WebEPGfr_planification.Run: lancement de la mise à jour de WebEPGfr");
                    try
                    {
                        WebEPGfr.MiseAjour();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("WebEPGfr_planification.Run: mise à jour WebEPGfr exception:{0} {1}", ex.Message, ex.StackTrace);
                    }
                    Log.Info("WebEPGfr_planification.Run: mise à jour terminée");

                    _epgLog.Info(LogType.WebEPG, "WebEPGfr_planification: terminé");

                    // Reached whether or not the steps above failed, so a failed run is not
                    // retried that day.
                    using (Settings writer = new Settings(Config.GetFile(Config.Dir.Config, @"WebEPGfr.xml")))
                    {
                        // Stores the date; HasRunToday compares it with today's.
                        writer.SetValue("WebEPGfr", "lastrun", DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                    Log.Info("WebEPGfr_planification.Run: store lastrun terminé : {0}", DateTime.Now.ToString());
                    _downloaderRunning = false;
                }
                else
                {
                    attendre_une_minute();
                }
            }
            Log.Debug("WebEPGfr_planification.Run: thread arrété");
        }

        /// <summary>
        /// Sleeps in one-second steps for up to sixty seconds, returning early as soon as _run
        /// turns false.
        /// </summary>
        private void attendre_une_minute()
        {
            int TimeWait = 60 * 1000;
            while (_run == true && TimeWait > 0)
            {
                Thread.Sleep(1 * 1000);
                TimeWait = TimeWait - (1 * 1000);
            }
        }
        /// <summary>
        /// Due when today is a ticked day, no run is stored for today, and the clock is at or past
        /// hour:minute. With 20:30 set, 20:29 gives false, while 20:30 and 23:10 give true; once
        /// lastrun holds today's date it stays false until midnight.
        /// </summary>
        private Boolean ShouldRunSchedule()
        {
            if (HasRunToday()) return false;

            if (!ShouldRun(DateTime.Now.DayOfWeek)) return false;

            if (DateTime.Now.Hour > _heure ||
                (DateTime.Now.Hour == _heure && DateTime.Now.Minute >= _minute))
            {
                Log.Info("WebEPGfr_planification.ShouldRunSchedule: schedule {0}:{1} is due: {2}:{3}", _heure, _minute
                    , DateTime.Now.Hour, DateTime.Now.Minute);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the file on each call; a missing key yields an empty string, which never equals a
        /// formatted date, so the result is false.
        /// </summary>
        private Boolean HasRunToday()
        {
            string day;
            using (Settings reader = new Settings(Config.GetFile(Config.Dir.Config, "WebEPGfr.xml")))
            {
                day = reader.GetValueAsString("WebEPGfr", "lastrun", "");
            }

            if (day == DateTime.Now.ToString("yyyy-MM-dd"))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns true only when the flag for that weekday is set; DayOfWeek has seven named
        /// values, all handled by the cases.
        /// </summary>
        private Boolean ShouldRun(DayOfWeek dow)
        {
            switch  (dow)
            {
            case DayOfWeek.Monday :
                if (_lundi == false) return false;
                break;
            case DayOfWeek.Tuesday :
                if (_mardi == false) return false;
                break;
            case DayOfWeek.Wednesday :
                if (_mercredi == false) return false;
                break;
            case DayOfWeek.Thursday :
                if (_jeudi == false) return false;
                break;
            case DayOfWeek.Friday :
                if (_vendredi == false) return false;
                break;
            case DayOfWeek.Saturday :
                if (_samedi == false) return false;
                break;
            case DayOfWeek.Sunday :
                if (_dimanche == false) return false;
                break;
            default :
                return false;
            }

            return true;
        }
        /// <summary>
        /// Wake time for the IWakeable interface, worked out from DateTime.Now and the stored
        /// schedule.
        /// </summary>
        public DateTime GetNextEvent(DateTime time)
        {
            // Starts from today at hour:minute, even when that time has already passed.
            DateTime nextTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _heure, _minute, 0);

            // On a ticked day not yet run, today's chosen time is returned as is.
            if (HasRunToday() || !ShouldRun(DateTime.Now.DayOfWeek))
            {
                // Tries one to seven days ahead; seven lands on the same weekday next week. With
                // Monday done and only Monday and Thursday ticked, Tuesday and Wednesday fail and
                // i=3 gives Thursday at hour:minute.
                for (int i = 0 ; ++i < 8 ; )
                {
                   if (ShouldRun(nextTime.AddDays(i).DayOfWeek))
                   {
                       nextTime = nextTime.AddDays(i);
                       break;
                   }
                }

                // Reached when no day is ticked (nextTime is still today); the wake time is then
                // moved a year on.
                if (DateTime.Now.Date == nextTime.Date)
                {
                    /*
                     * Pas normal !
                     */
                    Log.Error("WebEPGfr_planification.GetNextEvent: pas de jour suivant valide trouvé !");
                    nextTime = nextTime.AddYears(1);
                }
            }

            return nextTime;
        }

        /// <summary>
        /// Lets the system shut down except while a download run is in progress.
        /// </summary>
        public bool DisallowShutdown()
        {
            return _downloaderRunning;
        }

        public string PluginName()
        {
            return "WebEPGfr planification";
        }

        public string Author()
        { 
            return "pdurand";
        }

        public bool CanEnable()
        {
            return false;
        }

        public bool DefaultEnabled()
        {
            // Enabled by default exactly when planification is set, the same value the constructor
            // writes to MediaPortal.xml.
            return _planification;
        }

        public string Description()
        {
            return "Lance le téléchargement du Guide télé disponible sur un site d'EPG français";
        }

        /// <summary>
        /// No home-screen button: all outputs are empty and the result is false.
        /// </summary>
        public bool GetHome(out string buttonText, out string buttonImage, out string imageFocus, out string pictureImage)
        {
            buttonText = string.Empty;
            buttonImage = string.Empty;
            imageFocus = string.Empty;
            pictureImage = string.Empty;
            return false;
        }

        /// <summary>
        /// -1 means the plugin has no window of its own.
        /// </summary>
        public int GetWindowId()
        {
            return -1;
        }

        public bool HasSetup()
        {
            return false;
        }

        public void ShowPlugin()
        {
        }
    }
}
