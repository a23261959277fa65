/*
 * Backs the plugin's settings form: it loads the saved settings into the controls, lets the user
 * pick a guide site (Kazer or ZguideTV), test a download, map channels and set a weekly schedule,
 * then writes everything back when Sauver is clicked. Settings go through XmlConfig. The
 * site-to-MediaPortal channel pairs go to a separate mapping file, one
 * "siteChannel;mediaPortalChannel" line per row. Selecting the channel tab starts a background
 * thread that builds liste_chaines through the captured UI SynchronizationContext. While that
 * thread runs, tMajListeChaine is non-null, and the test buttons and Quitter refuse to act.
 * oGrabber is shared between the channel loading, the mapping drop-down and the download test, and
 * each of them replaces or clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Threading;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using MediaPortal.Configuration;

using TvDatabase;
using Gentle.Framework;

namespace WebEPGfr
{
    public partial class WebEPGfrSetup : Form
    {
        #region Zone Variables

        /// <summary>
        /// Reads and writes the plugin's keys; every key this form uses sits under the "WebEPGfr"
        /// section, with the sub-sections "WebEPGfr", "Kazer" and "ZguideTV".
        /// </summary>
        private XmlConfig XmlConfig = new XmlConfig();
        //Constantes
        string _Nom_Fichier_Guide_MP = "TVguide.xml";
        /// <summary>
        /// Full path of xmltv.dtd in the WebEPGfr XMLTV folder, set by ControleSaisie each time it
        /// validates.
        /// </summary>
        string _DTD = string.Empty;
        /// <summary>
        /// Source used to download the DTD when the WebEPGfr XMLTV folder has no xmltv.dtd yet.
        /// </summary>
        string _DTDUri = "http://membled.com/work/apps/xmltv/cvs_working/xmltv.dtd";
        /// <summary>
        /// True when TvPlugin.dll is in the Windows subfolder of MediaPortal's plugin folder. It
        /// chooses between reading the channels from the TV server database and reading them from
        /// MediaPortal's own guide file.
        /// </summary>
        bool _TVServer = System.IO.File.Exists(Config.GetFolder(Config.Dir.Plugins) + @"\Windows\TvPlugin.dll");
        /// <summary>
        /// Active site. LireXMLConfig sets it, and the two site radio handlers overwrite it; it is
        /// saved as text under "Grabber actif".
        /// </summary>
        private InfosSuivantSites.Grabber _GrabberMethod = InfosSuivantSites.Grabber.Empty;
        /// <summary>
        /// Replaced by Initialise_grabber_onglet_chaines and by TestConfiguration;
        /// TestConfiguration sets it back to null when it ends.
        /// </summary>
        XMLGrabber oGrabber;
        private InfosSuivantSites InfosSuivantSites;
        /// <summary>
        /// Row whose second column is being edited. liste_chaines_MouseUp sets it, and
        /// cbxListKazerChannel_SelectedValueChanged writes the chosen channel into it.
        /// </summary>
        private ListViewItem MyItem;
        /// <summary>
        /// Non-null only while the channel list is loading. Tab selection, both test buttons and
        /// Quitter check it as a busy flag.
        /// </summary>
        private System.Threading.Thread tMajListeChaine;
        /// <summary>
        /// Points to CloseThreadedMajListeChaine; the worker thread sends it to the UI context once
        /// loading ends.
        /// </summary>
        private CloseTransportDelegate mCMajListeChaine;
        // Le thread de mise à jour de la liste touche aux contrôles par ce contexte, celui de l'écran
        private SynchronizationContext oContexteEcran;

        /// <summary>
        /// Parameterless callback type used to marshal the end of loading back to the form's
        /// thread.
        /// </summary>
        private delegate void CloseTransportDelegate();

        #endregion variables zone
		
        /// <summary>
        /// The order matters. InitializeComponent creates the controls and wires their events.
        /// LireXMLConfig then fills them, which fires the CheckedChanged handlers.
        /// Initialise_variables comes last, so it blanks the messages those handlers left in
        /// libinfo and only supplies defaults for fields still empty.
        /// </summary>
        public WebEPGfrSetup()
        {
            InitializeComponent();
            LireXMLConfig();
            Initialise_variables();
        }
        
        #region ControleSaisie
        /// <summary>
        /// Validates the General tab and the Kazer user name, stopping at the first failure with a
        /// red message in libinfo. As a side effect it makes sure xmltv.dtd exists in the WebEPGfr
        /// XMLTV folder, downloading it if needed.
        /// </summary>
        bool ControleSaisie()
        {
            if (Repertoire_XMLTV_WebEPGfr.Text == "" && Nom_Fichier_Guide_WebEPGfr.Text == "")
            {
                libinfo.Text = "Le répertoire XMLTV et le nom du fichier guide sont obligatoires";
                libinfo.ForeColor = Color.Red;
                return false;
            }

            // The user name is required only while Kazer is the active site, so a blank name
            // passes when ZguideTV is chosen.
            if (kazer_UserName.Text == "" && _GrabberMethod == InfosSuivantSites.Grabber.Kazer)
            {
                libinfo.Text = "Le nom d'utilisateur est obligatoire";
                libinfo.ForeColor = Color.Red;
                return false;
            }

            if (String.IsNullOrEmpty(Repertoire_XMLTV_WebEPGfr.Text))
            {
                libinfo.Text = "Le répertoire XMLTV est obligatoire";
                libinfo.ForeColor = Color.Red;
                return false;
            }

            if (String.IsNullOrEmpty(Nom_Fichier_Guide_WebEPGfr.Text))
            {
                libinfo.Text = "Le nom du fichier guide est obligatoire";
                libinfo.ForeColor = Color.Red;
                return false;
            }

            // The folder and the file name are joined with a backslash, e.g. a folder of C:\xmltv
            // gives C:\xmltv\xmltv.dtd.
            _DTD = Repertoire_XMLTV_WebEPGfr.Text + @"\xmltv.dtd";
            if (!File.Exists(_DTD))
            {
                // The download is tried only when the file is missing. The second existence check
                // below then decides the result, whatever the download did.
                XMLGrabber.HttpDownloader(new Uri(_DTDUri), _DTD);
            }
            if (!File.Exists(_DTD))
            {
                libinfo.Text = "Répertoire XMLTV non valide (Fichier xmltv.dtd non trouvé)";
                libinfo.ForeColor = Color.Red;
                return false;
            }

            return true;
        }
        #endregion

        #region EcrireConfiguration

        /// <summary>
        /// Kazer mappings always go to a fixed file name. The ZguideTV name comes from
        /// InfosSuivantSites instead.
        /// </summary>
        void EcrireKazerConfiguration()
        {
            EcrireConfiguration("KazerIntegrator.ini");
        }

        void EcrireZguideTvConfiguration()
        {
            EcrireConfiguration(InfosSuivantSites.GetMappingFileName(InfosSuivantSites.Grabber.ZGuideTV));
        }

        /// <summary>
        /// Rewrites the mapping file in the WebEPGfr XMLTV folder from the rows of liste_chaines.
        /// Nothing is written, and any old file is kept, when the list is empty, for example when
        /// the channel tab was never opened.
        /// </summary>
        void EcrireConfiguration(string sFileName)
        {
            if (liste_chaines.Items.Count > 0)
            {
                string sFichier = Repertoire_XMLTV_WebEPGfr.Text;
                if (sFichier.Substring(sFichier.Length - 1, 1) != @"\")
                    { sFichier += @"\"; }
                sFichier += sFileName;

                FileInfo oFileInfo = new FileInfo(sFichier);
                // The old file is deleted first, so the new file holds only the rows present now.
                if (oFileInfo.Exists)
                {
                    oFileInfo.Delete();
                }
                oFileInfo = null;

                StreamWriter swMapping = new StreamWriter(sFichier);
                string sValue;
                foreach (ListViewItem Link in liste_chaines.Items)
                {
                    // Rows still showing the placeholder are unmapped and are left out. A mapped
                    // row gives a line like "SiteName;MPName", with the site channel first and the
                    // MediaPortal name second.
                    if (Link.SubItems[1].Text != "rien pour l'instant")
                    {
                        sValue = Link.SubItems[1].Text + ";" + Link.Text;
                        swMapping.WriteLine(sValue);
                    }
                }
                swMapping.Close();
                swMapping = null;
            }
        }
        #endregion

        #region EcrireXMLConfig
        /// <summary>
        /// Saves every control value under the keys that LireXMLConfig reads back. The schedule
        /// values (days, heure, minute, planification) are only stored here; the day handlers below
        /// just show messages.
        /// </summary>
        void EcrireXMLConfig()
        {
            // Ecriture du fichier xml de configuration
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de MP", Repertoire_XMLTV_MP.Text);
            // This stores the fixed guide name TVguide.xml, not the WebEPGfr file name typed by
            // the user, which is stored on the next line.
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de MP", _Nom_Fichier_Guide_MP);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de WebEPGfr", Repertoire_XMLTV_WebEPGfr.Text);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de WebEPGfr", Nom_Fichier_Guide_WebEPGfr.Text);

            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "backup", backup.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "PostProcess", guiChkpostprocess.Checked);

            // Stored as the enum name. LireXMLConfig turns it back into a value with
            // GetGrabberByName.
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Grabber actif", _GrabberMethod.ToString());

            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "lundi", lundi.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "mardi", mardi.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "mercredi", mercredi.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "jeudi", jeudi.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "vendredi", vendredi.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "samedi", samedi.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "dimanche", dimanche.Checked);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "heure", heure.Value);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "minute", minute.Value);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "planification", activation_planif.Checked);

            // Only the user name is stored under the Kazer "Uri" key. The full Kazer address is
            // built from it by Initialise_grabber_onglet_chaines and btnTestConfig_Click.
            XmlConfig.WriteXmlConfig("WebEPGfr", "Kazer", "Uri", kazer_UserName.Text);

            // The stored ZguideTV address depends only on the TNT radio: the TNT archive when it
            // is checked, the complete archive otherwise.
            if (Bouton_ZguideTV_TNT.Checked)
            {
                XmlConfig.WriteXmlConfig("WebEPGfr", "ZguideTV", "Uri", @"http://xmltv.dtdns.net/download/tnt.zip");
            }
            else
            {
                XmlConfig.WriteXmlConfig("WebEPGfr", "ZguideTV", "Uri", @"http://xmltv.dtdns.net/download/complet.zip");
            }

        }
        #endregion

        #region LireXMLConfig
        /// <summary>
        /// Fills the controls from the saved settings. Setting the radio buttons and check boxes
        /// here fires their CheckedChanged handlers, because the designer has already wired them.
        /// </summary>
        void LireXMLConfig()
        {
            Repertoire_XMLTV_MP.Text = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de MP", "");
            Repertoire_XMLTV_WebEPGfr.Text = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de WebEPGfr", "");
            Nom_Fichier_Guide_WebEPGfr.Text = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de WebEPGfr", "");
            backup.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "backup", false);
            guiChkpostprocess.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "PostProcess", false);

            // When nothing is saved, the grabber name defaults to "Kazer".
            _GrabberMethod = InfosSuivantSites.GetGrabberByName(XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Grabber actif", "Kazer"));
            // CheckedChanged also fires when a radio is unchecked, and each site handler sets
            // _GrabberMethod to its own site. Unchecking Kazer before checking ZguideTV therefore
            // leaves ZGuideTV as the last value written.
            if (_GrabberMethod == InfosSuivantSites.Grabber.ZGuideTV)
            {
                Bouton_Kazer.Checked = false;
                Bouton_ZguideTV.Checked = true;
            }
            else
            {
                Bouton_Kazer.Checked = true;
                Bouton_ZguideTV.Checked = false;
            }

            lundi.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "lundi", false);
            mardi.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "mardi", false);
            mercredi.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "mercredi", false);
            jeudi.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "jeudi", false);
            vendredi.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "vendredi", false);
            samedi.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "samedi", false);
            dimanche.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "dimanche", false);
            // The saved hour must stay within the control's 0–23 range (0–59 for the minute
            // below), since NumericUpDown rejects a Value outside Minimum..Maximum.
            heure.Value = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "heure", 0);
            minute.Value = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "minute", 0);
            activation_planif.Checked = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "planification", false);

            // On recherche dans  l'uri kazer la valeur du userhash pour la completer dans la Zone

            InfosSuivantSites = new InfosSuivantSites();

            string sDownloadUri;
            // When the Kazer download address is not empty, the userhash is taken as everything
            // after the fixed Kazer address prefix.
            sDownloadUri = InfosSuivantSites.URL_de_download(InfosSuivantSites.Grabber.Kazer);
            if (sDownloadUri.Length > 0)
            {
                string sKazerTest = "http://www.kazer.org/tvguide.xml?u=";
                // The prefix is 35 characters long, so a 41-character address gives its last 6
                // characters as the user name.
                kazer_UserName.Text = sDownloadUri.Substring(sKazerTest.Length, sDownloadUri.Length - sKazerTest.Length);
            }

            sDownloadUri = InfosSuivantSites.URL_de_download(InfosSuivantSites.Grabber.ZGuideTV);
            // The test is "> 0", not ">= 0", so an empty address (IndexOf returns -1) selects the
            // complete guide.
            if (sDownloadUri.IndexOf("tnt.zip") > 0)
            {
                Bouton_ZguideTV_TNT.Checked = true;
                Bouton_ZguideTV_complet.Checked = false;
            }
            else
            {
                Bouton_ZguideTV_TNT.Checked = false;
                Bouton_ZguideTV_complet.Checked = true;
            }
        }
        #endregion

        #region Initialisations
        /// <summary>
        /// Clears the status line, then fills the General tab defaults (the TV server variant when
        /// TvPlugin.dll is present) and enables the group box of the chosen site.
        /// </summary>
        void Initialise_variables()
		{
            // On balaye les variables des onglets graphiques
            libinfo.Text = "";

            if (_TVServer)
                Initialise_variables_onglet_general_TVServer();
            else
                Initialise_variables_onglet_general();
            Initialise_variables_onglet_sites();

		}

        /// <summary>
        /// Fills in defaults only for fields still empty after LireXMLConfig. The MediaPortal XMLTV
        /// folder comes from the TV server's "xmlTv" setting, or else from a folder under the
        /// common application data path. The WebEPGfr folder defaults to the MediaPortal one.
        /// </summary>
        private void Initialise_variables_onglet_general_TVServer()
        {
            // On met à jour le numero de version
            var_Version.Text = Version_Plugin();
            var_Version.Text = var_Version.Text.Substring(0, 3);

            // Si les zones d'édition ne sont pas renseignées on balaye les valeurs par défaut
            if (Repertoire_XMLTV_MP.Text == "")
            {
                TvBusinessLayer layer = new TvBusinessLayer();
                Repertoire_XMLTV_MP.Text = layer.GetSetting("xmlTv", "").Value;
                if (Repertoire_XMLTV_MP.Text == "")
                {
                    Repertoire_XMLTV_MP.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Team MediaPortal\MediaPortal TV Server\xmltv";
                }
            }
            if (Nom_Fichier_Guide_WebEPGfr.Text == "")
            {
                Nom_Fichier_Guide_WebEPGfr.Text = _Nom_Fichier_Guide_MP;
            }
            if (Repertoire_XMLTV_WebEPGfr.Text == "")
            {
                Repertoire_XMLTV_WebEPGfr.Text = Repertoire_XMLTV_MP.Text;
            }
        }

        /// <summary>
        /// Same defaults as the TV server variant, but the MediaPortal XMLTV folder comes from
        /// MediaPortal's own "xmltv"/"folder" setting.
        /// </summary>
        private void Initialise_variables_onglet_general()
        {
            // On met à jour le numero de version
            var_Version.Text = Version_Plugin();
            var_Version.Text = var_Version.Text.Substring(0, 3);

            // Si les zones d'édition ne sont pas renseignées on balaye les valeurs par défaut
            if (Repertoire_XMLTV_MP.Text == "")
            {
                Repertoire_XMLTV_MP.Text = XmlConfig.ReadXmlConfig("MediaPortal", "xmltv", "folder", "");
            }
            if (Nom_Fichier_Guide_WebEPGfr.Text == "")
            {
                Nom_Fichier_Guide_WebEPGfr.Text = _Nom_Fichier_Guide_MP;
            }
            if (Repertoire_XMLTV_WebEPGfr.Text == "")
            {
                Repertoire_XMLTV_WebEPGfr.Text = Repertoire_XMLTV_MP.Text;
            }
        }

        private string Version_Plugin()
        {
            System.Reflection.Assembly oAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string sAppli;
            sAppli = oAssembly.GetName().Version.ToString();

            return sAppli;
        }


        /// <summary>
        /// Shared by both variants of the channel tab: prepares oGrabber for the active site,
        /// downloads its guide and reads the mapping file. Returns the download status.
        /// </summary>
        long Initialise_grabber_onglet_chaines(InfosSuivantSites.Grabber oUsedGrabber)
        {
            // Starts at -1, so a caller sees a non-zero status if the download is never reached.
            long lStatus = -1;

            // Initialisation de l'objet XMGrabber : Lecture du fichier guide actif
            oGrabber = new XMLGrabber();
            oGrabber.Configuration.Fichier_Guide_WebEPGfr = Nom_Fichier_Guide_WebEPGfr.Text;
            oGrabber.Configuration.Repertoire_XMLTV_Mediaportal = Repertoire_XMLTV_MP.Text;
            oGrabber.Configuration.Repertoire_XMLTV_WebEPGfr = Repertoire_XMLTV_WebEPGfr.Text;

            // For Kazer, the address is set only when a user name is typed. Any other site is
            // treated as ZguideTV, using the archive chosen by the TNT/complete radios.
            if (oUsedGrabber == InfosSuivantSites.Grabber.Kazer)
            {
                if (kazer_UserName.Text.Length > 0)
                {
                    oGrabber.Configuration.DownloadUri = new Uri(@"http://www.kazer.org/tvguide.xml?u=" + kazer_UserName.Text);
                }
            }
            else
            {
                if (Bouton_ZguideTV_TNT.Checked)
                {
                    oGrabber.Configuration.DownloadUri = new Uri(@"http://xmltv.dtdns.net/download/tnt.zip");
                }
                else
                {
                    oGrabber.Configuration.DownloadUri = new Uri(@"http://xmltv.dtdns.net/download/complet.zip");
                }
            }

            oGrabber.Configuration.MappingFile = InfosSuivantSites.GetMappingFileName(oUsedGrabber);

            //Récupération du fichier tmp
            lStatus = oGrabber.DownloadXmlTvFile(oGrabber.Configuration.DownloadUri);
            // Status 0 means the guide was downloaded. Mappings are read only then, and the
            // callers use the same 0 test before matching channels.
            if (lStatus == 0)
            {
                oGrabber.GetMappings(oGrabber.Configuration.MappingFile);
            }
            return lStatus;
        }

        /// <summary>
        /// Runs on the worker thread. Each change to liste_chaines goes through
        /// oContexteEcran.Send, which blocks until the UI thread has applied it. The rows list the
        /// TV server's TV channels in their sort order, each paired with its mapped site channel or
        /// the placeholder.
        /// </summary>
        void Initialise_variables_onglet_chaines_TVServer(InfosSuivantSites.Grabber oUsedGrabber)
        {
            // On stocke les chaines TV de MediaPortal
            long lStatus = -1;

            // Vidage de la liste des chaines
            oContexteEcran.Send(delegate { liste_chaines.Items.Clear(); }, null);
            lStatus = Initialise_grabber_onglet_chaines(oUsedGrabber);

            // On charge les chaines télé visible et trié presonnallement dans mediaportal
            SqlBuilder sb = new SqlBuilder(Gentle.Framework.StatementType.Select, typeof(Channel));
            // Only channels flagged as TV are listed, ordered by the sortOrder column, so the rows
            // follow the user's channel order.
            sb.AddConstraint(Operator.Equals, "isTv", 1);
            sb.AddOrderByField(true, "sortOrder");
            SqlStatement stmt = sb.GetStatement(true);
            //execute query
            IList channels = ObjectFactory.GetCollection(typeof(Channel), stmt.Execute());
            foreach (Channel myChannel in channels)
            {
                // On rempli la zone avec toutes les chaines télés de MediaPortal (Sans correspondance)
                ListViewItem MyItem = null;
                // This local hides the MyItem field and is always null at this point, so every
                // channel first gets a placeholder row.
                if (MyItem == null)
                {
                    String[] ary = new String[2] { myChannel.DisplayName, "rien pour l'instant" };
                    MyItem = new ListViewItem(ary);
                }

                // On affecte le mapping si un est trouvé
                if (lStatus == 0)
                {
                    // Entries map a site channel (Key) to a MediaPortal name (Value). When several
                    // keys share the same Value, the last one enumerated wins.
                    foreach (DictionaryEntry xmlProg in oGrabber)
                    {
                        if (xmlProg.Value.ToString() == myChannel.DisplayName.ToString())
                        {
                            // reinit les valeurs
                            String[] ary = new String[2] { myChannel.DisplayName, xmlProg.Key.ToString() };
                            MyItem = new ListViewItem(ary);

                        }
                    }
                }
                // The row is added on the UI thread through the captured context. Send waits for
                // the add, so the rows keep the query order.
                oContexteEcran.Send(delegate { liste_chaines.Items.Add(MyItem); }, null);
           }
            // Liberation de l'objet TV
            channels = null;
        }

        /// <summary>
        /// Comme Initialise_variables_onglet_chaines_TVServer, mais sans serveur télé : les
        /// chaînes de MediaPortal sont celles de son guide télé (TVguide.xml du répertoire XMLTV
        /// de MediaPortal). Sans ce guide, la liste reste vide.
        /// </summary>
        void Initialise_variables_onglet_chaines(InfosSuivantSites.Grabber oUsedGrabber)
        {
            // Clears the rows on the UI thread before the download starts, so an old list is not
            // left on screen while the new one loads.
            oContexteEcran.Send(delegate { liste_chaines.Items.Clear(); }, null);
            long lStatus = Initialise_grabber_onglet_chaines(oUsedGrabber);

            // On charge les chaines télé du guide télé de MediaPortal
            string sGuideMP = oGrabber.Configuration.Repertoire_XMLTV_Mediaportal + _Nom_Fichier_Guide_MP;
            if (!File.Exists(sGuideMP))
                return;
            XMLTVFile oGuideMP = new XMLTVFile();
            oGuideMP.Load(sGuideMP);
            // One row per channel of MediaPortal's guide, matched against the site mapping in the
            // same way as the TV server variant.
            foreach (string sChaine in oGuideMP.Channel_List())
            {
                String[] ary = new String[2] { sChaine, "rien pour l'instant" };
                if (lStatus == 0)
                {
                    foreach (DictionaryEntry xmlProg in oGrabber)
                    {
                        if (xmlProg.Value.ToString() == sChaine)
                        {
                            ary = new String[2] { sChaine, xmlProg.Key.ToString() };
                        }
                    }
                }
                oContexteEcran.Send(delegate { liste_chaines.Items.Add(new ListViewItem(ary)); }, null);
            }
        }

        /// <summary>
        /// Only the group box of the selected site can be edited; the other one is disabled.
        /// </summary>
        void Initialise_variables_onglet_sites()
        {
            if (Bouton_Kazer.Checked)
            {
                groupBox_Kazer.Enabled = true;
                groupBox_ZguideTV.Enabled = false;
            }
            else
            {
                groupBox_Kazer.Enabled = false;
                groupBox_ZguideTV.Enabled = true;
            }
        }
        #endregion

        #region Download fichier de test

         /// <summary>
         /// Runs the download test synchronously on the UI thread. Before the test it relabels and
         /// disables the button of the selected site; afterwards it restores the button. Any
         /// exception from the test counts as a failure.
         /// </summary>
         bool TestGrabber(string sUri)
        {
            // Mise a jour de l'ecran avec le message "Veuillez Patienter ...."
            // et desactivation du bouton

            string sText = "";

            // The button is chosen from Bouton_Kazer both before and after the test, so the same
            // button is restored.
            if (Bouton_Kazer.Checked)
            {
                sText = btnTestConfig.Text;
                btnTestConfig.Text = "Veuillez Patienter ....";
                btnTestConfig.Enabled = false;
            }
            else
            { 
                sText = btnTestConfigZguideTV.Text;
                btnTestConfigZguideTV.Text = "Veuillez Patienter ....";
                btnTestConfigZguideTV.Enabled = false;
            }

            // On procede au test
            bool bOk = false;
            
            try
            {
                if (TestConfiguration(sUri))
                {
                    bOk = true;
                }
                else
                {
                    bOk = false;
                }
            }
            catch
            {
                bOk = false;
            }

            // On remet le texte par défaut du bouton et on le reactive
            if (Bouton_Kazer.Checked)
            {
                btnTestConfig.Text = sText;
                btnTestConfig.Enabled = true;
            }
            else
            {
                btnTestConfigZguideTV.Text = sText;
                btnTestConfigZguideTV.Enabled = true;
            }

            return bOk;
        } // Fin test

         /// <summary>
         /// Checks the inputs first, then downloads the guide from sUri into a fresh grabber and
         /// validates it as XMLTV. The result is true only when both steps succeed.
         /// </summary>
         bool TestConfiguration(string sUri)
        {
            // Par défaut la valeur de retour est mauvaise
            bool bOk = false;

            if (ControleSaisie())
            {
                oGrabber = new XMLGrabber();
                oGrabber.Configuration.DestinationFile = Nom_Fichier_Guide_WebEPGfr.Text;
                oGrabber.Configuration.Repertoire_XMLTV_Mediaportal = Repertoire_XMLTV_MP.Text;
                oGrabber.Configuration.Repertoire_XMLTV_WebEPGfr = Repertoire_XMLTV_WebEPGfr.Text;
                oGrabber.Configuration.DownloadUri = new Uri(sUri);

                // This overload takes no address, so the download uses the DownloadUri set just
                // above.
                if (oGrabber.DownloadXmlTvFile() == 0) //XmlTv
                {
                    if (oGrabber.ValidateXmlTvFile())
                    {
                        bOk = true;
                    }
                    else
                    {
                        bOk = false;
                    }

                }
            }
            else
            {
                bOk = false;
            }

            // Once oGrabber is null, liste_chaines_MouseUp stops adding site channels to the
            // drop-down until the channel list is loaded again.
            oGrabber = null;

            return bOk;
        } // fin test
		#endregion


        #region Change Tab
        /// <summary>
        /// Matched on the tab caption. Renaming the "Correspondance de chaînes" tab would stop the
        /// list from loading.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Text == "Correspondance de chaînes")
            {
                cbxListKazerChannel.Visible = false;
                // The list is reloaded only when it is empty and no load is running. The site
                // radio handlers empty the list, so changing the site triggers a reload the next
                // time the tab is opened.
                if (liste_chaines.Items.Count < 1 && tMajListeChaine == null)
                {
                    libinfo.Text = "Patientez, Mise à jour des parametres " + _GrabberMethod;
                    // The list stays disabled until CloseThreadedMajListeChaine enables it again
                    // on the UI thread.
                    liste_chaines.Enabled = false;
                    cbxListKazerChannel.Items.Clear();
                    // Force le rafraichissement de l'onglet car on ne retourne qu'à la fin de l'execution de la fonction
                    libinfo.Refresh();

                    if (tMajListeChaine == null)
                    {
                        //Lancement du thread de mise à jour de la liste des chaînes avec CallBack
                        mCMajListeChaine = new CloseTransportDelegate(this.CloseThreadedMajListeChaine);
                        // Captured here, on the UI thread, so the worker's Send calls run their
                        // delegates on the form's thread.
                        oContexteEcran = SynchronizationContext.Current;
                        tMajListeChaine = new System.Threading.Thread(new ThreadStart(this.Mise_a_jour_Liste_chaines));
                        // Autorise la fermeture en cas de fermeture de l'application
                        tMajListeChaine.IsBackground = true;
                        tMajListeChaine.Start();
                    }
                }
                else
                {
                    // On a revisit with rows already loaded, the list is enabled only if no load
                    // is running.
                    if (tMajListeChaine == null)
                        liste_chaines.Enabled = true;
                }
            }
        }
        #endregion

        #region Liens Internet

        /// <summary>
        /// Opens the Kazer site with the system's default handler and reports it in the status
        /// line.
        /// </summary>
        private void lien_site_kazer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            libinfo.Text = "Accès au site de Kazer";
            libinfo.ForeColor = Color.Blue;
            Process.Start(@"http://www.kazer.org");
        }

        private void lien_forum_ZguideTV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            libinfo.Text = "Accès au forum de ZguideTV";
            libinfo.ForeColor = Color.Blue;
            Process.Start(@"http://www.zguidetv.net/");
        }

        private void lien_download_ZguideTV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            libinfo.Text = "Accès à la page de téléchargement de ZguideTV";
            libinfo.ForeColor = Color.Blue;
            Process.Start(@"http://xmltv.dtdns.net/download/");
        }

        #endregion


        #region User Action
        /// <summary>
        /// Not wired in the designer; the user name is read straight from the text box when needed.
        /// </summary>
        private void kazer_UserName_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The using block replaces the designer's folderBrowserDialog1 with a new dialog and
        /// disposes that one when the block ends. The folder is changed, and reported, only when
        /// the user confirms a different path.
        /// </summary>
        private void Config_Parcourir_Click(object sender, EventArgs e)
        {
            libinfo.Text = "";
            using (this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderBrowserDialog1.Description = "Selectionnez le dossier où se trouve votre répertoire XMLTV";
                folderBrowserDialog1.ShowNewFolderButton = false;
                folderBrowserDialog1.SelectedPath = Repertoire_XMLTV_WebEPGfr.Text;
                DialogResult result = this.folderBrowserDialog1.ShowDialog(this);

                if ((result == DialogResult.OK) && (Repertoire_XMLTV_WebEPGfr.Text != folderBrowserDialog1.SelectedPath))
                {
                    Repertoire_XMLTV_WebEPGfr.Text = folderBrowserDialog1.SelectedPath;
                    libinfo.Text = "Repertoire XMLTV modifié";
                    libinfo.ForeColor = Color.Blue;
                }
                
            }
        }

        /// <summary>
        /// Nothing is written unless ControleSaisie passes. The XML settings are saved first, then
        /// the mapping file of the site currently selected.
        /// </summary>
        private void Config_Sauver_Click(object sender, EventArgs e)
        {
            if (ControleSaisie())
            {
                //Sauver le fichier de config
                EcrireXMLConfig();
                if (Bouton_Kazer.Checked)
                {
                    EcrireKazerConfiguration();
                    libinfo.Text = "Configuration Kazer sauvegardée";
                }
                else
                {
                    EcrireZguideTvConfiguration();
                    libinfo.Text = "Configuration ZguideTV sauvegardée";
                }
                libinfo.ForeColor = Color.Blue;
            }
        }

        #region Quitter
        /// <summary>
        /// Refuses to close while the channel list is loading. Otherwise it deletes the temporary
        /// download files from the WebEPGfr XMLTV folder and closes.
        /// </summary>
        private void Config_Quitter_Click(object sender, EventArgs e)
        {
            if (tMajListeChaine == null)
            {
                Supprime_Fichier_Temp("ZallerelTemp.txt");
                Supprime_Fichier_Temp("tnt.xml");
                Supprime_Fichier_Temp("complet.xml");
                this.Close();
            }
            else
                libinfo.Text = "Une action est en cours, Patientez..";
        }

        /// <summary>
        /// Joins the folder and file name with a backslash and deletes the file only if it exists.
        /// </summary>
        void Supprime_Fichier_Temp(string Fichier)
        {
            string sDestination;
            sDestination = Repertoire_XMLTV_WebEPGfr.Text + @"\" + Fichier;
            if (System.IO.File.Exists(sDestination))
            {
                System.IO.File.Delete(sDestination);
            }
        }
        #endregion

        #region Application des Settings lors du changement des cases cochables

        private void backup_CheckedChanged(object sender, EventArgs e)
        {
            if (backup.Checked)
            {
                libinfo.Text = "Sauvegarde activée";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Sauvegarde désactivée";
                libinfo.ForeColor = Color.Red;
            }
        }
        #endregion
        #endregion

        #region Test Configuration

        /// <summary>
        /// Puts both test buttons back to their default label and colour. Refresh repaints them at
        /// once, because the test that may follow blocks the UI thread.
        /// </summary>
        void GuiResetButton()
        {
            btnTestConfig.Text = "Tester la Configuration";
            btnTestConfigZguideTV.Text = "Tester la Configuration";
            btnTestConfig.BackColor = Color.Transparent;
            btnTestConfigZguideTV.BackColor = Color.Transparent;
            btnTestConfig.Refresh();
            btnTestConfigZguideTV.Refresh();
        }

        /// <summary>
        /// Tests the Kazer address built from the typed user name, unless a channel load is
        /// running. The button then turns green with "Terminé" on success, or red with "Erreur" on
        /// failure.
        /// </summary>
        private void btnTestConfig_Click(object sender, EventArgs e)
        {
            if (tMajListeChaine == null)
            {
                GuiResetButton();
                string sUri = @"http://www.kazer.org/tvguide.xml?u=" + kazer_UserName.Text;

                if (TestGrabber(sUri) == true)
                {
                    btnTestConfig.BackColor = Color.Green;
                    btnTestConfig.Text = "Terminé";
                }
                else
                {
                    btnTestConfig.BackColor = Color.Red;
                    btnTestConfig.Text = "Erreur";
                }
            }
            else
                libinfo.Text = "Une action est deja en cours, Patientez ..";
        }

        /// <summary>
        /// Same as the Kazer test, with the ZguideTV archive chosen by the TNT/complete radios.
        /// </summary>
        private void btnTestConfigZguideTV_Click(object sender, EventArgs e)
        {
            if (tMajListeChaine == null)
            {
                GuiResetButton();
                string sUri;
                if (Bouton_ZguideTV_TNT.Checked)
                {
                    sUri = @"http://xmltv.dtdns.net/download/tnt.zip";
                }
                else
                {
                    sUri = @"http://xmltv.dtdns.net/download/complet.zip";
                }

                if (TestGrabber(sUri) == true)
                {
                    btnTestConfigZguideTV.BackColor = Color.Green;
                    btnTestConfigZguideTV.Text = "Terminé";
                }
                else
                {
                    btnTestConfigZguideTV.BackColor = Color.Red;
                    btnTestConfigZguideTV.Text = "Erreur";
                }
            }
            else
                libinfo.Text = "Une action est deja en cours, Patientez ..";
        }
        #endregion


        /// <summary>
        /// Only shows a message; the state is saved by EcrireXMLConfig.
        /// </summary>
        private void activation_planif_CheckedChanged(object sender, EventArgs e)
        {
            if (activation_planif.Checked)
            {
                libinfo.Text = "Planification activée";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Planification désactivée";
                libinfo.ForeColor = Color.Red;
            }
        }


        #region Actions Boutons
        /// <summary>
        /// Fires on both check and uncheck, and always sets Kazer as the active site. Clearing
        /// liste_chaines and the drop-down forces a reload for the new site the next time the
        /// channel tab is selected. The radios are disabled while this runs.
        /// </summary>
        private void Bouton_Kazer_CheckedChanged(object sender, EventArgs e)
        {
            Bouton_Kazer.Enabled = false;
            Bouton_ZguideTV.Enabled = false;

            //Mise a jour des infos
            GuiResetButton();

            liste_chaines.Items.Clear();
            cbxListKazerChannel.Items.Clear();


            _GrabberMethod = InfosSuivantSites.Grabber.Kazer;
            groupBox_Kazer.Enabled = true;
            groupBox_ZguideTV.Enabled = false;
            libinfo.Text = "Choix Kazer";
            libinfo.ForeColor = Color.Blue;
            // Renames the second column header from the enum name, e.g. "... définis sur Kazer".
            TVChanelGR.Text = "Libellés des chaînes télé définis sur " + _GrabberMethod.ToString();
            cbxListKazerChannel.Items.Clear();
            liste_chaines.Items.Clear();

           Bouton_Kazer.Enabled = true;
           Bouton_ZguideTV.Enabled = true;
        }

        /// <summary>
        /// Mirror of Bouton_Kazer_CheckedChanged for ZguideTV. When the user switches site, both
        /// handlers run, one for the unchecked radio and one for the checked radio, and the last
        /// one to run decides _GrabberMethod.
        /// </summary>
        private void Bouton_ZguideTV_CheckedChanged(object sender, EventArgs e)
        {
            Bouton_Kazer.Enabled = false;
            Bouton_ZguideTV.Enabled = false;

            //Mise a jour des infos
            GuiResetButton();

            liste_chaines.Items.Clear();
            cbxListKazerChannel.Items.Clear();

            _GrabberMethod = InfosSuivantSites.Grabber.ZGuideTV;
            groupBox_Kazer.Enabled = false;
            groupBox_ZguideTV.Enabled = true;
            libinfo.Text = "Choix ZguideTV";
            libinfo.ForeColor = Color.Blue;
            TVChanelGR.Text = "Libellés des chaînes télé définis sur " + _GrabberMethod.ToString();
            cbxListKazerChannel.Items.Clear();
            liste_chaines.Items.Clear();

            Bouton_Kazer.Enabled = true;
            Bouton_ZguideTV.Enabled = true;
        }

        /// <summary>
        /// Also runs when TNT is unchecked. The complete-guide handler then runs and resets the
        /// address of an existing grabber.
        /// </summary>
        private void Bouton_ZguideTV_TNT_CheckedChanged(object sender, EventArgs e)
        {
            GuiResetButton();
            libinfo.Text = "Guide Télé TNT de ZguideTV";
            libinfo.ForeColor = Color.Blue;
// Force la mise a jour de la source de la configuration 
            if (oGrabber != null)
            oGrabber.Configuration.DownloadUri = new Uri(@"http://xmltv.dtdns.net/download/tnt.zip");
        }

        private void Bouton_ZguideTV_complet_CheckedChanged(object sender, EventArgs e)
        {
            GuiResetButton();
            libinfo.Text = "Guide Télé complet de ZguideTV";
            libinfo.ForeColor = Color.Blue;
            // Force la mise a jour de la source de la configuration 
            if (oGrabber != null)
            oGrabber.Configuration.DownloadUri = new Uri(@"http://xmltv.dtdns.net/download/complet.zip");
        }

        #endregion

        #region Correspondance des chaînes
        /// <summary>
        /// Fills the drop-down once: the placeholder first, then the site's channels from oGrabber.
        /// "&lt; 2" treats a list holding only the placeholder as not filled. The combo is then
        /// laid over the second column of the clicked row.
        /// </summary>
        private void liste_chaines_MouseUp(object sender, MouseEventArgs e)
        {
            // Si la liste n'est pas initialisée et que l'on a le bon grabber
            if (cbxListKazerChannel.Items.Count < 2 && oGrabber != null)
            {
                cbxListKazerChannel.Items.Add("rien pour l'instant");
                cbxListKazerChannel.Items.AddRange(oGrabber.Channel_List().ToArray());
            }

            // On va cherche la zone clickée
            MyItem = liste_chaines.GetItemAt(e.X, e.Y);
            // On affiche la liste en superposition
            if (MyItem != null && MyItem.SubItems[0] != null && MyItem.SubItems[1] != null)
            {
                // On positionne la liste à ecran
                Rectangle MyRectangle = MyItem.SubItems[0].Bounds;
                // Offsets the combo by the list's left edge plus the first column's width plus 3
                // pixels. With a left of 1, a first column of 278 and a row X of 0, it lands at X
                // = 282.
                MyRectangle.X += liste_chaines.Left + liste_chaines.Columns[0].Width + 3;
                MyRectangle.Y += liste_chaines.Top;
                MyRectangle.Width = liste_chaines.Columns[1].Width;
                cbxListKazerChannel.Bounds = MyRectangle;
                cbxListKazerChannel.Text = MyItem.SubItems[1].Text;

                cbxListKazerChannel.Visible = true;
                // on passe la liste au premier plan
                cbxListKazerChannel.BringToFront();
                // On focus sur la liste
                cbxListKazerChannel.Focus();
            }
        }

        /// <summary>
        /// Writes the chosen channel, or the placeholder, into the second column of the row picked
        /// by liste_chaines_MouseUp. The change reaches disk only when Sauver is clicked.
        /// </summary>
        private void cbxListKazerChannel_SelectedValueChanged(object sender, EventArgs e)
        {
            cbxListKazerChannel.Visible = false;
            MyItem.SubItems[1].Text = cbxListKazerChannel.Text;
        }

        /// <summary>
        /// Escape hides the combo and leaves the row unchanged.
        /// </summary>
        private void cbxListKazerChannel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                cbxListKazerChannel.Visible = false;
        }
        #endregion


        #region Gestion des threads
        //Methode de mise a jour de la liste sans bloquer l'ecran
        void Mise_a_jour_Liste_chaines()
        {
            // Loads from the TV server database when TvPlugin.dll is present, otherwise from
            // MediaPortal's guide file, for the site active when the thread started.
            if (_TVServer)
                Initialise_variables_onglet_chaines_TVServer(_GrabberMethod);
            else
                Initialise_variables_onglet_chaines(_GrabberMethod);

            // Called once loading ends, on the form's thread, to clear the wait message and release
            // the busy flag.
            oContexteEcran.Send(delegate { mCMajListeChaine(); }, null);
        }

        /// <summary>
        /// Runs on the UI thread through the context Send made by the worker. The finally block
        /// sets tMajListeChaine back to null whatever Abort does, so the busy checks in the other
        /// handlers see no load running.
        /// </summary>
        private void CloseThreadedMajListeChaine()
        {
            // Efface le message d'attente
            libinfo.Text = "";
            libinfo.Refresh();
            liste_chaines.Enabled = true;
            
            //Réinitialise les variables
            try
            {
                tMajListeChaine.Abort();
            }
            finally
            {
                tMajListeChaine = null;
            }
        }
        #endregion

        #region Planification
        /// <summary>
        /// Each day handler only shows a status message, blue when the day is checked and red when
        /// it is not. The days are saved by EcrireXMLConfig.
        /// </summary>
        private void lundi_CheckedChanged(object sender, EventArgs e)
        {
            if (lundi.Checked)
            {
                libinfo.Text = "Téléchargement le Lundi";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Lundi";
                libinfo.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Same message pattern as Monday, for Tuesday.
        /// </summary>
        private void mardi_CheckedChanged_1(object sender, EventArgs e)
        {
            if (mardi.Checked)
            {
                libinfo.Text = "Téléchargement le Mardi";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Mardi";
                libinfo.ForeColor = Color.Red;
            }
        }

        private void mercredi_CheckedChanged_1(object sender, EventArgs e)
        {
            if (mercredi.Checked)
            {
                libinfo.Text = "Téléchargement le Mercredi";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Mercredi";
                libinfo.ForeColor = Color.Red;
            }
        }

        private void jeudi_CheckedChanged_1(object sender, EventArgs e)
        {
            if (jeudi.Checked)
            {
                libinfo.Text = "Téléchargement le Jeudi";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Jeudi";
                libinfo.ForeColor = Color.Red;
            }
        }

        private void vendredi_CheckedChanged_1(object sender, EventArgs e)
        {
            if (vendredi.Checked)
            {
                libinfo.Text = "Téléchargement le Vendredi";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Vendredi";
                libinfo.ForeColor = Color.Red;
            }
        }

        private void samedi_CheckedChanged_1(object sender, EventArgs e)
        {
            if (samedi.Checked)
            {
                libinfo.Text = "Téléchargement le Samedi";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Samedi";
                libinfo.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Same message pattern, for Sunday.
        /// </summary>
        private void dimanche_CheckedChanged_1(object sender, EventArgs e)
        {
            if (dimanche.Checked)
            {
                libinfo.Text = "Téléchargement le Dimanche";
                libinfo.ForeColor = Color.Blue;
            }
            else
            {
                libinfo.Text = "Pas de téléchargement le Dimanche";
                libinfo.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Wired in the designer but empty; the hour is read from the control when saving.
        /// </summary>
        private void heure_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty for the same reason; the minute is read from the control by EcrireXMLConfig.
        /// </summary>
        private void minute_ValueChanged(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Wired to the form's Load event but empty. Loading is already done in the constructor.
        /// </summary>
        private void kazerSetup_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty. Row editing is driven by liste_chaines_MouseUp instead.
        /// </summary>
        private void liste_chaines_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty. A double click does nothing beyond the MouseUp that opens the combo.
        /// </summary>
        private void liste_chaines_DoubleClick(object sender, EventArgs e)
        {

        }
    }
}
