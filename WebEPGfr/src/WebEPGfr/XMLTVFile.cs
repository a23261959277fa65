using System;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml;
using System.Collections;
using System.Xml.Xsl;
using MediaPortal.GUI.Library;

namespace WebEPGfr
{
    #region Class XMLTVFile

    /// <summary>
    /// A file containing the XML listing for the XMLTV system, which
    /// is a standard for EPG information and such.  This class provides
    /// for a ready-made collection of the most common methods employed
    /// when working with the file, which is formatted as XML.  This
    /// package makes working with the XML of a grabber more like dealing
    /// with a database by doing most of this standard work for you.
    /// </summary>
    public class XMLTVFile : XmlDocument
    {
        #region Private class members

            /// <summary>
            /// This is the default target of Save(). It is a relative name, so it resolves against
            /// the current working directory.
            /// </summary>
            private string sPath="TvGuide.xml";

        #endregion

        #region Public Constructors
        public XMLTVFile() : base()
        {
        }

        /// <summary>
        /// Copies by reparsing aDocument's markup, so later edits to either document do not reach
        /// the other.
        /// </summary>
        public XMLTVFile(XmlDocument aDocument) : base()
        {
            this.InnerXml = aDocument.InnerXml; 
        }

        #endregion

        #region Public Methods


        #region Public Methods : Channels Controlers

        /// <summary>
        /// Method to list all the channels that have been defined in this
        /// document.  Because of the structure of first indexing the document
        /// by source and/or channel followed by the program being airred, the
        /// list of channels has to be built from scratch.  So every call to this
        /// method incurs a measure of overhead2!! to cycle through the entire
        /// document looking for channels by their unique definitions.
        /// </summary>
        public ArrayList Channel_List()
        {
          ArrayList oChannelsList = new ArrayList();

          // InnerText joins all text under a channel, so several display-names come out run
          // together.
          XmlNodeList oXMLNodesChannels = this.GetElementsByTagName("channel");
          
          foreach (XmlNode objNode in oXMLNodesChannels)
            {
                oChannelsList.Add(objNode.InnerText); 
            }

          if (oChannelsList.Count > 0) {oChannelsList.Sort(); }

          return oChannelsList;
        }

        
        /// <summary>
        /// Method to look within the current document and determine whether there is a match to
        /// the channel you have passed as a parameter.  The findings are strarte backed to the
        /// parameter, so when you read result you are seeing partial input completed where possible.
        /// </summary>
        /// <param name="PartialChannel"></param>
        /// <returns></returns>
        public XMLTVChannel Channel_Get(XMLTVChannel PartialChannel)
        {
            // Lecture des noeuds Channel
            XmlNodeList oXNList = this.GetElementsByTagName("channel");

            // Ids and names match case-insensitively, and the document's casing is written back. A
            // null display name is looked up by id, and a null id by name; when both are set
            // nothing changes. When both are null, each test throws and is swallowed. The first
            // match fills the missing field, so later nodes no longer match.
            foreach (XmlNode objNode in oXNList)
            {
                try { if ((PartialChannel.sDisplayName == null) && (objNode.Attributes["id"].Value.ToLower() == PartialChannel.sId.ToLower()))
                    { 
                        PartialChannel.sDisplayName = objNode.InnerText;
                        PartialChannel.sId = objNode.Attributes["id"].Value;
                        
                    }
                }
                catch { }

                try
                {
                    if ((PartialChannel.sId == null) && (objNode.InnerText.ToLower() == PartialChannel.sDisplayName.ToLower()))
                    {
                        PartialChannel.sDisplayName = objNode.InnerText;
                        PartialChannel.sId = objNode.Attributes["id"].Value;
                    }
                }
                catch { }
            }
            return PartialChannel;
        }
        /// <summary>
        ///
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="oNewChannel"></param>
        /// <returns></returns>
        public long Channel_Rename(string sId, XMLTVChannel oNewChannel)
        {
            long dRes = -1;
            XmlNodeList oXNList = this.GetElementsByTagName("channel");
            foreach (XmlNode objNode in oXNList)
            {
                try
                {
                    // Returns 0 if any channel id matches case-insensitively.
                    if (objNode.Attributes["id"].Value.ToLower() == sId.ToLower())
                    {
                        // All children of the channel are replaced by one display-name, so other
                        // display-names and its icon are dropped. Escape keeps '<', '&' and quotes
                        // in the name from breaking the markup.
                        objNode.InnerXml = "<display-name>" + System.Security.SecurityElement.Escape(oNewChannel.sDisplayName) + "</display-name>"; 
                        dRes = 0;
                    }
                }
                catch { }
            }
            return dRes;
        }
        /// <summary>
        /// Les programmes de la chaîne sIdToMerge passent à la chaîne sReplaceId, puis la chaîne
        /// sIdToMerge est supprimée. -1 si l'une des deux chaînes n'est pas dans le document.
        /// </summary>
        /// <param name="sIdToMerge"></param>
        /// <param name="sReplaceId"></param>
        /// <returns></returns>
        public long Channel_Merge(string sIdToMerge, string sReplaceId)
        {
            long dRes = -1;
            XmlNode oChannelToMerge = null;
            XmlNode oReplaceChannel = null;
            foreach (XmlNode objNode in this.GetElementsByTagName("channel"))
            {
                try
                {
                    if (objNode.Attributes["id"].Value.ToLower() == sIdToMerge.ToLower()) { oChannelToMerge = objNode; }
                    if (objNode.Attributes["id"].Value.ToLower() == sReplaceId.ToLower()) { oReplaceChannel = objNode; }
                }
                catch { }
            }
            if (oChannelToMerge != null && oReplaceChannel != null)
            {
                // Programmes match case-insensitively but take the surviving channel's id in its
                // document casing.
                foreach (XmlNode objNode in this.GetElementsByTagName("programme"))
                {
                    try
                    {
                        if (objNode.Attributes["channel"].Value.ToLower() == sIdToMerge.ToLower())
                        {
                            objNode.Attributes["channel"].Value = oReplaceChannel.Attributes["id"].Value;
                        }
                    }
                    catch { }
                }
                // The channel is removed only after the loops, so no live node list changes while
                // it is being enumerated.
                oChannelToMerge.ParentNode.RemoveChild(oChannelToMerge);
                dRes = 0;
            }
            return dRes;
        }
        /// <summary>
        /// Method to delete all accounts of the specified channel from the document
        /// in a very expedient way.
        /// </summary>
        /// <param name="ChannelToDelete"></param>
        /// <returns></returns>
        public long Channel_Delete(XMLTVChannel ChannelToDelete)
        {
            // Only the id is used; a channel with just a display name gives -1.
            if (ChannelToDelete.sId != null) { return this.Channel_Delete(ChannelToDelete.sId); }
            return -1;
        }
        /// <summary>
        /// Method to delete all accounts of the specified channel from the document
        /// in a very expedient way.
        /// </summary>
        /// <param name="sIdToDelete"></param>
        /// <returns></returns>
        public long Channel_Delete(string sIdToDelete)
        {
            long dRes = -1;
            XmlNodeList oXNList = this.GetElementsByTagName("channel");
            foreach (XmlNode objNode in oXNList)
            {
                try
                {
                    if (objNode.Attributes["id"].Value.ToLower () == sIdToDelete.ToLower ())
                    {
                        // Les programmes de la chaîne partent avec elle
                        XmlNodeList oXNLProgrammes = this.GetElementsByTagName("programme");
                        // The list is live, so going backwards keeps the unvisited indices valid
                        // as nodes are removed. GetAttribute returns "" for a missing channel
                        // attribute, so such programmes are kept.
                        for (int x = oXNLProgrammes.Count - 1; x >= 0; x--)
                        {
                            if (((XmlElement)oXNLProgrammes[x]).GetAttribute("channel").ToLower() == sIdToDelete.ToLower()) { oXNLProgrammes[x].ParentNode.RemoveChild(oXNLProgrammes[x]); }
                        }
                        objNode.ParentNode.RemoveChild(objNode);
                        dRes = 0;
                        // La liste des chaînes a changé
                        break;
                    }
                }
                catch { }
            }
            return dRes;
        }

        /// <summary>
        /// Reviens à décaler les nodes non recherchés dans le document ( conversely Delete )
        /// </summary>
        /// <param name="oChannelsToKeep"></param>
        /// <returns></returns>
        public long Channel_KeepOnly2(ArrayList oChannelsToKeep)
        {
            long dRes = -1;
            XmlNodeList oXNLChannels = this.GetElementsByTagName("channel");
            XmlNodeList oXNLProgrammes = this.GetElementsByTagName("programme");

            int i=oXNLChannels.Count-1;int x=0;
            // Parcours reverse de l'arborescense du document 
            // (evite l'effondrement de l'arbre au fil de la suppression d'un node)
            for (;i>=0;i--)
            {
                try
                {
                    // A channel stays when its id or its full text is in the list. Unlike
                    // Channel_Delete, these comparisons are case-sensitive.
                    if (!oChannelsToKeep.Contains(oXNLChannels[i].Attributes["id"].Value) && !oChannelsToKeep.Contains(oXNLChannels[i].InnerText))
                    {
                        x = oXNLProgrammes.Count-1;
                        for (; x>=0; x--)
                        {
                            try
                            {
                                if (oXNLChannels[i].Attributes["id"].Value == oXNLProgrammes[x].Attributes["channel"].Value)
                                {
                                    this.DocumentElement.RemoveChild(oXNLProgrammes[x]); 
                                }
                            }
                            catch {
                                if (!oXNLProgrammes[x].HasChildNodes) { this.DocumentElement.RemoveChild(oXNLProgrammes[x]); }
                            }
                        }
                        // dRes becomes 0 once any channel has been removed.
                        dRes = 0;
                        this.DocumentElement.RemoveChild(oXNLChannels[i]); 
                    }
                  
                }
                catch (System.Exception){
                    if (!oXNLChannels[i].HasChildNodes) { this.DocumentElement.RemoveChild(oXNLChannels[i]); }
                }
            }

            return dRes;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="oChannelsToKeep"></param>
        /// <returns></returns>
        public long Channel_KeepOnly(ArrayList oChannelsToKeep)
        {
            // Removes every channel whose id and text are both absent from oChannelsToKeep
            // (case-sensitive), then every programme of a removed channel. Returns 0 if any
            // channel was removed, else -1. Collecting removed ids first lets the programmes be
            // scanned once rather than once per channel.
            long dRes = -1;
            XmlNodeList oXNLChannels = this.GetElementsByTagName("channel");

            ArrayList RemovedChannels = new ArrayList();

            int i=oXNLChannels.Count-1;
            // Check keeping only PartialChannels
            for (; i >= 0; i--)
            {
                try
                {
                    if (!oChannelsToKeep.Contains(oXNLChannels[i].Attributes["id"].Value) && !oChannelsToKeep.Contains(oXNLChannels[i].InnerText))
                    {
                        RemovedChannels.Add(oXNLChannels[i].Attributes["id"].Value);
                        this.DocumentElement.RemoveChild(oXNLChannels[i]); 
                        dRes = 0;
                    }
                   
                }
                catch (System.Exception)
                {
                    // A channel without an id lands here and is removed only when it has no
                    // children.
                    if (!oXNLChannels[i].HasChildNodes) { this.DocumentElement.RemoveChild(oXNLChannels[i]); }                    
                }
            }

            oXNLChannels = null;
            XmlNodeList oXNLProgrammes = this.GetElementsByTagName("programme");

            //Erase orphan <program> node from the XML
            for (int x = oXNLProgrammes.Count - 1; x >= 0; x--)
            {
                try
                {
                    // A programme without a channel attribute throws here and is kept.
                    if ( RemovedChannels.Contains (oXNLProgrammes[x].Attributes["channel"].Value)) {this.DocumentElement.RemoveChild(oXNLProgrammes[x]); }
                    
                }
                catch {
                }
            }

            oXNLProgrammes = null;
            RemovedChannels = null;
            return dRes;
        }



        /// <summary>
        /// Method to save the XMLTV file that has been working inside the memory
        /// of an XMLTV class object instance!
        /// </summary>
        public void Save()
        {
            // An empty path skips the save. Load does not update DocumentPath.
            if (this.sPath.Length > 0) { this.Save(this.sPath); }
        }

        #endregion

        #endregion

        #region Public properties
                    public string DocumentPath
                    {
                        get { return this.sPath; }
                        set { this.sPath = value;  }
                    }
        #endregion

    }

    #endregion
}
