/*
 * Fetches an XMLTV guide over HTTP, either as plain text or as a zip that is unpacked, and renames
 * its channels through a semicolon-separated mapping file. It can also drop unwanted channels, and
 * it writes the result under a fixed destination name. XMLGrabber is itself the Hashtable that
 * holds the mapping, from site channel name to replacement name. Its XMLGrabberConfiguration
 * struct carries the paths, and XmlConfig persists them. The usual order is the constructor (which
 * runs AutoConfigure), then ReadConfig, DownloadXmlTvFile (which sets Configuration.File),
 * GetMappings to fill the table, and DoMapping to rewrite and save. Configuration.File is the
 * state these steps share.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Text;
using System.Collections;
using MediaPortal.GUI.Library;
using MediaPortal.Configuration;

namespace WebEPGfr
{

    /// <summary>
    /// A struct held in a field, so the owner's property assignments change that field in place.
    /// </summary>
    public struct XMLGrabberConfiguration
    {

        private Uri _oDownloadUri;
        private string _sFile;
        private string _sMappingFile;
        private string _sDestinationPath;
        private string _sDestinationFile;
        private string _sKazerDestinationPath;
        private string _sMPDestinationFile;
        private string _sUserHash;

        public Uri DownloadUri
        {
            // Reading this property can replace the stored value: once a user hash is set, a
            // missing Uri or a file Uri (such as the TEMP folder set by AutoConfigure) becomes the
            // hash-based guide address.
            get { 

                // The temp folder that AutoConfigure sets is no download address
                if (this._sUserHash != null &&   (this._oDownloadUri==null || this._oDownloadUri.IsFile))
                {
                    this._oDownloadUri = new Uri("http://www.kazer.org/tvguide.xml?u=" + this._sUserHash); 
                }

                return _oDownloadUri; }
            set { this._oDownloadUri = value; }
        }
        public string File
        {
            get { return _sFile; }
            set { this._sFile = value; }
        }
        public string MappingFile
        {
            get { return _sMappingFile; }
            set { this._sMappingFile = value; }
        }
        public string Repertoire_XMLTV_Mediaportal
        {
            get { return _sDestinationPath; }
            set
            {
                _sDestinationPath = value;
                // Appends a trailing backslash, so C:\x is stored as C:\x\. An empty string makes
                // Substring throw.
                if (_sDestinationPath.Substring(_sDestinationPath.Length - 1, 1) != @"\")
                {
                    _sDestinationPath = _sDestinationPath + @"\";
                }
            }
        }
        public string DestinationFile
        {
            get { return _sDestinationFile; }
            set { this._sDestinationFile = value; }
        }
        public string Repertoire_XMLTV_WebEPGfr
        {
            get { return _sKazerDestinationPath; }
            set
            {
                // Applies the same trailing-backslash rule as Repertoire_XMLTV_Mediaportal.
                _sKazerDestinationPath = value;
                if (_sKazerDestinationPath.Substring(_sKazerDestinationPath.Length - 1, 1) != @"\")
                {
                    _sKazerDestinationPath = _sKazerDestinationPath + @"\";
                }
            }
        }
        /// <summary>
        /// Shares its backing field with DestinationFile, so setting either property changes both.
        /// </summary>
        public string Fichier_Guide_WebEPGfr
        {
            get { return _sDestinationFile; }
            set { this._sDestinationFile = value; }
        }
        public string Fichier_Guide_Mediaportal
        {
            get { return _sMPDestinationFile; }
            set { this._sMPDestinationFile = value; }
        }
        public string UserHash
        {
            get {
                // A getter with a side effect: every read with a hash set rebuilds the download
                // address, including the reads made by ReadConfig and SaveConfig.
                if (this._sUserHash != null)
                { 
                  this._oDownloadUri = new Uri("http://www.kazer.org/tvguide.xml?u=" + this._sUserHash); 
                }
                return _sUserHash; }
            set { this._sUserHash = value; }
        }
    }

    /// <summary>
    /// The inherited table holds the mapping, filled by GetMapping and applied by the private
    /// DoMapping(string).
    /// </summary>
    public class XMLGrabber : Hashtable
    {
        public XMLGrabberConfiguration Configuration = new XMLGrabberConfiguration();        
        /// <summary>
        /// When this is null, DoMapping keeps every channel.
        /// </summary>
        public ArrayList ChannelsToKeep;
        private InfosSuivantSites.Grabber _GrabberMethod;

        public XMLGrabber()
        {
            this.AutoConfigure();
        }
        /// <summary>
        /// Configure the Grabber
        /// </summary>
        public void AutoConfigure()
        {
            // The path stays empty until a download succeeds and sets it.
            this.Configuration.File = "";
            this.Configuration.DestinationFile = "TVguide.xml";
            this.Configuration.Fichier_Guide_WebEPGfr= this.Configuration.DestinationFile;
            this.Configuration.Fichier_Guide_Mediaportal = this.Configuration.DestinationFile;

            // Default directory in mediaportal
            this.Configuration.Repertoire_XMLTV_Mediaportal = @"C:\Program Files\Team MediaPortal\MediaPortal\XMLTV";
            
            
            try
            {               
                // Makes a file Uri from TEMP that the DownloadUri getter later replaces when a
                // hash exists. A missing TEMP variable throws, and the catch ignores it.
                this.Configuration.DownloadUri = new Uri(Environment.GetEnvironmentVariable("TEMP").ToString());
            }
            catch { }

            // If the default MediaPortal folder is absent, a second drive letter is tried, then
            // TEMP. The WebEPGfr folder is then set to the same result.
            DirectoryInfo dirXmlTvOutput = new DirectoryInfo(this.Configuration.Repertoire_XMLTV_Mediaportal);
            if (!dirXmlTvOutput.Exists)
            {
                if (Directory.Exists(@"D:\Program Files\Team MediaPortal\MediaPortal\XMLTV")){
                    this.Configuration.Repertoire_XMLTV_Mediaportal = @"D:\Program Files\Team MediaPortal\MediaPortal\XMLTV";
                }
                else{
                    this.Configuration.Repertoire_XMLTV_Mediaportal = Environment.GetEnvironmentVariable("TEMP").ToString();
                }
            }

            dirXmlTvOutput = null;

            // Same directory for WebEPGfr Files
            this.Configuration.Repertoire_XMLTV_WebEPGfr = this.Configuration.Repertoire_XMLTV_Mediaportal;
        }
        /// <summary>
        /// Read the stored settings (WebEPGfr.xml) written by the setup dialog; a missing key keeps
        /// the current value.
        /// </summary>
        public void ReadConfig()
        {
            // Each key is read with the current value as its default, so AutoConfigure's values
            // survive missing keys.
            XmlConfig XmlConfig = new XmlConfig();
            this.Configuration.Repertoire_XMLTV_Mediaportal = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de MP", this.Configuration.Repertoire_XMLTV_Mediaportal);
            this.Configuration.Repertoire_XMLTV_WebEPGfr = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de WebEPGfr", this.Configuration.Repertoire_XMLTV_WebEPGfr);
            this.Configuration.Fichier_Guide_WebEPGfr = XmlConfig.ReadXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de WebEPGfr", this.Configuration.Fichier_Guide_WebEPGfr);
            this.Configuration.UserHash = XmlConfig.ReadXmlConfig("WebEPGfr", "Kazer", "Uri", this.Configuration.UserHash);
        }
        /// <summary>
        /// Save the same settings as ReadConfig reads
        /// </summary>
        public void SaveConfig()
        {
            XmlConfig XmlConfig = new XmlConfig();
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de MP", this.Configuration.Repertoire_XMLTV_Mediaportal);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Repertoire XMLTV de WebEPGfr", this.Configuration.Repertoire_XMLTV_WebEPGfr);
            XmlConfig.WriteXmlConfig("WebEPGfr", "WebEPGfr", "Nom du fichier guide de WebEPGfr", this.Configuration.Fichier_Guide_WebEPGfr);
            // Evaluating UserHash here also refreshes DownloadUri as a side effect.
            XmlConfig.WriteXmlConfig("WebEPGfr", "Kazer", "Uri", this.Configuration.UserHash);
        }
        /// <summary>
        /// Goes through the DownloadUri getter, so a hash-based address takes precedence over the
        /// TEMP file Uri.
        /// </summary>
        public long DownloadXmlTvFile()
        {
            return this.DownloadXmlTvFile(this.Configuration.DownloadUri);
        }
        /// <summary>
        /// Download Stream
        /// </summary>
        /// <param name="DownloadUri"></param>
        /// <returns></returns>
        public long DownloadXmlTvFile(Uri DownloadUri)
        {
            if (DownloadUri.OriginalString.Substring(DownloadUri.OriginalString.Length - 4, 4)  == ".zip" && DownloadUri.OriginalString.ToLower().StartsWith("http://"))
            {
                this.Configuration.File = ZipFileDownloader(DownloadUri);
                // The downloaders return an empty string on failure, so length serves as the
                // success test. The method returns 0 on success and -1 on failure.
                if (this.Configuration.File.Length > 3 )
                {
                    string FileToDelete = this.Configuration.File;
                    Toolbox.ZipProcessor fileProcessor;
                    fileProcessor = new Toolbox.ZipProcessor ( this.Configuration.File);
                    // The downloaded zip is deleted either way. Only on success does File point to
                    // the extracted guide.
                    if (fileProcessor.UnZipFile()) 
                    {
                        File.Delete(FileToDelete);
                        this.Configuration.File = fileProcessor.ToString(); 
                        return 0;
                    }
                    else
                    {
                        File.Delete(FileToDelete);
                        return -1;
                    }
                }
                else{ 
                    return -1;
                }
            }
            else 
            { 
                 // On success File becomes the path of the text copy.
                 this.Configuration.File = this.HttpDownloader(DownloadUri);
                 if (this.Configuration.File.Length > 3)
                 {
                     return 0;
                 }
                 else
                 {
                     return -1;
                 } 
            }
        }
        /// <summary>
        /// Looks for the file in the WebEPGfr folder and loads it only if it exists. It returns 0
        /// in every case, so the caller cannot tell whether anything was loaded.
        /// </summary>
        public long GetMappings(string sMappingFile)
        {
            string sPath = this.Configuration.Repertoire_XMLTV_WebEPGfr;
            if (sPath.Substring(sPath.Length - 1, 1) != @"\")
            {
                sPath = sPath + @"\";
            }
            System.IO.FileInfo oFile = new System.IO.FileInfo(sPath + sMappingFile);
            if (oFile.Exists) { GetMapping(sPath + sMappingFile); }
            oFile = null;
            return 0;
        }
        public long GetMappings()
        {
            return this.GetMappings(this.Configuration.MappingFile);
        }
        /// <summary>
        /// Returns 0 after mapping and saving, 1 when there is no mapping file and the guide is
        /// only moved, and -1 on failure or when there is nothing to do. The table must already be
        /// filled by GetMappings, or names pass through unchanged.
        /// </summary>
        public long DoMapping()
        {
            long dRes = -1;
            StreamReader r = null;
            StreamWriter w = null;
            try
            {
                if (this.IsMappingFileExist() == 0)
                {
                    // A missing guide file leaves the result at -1.
                    FileInfo oXmlTvFile = new FileInfo(this.Configuration.File);
                    if (oXmlTvFile.Exists)
                    {
                        //  COPIE DU FICHIER VERS LE CACHE localuser

                        oXmlTvFile.CopyTo(oXmlTvFile.Directory + @"\" + "Writing.xml", true);

                        
                        // Reading comes from the copy Writing.xml, so the writer below can
                        // overwrite the guide's own path during the same pass.
                        r = new StreamReader(oXmlTvFile.Directory + @"\" + "Writing.xml",Encoding.GetEncoding("iso-8859-1"));

                        // The output keeps the reader's encoding, iso-8859-1.
                        w = new StreamWriter(this.Configuration.File, false, r.CurrentEncoding);

                        XMLTVFile oNewFile = null;



                        String Line1=null;
                        String Line = null;

                        do
                        {
                            Line = r.ReadLine();
                            if (Line != null)
                            {
                                
                                // A match at column 0 returns index 0 and is skipped. Only
                                // indented display-name lines are mapped.
                                if (Line.IndexOf("display-name>") > 0)
                                {
                                    Line = DoMapping(Line);

                                    // The line after a display name is read ahead so that its icon
                                    // can be fetched. If the display name is on the last line,
                                    // Line1 is null and IndexOf throws into the outer catch, which
                                    // returns -1.
                                    Line1 = r.ReadLine();


                                    if (Line1.IndexOf("icon src=") > 0)
                                    {
                                        try
                                        {
                                            String sConvertLogo;
                                            String localFolder;

                                            // keep only downloadable part
                                            sConvertLogo = Line1.Replace("<icon src=\"", "");
                                            // For the line <icon src="X" />, removing the prefix
                                            // and cutting at the next quote leaves X with its
                                            // leading indentation, which Trim removes below.
                                            sConvertLogo = sConvertLogo.Substring(0, sConvertLogo.IndexOf("\""));
                                            // Logos go to the tv\logos folder under MediaPortal's
                                            // thumbs directory.
                                            localFolder = Config.GetDirectoryInfo(Config.Dir.Thumbs) + @"\tv\logos\";
                                          
                                            this.DownloadPoster(sConvertLogo.Trim(), localFolder);
                                        }

                                        catch (System.Exception Ex)
                                        {
                                            Log.Info("WebEPGfr : Probleme durant le telechargement des images - " + Ex.Message);
                                        }
                                    }
                                    
                                }
                                 
                                // The look-ahead line is written right after the mapped line, then
                                // cleared so it is written only once.
                                w.WriteLine(Line);
                                if (!string.IsNullOrEmpty(Line1))
                                {
                                    w.WriteLine(Line1);
                                    Line1 = "";
                                }

                                
                            }
                        } while (Line != null);
                        w.Close();r.Close(); 
                        
                        //  SAUVEGARDE DANS LE DOSSIER

                        oNewFile = new XMLTVFile();
                        // The rewritten file is reloaded as an XMLTVFile so that channels can be
                        // filtered in memory.
                        oNewFile.Load(this.Configuration.File);

                        if (this.ChannelsToKeep != null)
                        {
                            Log.Info("WebEPGfr : Preservation des canaux");
                            // Removes each channel whose id or text is not in the list, along with
                            // that channel's programmes.
                            oNewFile.Channel_KeepOnly(this.ChannelsToKeep);
                        }
                        FileInfo fXmlToClean = new FileInfo(this.Configuration.File);

                        if (fXmlToClean.Exists)
                        {
                            // The saved guide goes beside the source file under DestinationFile.
                            String sPath = oXmlTvFile.Directory.ToString() + @"\" + this.Configuration.DestinationFile;

                            if (File.Exists(sPath))
                            {
                                File.Delete(sPath);
                            }

                            // oNewFile is always set at this point, so this branch is the one that
                            // runs.
                            if ( oNewFile != null)
                            {
                                oNewFile.Save(sPath);
                                oNewFile = null;
                                Log.Info("WebEPGfr : Copie Safe");
                            }
                            else
                            {
                                Log.Info("WebEPGfr : Copie Unsafe");
                                fXmlToClean.CopyTo(sPath, true);
                            }
                            // The guide may already bear the destination name: it is then the saved output
                            if (fXmlToClean.Name.ToLower() != this.Configuration.DestinationFile.ToLower())
                            {
                                fXmlToClean.Delete();
                            }
                        }

                        w = null;
                        r = null;
                        // Removes the temporary copy the reader used.
                        if (File.Exists(oXmlTvFile.Directory + @"\" + "Writing.xml"))
                        {
                            File.Delete(oXmlTvFile.Directory + @"\" + "Writing.xml");
                        }

                        //RAZ OBJECTS
                        oXmlTvFile = null;
                        fXmlToClean = null;
                        dRes = 0;
                    }
                }
                else
                {
                    String CheckForCopy = this.Configuration.File;
                    // With no mapping file the guide is only moved into the MediaPortal folder
                    // under DestinationFile. A file already ending in that name is left in place
                    // and the result stays -1.
                    if (!CheckForCopy.ToLower().EndsWith(this.Configuration.DestinationFile.ToLower()))
                    {
                        String sPath = System.IO.Path.Combine(this.Configuration.Repertoire_XMLTV_Mediaportal, this.Configuration.DestinationFile);

                        if (File.Exists(sPath))
                        {
                            File.Delete(sPath);
                        }
                        File.Copy(CheckForCopy, sPath);
                        File.Delete(CheckForCopy);
                        
                        dRes = 1;
                    }
                }
            }
            catch (System.Exception Ex) {
                // Writer and reader are closed here because the success path closes them only on
                // completion.
                Log.Info("WebEPGfr : Probleme durant le mapping - " + Ex.Message);
                if (w != null) { w.Close(); }
                if (r != null) { r.Close(); }
            }
            return dRes;
        }

        /// <summary>
        /// The file name is taken after the last slash or backslash. Its extension starts at the
        /// first dot, so logo.tv.png gives the name logo and the extension .tv.png.
        /// </summary>
        private void DownloadPoster(string fsUrl, string lsPosterLocation)
        {
            // Get File Name, without any folder part, so that the image stays in the logos folder
            string lsFilename = fsUrl.Substring(fsUrl.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
            string lsExtension = lsFilename.Substring(lsFilename.IndexOf("."));
            // Replace removes every occurrence of the extension text, not just the trailing one.
            lsFilename = lsFilename.Replace(lsExtension, "");
            

            bool download = false;
            try
            {
                // Check Folder
                if (!System.IO.File.Exists(lsPosterLocation + lsFilename + ".gif") || !System.IO.File.Exists(lsPosterLocation + lsFilename + ".png") || !System.IO.File.Exists(lsPosterLocation + lsFilename + ".jpg"))
                {
                    // Downloads whenever any one of the .gif, .png or .jpg copies is missing. The
                    // file is saved with the extension from the URL.
                    download = true;
                }
                if (download)
                {
                    WebClient lWebClient = new WebClient();
                    Log.Debug("WEBEPGfr: Downloading Poster image :" + fsUrl);
                    // Any download error is swallowed, so one bad logo does not stop the mapping
                    // loop.
                    lWebClient.DownloadFile(fsUrl, lsPosterLocation + lsFilename + lsExtension);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true only if the guide exists and XmlDocument.Load parses it. The result is a
        /// well-formedness check.
        /// </summary>
        public bool ValidateXmlTvFile()
        {
            bool bIsValid=false;
            XmlDocument oXmlFile;
            FileInfo fXmlFile = new FileInfo(this.Configuration.File);

            try
            {
                if (fXmlFile.Exists)
                {
                    // An xmltv.dtd in the working directory is copied beside the guide so that a
                    // DOCTYPE reference to it can be resolved while loading.
                    FileInfo fXmlTvDtd = new FileInfo(fXmlFile.Directory + @"\xmltv.dtd");
                    if (!fXmlTvDtd.Exists) { fXmlTvDtd = new FileInfo("xmltv.dtd");  if (fXmlTvDtd.Exists) { fXmlTvDtd.CopyTo(fXmlFile.Directory + @"\xmltv.dtd", true); } }
                    fXmlTvDtd = null;
              
                    try
                    {
                        
                        oXmlFile = new XmlDocument();
                        oXmlFile.Load(this.Configuration.File);
                        bIsValid = true;
                    }
                    catch { }
                }
            }
            catch { }
            fXmlFile = null;
            oXmlFile = null;
            return bIsValid;
        }
        public ArrayList Channel_List()
        {
            ArrayList ChannelList = new ArrayList();
            XmlDocument oXmlFile;
            FileInfo fXmlFile = new FileInfo(this.Configuration.File);

            try
            {
                if (fXmlFile.Exists)
                {
                    FileInfo fXmlTvDtd = new FileInfo(fXmlFile.Directory + @"\xmltv.dtd");
                    if (!fXmlTvDtd.Exists) { fXmlTvDtd = new FileInfo("xmltv.dtd"); if (fXmlTvDtd.Exists) { fXmlTvDtd.CopyTo(fXmlFile.Directory + @"\xmltv.dtd", true); } }
                    fXmlTvDtd = null;

                    try
                    {

                        oXmlFile = new XmlDocument();
                        oXmlFile.Load(this.Configuration.File);

                        // InnerText joins each channel's child text, usually its display name.
                        XmlNodeList delist = oXmlFile.GetElementsByTagName("channel");
                        foreach (XmlNode d in delist)
                        {
                            ChannelList.Add(d.InnerText);
                        }
                        delist = null;
                    }
                    catch { }
                }
            }
            catch { }
            fXmlFile = null;
            oXmlFile = null;
            // Any failure yields an empty list rather than an exception.
            if (ChannelList.Count > 0) { ChannelList.Sort(); }
            return ChannelList;
        }
        /// <summary>
        /// Unlike the two methods above, a Load error here propagates to the caller.
        /// </summary>
        public XmlDocument GetXMLTVFile()
        {
            XmlDocument theXmlDocument;
            XMLTVFile oPublicDocument = new XMLTVFile();
            FileInfo fXmlFile = new FileInfo(this.Configuration.File);
            if (fXmlFile.Exists)
            {
                FileInfo fXmlTvDtd = new FileInfo(fXmlFile.Directory + @"\xmltv.dtd");
                if (!fXmlTvDtd.Exists) { fXmlTvDtd = new FileInfo("xmltv.dtd"); if (fXmlTvDtd.Exists) { fXmlTvDtd.CopyTo(fXmlFile.Directory + @"\xmltv.dtd", true); } }
                fXmlTvDtd = null;
                theXmlDocument = new XmlDocument();
                theXmlDocument.Load(this.Configuration.File);
                return theXmlDocument;
            }
            fXmlFile = null;
            // Returns an empty XMLTVFile when the guide file does not exist.
            return oPublicDocument;
        }
        /// <summary>
        ///
        /// </summary>
        /// <param name="oUri"></param>
        /// <returns></returns>
        private string HttpDownloader(Uri oUri)
        {
            // Stays empty on failure, which callers read as an error.
            string sRet = "";
            WebClient webClient = new System.Net.WebClient();
            // Both the client and the reader decode as iso-8859-1, and the writer keeps that
            // encoding.
            webClient.Encoding = Encoding.GetEncoding("iso-8859-1");
            Stream objStream = null;
            StreamWriter sw = null;

            try
            {
                  objStream = webClient.OpenRead(oUri.ToString());
                  StreamReader sr = new StreamReader(objStream, Encoding.GetEncoding("iso-8859-1"));

                  // The folder already ends with a backslash, so the resulting path contains a
                  // doubled separator. Windows accepts this.
                  if (this.Configuration.Repertoire_XMLTV_WebEPGfr != null)
                  {
                      sRet = this.Configuration.Repertoire_XMLTV_WebEPGfr;
                  }
                  else
                  {
                      sRet = Environment.GetEnvironmentVariable("TEMP").ToString();
                  }

                  sw = new StreamWriter (sRet + @"\ZallerelTemp.txt",false,sr.CurrentEncoding);
              
                  string Line = "";

                  // Copies line by line, so the line endings become WriteLine's.
                  do
                  {
                      Line = sr.ReadLine();
                      if (Line != null)
                      { 
                          sw.WriteLine(Line); 
                      }
                  } while (Line != null);

                  sr.Close();
                  sw.Close();
                  objStream.Close ();
                  webClient.Dispose();

                sw = null;
                sr = null;
                objStream = null;
                webClient  =null;

                // The address is recorded only after a complete copy.
                this.Configuration.DownloadUri = oUri;
                return sRet + @"\ZallerelTemp.txt";
            }
            catch
            {
                // The reader is not closed here. Closing the underlying stream is what releases
                // the connection.
                if (sw != null) { sw.Close(); }
                if (objStream != null) { objStream.Close(); }
                webClient.Dispose();
                return "";
            }
        }

        /// <summary>
        /// Saves the archive as ZallerelTemp.zip in the WebEPGfr folder, or in TEMP when that
        /// folder is null, and returns its path or an empty string on failure.
        /// </summary>
        private string ZipFileDownloader(Uri oURi)
        {
            string sRet="";
            try
            {
                if (this.Configuration.Repertoire_XMLTV_WebEPGfr != null)
                {
                    sRet = this.Configuration.Repertoire_XMLTV_WebEPGfr;
                }
                else
                {
                    sRet = Environment.GetEnvironmentVariable("TEMP").ToString();
                }

                WebClient webClient = new System.Net.WebClient();
                webClient.DownloadFile(oURi.ToString(), sRet + @"\ZallerelTemp.zip");
                Log.Info("Téléchargement réussi de " + sRet + @"\ZallerelTemp.zip");

                return sRet + @"\ZallerelTemp.zip";
            }
            catch { return string.Empty; }
        }
        /// <summary>
        ///
        /// </summary>
        /// <param name="sMappMe"></param>
        /// <returns></returns>
        private string DoMapping( string sMappMe)
        {
            // The input comes back unchanged when no key matches.
            string sRet = sMappMe;
            try
            {
                if (this != null)
                {

                    // Replacements are applied one after another. If a value equals another key,
                    // the result depends on the Hashtable's enumeration order, which is not fixed.
                    foreach (DictionaryEntry o in this)
                    {
                        // Only the whole name is replaced: "TF1" leaves "TF1 Séries Films" as it is
                        if (sRet.IndexOf(">" + o.Key.ToString() + "<") > 0) {  
                            Log.Info("WebEPGfr : mapping trouvé " + o.Key.ToString() + "->" + o.Value.ToString());
                        }
                        // For the line <display-name>TF1</display-name> with the key TF1 mapped to
                        // TF1 HD, this gives >TF1 HD<.
                        sRet = sRet.Replace(">" + o.Key.ToString() + "<", ">" + o.Value.ToString() + "<");
                    }
                }
            }
            catch { }
            return sRet;
        }
        /// <summary>
        /// Returns 0 if the mapping file exists in the WebEPGfr folder, otherwise -1. An empty
        /// MappingFile is first filled from InfosSuivantSites, and a null one throws into the
        /// catch, which gives -1.
        /// </summary>
        private long IsMappingFileExist()
        {
            long dRet = -1;
            string sPath = this.Configuration.Repertoire_XMLTV_WebEPGfr;
            try
            {
                if (this.Configuration.MappingFile.Length == 0)
                {
                    this.Configuration.MappingFile = InfosSuivantSites.GetMappingFileName(_GrabberMethod); 
                }
                if (sPath.Substring(sPath.Length - 1, 1) != @"\")
                {
                    sPath = sPath + @"\";
                }
                System.IO.FileInfo oFile = new System.IO.FileInfo(sPath + this.Configuration.MappingFile);
                if (oFile.Exists) { dRet = 0; }
                oFile = null;
            }
            catch (System.Exception) { }
            return dRet;
        }
        /// <summary>
        ///
        /// </summary>
        /// <param name="MappingFile"></param>
        /// <returns></returns>
        private long GetMapping(string MappingFile)
        {
            // There is no try here, so a read error reaches GetMappings' caller.
            StreamReader sr = new StreamReader(MappingFile);

            string Line= "";
            do
            {
                Line = sr.ReadLine();
                if (Line != null)
                {
                    // The semicolon must be past index 1, which means keys need at least two
                    // characters: A;B is ignored.
                    if (Line.IndexOf(';') > 1)
                    {
                        // Lines starting with # are comments.
                        if (Line.Substring(0, 1) !="#"){
                        string sSiteChannel = Line.Substring(0, Line.IndexOf(';'));
                        // The value is everything after the first semicolon, so TF1;TF1 HD;x maps
                        // TF1 to "TF1 HD;x".
                        string sConvert = Line.Substring(Line.IndexOf(';') + 1, Line.Length - Line.IndexOf(';') - 1);
                        // The first line for a key wins, and later duplicates are ignored.
                        if (this[sSiteChannel] == null) { this.Add(sSiteChannel, sConvert); }
                        }
                    }
                }
            } while (Line != null);
            sr.Close();
            sr = null;
            return 0;
        }


        /// <summary>
        /// Copies the text at oUri to the given path. It returns that path only if the file exists
        /// afterwards, and an empty string otherwise.
        /// </summary>
        public static string HttpDownloader(Uri oUri, string sDestinationPath)
        {
            string sRet = string.Empty;
            WebClient webClient = new System.Net.WebClient();
            webClient.Encoding = Encoding.GetEncoding("iso-8859-1");
            Stream objStream = null;
            StreamWriter sw = null;

            try
            {
                objStream = webClient.OpenRead(oUri.ToString());
                StreamReader sr = new StreamReader(objStream, Encoding.GetEncoding("iso-8859-1"));

                sRet = sDestinationPath;

                sw = new StreamWriter(sRet, false, sr.CurrentEncoding);

                string Line = string.Empty;

                do
                {
                    Line = sr.ReadLine();
                    if (Line != null)
                    {
                        sw.WriteLine(Line);
                    }
                } while (Line != null);

                sr.Close();
                sw.Close();
                objStream.Close();
                webClient.Dispose();

                sw = null;
                sr = null;
                objStream = null;
                webClient = null;
            }
            catch
            {
                if (sw != null) { sw.Close(); }
                if (objStream != null) { objStream.Close(); }
                webClient.Dispose();
                return string.Empty;
            }

            // Success is judged by the file's presence after the copy.
            if (File.Exists(sDestinationPath)) { return sDestinationPath; } else { return string.Empty; }
        }
    }

}
