/*
 * Base for readers of files inside one carrier folder. It joins CarrierFolderPath and a relative
 * name with a backslash, reads the whole file, and can hash it with SHA-1 into uppercase hex
 * without dashes. Failures are logged rather than thrown, so callers get null data or an empty
 * hash.
 */
using System;
using System.IO;
using EjViewer.SHA;
using EjViewer.Data;
using EjViewer.Forms;

namespace EjViewer.DataAccess
{
    public abstract class BaseFile
    {
        public const string FILE_ERROR_FORMAT = "{0}\n{1}";

        /// <summary>
        /// Capacity of a date and time text, "dd.MM.yyyy HH:mm:ss".
        /// </summary>
        protected const int TEXT_CAPACITY = 19;

        protected string carrierFolderPath;

        public string CarrierFolderPath
        {
            get { return carrierFolderPath; }
            set { carrierFolderPath = value; }
        }

        public BaseFile()
        {
        }

        public BaseFile(string carrierFolderPath)
        {
            this.carrierFolderPath = carrierFolderPath;
        }

        /// <summary>
        /// Returns null when the file is missing or reading fails.
        /// </summary>
        public byte[] GetFileData(string filePath)
        {
            byte[] fileData = null;

            filePath = string.Format(@"{0}\{1}", carrierFolderPath, filePath);

            try
            {
                if (File.Exists(filePath))
                {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader binaryReader = new BinaryReader(fileStream))
                        {
                            long fileLength = fileStream.Length;

                            fileData = binaryReader.ReadBytes((int)fileLength);

                            // When an extended report is being made and none of the three
                            // verification flags is set, the data is cut back so that it ends at a
                            // line feed. The scan starts at index Length - 30, walks backwards to
                            // the first 0x0A it meets, and keeps everything up to and including
                            // that byte. For a 100-byte file with a line feed at index 65 and none
                            // from 66 to 70, 66 bytes are kept. Files shorter than 30 bytes, or
                            // with no such byte in that range, are left whole.
                            if ((Carrier.extendedReport == true) && (!IndexFile.indexFileVerify) && (!VerifyDialogForm.perModel) && (!VerifyDialogForm.xmlDatFileVerification))
                            {
                                int len = fileData.Length - 30;
                                for (int i = len; i >= 0; i--)
                                {
                                    if (fileData[i] == 0x0a)
                                    {
                                        Array.Resize(ref fileData, i + 1);
                                        break;
                                    }
                                }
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

            return fileData;
        }

        /// <summary>
        /// Hashes exactly what GetFileData returns, including any trimming, and gives an empty
        /// string when there is no data.
        /// </summary>
        public string GetFileSha(string filePath)
        {
            string sha = string.Empty;
            byte[] fileData = GetFileData(filePath);

            try
            {
                if (fileData != null)
                {
                    byte[] calcSha = new byte[SHA1Context.HashLength];
                    SHA1Context sc = new SHA1Context();

                    SHA.SHA.sec_sha1_init(ref sc);
                    SHA.SHA.sec_sha1_update(ref sc, fileData, fileData.Length);
                    SHA.SHA.sec_sha1_final(ref sc, calcSha);

                    sha = BitConverter.ToString(calcSha).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                    LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, filePath, ex.Message)));
            }

            return sha;
        }
    }
}
