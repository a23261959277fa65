/*
 * Runs a MediaPortal plugin window and setup entry that downloads an XMLTV guide for the
 * configured grabber, maps its channels, and keeps MediaPortal's TVguide.xml current, optionally
 * with a restorable .bak copy. Init and OnPageLoad read the settings into oIntegration and the
 * path fields. OnClicked then starts a download or an update on a single background thread held in
 * tTransport; any new request is refused while that field is non-null. The worker reports progress
 * only through _sInfoEtatEnCours, which Process copies to the message label. At the end, the
 * worker calls mCTransport, which clears tTransport.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;

namespace WebEPGfr
{
    [PluginIcons("WebEPGfr.WebEPGfr.png", "WebEPGfr.WebEPGfrDisabled.png")]
    public partial class WebEPGfr : GUIWindow, ISetupForm
    {
        /// <summary>
        /// Bound to CloseThreadedTransport. The worker invokes it as its last step.
        /// </summary>
        private delegate void CloseTransportDelegate();

        /// <summary>
        /// These values mirror the SkinControl ids below. They are passed to
        /// GUIControl.SetControlLabel to address labels by id.
        /// </summary>
        private enum ctrl
        {
            date_MP = 6,
            message_info = 8,
            lib_date_WebEPGfr = 5,
            var_date_WebEPGfr = 7,
            lib_date_save = 10,
            lib_guide_save = 11,
            var_date_save = 12,
            var_guide_save = 13,
        }

        private XMLGrabber oIntegration;
        private InfosSuivantSites.Grabber _GrabberMethod;
        private Thread tTransport;
        private CloseTransportDelegate mCTransport;
        /// <summary>
        /// True when the plugin's guide path differs from MediaPortal's guide path, so an update
        /// step must copy the file across. Set in Initialise_zones_WebEPGfr.
        /// </summary>
        private bool _copie_tvguide;
        private bool _backup;
        /// <summary>
        /// Out target of Backup_TVGuide, shared by the download path and the update path.
        /// </summary>
        private bool _backup_ok;
        private bool _bPostProcess;

        private InfosSuivantSites InfosSuivantSites = new InfosSuivantSites();
        private XmlConfig XmlConfig = new XmlConfig();
        /// <summary>
        /// Written by the worker thread and read by Process. _sInfoEtatBackup holds the last value
        /// pushed to the label.
        /// </summary>
        private string _sInfoEtatEnCours = "";
        private string _sInfoEtatBackup = "";
        /// <summary>
        /// A single space is written to blank the message label.
        /// </summary>
        private string _Blanc = " ";
        private string _Chemin_guide_MP = "";
        private string _Chemin_guide_MP_bak = "";
        private string _Chemin_guide_WebEPGfr = "";
        /// <summary>
        /// Evaluated once per instance. The presence of TvPlugin.dll selects the TV-server
        /// branches: the database check in setup and the database channel list in post-processing.
        /// </summary>
        private bool _TVServer = File.Exists(Config.GetFolder(Config.Dir.Plugins) + "\\Windows\\TvPlugin.dll");

        [SkinControl(2)]
        protected GUIButtonControl BoutonDownload;
        [SkinControl(3)]
        protected GUIButtonControl BoutonMaj;
        [SkinControl(9)]
        protected GUIButtonControl BoutonRestore;
        [SkinControl(6)]
        protected GUILabelControl date_mp;
        [SkinControl(5)]
        protected GUILabelControl lib_date_WebEPGfr;
        [SkinControl(7)]
        protected GUILabelControl var_date_WebEPGfr;
        [SkinControl(8)]
        protected GUILabelControl message_info;
        [SkinControl(10)]
        protected GUILabelControl lib_date_save;
        [SkinControl(11)]
        protected GUILabelControl lib_guide_save;
        [SkinControl(12)]
        protected GUILabelControl var_date_save;
        [SkinControl(13)]
        protected GUILabelControl var_guide_save;

        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public WebEPGfr()
        {
        }

        #region ISetupForm

        public string PluginName()
        {
            return "WebEPGfr";
        }

        public string Description()
        {
            return "Permet de récupérer un guide télé à partir d'un site d'EPG français";
        }

        public string Author()
        {
            return "cyberen, meldario, -ralverix- (graphisme)";
        }

        /// <summary>
        /// Setup opens only after the Internet check passes and, when a TV server is installed, its
        /// database check passes too. On failure, the reason has already been shown in a message
        /// box.
        /// </summary>
        public void ShowPlugin()
        {
            if (!Connexion_Internet_active())
                return;

            bool tvServerOk;
            if (_TVServer)
            {
                Verif_Config_TVServer(out tvServerOk);
                if (!tvServerOk)
                    return;
            }
            Form setup = new WebEPGfrSetup();
            setup.ShowDialog();
        }

        public bool CanEnable()
        {
            return true;
        }

        public int GetWindowId()
        {
            // Same id as GetID, which ties the home button to this window.
            return 10124;
        }

        public bool DefaultEnabled()
        {
            return false;
        }

        public bool HasSetup()
        {
            return true;
        }

        public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
        {
            strButtonText = PluginName();
            strButtonImage = string.Empty;
            strButtonImageFocus = string.Empty;
            strPictureImage = string.Format("hover_{0}.png", "WebEPGfr");
            return true;
        }

        #endregion

        /// <summary>
        /// Builds a new XMLGrabber from the settings and derives the guide paths. Each default
        /// argument is the value XMLGrabber already holds, so a missing setting keeps that default.
        /// </summary>
        public void Initialise_zones_WebEPGfr()
        {
            oIntegration = new XMLGrabber();
            string fichierGuideMP = "TVguide.xml";
            oIntegration.Configuration.UserHash = XmlConfig.ReadXmlConfig(PluginName(), "Kazer", "Uri", "");
            // DownloadUri comes from the InfosSuivantSites instance, which read its own active
            // grabber when this window was constructed. It does not come from _GrabberMethod,
            // which is read below.
            oIntegration.Configuration.DownloadUri = new Uri(InfosSuivantSites.URL_de_download());
            oIntegration.Configuration.Fichier_Guide_Mediaportal = fichierGuideMP;
            oIntegration.Configuration.Fichier_Guide_WebEPGfr = XmlConfig.ReadXmlConfig(PluginName(), "WebEPGfr", "Nom du fichier guide de WebEPGfr", oIntegration.Configuration.Fichier_Guide_WebEPGfr);
            oIntegration.Configuration.Repertoire_XMLTV_Mediaportal = XmlConfig.ReadXmlConfig(PluginName(), "WebEPGfr", "Repertoire XMLTV de MP", oIntegration.Configuration.Repertoire_XMLTV_Mediaportal);
            oIntegration.Configuration.Repertoire_XMLTV_WebEPGfr = XmlConfig.ReadXmlConfig(PluginName(), "WebEPGfr", "Repertoire XMLTV de WebEPGfr", oIntegration.Configuration.Repertoire_XMLTV_WebEPGfr);
            _GrabberMethod = global::WebEPGfr.InfosSuivantSites.GetGrabberByName(XmlConfig.ReadXmlConfig(PluginName(), "WebEPGfr", "Grabber actif", "Kazer"));
            _backup = XmlConfig.ReadXmlConfig(PluginName(), "WebEPGfr", "backup", false);
            _bPostProcess = XmlConfig.ReadXmlConfig(PluginName(), "WebEPGfr", "PostProcess", false);
            // Paths are plain concatenations, so the directory settings must end with a separator.
            // Example: "xmltv\" + "TVguide.xml" gives "xmltv\TVguide.xml".
            _Chemin_guide_MP = oIntegration.Configuration.Repertoire_XMLTV_Mediaportal + oIntegration.Configuration.Fichier_Guide_Mediaportal;
            _Chemin_guide_MP_bak = _Chemin_guide_MP + ".bak";
            _Chemin_guide_WebEPGfr = oIntegration.Configuration.Repertoire_XMLTV_WebEPGfr + oIntegration.Configuration.Fichier_Guide_WebEPGfr;
            // Example: if both directories are equal and both file names are TVguide.xml, this is
            // false. The update controls are then hidden, and downloads take the backup
            // themselves.
            _copie_tvguide = _Chemin_guide_WebEPGfr != _Chemin_guide_MP;
        }

        /// <summary>
        /// Only one worker exists at a time: tTransport stays non-null from Start until
        /// CloseThreadedTransport clears it. As a background thread, it does not keep the process
        /// alive on exit.
        /// </summary>
        public void Download()
        {
            if (tTransport == null)
            {
                // The delegate is assigned before Start because the worker invokes it when
                // finished.
                mCTransport = new CloseTransportDelegate(CloseThreadedTransport);
                tTransport = new Thread(new ThreadStart(TransportCacheFolder));
                tTransport.IsBackground = true;
                tTransport.Start();
                return;
            }
            _sInfoEtatEnCours = "Téléchargement impossible: Une action est deja en cours";
            Log.Info("Téléchargement impossible: Une action est deja en cours");
        }

        /// <summary>
        /// Uses the same single-worker guard as Download, but sets the status text before the
        /// thread starts.
        /// </summary>
        public void MiseAjour()
        {
            if (tTransport == null)
            {
                _sInfoEtatEnCours = "Mise à jour en cours";
                Log.Info("Mise à jour en cours");
                mCTransport = new CloseTransportDelegate(CloseThreadedTransport);
                tTransport = new Thread(new ThreadStart(Execute_MiseAJour));
                tTransport.IsBackground = true;
                tTransport.Start();
                return;
            }
            _sInfoEtatEnCours = "Mise à jour impossible: Une action est deja en cours";
            Log.Info("Mise à jour impossible: Une action est deja en cours");
        }

        #region GUIWindow

        /// <summary>
        /// The setter ignores its value, so the id always stays 10124.
        /// </summary>
        public override int GetID
        {
            get { return 10124; }
            set { }
        }

        /// <summary>
        /// Settings are read first because the skin file is named after _GrabberMethod. Example:
        /// Kazer loads "Kazer.xml" from the current skin folder.
        /// </summary>
        public override bool Init()
        {
            Initialise_zones_WebEPGfr();
            return Load(GUIGraphicsContext.Skin + "\\" + _GrabberMethod.ToString() + ".xml");
        }

        /// <summary>
        /// Verifier_avant_affichage uses oIntegration and _GrabberMethod from the earlier
        /// Initialise_zones_WebEPGfr call in Init. The settings are read again afterwards so
        /// changes made in setup are shown.
        /// </summary>
        protected override void OnPageLoad()
        {
            Verifier_avant_affichage();
            Initialise_zones_WebEPGfr();
            Initialise_zones_ecran();
        }

        /// <summary>
        /// The checks compare against control references bound through SkinControl. The base call
        /// keeps MediaPortal's default handling.
        /// </summary>
        protected override void OnClicked(int controlId, GUIControl control, MediaPortal.GUI.Library.Action.ActionType actionType)
        {
            if (control == BoutonDownload)
                Download();
            if (control == BoutonMaj)
                MiseAjour();
            if (control == BoutonRestore)
                Restaure_TVGuide();
            base.OnClicked(controlId, control, actionType);
        }

        /// <summary>
        /// Copies the worker's status to the message label only when it differs from the last value
        /// shown. This way, the label is set here rather than from the worker thread.
        /// </summary>
        public override void Process()
        {
            if (_sInfoEtatEnCours != _sInfoEtatBackup)
            {
                GUIControl.SetControlLabel(GetID, (int)ctrl.message_info, _sInfoEtatEnCours);
                _sInfoEtatBackup = _sInfoEtatEnCours;
            }
        }

        #endregion

        /// <summary>
        /// Two checks must both pass: Windows must report a connection, and creating a request for
        /// the active grabber's check address must not throw. Each failure shows a message box and
        /// returns false.
        /// </summary>
        private bool Connexion_Internet_active()
        {
            int description;
            if (InternetGetConnectedState(out description, 0))
            {
                try
                {
                    WebRequest.Create(InfosSuivantSites.URL_de_verification());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Problème d'accès aux sites Web : " + ex.ToString());
                    return false;
                }
                return true;
            }
            MessageBox.Show("Problème de connexion à Internet");
            return false;
        }

        /// <summary>
        /// Points Gentle at gentle.config in MediaPortal's config folder before building
        /// TvBusinessLayer. Reading the xmlTv setting serves only as a probe: any exception marks
        /// the TV server as unusable.
        /// </summary>
        private void Verif_Config_TVServer(out bool TVServer_ok)
        {
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            appSettings.Set("GentleConfigFile", Config.GetFile(Config.Dir.Config, "gentle.config"));
            TvDatabase.TvBusinessLayer layer = new TvDatabase.TvBusinessLayer();
            try
            {
                string xmlTvSetting = layer.GetSetting("xmlTv", "").Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problème avec le Serveur Télé. (configuration non faite ou serveur non actif)");
                Log.Error("erreur sur layer.GetSetting exception :{0}", ex.ToString());
                TVServer_ok = false;
                return;
            }
            TVServer_ok = true;
        }

        /// <summary>
        /// Checks that the plugin's configuration file exists. Without a TV server, it also checks
        /// that the grabber's mapping file exists and is non-empty. Each failure shows a dialog
        /// that leads back to the previous window. Example: Kazer needs KazerIntegrator.ini in the
        /// WebEPGfr XMLTV directory.
        /// </summary>
        private void Verifier_avant_affichage()
        {
            string ligne1 = string.Empty;
            string ligne2 = string.Empty;
            string ligne3 = string.Empty;
            string ligne4 = string.Empty;
            bool existe = File.Exists(XmlConfig.EntireFilenameConfig(PluginName()));
            if (!existe)
            {
                ligne1 = "Erreur";
                ligne3 = "Vous n'avez pas configuré WebEPGfr";
                Afficher_dialogbox_MP(ligne1, ligne2, ligne3, ligne4);
                return;
            }
            if (!_TVServer)
            {
                string fichierMapping = oIntegration.Configuration.Repertoire_XMLTV_WebEPGfr + _GrabberMethod.ToString() + "Integrator.ini";
                existe = File.Exists(fichierMapping);
                if (!existe)
                {
                    ligne1 = "Erreur de configuration";
                    ligne2 = "Allez dans l'onglet 'Correspondance de";
                    ligne3 = "chaînes' du site " + _GrabberMethod.ToString();
                    ligne4 = "et cliquez sur Sauver.";
                    Afficher_dialogbox_MP(ligne1, ligne2, ligne3, ligne4);
                    return;
                }
                // A mapping file that exists but is empty means no channel correspondences have
                // been defined yet.
                FileInfo infoFichier = new FileInfo(fichierMapping);
                if (infoFichier.Length == 0)
                {
                    ligne1 = "Erreur de configuration";
                    ligne2 = "Allez dans l'onglet 'Correspondance de";
                    ligne3 = "chaînes' du site " + _GrabberMethod.ToString();
                    ligne4 = "et définissez les correspondances.";
                    Afficher_dialogbox_MP(ligne1, ligne2, ligne3, ligne4);
                }
            }
        }

        /// <summary>
        /// Blocks on the OK dialog until the user dismisses it, then leaves this window for the
        /// previous one.
        /// </summary>
        private void Afficher_dialogbox_MP(string LibDialogbox1, string LibDialogbox2, string LibDialogbox3, string LibDialogbox4)
        {
            GUIDialogOK dlgOk = (GUIDialogOK)GUIWindowManager.GetWindow(2002);
            dlgOk.SetHeading(LibDialogbox1);
            dlgOk.SetLine(1, LibDialogbox2);
            dlgOk.SetLine(2, LibDialogbox3);
            dlgOk.SetLine(3, LibDialogbox4);
            dlgOk.DoModal(GUIWindowManager.ActiveWindow);
            GUIWindowManager.ShowPreviousWindow();
        }

        /// <summary>
        /// Update controls are shown only when a copy step exists. Backup controls are shown only
        /// when backup is enabled.
        /// </summary>
        private void Initialise_zones_ecran()
        {
            Initialise_date_MP();
            BoutonMaj.IsVisible = _copie_tvguide;
            lib_date_WebEPGfr.IsVisible = _copie_tvguide;
            var_date_WebEPGfr.IsVisible = _copie_tvguide;
            if (_copie_tvguide)
                Initialise_date_WebEPGfr();

            BoutonRestore.IsVisible = _backup;
            lib_date_save.IsVisible = _backup;
            lib_guide_save.IsVisible = _backup;
            var_date_save.IsVisible = _backup;
            var_guide_save.IsVisible = _backup;
            if (_backup)
            {
                Initialise_var_date_save();
                Initialise_var_guide_save();
            }
            // When the update controls are hidden, the backup controls move up into the freed
            // rows. The guide_save controls must take date_save's positions before date_save moves
            // to the WebEPGfr rows, so the order of these assignments matters.
            if (_backup && !_copie_tvguide)
            {
                BoutonRestore.YPosition = BoutonMaj.YPosition;
                lib_guide_save.YPosition = lib_date_save.YPosition;
                var_guide_save.YPosition = var_date_save.YPosition;
                lib_date_save.YPosition = lib_date_WebEPGfr.YPosition;
                var_date_save.YPosition = var_date_WebEPGfr.YPosition;
            }
            Initialise_message_info();
        }

        /// <summary>
        /// Shows when MediaPortal's guide was last written, or a not-found message if it does not
        /// exist.
        /// </summary>
        private void Initialise_date_MP()
        {
            string libelle = "";
            if (File.Exists(_Chemin_guide_MP))
                libelle = File.GetLastWriteTime(_Chemin_guide_MP).ToString("dd MMMM yyyy à HH:mm:ss");
            else
                libelle = "Guide télé inexistant";
            GUIControl.SetControlLabel(GetID, (int)ctrl.date_MP, libelle);
        }

        private void Initialise_date_WebEPGfr()
        {
            string libelle = "";
            if (File.Exists(_Chemin_guide_WebEPGfr))
                libelle = File.GetLastWriteTime(_Chemin_guide_WebEPGfr).ToString("dd MMMM yyyy à HH:mm:ss");
            else
                libelle = "Guide télé inexistant";
            GUIControl.SetControlLabel(GetID, (int)ctrl.var_date_WebEPGfr, libelle);
        }

        /// <summary>
        /// The backup's creation time is shown as the save date, while Initialise_var_guide_save
        /// shows the backup's last write time.
        /// </summary>
        private void Initialise_var_date_save()
        {
            string libelle = "";
            if (File.Exists(_Chemin_guide_MP_bak))
                libelle = File.GetCreationTime(_Chemin_guide_MP_bak).ToString("dd MMMM yyyy à HH:mm:ss");
            else
                libelle = "Sauvegarde inexistante";
            GUIControl.SetControlLabel(GetID, (int)ctrl.var_date_save, libelle);
        }

        private void Initialise_var_guide_save()
        {
            string libelle = "";
            if (File.Exists(_Chemin_guide_MP_bak))
                libelle = File.GetLastWriteTime(_Chemin_guide_MP_bak).ToString("dd MMMM yyyy à HH:mm:ss");
            else
                libelle = "Sauvegarde inexistante";
            GUIControl.SetControlLabel(GetID, (int)ctrl.var_guide_save, libelle);
        }

        private void Initialise_message_info()
        {
            GUIControl.SetControlLabel(GetID, (int)ctrl.message_info, _Blanc);
        }

        /// <summary>
        /// Thread body: does the work synchronously, then calls mCTransport to end the thread and
        /// free the single-worker slot.
        /// </summary>
        private void TransportCacheFolder()
        {
            TransportCacheFolderUnthreaded();
            mCTransport();
        }

        /// <summary>
        /// Performs, in order: download, validation, optional backup, optional post-processing,
        /// then mapping. Each outcome sets the status text. Because it is public and synchronous,
        /// it can also run without the worker.
        /// </summary>
        public void TransportCacheFolderUnthreaded()
        {
            _sInfoEtatEnCours = "Téléchargement en cours " + _GrabberMethod.ToString();
            Log.Info(_sInfoEtatEnCours);
            long resultatDownload = -1;
            // A URI whose text is three characters or fewer is skipped, and the status stays at
            // the in-progress message.
            if (oIntegration.Configuration.DownloadUri.ToString().Length > 3)
            {
                resultatDownload = oIntegration.DownloadXmlTvFile(oIntegration.Configuration.DownloadUri);
                // A result of 0 means the download succeeded. Any other value is reported as a
                // failed download.
                if (resultatDownload == 0)
                {
                    try
                    {
                        if (oIntegration.ValidateXmlTvFile())
                        {
                            // With identical guide paths there is no copy step, so MediaPortal's
                            // guide is backed up here. A failed backup ends the run, keeping the
                            // status set by Backup_TVGuide.
                            if (_backup && !_copie_tvguide)
                            {
                                Backup_TVGuide(out _backup_ok);
                                if (!_backup_ok)
                                    return;
                            }
                            // ChannelsToKeep is filled here, before GetMappings and DoMapping are
                            // called.
                            if (_bPostProcess)
                            {
                                if (_TVServer)
                                    PostProcessing_TVServer();
                                else
                                    PostProcessing();
                            }
                            // The mapping file name follows the grabber. Example: ZGuideTV uses
                            // ZGuideTVIntegrator.ini.
                            oIntegration.Configuration.MappingFile = global::WebEPGfr.InfosSuivantSites.GetMappingFileName(_GrabberMethod);
                            oIntegration.GetMappings(oIntegration.Configuration.MappingFile);
                            long resultatMapping = oIntegration.DoMapping();
                            // A result of 0 refreshes both date labels. A result of 1 reports
                            // completion without mapping. Any other value counts as failure and
                            // restores the backup, if one was taken above.
                            if (resultatMapping == 0)
                            {
                                Initialise_date_WebEPGfr();
                                Initialise_date_MP();
                                _sInfoEtatEnCours = "Téléchargement terminé";
                                Log.Info(_sInfoEtatEnCours);
                            }
                            else if (resultatMapping == 1)
                            {
                                _sInfoEtatEnCours = "Téléchargement terminé sans mapping";
                                Log.Info(_sInfoEtatEnCours);
                            }
                            else
                            {
                                if (_backup && !_copie_tvguide)
                                    Restaure_TVGuide();
                                _sInfoEtatEnCours = "le Mapping a échoué";
                                Log.Info(_sInfoEtatEnCours);
                            }
                        }
                        else
                        {
                            _sInfoEtatEnCours = "Fichier non Conforme";
                            Log.Info(_sInfoEtatEnCours);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from validation, backup, post-processing or mapping is
                        // turned into a status message and a log entry.
                        _sInfoEtatEnCours = "Probleme durant le telechargement ";
                        Log.Info(_sInfoEtatEnCours + ex.Message);
                    }
                }
                else
                {
                    _sInfoEtatEnCours = "le Téléchargement a échoué";
                    Log.Info(_sInfoEtatEnCours);
                }
            }
        }

        public void PostProcessing_TVServer()
        {
            // Selects TV channels (isTv = 1) from the TV server database, ordered by sortOrder.
            // Their display names become the channels to keep.
            Gentle.Framework.SqlBuilder sb = new Gentle.Framework.SqlBuilder(Gentle.Framework.StatementType.Select, typeof(TvDatabase.Channel));
            sb.AddConstraint(Gentle.Framework.Operator.Equals, "isTv", 1);
            sb.AddOrderByField(true, "sortOrder");
            Gentle.Framework.SqlStatement stmt = sb.GetStatement(true);
            IList channels = Gentle.Framework.ObjectFactory.GetCollection(typeof(TvDatabase.Channel), stmt.Execute());
            oIntegration.ChannelsToKeep = new ArrayList();
            foreach (TvDatabase.Channel channel in channels)
            {
                oIntegration.ChannelsToKeep.Add(channel.DisplayName);
            }
            channels = null;
            Log.Info("PostProcessing avec serveur Télé : Suppression des canaux inutiles dans :" + oIntegration.Configuration.Fichier_Guide_WebEPGfr);
        }

        /// <summary>
        /// Sans serveur télé, les chaînes de MediaPortal sont celles de son guide télé
        /// (TVguide.xml). Sans ce guide, ChannelsToKeep reste à null et toutes les chaînes sont
        /// gardées.
        /// </summary>
        public void PostProcessing()
        {
            if (!File.Exists(_Chemin_guide_MP))
                return;
            // MediaPortal's guide is loaded as an XMLTV file, and its channel list becomes
            // ChannelsToKeep.
            XMLTVFile oGuideMP = new XMLTVFile();
            oGuideMP.Load(_Chemin_guide_MP);
            oIntegration.ChannelsToKeep = oGuideMP.Channel_List();
            Log.Info("PostProcessing sans serveur Télé : Suppression des canaux inutiles dans :" + oIntegration.Configuration.Fichier_Guide_WebEPGfr);
        }

        /// <summary>
        /// The completion message is set only on success; on failure, Copie_TVGuide has already set
        /// the status. mCTransport is called in either case.
        /// </summary>
        private void Execute_MiseAJour()
        {
            bool copieOk;
            Copie_TVGuide(out copieOk);
            if (copieOk)
            {
                _sInfoEtatEnCours = "Mise à jour terminée";
                Log.Info(_sInfoEtatEnCours);
            }
            mCTransport();
        }

        /// <summary>
        /// Runs on the worker thread itself. Abort raises an exception there, but the finally block
        /// still sets tTransport to null, so Download and MiseAjour accept a new action.
        /// </summary>
        private void CloseThreadedTransport()
        {
            try
            {
                tTransport.Abort();
            }
            finally
            {
                tTransport = null;
            }
        }

        /// <summary>
        /// Copies the plugin's guide over MediaPortal's guide only when the plugin's guide is
        /// newer. copie_ok is true only after a successful copy.
        /// </summary>
        private void Copie_TVGuide(out bool copie_ok)
        {
            if (!File.Exists(_Chemin_guide_WebEPGfr))
            {
                _sInfoEtatEnCours = "Le guide télé de WebEPGfr n'existe pas";
                copie_ok = false;
                Log.Info(_sInfoEtatEnCours);
                return;
            }
            // File.GetLastWriteTime returns a very early placeholder time for a missing file. A
            // missing MediaPortal guide therefore counts as older, and the copy goes ahead.
            if (File.GetLastWriteTime(_Chemin_guide_WebEPGfr) > File.GetLastWriteTime(_Chemin_guide_MP))
            {
                // A failed backup aborts the copy, leaving MediaPortal's guide untouched and
                // copie_ok false.
                if (_backup)
                {
                    Backup_TVGuide(out _backup_ok);
                    if (!_backup_ok)
                    {
                        copie_ok = _backup_ok;
                        return;
                    }
                }
                _sInfoEtatEnCours = "Copie du Guide Télé en cours";
                Log.Info(_sInfoEtatEnCours);
                try
                {
                    // The overwrite flag is true only when the target already exists.
                    File.Copy(_Chemin_guide_WebEPGfr, _Chemin_guide_MP, File.Exists(_Chemin_guide_MP));
                    Initialise_date_MP();
                    _sInfoEtatEnCours = "Copie du Guide Télé terminée";
                    Log.Info("Copie du Guide Télé terminée");
                    // If MediaPortal had no guide before, no backup was made above, so the newly
                    // copied guide is saved as the first backup.
                    if (_backup && !File.Exists(_Chemin_guide_MP_bak))
                        Backup_TVGuide(out _backup_ok);
                    copie_ok = true;
                }
                catch (Exception ex)
                {
                    _sInfoEtatEnCours = "Erreur de copie du Guide Télé ";
                    copie_ok = false;
                    Log.Info(_sInfoEtatEnCours + ex.Message);
                }
            }
            else
            {
                _sInfoEtatEnCours = "Guide Télé de MediaPortal déjà à jour";
                // Reported as false, so Execute_MiseAJour keeps this message instead of the
                // completion message.
                copie_ok = false;
                Log.Info("Guide Télé de MediaPortal déjà à jour");
            }
        }

        /// <summary>
        /// A missing MediaPortal guide counts as success because there is nothing to save. Callers
        /// then go on with their copy or download.
        /// </summary>
        private void Backup_TVGuide(out bool backup_ok)
        {
            if (File.Exists(_Chemin_guide_MP))
            {
                try
                {
                    _sInfoEtatEnCours = "Sauvegarde du Guide Télé en cours";
                    // Overwriting is allowed only when a .bak file already exists, so each backup
                    // replaces the previous one.
                    File.Copy(_Chemin_guide_MP, _Chemin_guide_MP_bak, File.Exists(_Chemin_guide_MP_bak));
                    Initialise_var_date_save();
                    Initialise_var_guide_save();
                    _sInfoEtatEnCours = "Sauvegarde du Guide Télé terminée";
                    Log.Info("Sauvegarde du Guide Télé terminée");
                    backup_ok = true;
                }
                catch
                {
                    _sInfoEtatEnCours = "Erreur de sauvegarde du Guide Télé";
                    Log.Info("Erreur de sauvegarde du Guide Télé");
                    backup_ok = false;
                }
            }
            else
            {
                _sInfoEtatEnCours = "Le guide télé de MediaPortal n'existe pas";
                Log.Info("Le guide télé de MediaPortal n'existe pas");
                backup_ok = true;
            }
        }

        /// <summary>
        /// Copies the .bak file over MediaPortal's guide and refreshes its date label. The .bak
        /// file is kept, so a restore can be repeated. Errors only set the status and log entry.
        /// </summary>
        private void Restaure_TVGuide()
        {
            if (File.Exists(_Chemin_guide_MP_bak))
            {
                try
                {
                    _sInfoEtatEnCours = "Restauration du Guide Télé en cours";
                    Log.Info("Restauration du Guide Télé en cours");
                    File.Copy(_Chemin_guide_MP_bak, _Chemin_guide_MP, File.Exists(_Chemin_guide_MP));
                    Initialise_date_MP();
                    _sInfoEtatEnCours = "Restauration du Guide Télé terminée";
                    Log.Info("Restauration du Guide Télé terminée");
                }
                catch (Exception ex)
                {
                    _sInfoEtatEnCours = "Erreur de restauration du Guide Télé ";
                    Log.Info(_sInfoEtatEnCours + ex.Message);
                }
            }
            else
            {
                _sInfoEtatEnCours = "La sauvegarde du Guide Télé n'existe pas";
                Log.Info("La sauvegarde du Guide Télé n'existe pas");
            }
        }
    }
}
