/*
 * Builds the printable lines of a card history report from a carrier's day-close items. It emits a
 * fixed header, then one details block for each run of consecutive items sharing the same EjLabel,
 * giving that run's first and last date and day number. Run state lives in lastLabel,
 * fromDate/toDate and fromDayNumber/toDayNumber, reset by ReadReportData and extended by
 * UpdateReportData. GenerateReport appends to ReportLines, so calling it again adds a second
 * report to the same list.
 */
using System.Collections.Generic;
using EjViewer.Data;
using EjViewer.Printing;

namespace EjViewer.Reports
{
    class HistoryReport
    {
        private const int REPORT_MAX_LINE_LENGTH = 41;
        private const string DASH_LINE = "----------------------------------------\n";
        private const string HEADER_LINE_1 = "              R A P O R T\n";
        private const string HEADER_LINE_2 = "       H I S T O R I I  K A R T Y\n";
        private const string UNIQUE_LINE = " Numer unikatowy kasy : {0}\n";
        private const string CARRIER_LABEL_TEXT_LINE = "Karta o etykiecie:\n";
        private const string LABEL_LINE = "{0}\n";
        private const string CARRIER_LABEL_LINE = "Etykieta: {0}\n";
        private const string RANGE_HEADER_LINE = "Karta zawiera dane z raportów dobowych:\n";
        /// <summary>
        /// Takes a two-digit year, month and day for each end, so 2023-03-05 prints as "23r03.05".
        /// </summary>
        private const string RANGE_DATE_LINE = "od dn.{0:00}r{1:00}.{2:00}            do dn.{3:00}r{4:00}.{5:00}\n";
        /// <summary>
        /// Pads day numbers to four digits, so 7 prints as "0007".
        /// </summary>
        private const string RANGE_DAY_NUMBER_LINE = "nr rap. {0,4:0000}                nr rap. {1,4:0000}\n";
        private const string NO_DATA_LINE = "Brak danych";
        
        private List<ReportLine> reportLines;

        public List<ReportLine> ReportLines
        {
            get { return reportLines; }
            set { reportLines = value; }
        }

        private Carrier carrier;

        public Carrier Carrier
        {
            get { return carrier; }
            set { carrier = value; }
        }

        private int fromDayNumber;
        private int toDayNumber;

        /// <summary>
        /// Holds the state of the run currently being collected; it is only meaningful once
        /// ReadReportData has run.
        /// </summary>
        private string lastLabel = string.Empty;
        private System.DateTime fromDate = System.DateTime.MinValue;
        private System.DateTime toDate = System.DateTime.MinValue;

        public HistoryReport(Carrier carrier)
        {
            this.carrier = carrier;
            this.reportLines = new List<ReportLine>();
        }

        public void GenerateReport()
        {
            AddHeaderSection();
            // An empty item list yields only the header plus the no-data line and a dash line.
            if (carrier.DayCloseItems.Count > 0)
	        {
		        // The first item opens the first run, so the loop starts at index 1.
		        ReadReportData(carrier.DayCloseItems[0]);
		        for (int i = 1; i < carrier.DayCloseItems.Count; i++)
		        {
                    // A new run starts only when the label differs from the previous item's label,
                    // so labels A, A, B, A give three blocks: A, B, A.
                    if (!lastLabel.Equals(carrier.DayCloseItems[i].EjLabel))
                    {
                        // The finished run is printed in bold when its label equals the carrier's
                        // own label.
                        AddReportDetailsSection(lastLabel.Equals(carrier.CarrierLabel));
                        ReadReportData(carrier.DayCloseItems[i]);                        
                    }
                    else
                    {
                        UpdateReportData(carrier.DayCloseItems[i]);
                    }
                }
                // The loop prints a run only when the next one starts, so the last run is printed
                // here.
                AddReportDetailsSection(lastLabel.Equals(carrier.CarrierLabel));
	        }
            else
            {
                reportLines.Add(new ReportLine(NO_DATA_LINE));
                reportLines.Add(new ReportLine(DASH_LINE));
            }
        }

        #region Add Report Section

        private void AddHeaderSection()
        {
            reportLines.Add(new ReportLine(DASH_LINE));
            reportLines.Add(new ReportLine(HEADER_LINE_1));
            reportLines.Add(new ReportLine(HEADER_LINE_2));
            // With no device info, the serial line prints an empty value.
            string deviceSerial = carrier.DayCloseItems.HistoryDeviceInfo != null ? carrier.DayCloseItems.HistoryDeviceInfo.Serial : string.Empty;
            reportLines.Add(new ReportLine(string.Format(UNIQUE_LINE, deviceSerial)));
            reportLines.Add(new ReportLine(DASH_LINE));
            reportLines.Add(new ReportLine(CARRIER_LABEL_TEXT_LINE, true));
            reportLines.Add(new ReportLine(string.Format(LABEL_LINE, this.carrier.CarrierLabel), true));
            reportLines.Add(new ReportLine(DASH_LINE));
        }

        private void AddReportDetailsSection(bool bold)
        {
            reportLines.Add(new ReportLine(string.Format(CARRIER_LABEL_LINE, lastLabel), bold));
            reportLines.Add(new ReportLine(RANGE_HEADER_LINE, bold));
            reportLines.Add(new ReportLine(string.Format(RANGE_DATE_LINE, fromDate.Year % 100, fromDate.Month, fromDate.Day, toDate.Year % 100, toDate.Month, toDate.Day), bold));
            reportLines.Add(new ReportLine(string.Format(RANGE_DAY_NUMBER_LINE, fromDayNumber, toDayNumber), bold));            
            reportLines.Add(new ReportLine(DASH_LINE));                        
        }

        #endregion

        /// <summary>
        /// Starts a new run whose range begins and ends at this item.
        /// </summary>
        private void ReadReportData(DayCloseItem dayCloseItem)
        {
            lastLabel = dayCloseItem.EjLabel;
            fromDayNumber = toDayNumber = dayCloseItem.DayNr;
            fromDate = toDate = dayCloseItem.EndDate;
        }

        /// <summary>
        /// Moves the range end to the latest item in list order; it does not take a maximum, so
        /// unordered items give unordered ranges.
        /// </summary>
        private void UpdateReportData(DayCloseItem dayCloseItem)
        {
            toDayNumber = dayCloseItem.DayNr;
            toDate = dayCloseItem.EndDate;
        }
    }
}
