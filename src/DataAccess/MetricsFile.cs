using System;
using System.IO;
using EjViewer.LogTools;

namespace EjViewer.DataAccess
{
    /// <summary>
    /// Obsługa pliku metryka.txt
    /// </summary>
    class MetricsFile : BaseFile
    {
        /// <summary>
        /// Nazwa pliku z metryką woluminu ("metryka.txt")
        /// </summary>
        public const string METRICS_FILE_NAME = "metryka.txt";
        /// <summary>
        /// Fraza występująca w pliku <code>METRICS_FILE_NAME</code>, po której występuje etykieta woluminu
        /// </summary>
        public const string METRICS_LABEL_TEXT = "etykieta: ";

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="carrierFolderPath">Ścieżka dostępu do katalogu z zawartością woluminu</param>
        public MetricsFile(string carrierFolderPath)
            : base(carrierFolderPath)
        {
        }

        /// <summary>
        /// Odczytuje treść pliku <code>METRICS_FILE_NAME</code>
        /// </summary>
        public string GetMetrics()
        {
            // The path is built with a backslash separator, so it assumes a Windows-style folder
            // path without a trailing separator.
            string path = string.Format(@"{0}\{1}", carrierFolderPath, MetricsFile.METRICS_FILE_NAME);
            string text = string.Empty;
            try
            {
                // A missing file is not an error here: the method returns an empty string and logs
                // nothing.
                if (File.Exists(path))
                {
                    using (TextReader tr = new StreamReader(path))
                    {
                        text = tr.ReadToEnd();
                    }
                }
            }

            catch (Exception exc)
            {
                // Read errors are logged and swallowed, so callers always get a string, empty on
                // failure, never an exception.
                LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, path, exc.Message), LogTarget.Default));
            }

            return text;
        }


        /// <summary>
        /// Odczytuje etykietę woluminu występującą po frazie <code>METRICS_LABEL_TEXT</code> z pliku <code>METRICS_FILE_NAME</code>
        /// </summary>
        public string GetCarrierLabel()
        {
            string path = string.Format(@"{0}\{1}", carrierFolderPath, MetricsFile.METRICS_FILE_NAME);
            string label = string.Empty;
            try
            {
                string line = string.Empty;
                // Unlike GetMetrics there is no existence check, so a missing file ends up in the
                // catch below and is logged as an error.
                using (TextReader tr = new StreamReader(path))
                {
                    while ((line = tr.ReadLine()) != null)
                    {
                        // The match is case-sensitive and must start at column zero, so leading
                        // spaces or "Etykieta: " are not recognised.
                        if (line.StartsWith(MetricsFile.METRICS_LABEL_TEXT))
                        {
                            // Only the first matching line counts; the label keeps any trailing
                            // spaces and may be empty if nothing follows the phrase.
                            label = line.Substring(MetricsFile.METRICS_LABEL_TEXT.Length);
                            break;
                        }
                    }
                }
            }

            catch (Exception exc)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, string.Format(FILE_ERROR_FORMAT, path, exc.Message), LogTarget.Default));
            }

            // Empty when the file is missing, unreadable or has no label line.
            return label;
        }
    }
}
