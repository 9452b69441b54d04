/*
 * Reads a carrier's history XML file, whose path comes from formatting Texts.TEXT_HISTORIA3 with
 * the carrier folder and serial. GetDayCloseItems turns every day_close element into a
 * DayCloseItem, and GetDeviceInfo reads the first DeviceInfo element. Each call loads and parses
 * the file again. Both skip unknown attributes and leave fields at their defaults when a value is
 * missing or does not parse. Both log instead of throwing on any error.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using EjViewer.Data;
using EjViewer.Text;

namespace EjViewer.DataAccess
{
    class HistoryFile : BaseFile
    {
        /// <summary>
        /// Element and attribute names matched exactly and case-sensitively against the history
        /// file.
        /// </summary>
        public const string HISTORY_DAYCLOSE = "day_close";
        public const string HISTORY_NR = "nr";
        public const string HISTORY_ENDDATE = "end.date";
        public const string HISTORY_ENDTIME = "end.time";
        public const string HISTORY_SALES = "sales";
        public const string HISTORY_PRINTOUT = "printout";
        public const string HISTORY_EJSTATUS = "ej_status";
        public const string HISTORY_EJLABEL = "ej_label";
        public const string HISTORY_DEVICEINFO = "DeviceInfo";
        public const string HISTORY_FISCAL = "fiscal";
        public const string HISTORY_FISCALDATE = "fiscal.date";
        public const string HISTORY_FISCALTIME = "fiscal.time";
        public const string HISTORY_SERIAL = "serial";
       
        private string carrierSerial;
        public string CarrierSerial
        {
            get
            {
                return carrierSerial;
            }
        }

        public HistoryFile(string carrierFolderPath, string carrierSerial)
            : base(carrierFolderPath)
        {
            this.carrierSerial = carrierSerial;
        }

        /// <summary>
        /// Returns an empty list when the file does not exist or cannot be loaded. If an error
        /// occurs partway through, the items added before it are kept in the returned list.
        /// </summary>
        public DayCloseItemList GetDayCloseItems()
        {
            double d;
            int i;
            string filePath = string.Format(Texts.TEXT_HISTORIA3, carrierFolderPath, carrierSerial);
            DayCloseItemList dayCloseItemList = new DayCloseItemList();

            try
            {
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xmlDocument.XmlResolver = null;

                    xmlDocument.Load(filePath);

                    XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName(HISTORY_DAYCLOSE);

                    StringBuilder dateBuilder = new StringBuilder(20);

                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        DayCloseItem dayCloseItem = new DayCloseItem();

                        // The builder is shared across elements, so it is cleared for each one.
                        // Without this, dates would run together and every date after the first
                        // would fail to parse.
                        dateBuilder.Length = 0;

                        foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                        {
                            switch (xmlAttribute.Name)
                            {
                                case HISTORY_NR:
                                    // An nr that is not a whole number leaves DayNr at its
                                    // default.
                                    if (Int32.TryParse(xmlAttribute.Value, out i))
                                    {
                                        dayCloseItem.DayNr = i;
                                    }
                                    break;

                                case HISTORY_ENDDATE:
                                    // The date is appended with a trailing space and the time
                                    // after it, so the result depends on attribute order. With
                                    // end.date before end.time the text has the shape "dd.MM.yyyy
                                    // HH:mm:ss" parsed below. If end.time comes first, the text is
                                    // the time, then the date and a space, and parsing fails,
                                    // leaving EndDate at its default.
                                    dateBuilder.Append(xmlAttribute.Value + " ");
                                    break;

                                case HISTORY_ENDTIME:
                                    dateBuilder.Append(xmlAttribute.Value);
                                    break;

                                // Dots are changed to commas and the value is read with the
                                // Polish decimal comma whatever the current culture, so "12.50"
                                // parses as 12.5.
                                case HISTORY_SALES:
                                    if (xmlAttribute.Value.Contains("."))
                                    {
                                        xmlAttribute.Value = xmlAttribute.Value.Replace(".", ",");
                                    }
                                    if (Double.TryParse(xmlAttribute.Value, NumberStyles.Float, CultureInfo.GetCultureInfo("pl-PL"), out d))
                                    {
                                        dayCloseItem.Sales = d;
                                    }
                                    break;

                                case HISTORY_PRINTOUT:
                                    dayCloseItem.Printout = xmlAttribute.Value;
                                    break;
                                case HISTORY_EJSTATUS:
                                    dayCloseItem.EjStatus = xmlAttribute.Value;
                                    break;
                                case HISTORY_EJLABEL:
                                    dayCloseItem.EjLabel = xmlAttribute.Value;
                                    break;
                            }
                        }

                        DateTime dateValue;
                        // Needs exactly a two-digit day and month, a four-digit year and a 24-hour
                        // time. The ':' in the pattern stands for the current culture's time
                        // separator, so a culture with a different separator rejects the text. A
                        // failed parse leaves EndDate at its default, and the item is still added.
                        if (DateTime.TryParseExact(dateBuilder.ToString(),
                            "dd.MM.yyyy HH:mm:ss",
                            CultureInfo.CurrentCulture,
                            DateTimeStyles.None, out dateValue))
                        {
                            dayCloseItem.EndDate = dateValue;
                        }

                        dayCloseItemList.Add(dayCloseItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                    LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, filePath, ex.Message)));
            }

            return dayCloseItemList;
        }

        /// <summary>
        /// Returns null when the file is missing, has no DeviceInfo element, or fails to load, and
        /// only the first DeviceInfo element is read. If an error happens after the object is
        /// created, the partly filled object is returned.
        /// </summary>
        public HistoryDeviceInfo GetDeviceInfo()
        {
            HistoryDeviceInfo historyDeviceInfo = null;
            StringBuilder dateBuilder = new StringBuilder(20);
            string filePath = string.Format(Texts.TEXT_HISTORIA3, carrierFolderPath, carrierSerial);

            try
            {
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;

                    xmlDocument.Load(filePath);

                    XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName(HISTORY_DEVICEINFO);

                    if (xmlNodeList.Count > 0)
                    {
                        historyDeviceInfo = new HistoryDeviceInfo();

                        foreach (XmlAttribute xmlAttribute in xmlNodeList[0].Attributes)
                        {
                            switch (xmlAttribute.Name)
                            {
                                case HISTORY_FISCAL:
                                    historyDeviceInfo.Fiscal = xmlAttribute.Value;
                                    break;

                                case HISTORY_FISCALDATE:
                                    // As in GetDayCloseItems, fiscal.date must come before
                                    // fiscal.time for the combined text to parse. The builder is
                                    // used only once here, so it needs no clearing.
                                    dateBuilder.Append(xmlAttribute.Value + " ");
                                    break;

                                case HISTORY_FISCALTIME:
                                    dateBuilder.Append(xmlAttribute.Value);
                                    break;

                                case HISTORY_SERIAL:
                                    historyDeviceInfo.Serial = xmlAttribute.Value;
                                    break;
                            }
                        }

                        DateTime dateValue;

                        if (DateTime.TryParseExact(dateBuilder.ToString(),
                            "dd.MM.yyyy HH:mm:ss",
                            CultureInfo.CurrentCulture,
                            DateTimeStyles.None, out dateValue))
                        {
                            historyDeviceInfo.FiscalDate = dateValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogTools.LogUtil.AddLogMessage(new LogTools.LogMessage(LogTools.LogArea.File,
                    LogTools.LogType.Error, string.Format(FILE_ERROR_FORMAT, filePath, ex.Message)));
            }

            return historyDeviceInfo;
        }
    }
}
