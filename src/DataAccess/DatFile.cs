/*
 * Reads data files in a carrier folder, whose text is ISO-8859-2. A file can be read whole, or as
 * an inclusive byte range that holds one print. The class computes SHA-1 hex strings over a range,
 * over a whole file, or as a running hash across many files. Range reads seek straight to the
 * start instead of loading the file, while whole-file reads go through GetFileData and so share
 * its trimming. Errors are logged and become null data or an empty hash.
 */
using System;
using System.IO;
using System.Text;
using EjViewer.SHA;
using EjViewer.Data;
using EjViewer.Text;

namespace EjViewer.DataAccess
{
    class DatFile : BaseFile
    {
        public const string DAT_FILE_ENCODING = "iso-8859-2";

        /// <summary>
        /// Created once and shared by every instance.
        /// </summary>
        private static Encoding isoEncoding = Encoding.GetEncoding(DAT_FILE_ENCODING);

		public static Encoding IsoEncoding
		{
			get { return isoEncoding; }
		}

        public DatFile(string carrierFolderPath)
            : base(carrierFolderPath)
        {
        }

        public byte[] GetPrint(string datFilePath, long printBeginPosition, long printEndPosition)
        {
            return GetPrintData(datFilePath, printBeginPosition, printEndPosition);
        }

        /// <summary>
        /// Both positions are inclusive byte offsets, so begin 10 and end 19 read 10 bytes.
        /// Negative positions, or a begin after the end, return null without opening the file or
        /// logging.
        /// </summary>
        public byte[] GetPrintData(string datFilePath, long printDataBeginPosition, long printDataEndPosition)
        {
            datFilePath = string.Format(@"{0}\{1}", carrierFolderPath, datFilePath);

            byte[] printData = null;
            int printDataLength = 0;

            if (printDataBeginPosition >= 0 && printDataEndPosition >= 0 && printDataBeginPosition <= printDataEndPosition)
            {
                try
                {
                    if (File.Exists(datFilePath))
                    {
                        using (FileStream fileStream = new FileStream(datFilePath, FileMode.Open, FileAccess.Read))
                        {
                            // An end past the file length is pulled back to the last byte. When
                            // fewer bytes remain than requested, ReadBytes returns a shorter array
                            // instead of throwing. A length too large for an int makes
                            // Convert.ToInt32 throw, which is logged and gives null.
                            if (fileStream.Length < printDataEndPosition)
                                printDataEndPosition = fileStream.Length - 1;
                            printDataLength = Convert.ToInt32(printDataEndPosition - printDataBeginPosition + 1);

                            fileStream.Seek(printDataBeginPosition, SeekOrigin.Begin);

                            using (BinaryReader binaryReader = new BinaryReader(fileStream))
                            {
                                printData = binaryReader.ReadBytes(printDataLength);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                        LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, datFilePath, ex.Message)));
                }
            }

            return printData;
        }

        /// <summary>
        /// Never returns null: a missing or unreadable file gives Texts.TEXT_BRAK_PODGLADU in place
        /// of the file content.
        /// </summary>
        public string GetDatFile(string datFilePath)
        {
            string datFileContent;
            byte[] datFileData = GetFileData(datFilePath);

            if (datFileData != null)
            {
                datFileContent = isoEncoding.GetString(datFileData);
            }
            else
            {
                datFileContent = Texts.TEXT_BRAK_PODGLADU;
            }

            return datFileContent;
        }

        /// <summary>
        /// Hashes only the byte range read by GetPrintData; an invalid or unreadable range gives an
        /// empty string.
        /// </summary>
        public string GetPrintSha(string datFilePath, long printDataBeginPosition, long printDataEndPosition)
        {
            string sha = string.Empty;
            byte[] printData = GetPrintData(datFilePath, printDataBeginPosition, printDataEndPosition);

            try
            {
                if (printData != null)
                {
                    byte[] calcSha = new byte[SHA1Context.HashLength];
                    SHA1Context sc = new SHA1Context();

                    SHA.SHA.sec_sha1_init(ref sc);
                    SHA.SHA.sec_sha1_update(ref sc, printData, printData.Length);
                    SHA.SHA.sec_sha1_final(ref sc, calcSha);

                    sha = BitConverter.ToString(calcSha).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                    LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, datFilePath, ex.Message)));
            }

            return sha;
        }

        /// <summary>
        /// The caller must initialize carrierContext before the first file and pass it to each file
        /// in turn, since every call adds this file's bytes to it. After that update, the running
        /// digest is finalized through fileContext into carrierSha, so carrierSha covers all files
        /// fed so far. fileContext is then reinitialized to hash this file alone, and that hash is
        /// the return value. When the file cannot be read, neither carrierContext nor carrierSha is
        /// changed and the result is empty.
        /// </summary>
        public string GetDatFileSha(string datFilePath, ref SHA1Context carrierContext, ref string carrierSha)
        {
            string sha = string.Empty;
            byte[] datFileData = GetFileData(datFilePath);

            try
            {
                if (datFileData != null)
                {
                    SHA1Context fileContext = new SHA1Context();
                    byte[] calcCarrierSha = new byte[SHA1Context.HashLength];

                    SHA.SHA.sec_sha1_update(ref carrierContext, datFileData, datFileData.Length);
                    fileContext = carrierContext;
                    SHA.SHA.sec_sha1_final(ref fileContext, calcCarrierSha);
                    carrierSha = BitConverter.ToString(calcCarrierSha).Replace("-", "");

                    byte[] calcFileSha = new byte[SHA1Context.HashLength];

                    SHA.SHA.sec_sha1_init(ref fileContext);
                    SHA.SHA.sec_sha1_update(ref fileContext, datFileData, datFileData.Length);
                    SHA.SHA.sec_sha1_final(ref fileContext, calcFileSha);
                    sha = BitConverter.ToString(calcFileSha).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                    LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, datFilePath, ex.Message)));
            }

            return sha;
        }
    }
}
