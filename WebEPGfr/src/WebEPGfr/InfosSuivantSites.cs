/*
 * Maps a configured grabber name to the Grabber enum and, for the active grabber, derives a skin
 * file name, an address used to check reachability, the download address and the channel mapping
 * file name. The constructor calls Lire_xml, which reads the active grabber and both grabbers'
 * configured Uri values into _oParametre, keyed by the enum name. URL_de_download looks those
 * values up through ReadValueByKey, so it depends on Lire_xml having run first.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WebEPGfr
{
    public class InfosSuivantSites
    {
        /// <summary>
        /// Empty is what an unknown or unset grabber name resolves to.
        /// </summary>
        public enum Grabber { Empty, Kazer, ZGuideTV };
        private Grabber _oGrabber;
        /// <summary>
        /// Keys are Grabber.ToString() values ("Kazer", "ZGuideTV"); each value is the Uri string
        /// configured for that grabber.
        /// </summary>
        private Hashtable _oParametre;

        /// <summary>
        /// The comparison ignores case, so "KAZER" and "kazer" both give Kazer. Any other name,
        /// including "", gives Empty.
        /// </summary>
        public static Grabber GetGrabberByName(string GrabberName) {
            var returnGrabber = Grabber.Empty;
            switch (GrabberName.ToLower())
            {
                case "kazer":
                    returnGrabber = Grabber.Kazer;
                    break;
                case "zguidetv":
                    returnGrabber = Grabber.ZGuideTV;
                    break;
            }
            return returnGrabber;
        }

        /// <summary>
        /// Example: ZGuideTV gives "ZGuideTVIntegrator.ini". Empty has no mapping file, so it gives
        /// "".
        /// </summary>
        public static string GetMappingFileName(Grabber aGrabber)
        {
            if (aGrabber == Grabber.Empty)
                return "";
            return aGrabber.ToString() + "Integrator.ini";
        }

        public InfosSuivantSites() {
            _oGrabber = Grabber.Empty;
            Lire_xml();
        }

        public void Lire_xml()
        {
            // A fresh table is created on every call, so reading again replaces all earlier
            // values.
            _oParametre = new Hashtable();
            XmlConfig XmlConfig = new XmlConfig();
            // When the setting is absent, the "Kazer" default makes Kazer the active grabber.
            _oGrabber = GetGrabberByName(XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Grabber actif", "Kazer"));
            // If reading the configuration throws, the table is left partly filled. Lookups of the
            // missing keys then give "" through ReadValueByKey.
            try
            {
                _oParametre.Add(Grabber.Kazer.ToString(), XmlConfig.ReadXmlConfig("WebEPGfr", "Kazer", "Uri", ""));
                _oParametre.Add(Grabber.ZGuideTV.ToString(), XmlConfig.ReadXmlConfig("WebEPGfr", "ZguideTV", "Uri", "http://xmltv.dtdns.net/download/tnt.zip"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Example: Kazer gives "kazer.xml". Empty gives just ".xml".
        /// </summary>
        public string skin_a_afficher()
        {
            string sTemp = "";
            switch (_oGrabber)
            {
                case Grabber.Empty:
                    sTemp = "";
                    break;
                case Grabber.Kazer:
                    sTemp = "kazer";
                    break;
                case Grabber.ZGuideTV:
                    sTemp = "ZguideTV";
                    break;
            }
            return sTemp + ".xml";
        }

        public string URL_de_verification()
        {
            string sTemp = "http://www.google.fr";
            switch (_oGrabber)
            {
                case Grabber.Empty:
                    sTemp = "http://www.google.fr";
                    break;
                case Grabber.Kazer:
                    sTemp = "http://www.kazer.org";
                    break;
                case Grabber.ZGuideTV:
                    sTemp = "http://xmltv.dtdns.net/download/";
                    break;
            }
            return sTemp;
        }

        public string URL_de_download()
        {
            return URL_de_download(_oGrabber);
        }

        /// <summary>
        /// For Kazer, the configured value is appended as the u query parameter of a fixed address.
        /// For ZGuideTV, the configured value is the whole address. Any exception gives "".
        /// </summary>
        public string URL_de_download(Grabber aGrabber)
        {
            string sTemp = "";
            try
            {
                switch (aGrabber)
                {
                    case Grabber.Empty:
                        sTemp = "http://www.google.fr";
                        break;
                    case Grabber.Kazer:
                        sTemp = "http://www.kazer.org/tvguide.xml?u=" + ReadValueByKey(Grabber.Kazer.ToString());
                        break;
                    case Grabber.ZGuideTV:
                        sTemp = ReadValueByKey(Grabber.ZGuideTV.ToString());
                        break;
                }
            }
            catch
            {
                sTemp = "";
            }
            return sTemp;
        }

        /// <summary>
        /// A missing key makes the Hashtable indexer return null, so ToString throws and the catch
        /// returns "".
        /// </summary>
        private string ReadValueByKey(string sKey)
        {
            try {
                return _oParametre[sKey].ToString();
            }
            catch
            {
                return "";
            }
        }
    }
}
