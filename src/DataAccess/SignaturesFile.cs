/*
 * Reads the carrier signature from signatures.xml in the carrier folder. It streams the XML,
 * returns the sign attribute of the first signature element, and stops there without reading the
 * rest of the file.
 */
using System;
using System.IO;
using System.Xml;
using EjViewer.SHA;
using EjViewer.Data;

namespace EjViewer.DataAccess
{
    class SignaturesFile : BaseFile
    {
        public const string SIGNATURES_FILE_NAME = "signatures.xml";
        public const string SIGNATURE_SIGNATURE = "signature";
        public const string SIGNATURE_SIGN = "sign";

        public SignaturesFile(string carrierFolderPath)
            : base(carrierFolderPath)
        {
        }

        /// <summary>
        /// Gives an empty string when the file is missing, has no signature element, or fails to
        /// parse, and the error is logged. If the element has no sign attribute, GetAttribute
        /// returns null, and so does this method.
        /// </summary>
        public string GetCarrierSignature()
        {
            string carrierSignature = string.Empty;
            string filePath = string.Format(@"{0}\{1}", carrierFolderPath, SIGNATURES_FILE_NAME);

            try
            {
                if (File.Exists(filePath))
                {
                    using (XmlTextReader xmlReader = new XmlTextReader(new StreamReader(filePath)))
                    {
                        // No resolver means external references are not fetched, and whitespace
                        // nodes are skipped while scanning.
                        xmlReader.XmlResolver = null;
                        xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                        while (xmlReader.Read())
                        {
                            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name.Equals(SIGNATURE_SIGNATURE))
                            {
                                carrierSignature = xmlReader.GetAttribute(SIGNATURE_SIGN);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                    LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, filePath, ex.Message)));
            }

            return carrierSignature;
        }
    }
}
