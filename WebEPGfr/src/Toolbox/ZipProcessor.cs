/*
 * Compresses one file into a single-entry zip placed beside it, or extracts a zip into the folder
 * that holds it, using SharpZipLib streams. The constructor fixes the one source path that both
 * methods work on. Each method reports success as a bool rather than throwing. UnZipFile stores
 * the extracted file's path in a field that ToString returns, so ToString gives an empty string
 * until an extraction succeeds.
 */
using System;
using System.IO;

namespace Toolbox
{
    /// <summary>
    /// Summary description for ZipProcessor.
    /// </summary>
    public class ZipProcessor
    {
        private string sPathFichierSource;
        /// <summary>
        /// Stays empty until UnZipFile picks a destination, and is reset to empty when the entry's
        /// path is refused.
        /// </summary>
        private string sPathFichierDestination = "";


        public ZipProcessor(string sFile)
        {
            sPathFichierSource = sFile;
        }
        /// <summary>
        /// ZipFile method
        /// </summary>
        /// <param name="sExtension">
        /// Chaine contenant l'extension des fichiers zips. 
        /// Il sera concaténé avec le nom du fichier source sans son extension
        /// <example>TestZipComp.zip</example>
        /// </param>
        /// <param name="iZipLevel">
        /// Niveau de compression Zip. Ce niveau doit être compris entre 1 et 9.
        /// </param>
        /// <returns>
        /// Le retour est de type booleen est est égal à true si le zip du fichier 
        /// est faite sans erreur.
        /// </returns>
        public bool ZipFile(
                     string sExtension,
                     int iZipLevel
                     )
        {
            bool bOperationIsOk = false;
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = null;
            try
            {
                string sZipDestination;
                // Starts at the buffer length. After each Read it holds the count just read, which
                // also caps the next read, and zero ends the copy loop.
                int iSize = 4096;
                byte[] aBuffer = new byte[4096];

                // Out-of-range levels are clamped, not rejected: 0 becomes 1 and 12 becomes 9.
                if (iZipLevel < 1) { iZipLevel = 1; }
                if (iZipLevel > 9) { iZipLevel = 9; }

                // The extension is appended as given, so it must include its dot:
                // C:\data\guide.xml with ".zip" gives C:\data\guide.zip.
                sZipDestination = Path.GetDirectoryName(sPathFichierSource) + "\\"
                     + Path.GetFileNameWithoutExtension(sPathFichierSource) + sExtension;

                zipStream =
                new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(sZipDestination));
                zipStream.SetLevel(iZipLevel);

                // The zip file already exists here. If opening the source throws, the outer catch
                // closes the zip stream and returns false, and the created file stays on disk.
                FileStream oDn = File.OpenRead(sPathFichierSource);

                // The entry gets the bare file name, so extraction places it with no folder part.
                ICSharpCode.SharpZipLib.Zip.ZipEntry oEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(sPathFichierSource));
                zipStream.PutNextEntry(oEntry);

                try
                {
                    while (iSize > 0)
                    {
                        iSize = oDn.Read(aBuffer, 0, iSize);
                        if (iSize > 0) { zipStream.Write(aBuffer, 0, iSize); }
                    }
                    bOperationIsOk = true;
                }
                catch
                {
                    bOperationIsOk = false;
                }
                finally
                {
                    // Finish writes the archive's closing directory before Close. It runs even
                    // after a read error, so a partial archive is still completed.
                    zipStream.Finish();
                    zipStream.Close();
                    oDn.Close();
                }
                return bOperationIsOk;
            }
            catch
            {
                // This catch is reached when creating the destination or opening the source fails,
                // and the result is still false.
                if (zipStream != null) { zipStream.Close(); }
                return bOperationIsOk;
            } 
        } // ZipFile method end
        /// <summary>
        /// UnZipFile
        /// </summary>
        /// <returns></returns>
        public bool UnZipFile()
        {
            int iSize = 4096;
            byte[] aBuffer = new byte[4096];
            bool bOperationIsOk = false;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream oZIS = null;
            FileStream oFS = null;

            try 
            {
                oZIS = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(sPathFichierSource));
                // Only the first entry's name decides the destination. An empty archive yields a
                // null entry, whose Name access throws into the catch and returns false.
                ICSharpCode.SharpZipLib.Zip.ZipEntry oZE = oZIS.GetNextEntry();
                string sDossierSource = Path.GetDirectoryName(sPathFichierSource);
                sPathFichierDestination = sDossierSource + "\\" + oZE.Name;
                // Entry names that resolve outside the zip's own folder, such as ..\x.xml, are
                // refused before any file is created.
                if (!IsInsideFolder(sDossierSource, sPathFichierDestination))
                {
                    oZIS.Close();
                    sPathFichierDestination = "";
                    return bOperationIsOk;
                }
                
                // FileMode.Create overwrites an existing file of the same name.
                oFS = new FileStream(sPathFichierDestination, FileMode.Create);
                // A zero read means the current entry is exhausted. From then on iSize stays zero,
                // so the loop only steps through the remaining entries until GetNextEntry returns
                // null.
                while (oZE != null)
                {
                    iSize = oZIS.Read(aBuffer, 0, iSize);
                    if (iSize > 0) { oFS.Write(aBuffer, 0, iSize); }
                    else
                    { 
                        oZE = oZIS.GetNextEntry(); 
                    }
                }

                oZIS.Close();
                oFS.Close();
                bOperationIsOk = true;
                return bOperationIsOk;
            }
            catch
            {
                if (oFS != null) { oFS.Close(); }
                if (oZIS != null) { oZIS.Close(); }
                return bOperationIsOk;
            }
        } // UnZipFile method end

        /// <summary>
        /// Both paths go through GetFullPath so that .. parts are resolved before the prefix test.
        /// An empty or null folder stands for the current directory.
        /// </summary>
        private static bool IsInsideFolder(string sFolder, string sPath)
        {
            string sBase = Path.GetFullPath(string.IsNullOrEmpty(sFolder) ? "." : sFolder);
            // The trailing separator keeps C:\data from matching C:\database\x.xml.
            if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sBase = sBase + Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(sPath).StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
        }

            /// <summary>
            /// Returns the extracted file's path after a successful UnZipFile, otherwise an empty
            /// string.
            /// </summary>
            public override string ToString()
            {
                return this.sPathFichierDestination;
            }
    } // class end
}
