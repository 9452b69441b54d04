/*
 * Static entry points for reading an EJ carrier folder. Every method builds a fresh reader object
 * for the given folder path (index, metrics, history, signature, dat or index-dat file), makes one
 * call on it and returns the result, so no state survives between calls. GetCarrier is the one
 * composite method: it joins the index file list, the metrics label, the history day-close items
 * and both signatures into a single Carrier. The other methods each fetch one piece: the serial,
 * the label, the metrics text, print lists, a day report, raw print bytes or a SHA string.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Xml.Serialization;
using EjViewer.Data;
using EjViewer.SHA;
using EjViewer.Text;
using EjViewer.Logic;
using EjViewer.DataAccess;

namespace EjViewer.Logic
{
    /// <summary>
    /// Holds no fields, so callers may use the methods in any order; each call opens its own
    /// readers.
    /// </summary>
    public class EjLogic
    {        
        /// <summary>
        /// Odczytuje numer entego z EJ z pliku Index.dat
        /// </summary>
        /// <param name="carrierFolderPath">zawiera œcie¿kê do katalogu z kart¹</param>
        /// <returns>Numer duty</returns>
        public static string GetSerial(string carrierFolderPath)
        {
            IndexFile indexFile = new IndexFile(carrierFolderPath);
            return indexFile.GetSerial();
        }

        /// <summary>
        /// Odczytuje etykietê karty z pliku metryki
        /// </summary>
        /// <param name="carrierFolderPath">zawiera œcie¿kê do katalogu z kart¹</param>
        /// <returns>Etykieta karty</returns>
        public static string GetCarrierLabel(string carrierFolderPath)
        {
            MetricsFile metricsFile = new MetricsFile(carrierFolderPath);
            return metricsFile.GetCarrierLabel();
        }

        /// <summary>
        /// Returns null when the index file yields no list, an empty list, or a first item with a
        /// null or empty Serial. Otherwise the Carrier takes its serial from the first file item
        /// only, and the Serial values of later items are not consulted.
        /// </summary>
        public static Carrier GetCarrier(string carrierFolderPath)
        {
            Carrier newCarrier = null;
            IndexFile indexFile = new IndexFile(carrierFolderPath);

            // Pobranie listy plików
            FileItemList fileItemList = indexFile.GetFileItems();

            // czy karta jest pusta
            if ((fileItemList != null) && (fileItemList.Count > 0))
            {
                // Numer duty
                string serialNumber = fileItemList[0].Serial;

                // Metrix file
                MetricsFile metricsFile = new MetricsFile(carrierFolderPath);
                // The label is read before the serial check, so the metrics file is opened even
                // when the method then returns null.
                string carrierLabel = metricsFile.GetCarrierLabel(); 

                if (!String.IsNullOrEmpty(serialNumber))
                {
                    // nowa etykieta
                    newCarrier = new Carrier(carrierLabel, serialNumber, carrierFolderPath);
                    {
                        // lista index.dat
                        newCarrier.FileItems = fileItemList;

                        // History is opened with the serial from the index list. DayCloseItems
                        // must be assigned first, because the next step sets HistoryDeviceInfo on
                        // that same list object.
                        HistoryFile historyFile = new HistoryFile(carrierFolderPath, serialNumber);

                        // lista z history
                        newCarrier.DayCloseItems = historyFile.GetDayCloseItems();

                        // historia dos
                        newCarrier.DayCloseItems.HistoryDeviceInfo = historyFile.GetDeviceInfo();

                        // podpis z pliku
                        IndexSigFile indexSigFile = new IndexSigFile(carrierFolderPath);

                        // index.dat.sig
                        newCarrier.IndexSignature = indexSigFile.GetIndexSignature();

                        // signatures z pliku
                        SignaturesFile signaturesFile = new SignaturesFile(carrierFolderPath);

                        // signatures
                        newCarrier.CarrierSignature = signaturesFile.GetCarrierSignature();
                    }
                }
            }

            return newCarrier;
        }

        public static string GetMetrics(string carrierFolderPath)
        {
            MetricsFile metricsFile = new MetricsFile(carrierFolderPath);
            return metricsFile.GetMetrics();
        }

        public static PrintItemList GetPrintItems(string carrierFolderPath, FileItem fileItem)
        {
            IndexDatFile indexDatFile = new IndexDatFile(carrierFolderPath);
            return indexDatFile.GetPrintItems(fileItem);
        }

        public static DayReportItem GetDayReportItem(string carrierFolderPath, FileItem fileItem)
        {
            IndexDatFile indexDatFile = new IndexDatFile(carrierFolderPath);
            return indexDatFile.GetDayReportItem(fileItem);
        }

        public static PrintItemList SearchPrintItems(string carrierFolderPath, FileItem fileItem)
        {
            IndexDatFile indexDatFile = new IndexDatFile(carrierFolderPath);
            return indexDatFile.SearchPrintItems(fileItem);
        }

        /// <summary>
        /// The begin and end positions are handed to DatFile unchanged; this method checks neither
        /// their order nor the file length.
        /// </summary>
        public static byte[] GetPrint(string carrierFolderPath, string datFilePath, long printBeginPosition, long printEndPosition)
        {
            DatFile datFile = new DatFile(carrierFolderPath);
            return datFile.GetPrint(datFilePath, printBeginPosition, printEndPosition);
        }

        public static string GetDatFileSha(string carrierFolderPath, string datFilePath)
        {
            DatFile datFile = new DatFile(carrierFolderPath);
            return datFile.GetFileSha(datFilePath);
        }

        public static string GetPrintSha(string carrierFolderPath, string datFilePath, long printBeginPosition, long printEndPosition)
        {
            DatFile datFile = new DatFile(carrierFolderPath);
            return datFile.GetPrintSha(datFilePath, printBeginPosition, printEndPosition);
        }

        /// <summary>
        /// The SHA1 context and the string are both passed by ref, so anything the DatFile call
        /// assigns to them is visible to the caller after return.
        /// </summary>
        public static string GetDatFileSha(string carrierFolderPath, string datFilePath, ref SHA1Context carrierContext, ref string carriersha)
        {
            DatFile datFile = new DatFile(carrierFolderPath);
            return datFile.GetDatFileSha(datFilePath, ref carrierContext, ref carriersha);
        }

        public static string GetDatFile(string carrierFolderPath, string datFilePath)
        {
            DatFile datFile = new DatFile(carrierFolderPath);
            return datFile.GetDatFile(datFilePath);
        }

        /// <summary>
        /// Although the parameter names a dat file, the hash is computed by an IndexDatFile reader
        /// for that path, not by DatFile.
        /// </summary>
        public static string GetIndexDatFileSha(string carrierFolderPath, string datFilePath)
        {
            IndexDatFile indexDatFile = new IndexDatFile(carrierFolderPath);
            return indexDatFile.GetFileSha(datFilePath);     
        }

        public static string GetIndexFileSha(string carrierFolderPath)
        {
            IndexFile indexFile = new IndexFile(carrierFolderPath);
            return indexFile.GetIndexFileSha();
        }
    }
}
