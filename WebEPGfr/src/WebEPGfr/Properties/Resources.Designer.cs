namespace WebEPGfr.Properties
{
    /// <summary>
    /// Accès typé aux images de Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("WebEPGfr.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap hover_WebEPGfr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hover_WebEPGfr"); }
        }

        internal static System.Drawing.Bitmap hover_ZguideTV
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hover_ZguideTV"); }
        }

        internal static System.Drawing.Bitmap hover_kazer
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hover_kazer"); }
        }

        internal static System.Drawing.Bitmap exclamation
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exclamation"); }
        }

        internal static System.Drawing.Bitmap calendrier
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calendrier"); }
        }

        internal static System.Drawing.Bitmap horloge
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("horloge"); }
        }
    }
}
