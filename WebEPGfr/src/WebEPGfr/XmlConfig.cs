using System;
using MediaPortal.Configuration;
using MediaPortal.Profile;

namespace WebEPGfr
{
    /// <summary>
    /// Lecture et écriture des fichiers de configuration xml de MediaPortal (WebEPGfr.xml,
    /// MediaPortal.xml...) par MediaPortal.Profile.Settings, afin que WebEPGfr_planification
    /// relise ce que l'écran de configuration a écrit.
    /// </summary>
    public class XmlConfig
    {
        /// <summary>
        /// Chemin complet du fichier de configuration : "WebEPGfr" donne WebEPGfr.xml dans le
        /// répertoire de configuration de MediaPortal.
        /// </summary>
        public string EntireFilenameConfig(string sNomFichier)
        {
            return Config.GetFile(Config.Dir.Config, sNomFichier + ".xml");
        }

        public string ReadXmlConfig(string sNomFichier, string sSection, string sEntree, string sDefaut)
        {
            using (Settings xmlReader = new Settings(EntireFilenameConfig(sNomFichier)))
            {
                return xmlReader.GetValueAsString(sSection, sEntree, sDefaut);
            }
        }

        public bool ReadXmlConfig(string sNomFichier, string sSection, string sEntree, bool bDefaut)
        {
            using (Settings xmlReader = new Settings(EntireFilenameConfig(sNomFichier)))
            {
                return xmlReader.GetValueAsBool(sSection, sEntree, bDefaut);
            }
        }

        public int ReadXmlConfig(string sNomFichier, string sSection, string sEntree, int iDefaut)
        {
            using (Settings xmlReader = new Settings(EntireFilenameConfig(sNomFichier)))
            {
                return xmlReader.GetValueAsInt(sSection, sEntree, iDefaut);
            }
        }

        public void WriteXmlConfig(string sNomFichier, string sSection, string sEntree, string sValeur)
        {
            using (Settings xmlWriter = new Settings(EntireFilenameConfig(sNomFichier)))
            {
                xmlWriter.SetValue(sSection, sEntree, sValeur);
            }
        }

        public void WriteXmlConfig(string sNomFichier, string sSection, string sEntree, bool bValeur)
        {
            using (Settings xmlWriter = new Settings(EntireFilenameConfig(sNomFichier)))
            {
                xmlWriter.SetValueAsBool(sSection, sEntree, bValeur);
            }
        }

        /// <summary>
        /// Valeur d'un NumericUpDown (heure, minute) : écrite en entier, lue par GetValueAsInt.
        /// </summary>
        public void WriteXmlConfig(string sNomFichier, string sSection, string sEntree, decimal dValeur)
        {
            using (Settings xmlWriter = new Settings(EntireFilenameConfig(sNomFichier)))
            {
                xmlWriter.SetValue(sSection, sEntree, Convert.ToInt32(dValeur));
            }
        }
    }
}
