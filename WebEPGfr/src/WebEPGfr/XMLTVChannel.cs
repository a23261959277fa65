namespace WebEPGfr
{
    /// <summary>
    /// Une chaîne d'un fichier XMLTV : son identifiant et son nom affiché.
    /// </summary>
    public class XMLTVChannel
    {
        public string sId;
        public string sDisplayName;
    }
}
