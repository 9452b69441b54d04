/*
 * Builds a periodic fiscal report as a list of ReportLine text lines from the daily reports stored
 * on one or more carriers. GenerateReport flattens every carrier's file items into reportItems,
 * one per day number in sorted order. For each day it loads that day's amounts into vatRates and
 * vatRatesInv, prints a details block and updates the sum lists. A currency change closes the
 * running block with a summary and inserts a currency heading at a remembered index, and a new
 * rates text adds a rate listing. The header is inserted at index 0 only after every day is done.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

using EjViewer.Text;
using EjViewer.Forms;
using EjViewer.Data;
using EjViewer.Logic;
using EjViewer.Printing;

namespace EjViewer.Reports
{
    /// <summary>
    /// Klasa odpowiedzialna za generowanie raportu okresowego
    /// </summary>
    public class InterimReport
    {
        private const int REPORT_MAX_LINE_LENGTH = 45;

        /// <summary>
        /// Separator line that opens most blocks of the printout; it ends in its own newline like
        /// most templates here.
        /// </summary>
        private const string DASH_LINE = "----------------------------------------\n";

        private const string HEADER_LINE = "      R A P O R T  O K R E S O W Y\n";
        private const string HEADER_CURRENCIES_LINE_1 = "        ZAWIERA OKRESY W RÓŻNYCH\n";
        private const string HEADER_CURRENCIES_LINE_2 = "         WALUTACH EWIDENCYJNYCH\n";
        /// <summary>
        /// Callers pass Year % 100, month and day for both ends, and the "00" format pads each to
        /// two digits, so a value of 5 prints as "05".
        /// </summary>
        private const string RANGE_DATE_LINE = "od dn.{0:00}r{1:00}.{2:00}            do dn.{3:00}r{4:00}.{5:00}\n";
        private const string DATE_LINE = "dn.{0:00}r{1:00}.{2:00}\n";
        /// <summary>
        /// The "0000" format pads each day number to four digits, so 7 prints as "0007"; a number
        /// above 9999 prints in full and makes the line wider.
        /// </summary>
        private const string RANGE_DAY_NUMBER_LINE = "nr rap. {0,4:0000}                nr rap. {1,4:0000}\n";
        private const string NO_DATA_LINE = "Brak danych";
        /// <summary>
        /// The '%' in this template is stripped by AddVatRatesSection for ryczałt rates whose name
        /// starts with "R".
        /// </summary>
        private const string HEADER_PTU_LINE = "         PTU {0} \t\t{1,5:0.00}%\n";
        private const string HEADER_ZW_PTU_LINE = "         {0,5} \t\t{1,6}\n";
        private const string DETAIL_LINE = "dn.{0:00}r{1:00}.{2:00}                 nr rap. {3,4:0000}\n";
        private const string SELL_START = "Rozpoczęcie sprzedaży:  {0}";
        private const string SELL_END = "Zakończenie sprzedaży:  {0}";
        private const string DETAIL_CURRENCY_LINE = "Waluta ewidencyjna                 {0,5}\n";
        private const string DAY_SIGN_LINE = "Podpis doby:\n";

        private const string RAM_CLEAR_NUMBER = "Ilość zerowań RAM  {0,21}";
        private const string RAM_CLEAR_NUMBER_TXT = "Zerowanie RAM";
        private const string CANCELED_RECEIPTS = "Anulowane paragony  {0,20}";
        private const string CANCELED_RECEIPTS_TXT = "Anulowane paragony";
        /// <summary>
        /// Prints a cancelled-receipts value right-aligned in 40 columns with two decimals.
        /// </summary>
        private const string CANCELED_RECEIPTS_VALUE = "{0,40:0.00}";
        private const string CHANGES_IN_BASE = "Wykonano zmiany w bazie towarowej {0,6}";
        private const string CHANGES_IN_BASE_TXT = "Wykonano zmiany w bazie towarowej";
        /// <summary>
        /// AT_BEGINING_LINE and AT_END_LINE are used together when a label and its value do not fit
        /// on one 40-column line: the label goes on one line and the value on the next,
        /// right-aligned.
        /// </summary>
        private const string AT_BEGINING_LINE = "{0}\n";
        private const string AT_END_LINE = "{0,40}\n";


        private const string CARRIER_LABEL_LINE = "Etykieta: {0}\n";
        private const string CANCELED_RECEIPT_LINE = "Anulowane paragony             {0,9}\n";
        private const string RECEIPT_NUMBER_LINE = "Ilość paragonów                {0,9}\n";
        private const string EVAL_NUMBER_LINE = "Ilość wycen                {0,13}\n";
        private const string INVOICE_NUMBER_LINE = "Ilość faktur                   {0,9}\n";
        private const string FOOTER_LINE = "         ŁĄCZNY RAPORT OKRESOWY\n";
        private const string INCRESASING_VALUES_LINE = "     WARTOŚCI SUMOWANE NARASTAJĄCO\n";
        /// <summary>
        /// The three taxed-sales templates narrow the value field by one column for each extra
        /// label character, so a label one or two characters longer still ends its value in the
        /// same column.
        /// </summary>
        private const string SELL_LINE = "Sprzed. opod.PTU {0} {1,20:n}\n";
        private const string SELL_LINE_INV = "Sprzed. opod.PTU {0} {1,19:n}\n";
        private const string SELL_LINE_INV_PLUS = "Sprzed. opod.PTU {0} {1,18:n}\n";
        private const string ZW_PTU_SELL_LINE = "Sprzed. zwol.PTU {0} {1,21:n}\n";
        private const string ZW_PTU_SELL_LINE_INV = "Sprzed. zwol.PTU {0} {1,19:n}\n";
        private const string ZW_PTU_SELL_SHORT_LINE = "Sprzed. zwol.PTU {0} ";
        /// <summary>
        /// The Kwota PTU templates left-align the rate name in a 2- or 3-column field and shrink
        /// the value field to match; AMOUNT_LINE_INV_T takes combined labels such as a rate name
        /// joined with its invoice form.
        /// </summary>
        private const string AMOUNT_LINE = "Kwota PTU {0,-2} {1,27:n}\n";
        private const string AMOUNT_LINE_INV = "Kwota PTU {0,-3} {1,26:n}\n";
        private const string AMOUNT_LINE_INV_PLUS = "Kwota PTU {0,-3} {1,25:n}\n";
        private const string AMOUNT_LINE_INV_T = "Kwota PTU {0,-3} {1,24:n}\n";
        private const string SUM_PTU_LINE = "Łączna kwota PTU {0,23:n}\n";
        /// <summary>
        /// The "LITERY" prefixes carry no value field; string40 appends the rate letters and pads
        /// the value to column 40.
        /// </summary>
        private const string SUM_PTU_LINE_LITERY = "Łączna kwota PTU ";
        private const string SUM_LINE = "Łączna należność {0,23:n}\n";
        private const string SUM_LINE_LITERY = "Łączna należność ";
        private const string PH_LINE = "Opłata {0,33:n}\n";
        private const string NUMBER_OF_ITEMS_LINE = "Ilość pozycji                       {0,4:0000}\n";
        private const string CURRENCY_SECTION_LINE = "     DLA WALUTY EWIDENCYJNEJ: {0,5}\n";
        private const string EMPTY_LINE = "\n";
        private const string UNIQUE_NUMBER_LINE = "              {0}\n";
        private const string UNIQUE_NUMBER_LINE_EX = "             {0}\n";

        /// <summary>
        /// Cleared by ResetSearchPercent, set through CancelReport or by AddDetailsSection when a
        /// day file is marked corrupted, and checked once per day at the top of the GenerateReport
        /// loop.
        /// </summary>
        private bool cancelReport = false;

        /// <summary>
        /// Set to true each time GenerateReport starts; nothing in this class sets it back to
        /// false.
        /// </summary>
        public static Boolean interimreport = false;

        #region public fields

        public bool CancelReport
        {
            get { return cancelReport; }
            set { cancelReport = value; }
        }

        /// <summary>
        /// The finished report. Lines are mostly appended, but currency headings are inserted at
        /// newCurrentLine and the header at index 0, so indexes into this list shift as those
        /// inserts happen.
        /// </summary>
        private List<ReportLine> reportLines;
        public List<ReportLine> ReportLines
        {
            get { return reportLines; }
            set { reportLines = value; }
        }
        
        /// <summary>
        /// Must be set before GenerateReport runs; the carrier and file-item indexes stored in
        /// reportItems point into this list.
        /// </summary>
        private CarrierList carriers = null;
        public CarrierList Carriers
        {
            get { return carriers; }
            set { carriers = value; }
        }

        private List<ReportLine> currentHeaderLines = null;
        private List<ReportLine> currentDetailsLines = null;
        private List<ReportLine> currentFooterLines = null;

        /// <summary>
        /// fromDayNumber/toDayNumber and fromDate/toDate span the whole report, while the detail*
        /// fields span only the current currency block and are reset when the currency changes.
        /// </summary>
        private int fromDayNumber = 0;
        private int toDayNumber = 0;

        private int detailFromDayNumber = 0;
        private int detailToDayNumber = 0;

        private DateTime fromDate = DateTime.MinValue;
        private DateTime toDate = DateTime.MinValue;

        private DateTime detailFromDate = DateTime.MinValue;
        private DateTime detailToDate = DateTime.MinValue;

        /// <summary>
        /// EndDate of the day on which the current rates were read; printed on top of each rate
        /// listing.
        /// </summary>
        private DateTime vatRatesDate = DateTime.MinValue;


        /// <summary>
        /// Rates text of the current day; compared with each new day's text to detect a rate
        /// change.
        /// </summary>
        private string vatRatesText = null;
        /// <summary>
        /// vatRates holds receipt rates and vatRatesInv invoice rates for the current day
        /// (GetVatRates is called with false and true). The Sum lists accumulate over the current
        /// block, and the ZW lists, merged with the flag true, are read in the footer for IsZWPTU
        /// rates.
        /// </summary>
        private VatRateList vatRates = null;
        private VatRateList vatRatesSum = null;
        private VatRateList vatZWRatesSum = null;

        private VatRateList vatRatesInv = null;
        private VatRateList vatRatesSumInv = null;
        private VatRateList vatZWRatesSumInv = null;

        /// <summary>
        /// First non-empty DeviceSerial met in day order; printed as the last line of the report.
        /// </summary>
        private string uniqueNumber = null;
        /// <summary>
        /// First non-empty NIP in day order, already centred or cut to 40 characters; it becomes
        /// the first header line.
        /// </summary>
        private string nip = null;
        /// <summary>
        /// True after ResetReport so that the first processed day sets up the ranges, the currency
        /// and the rate lists.
        /// </summary>
        private bool firstDay = false;
        /// <summary>
        /// Once true it stays true for the run; the header then gets the currency notice and the
        /// last block gets its own currency heading.
        /// </summary>
        private bool differentCurrencies = false;

        private string currentCurrency = String.Empty;
        /// <summary>
        /// Index in reportLines where the running currency block begins; AddCurrencySection inserts
        /// that block's heading there. It is an index from before the header is added, which is
        /// fine because the header is inserted last.
        /// </summary>
        private int newCurrentLine = 0;

        /// <summary>
        /// receiptsNumber, invoicesNumber and evalNumber add up over the current currency block and
        /// are zeroed when it changes.
        /// </summary>
        private int cancelReceiptsNumber = 0;

        private int receiptsNumber = 0;
        private int invoicesNumber = 0;
        private int evalNumber = 0;
        /// <summary>
        /// totEvalNumber and evalTot add up evaluation counts and amounts for the block's closing
        /// lines; evalTot is also added to by AddDetailsReceiptsSection.
        /// </summary>
        private int totEvalNumber = 0;
        /// <summary>
        /// Counts the printed lines of the current day block; AddDetailsReceiptsSection prints it
        /// as the item count and sets it back to 0.
        /// </summary>
        private int positions = 0;
        private double evalTot = 0;
        /// <summary>
        /// Set when any rate in the current listing is ryczałt and cleared when the rates text
        /// changes; it switches the day sums to the lettered form.
        /// </summary>
        private bool stawkiZRyczaltem = false;

        #endregion

        #region Progress

        public event ReportProgressChangedEventHandler ReportProgressChanged;
        public event ReportChangedEventHandler ReportChanged;

        /// <summary>
        /// percentDayStep is 100 divided by the carriers' file-item total, and percent is the
        /// processed-day count times that step, truncated; with 8 items the step is 12.5 and after
        /// 3 days percent is 37.
        /// </summary>
        private int percent = 0;
        private double percentDayStep = 0;
        private int percentDayCounter = 0;

        #endregion

        #region Raport

        /// <summary>
        /// Flat, sorted list of carrier and file-item index pairs, one per distinct day number,
        /// rebuilt by PrepareReportList on each run.
        /// </summary>
        private List<ReportItem> reportItems = null;

        #endregion

        #region Statystyki raportu

        /// <summary>
        /// Extended-mode totals for the current currency block, taken from the daily printouts and
        /// reset when the currency changes.
        /// </summary>
        private int totalRamClear = 0;
        private int totalBaseChanges = 0;
        private int totalCanceledReceipts = 0;
        private double totalCaceledreceiptsSum = 0.0;

        #endregion
        
        #region constructor

        /// <summary>
        /// Only creates the empty lists; Carriers has to be assigned before GenerateReport is
        /// called.
        /// </summary>
        public InterimReport()
        {
            reportLines = new List<ReportLine>();

            currentHeaderLines = new List<ReportLine>();
            currentDetailsLines = new List<ReportLine>();
            currentFooterLines = new List<ReportLine>();

            vatRates = new VatRateList();
            vatRatesSum = new VatRateList();
            vatZWRatesSum = new VatRateList();

            vatRatesInv = new VatRateList();
            vatRatesSumInv = new VatRateList();
            vatZWRatesSumInv = new VatRateList();

            reportItems = new List<ReportItem>();
        }

        #endregion

        /// <summary>
        /// Turns raw printout text into plain lines by dropping printer escape sequences. Each
        /// '\n'-separated piece loses a trailing '\r', is converted to bytes with Encoding.Default
        /// to find control bytes, and has its characters copied from the string at the same index.
        /// Byte and character positions are treated as the same, so the text is expected to use one
        /// byte per character. Every output line gets a '\n', including the last piece.
        /// </summary>
        private string paragonRzeczywisty(string wydruk)
        {
            string dane = "";
            foreach (string _line in wydruk.Split('\n')) {
                string line = _line;
                if (line.EndsWith("\r")) {
                    line = line.Substring(0, line.Length - 1);
                }
                byte[] bs=Encoding.Default.GetBytes(line);
                string noweLine = "";
                // x starts at -1 and is pre-incremented on every read, so each escape branch can
                // use up its extra bytes by moving x itself before continue.
                for (int x = -1; x < bs.Length-1; ) {
                    byte _b;
                    // After ESC, 33 drops one more byte and 34 drops two. Any other byte after
                    // ESC, except 37, is dropped together with the ESC, so neither appears in the
                    // output.
                    if ((_b=bs[++x]) == 027) { //ESC
                        if ((_b=bs[++x]) == 33) { //Znacznik pogrubienia
                            x += 1;
                            continue;
                        } else if (_b == 34) { //Odstępy między wierszami
                            x+=1;x += 1;
                            continue; //co nam to obchodzi... o_O
                        } else if (_b == 37) { //powtórzenia
                            // The count byte is stored 32 above the real count and the next byte
                            // gives the character. For example, bytes ESC, 37, 37, '=' give a
                            // count of 5 and append "=====".
                            byte ile = (byte)(bs[++x] - 32);
                            byte _z = bs[++x];
                            char z=line[x];
                            
                            // Byte 254 is printed as '-' in place of the character at that
                            // position.
                            if (_z == 254) z = '-';
                            while (ile-- > 0) {
                                noweLine += z;
                            }
                            continue;
                        }
                        continue;
                    }
                    noweLine += line[x]+"";
                }
                // Every line, even an empty one, is added back with a newline so later Split('\n')
                // calls see the same line breaks.
                dane += (noweLine + "\n");
            }
            return dane;
        }

        #region private methods

        /// <summary>
        /// Clears the output and all per-run counters, lists and totals, and sets firstDay so the
        /// next item sets things up. cancelReport and the progress fields are reset separately in
        /// ResetSearchPercent.
        /// </summary>
        private void ResetReport()
        {
            totalRamClear = 0;
            totalBaseChanges = 0;
            totalCanceledReceipts = 0;
            totalCaceledreceiptsSum = 0.0f;

            reportLines.Clear();

            currentHeaderLines.Clear();
            currentDetailsLines.Clear();
            currentFooterLines.Clear();

            vatRates.Clear();
            vatRatesSum.Clear();
            vatZWRatesSum.Clear();

            vatRatesInv.Clear();
            vatRatesSumInv.Clear();
            vatZWRatesSumInv.Clear();

            firstDay = true;
            differentCurrencies = false;

            currentCurrency = String.Empty;
            newCurrentLine = 0;

            // Chained assignment zeroes the five counters in one statement.
            evalNumber = invoicesNumber = cancelReceiptsNumber = receiptsNumber = totEvalNumber = 0;
            positions = 0;

            uniqueNumber = String.Empty;
            nip = string.Empty;

            evalTot = 0;

            stawkiZRyczaltem = false;
        }

        /// <summary>
        /// Reads carriers.TotalFileItems, so carriers must already be set when this runs.
        /// </summary>
        private void ResetSearchPercent()
        {
            cancelReport = false;
            percent = 0;
            percentDayCounter = 0;
            percentDayStep = 100.0 / carriers.TotalFileItems();
        }

        private void UpdateProgressPercent()
        {
            percent = (int)(percentDayCounter * percentDayStep);
            OnReportProgressChanged(new ReportProgressChangedEventArgs(percent));
        }

        private void UpdateProgress(string message)
        {
            OnReportChanged(new ReportChangedEventArgs(message));
        }

        /// <summary>
        /// Generowanie "płaskiej" listy pozycji do wyliczania raportu
        /// tylko o raporty dobowe, które zostały wyczytatne ze wszystkich kart
        /// </summary>
        private void PrepareReportList()
        {
            // Adds one ReportItem for every file item of every carrier, holding the carrier index,
            // file index and day number, then sorts them.
            reportItems.Clear();

            for (int i = 0; i < carriers.Count; i++)
            {
                for (int j = 0; j < carriers[i].FileItems.Count; j++)
                {
                    reportItems.Add(new ReportItem(i, j, carriers[i].FileItems[j].DayNumber));
                }
            }

            reportItems.Sort();

            // Usunięcie pozycji o tym samym numerze raportu dobowego
            for (int i = reportItems.Count - 1; i > 0; i--)
            {
                // The backward walk compares neighbours, so duplicate day numbers are only caught
                // if the sort has put them next to each other. Going from the end keeps removals
                // from shifting entries that have not been checked yet. A day read from several
                // carriers is reported once.
                if (reportItems[i].DayNumber == reportItems[i - 1].DayNumber)
                {
                    reportItems.Remove(reportItems[i]);
                }
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Generowanie raportu okresowego
        /// </summary>
        public void GenerateReport()
        {
            // Order matters: ResetReport empties the state, PrepareReportList builds reportItems,
            // and ResetSearchPercent needs carriers to be set. A null carriers list fails in these
            // calls before the check below.
            interimreport = true;
            ResetReport();
            PrepareReportList();
            ResetSearchPercent();

            Carrier carrier = null;
            // If all carriers have no file items, the loop below does nothing and the closing
            // sections take their printer flags from this empty FileItem.
            FileItem fileItem = new FileItem();


            if (carriers != null && carriers.Count > 0)
            {
                foreach (ReportItem reportItem in reportItems)
                {
                    carrier = carriers[reportItem.CarrierIndex];
                    fileItem = carrier.FileItems[reportItem.FileItemIndex];
                    
                    // The serial is taken from the first carrier with a non-empty serial, in day
                    // order, and kept for the rest of the run.
                    if (String.IsNullOrEmpty(uniqueNumber) &&
                        !String.IsNullOrEmpty(carrier.DeviceSerial))
                    {
                        uniqueNumber = carrier.DeviceSerial;
                    }

                    if (String.IsNullOrEmpty(nip) && !String.IsNullOrEmpty(fileItem.Nip))
                    {
                        StringBuilder tmp = new StringBuilder(40);

                        // A NIP longer than 40 characters is cut to 40. A shorter one is centred
                        // by leading spaces: length 10 gives (40 - 10) / 2 = 15 spaces. No newline
                        // is added.
                        if (fileItem.Nip.Length > 40)
                        {
                            tmp.Append(fileItem.Nip.Substring(0, 40));
                        }
                        else
                        {
                            int space = (40 - fileItem.Nip.Length) / 2;

                            tmp.Append(' ', space);
                            tmp.Append(fileItem.Nip);
                        }

                        nip = tmp.ToString();
                    }


                    // Cancelling returns at once, leaving reportLines with only the blocks built
                    // so far, without header or summary, and without the final 100 percent event.
                    // A corrupted file found in AddDetailsSection takes effect only on the next
                    // item.
                    if (cancelReport)
                    {
                        return;
                    }
                    percentDayCounter++;



                    // The first day starts both the whole-report and the block ranges and the
                    // currency. It parses the rates text into the receipt and invoice lists, seeds
                    // the four sum lists from them, and prints the first rate listing.
                    if (firstDay)
                    {
                        firstDay = false;

                        fromDate = detailFromDate = fileItem.EndDate;
                        fromDayNumber = detailFromDayNumber = fileItem.DayNumber;
                        cancelReceiptsNumber = receiptsNumber = 0;
                        currentCurrency = fileItem.Currency;

                        vatRatesText = fileItem.VatRates;
                        vatRates.GetVatRates(vatRatesText, false);
                        vatRatesInv.GetVatRates(vatRatesText, true);

                        vatRatesSum.Clear();
                        vatRatesSum.MergeVatRates(vatRates, false);
                        vatZWRatesSum.Clear();
                        vatZWRatesSum.MergeVatRates(vatRates, true);

                        vatRatesSumInv.Clear();
                        vatRatesSumInv.MergeVatRates(vatRatesInv, false);
                        vatZWRatesSumInv.Clear();
                        vatZWRatesSumInv.MergeVatRates(vatRatesInv, true);

                        vatRatesDate = fileItem.EndDate;
                        AddVatRatesSection();
                    }

                    // Updated on every day, so after the loop these hold the last day's date and
                    // number.
                    toDate = fileItem.EndDate;
                    toDayNumber = fileItem.DayNumber;

                    // A currency change closes the previous block. AddCurrencySection and
                    // AddDetailsFooterSection still read the old detail range, currency and sums,
                    // so they must run before those fields are overwritten below. The footer takes
                    // its printer flags from the day that opens the new block.
                    if (!currentCurrency.Equals(fileItem.Currency))
                    {
                        differentCurrencies = true;

                        AddCurrencySection(newCurrentLine);
                        AddDetailsFooterSection(fileItem.Pharmacy,fileItem.Invoice,fileItem.MeraPlus);
                        if (Carrier.extendedReport)
                        {
                            reportLines.Add(new ReportLine(DASH_LINE));
                            reportLines.Add(new ReportLine(String.Format(RAM_CLEAR_NUMBER, totalRamClear)));
                            reportLines.Add(new ReportLine(DASH_LINE));

                            reportLines.Add(new ReportLine(String.Format(CHANGES_IN_BASE, totalBaseChanges)));
                            reportLines.Add(new ReportLine(DASH_LINE));

                            reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS, totalCanceledReceipts)));
                            reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS_VALUE, totalCaceledreceiptsSum)));

                            // Extended totals start again for the new currency block once they
                            // have been printed.
                            totalRamClear = totalCanceledReceipts = totalBaseChanges = 0;
                            totalCaceledreceiptsSum = 0.0;
                        }

                        if (fileItem.MeraPlus && fileItem.Pharmacy) //HOTFIX dodatkowy sprawdzacz 12.VIII.2011 - raporty okresowe tylko dla zaznaczonych 1.0
                        {
                            reportLines.Add(new ReportLine(DASH_LINE));
                            reportLines.Add(new ReportLine(String.Format(EVAL_NUMBER_LINE, totEvalNumber)));
                            reportLines.Add(new ReportLine(String.Format(PH_LINE, evalTot)));
                            totEvalNumber = 0;
                            evalTot = 0;
                        }

                        // The next block's heading will be inserted after everything printed so
                        // far, including the summary just added.
                        newCurrentLine = reportLines.Count;

                        detailFromDate = fileItem.EndDate;
                        detailFromDayNumber = fileItem.DayNumber;
                        cancelReceiptsNumber = receiptsNumber = invoicesNumber = evalNumber = 0;
                        evalTot = 0;
                        currentCurrency = fileItem.Currency;

                        // Same setup as on the first day, but the sum lists are cleared so the new
                        // block's totals start from this day. After this, vatRatesText equals this
                        // day's text, so the rate-change check below is skipped.
                        vatRatesText = fileItem.VatRates;
                        vatRates.GetVatRates(vatRatesText, false);
                        vatRatesInv.GetVatRates(vatRatesText, true);

                        vatRatesSum.Clear();
                        vatRatesSum.MergeVatRates(vatRates, false);
                        vatZWRatesSum.Clear();
                        vatZWRatesSum.MergeVatRates(vatRates, true);

                        vatRatesSumInv.Clear();
                        vatRatesSumInv.MergeVatRates(vatRatesInv, false);
                        vatZWRatesSumInv.Clear();
                        vatZWRatesSumInv.MergeVatRates(vatRatesInv, true);

                        vatRatesDate = fileItem.EndDate;
                        AddVatRatesSection();
                    }


                    // A rate change within the same currency parses the new text but merges it
                    // into the sum lists without clearing them, so earlier rates of the block keep
                    // their totals. stawkiZRyczaltem is cleared first so that AddVatRatesSection
                    // sets it again only if the new rates contain a ryczałt rate.
                    if (!vatRatesText.Equals(fileItem.VatRates))
                    {
                        stawkiZRyczaltem = false;
                        vatRatesText = fileItem.VatRates;
                        vatRates.GetVatRates(vatRatesText, false);

                        vatRatesSum.MergeVatRates(vatRates, false);
                        vatZWRatesSum.MergeVatRates(vatRates, true);

                        vatRatesInv.GetVatRates(vatRatesText, true);
                        vatRatesSumInv.MergeVatRates(vatRatesInv, false);
                        vatZWRatesSumInv.MergeVatRates(vatRatesInv, true);

                        vatRatesDate = fileItem.EndDate;
                        AddVatRatesSection();
                    }

                    // The block's end moves forward with each processed day.
                    detailToDate = fileItem.EndDate;
                    detailToDayNumber = fileItem.DayNumber;

                    // The day's own Pharmacy and Invoice flags decide which lines its details
                    // block contains.
                    AddDetailsSection(fileItem, carrier, fileItem.Pharmacy, fileItem.Invoice);
                    UpdateProgressPercent();
                }

                // Without a currency change no heading is inserted, so newCurrentLine is not used.
                if (differentCurrencies)
                {
                    AddCurrencySection(newCurrentLine);
                }

                // The last block's summary uses the flags of the last processed day.
                AddDetailsFooterSection(fileItem.Pharmacy, fileItem.Invoice, fileItem.MeraPlus);

                // The header is built last so it sees the final range and whether currencies
                // changed. Inserting it at index 0 after all currency headings keeps their insert
                // positions valid.
                AddHeaderSection();

                if (Carrier.extendedReport) {
                    reportLines.Add(new ReportLine(DASH_LINE));
                    reportLines.Add(new ReportLine(String.Format(RAM_CLEAR_NUMBER, totalRamClear)));
                    reportLines.Add(new ReportLine(DASH_LINE));

                    reportLines.Add(new ReportLine(String.Format(CHANGES_IN_BASE, totalBaseChanges)));
                    reportLines.Add(new ReportLine(DASH_LINE));

                    reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS, totalCanceledReceipts)));
                    reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS_VALUE, totalCaceledreceiptsSum)));
                }



                // Evaluation totals of the last block are printed only when the last processed day
                // has both the MeraPlus and Pharmacy flags set.
                if (fileItem.MeraPlus && fileItem.Pharmacy) //HOTFIX dodatkowy sprawdzacz 12.VIII.2011 - raporty okresowe tylko dla zaznaczonych 1.0
                {
                    reportLines.Add(new ReportLine(DASH_LINE));
                    reportLines.Add(new ReportLine(String.Format(EVAL_NUMBER_LINE, totEvalNumber)));
                    reportLines.Add(new ReportLine(String.Format(PH_LINE, evalTot)));
                }

                AddFooterSection();

                // A blank line separates the summary from the serial line.
                reportLines.Add(new ReportLine(EMPTY_LINE));
                if (Carrier.extendedReport) {
                    // In extended mode a space is put after the first three characters, so
                    // "ABC12345" prints as "ABC 12345". A serial shorter than three characters
                    // prints as it is.
                    reportLines.Add(new ReportLine(String.Format(UNIQUE_NUMBER_LINE_EX, uniqueNumber.Length >= 3 ? uniqueNumber.Substring(0, 3) + " " + uniqueNumber.Substring(3) : uniqueNumber)));
                } else {
                    // Outside extended mode the serial prints unchanged, with one more space of
                    // indent than the extended form.
                    reportLines.Add(new ReportLine(String.Format(UNIQUE_NUMBER_LINE, uniqueNumber)));
                }
                
            }
            else
            {
                // Reached when the carrier list is empty, giving a short header and a no-data
                // line.
                AddNoDataReport();
            }

            // Sent on both the normal and the no-data paths, but not after a cancel.
            OnReportProgressChanged(new ReportProgressChangedEventArgs(100));
        }
        #endregion

        #region private methods

        /// <summary>
        /// Minimal report of a title framed by separators and the no-data text.
        /// </summary>
        private void AddNoDataReport()
        {
            reportLines.Add(new ReportLine(DASH_LINE));
            reportLines.Add(new ReportLine(HEADER_LINE));
            reportLines.Add(new ReportLine(DASH_LINE));
            reportLines.Add(new ReportLine(NO_DATA_LINE));
            reportLines.Add(new ReportLine(DASH_LINE));
        }

        /// <summary>
        /// Builds the header in a separate list and inserts it at index 0: NIP, empty line,
        /// separator and title. With several currencies the notice and the whole range follow the
        /// title directly. Otherwise the range comes after the optional period block, so it is
        /// printed exactly once either way.
        /// </summary>
        private void AddHeaderSection()
        {
            List<ReportLine> tmpLines = new List<ReportLine>();
            tmpLines.Add(new ReportLine(nip));
            tmpLines.Add(new ReportLine(""));
            tmpLines.Add(new ReportLine(DASH_LINE));
            tmpLines.Add(new ReportLine(HEADER_LINE));

            if (differentCurrencies)
            {
                tmpLines.Add(new ReportLine(HEADER_CURRENCIES_LINE_1));
                tmpLines.Add(new ReportLine(HEADER_CURRENCIES_LINE_2));
                tmpLines.Add(new ReportLine(String.Format(RANGE_DATE_LINE, fromDate.Year % 100, fromDate.Month, fromDate.Day,
                                                          toDate.Year % 100, toDate.Month, toDate.Day)));
                tmpLines.Add(new ReportLine(String.Format(RANGE_DAY_NUMBER_LINE, fromDayNumber, toDayNumber)));
            }

            // Printed only when Carrier.printReportPeriod is set. It describes the range the user
            // asked for, using the static choice kept in InterimReportDialogForm.
            if (Carrier.printReportPeriod)
            {
                string _lineDate="";
                string _periodInfo=Texts.TEXT_ZADANY_ZAKRES;
                
                // typRaportu selects how the requested range is described: raportCalosci means
                // the whole memory, with no date line; raportWgDat means a date range; any other
                // value means a day-number range.
                if (InterimReportDialogForm.typRaportu == InterimReportDialogForm.raportCalosci)
                    _periodInfo += " "+Texts.TEXT_ZADANY_ZAKRES_CALOSC;
                else if (InterimReportDialogForm.typRaportu == InterimReportDialogForm.raportWgDat)
                    _lineDate = String.Format(RANGE_DATE_LINE, fromDate.Year % 100, fromDate.Month, fromDate.Day, toDate.Year % 100, toDate.Month, toDate.Day);
                else
                    _lineDate = String.Format(RANGE_DAY_NUMBER_LINE, fromDayNumber, toDayNumber);
                

                // The text is centred in 42 columns with integer division: a 20-character text
                // gets 11 leading spaces. A text longer than 43 characters gives a negative count,
                // which PadLeft rejects with an exception.
                _periodInfo = "".PadLeft((42-_periodInfo.Length)/2)+_periodInfo;

                tmpLines.Add(new ReportLine(DASH_LINE));
                tmpLines.Add(new ReportLine(_periodInfo));
                if (!String.IsNullOrEmpty(_lineDate))
                    tmpLines.Add(new ReportLine(_lineDate));
            }

            if (!differentCurrencies)
            {
                tmpLines.Add(new ReportLine(DASH_LINE));
                tmpLines.Add(new ReportLine(String.Format(RANGE_DATE_LINE, fromDate.Year % 100, fromDate.Month, fromDate.Day,
                                                          toDate.Year % 100, toDate.Month, toDate.Day)));
                tmpLines.Add(new ReportLine(String.Format(RANGE_DAY_NUMBER_LINE, fromDayNumber, toDayNumber)));
            }

           // Inserting the finished list in one call keeps the header lines in their built order.
           reportLines.InsertRange(0, tmpLines);
       }

        /// <summary>
        /// Closing separator after the summary; the serial line is still appended after it.
        /// </summary>
        private void AddFooterSection()
        {
            reportLines.Add(new ReportLine(DASH_LINE));
        }

        /// <summary>
        /// Prints a separator, the date the rates were read and one line per defined rate, counting
        /// each printed line except the separator into positions. Any ryczałt rate in the list,
        /// defined or not, sets stawkiZRyczaltem.
        /// </summary>
        private void AddVatRatesSection()
        {
            reportLines.Add(new ReportLine(DASH_LINE));
        
            reportLines.Add(new ReportLine(String.Format(DATE_LINE, vatRatesDate.Year % 100, vatRatesDate.Month, vatRatesDate.Day)));
            positions++;

           
            foreach (VatRate vatRate in vatRates)
            {
                if (vatRate.IsRyczalt)
                {
                    stawkiZRyczaltem = true;
                }
                if (vatRate.IsDefined)
                {
                    
                    // Four layouts are used. IsZWPTU rates that are not ryczałt use the ZW
                    // template. Ryczałt rates whose name does not start with "R" use the localized
                    // ryczałt text with a "-" suffix. Ryczałt rates starting with "R" use the PTU
                    // template without '%'. All other rates use the plain PTU template.
                    if (vatRate.IsZWPTU && !vatRate.IsRyczalt)
                    {
                        reportLines.Add(new ReportLine(String.Format(HEADER_ZW_PTU_LINE, vatRate.VatRateName, vatRate.VatRateValueText)));
                        positions++;
                    }
                    else
                    {
                        if (vatRate.IsRyczalt && !vatRate.VatRateName.StartsWith("R"))
                        {
                            reportLines.Add(new ReportLine(String.Format(Texts.TEXT_PTU_RYCZALT, vatRate.VatRateName+"-"+Texts.TEXT_RYCZALT_PTU.ToLower(), vatRate.VatRateValueText)));
                        }
                        else if (vatRate.IsRyczalt )
                        {
                            reportLines.Add(new ReportLine(String.Format(HEADER_PTU_LINE, vatRate.VatRateName, vatRate.VatRateValueText).Replace("%","")));
                        }
                        else
                        {
                            reportLines.Add(new ReportLine(String.Format(HEADER_PTU_LINE, vatRate.VatRateName, vatRate.VatRateValueText)));
                        }
                        positions++;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the heading for the block that just ended from the detail range and
        /// currentCurrency, so it must be called before those are overwritten. Inserting at
        /// startPosition pushes that block's lines down by four.
        /// </summary>
        private void AddCurrencySection(int startPosition)
        {
            List<ReportLine> tmpLines = new List<ReportLine>();

            tmpLines.Add(new ReportLine(DASH_LINE));
            tmpLines.Add(new ReportLine(String.Format(CURRENCY_SECTION_LINE, currentCurrency)));
            tmpLines.Add(new ReportLine(String.Format(RANGE_DATE_LINE, detailFromDate.Year % 100, detailFromDate.Month, detailFromDate.Day,
                                                      detailToDate.Year % 100, detailToDate.Month, detailToDate.Day)));
            tmpLines.Add(new ReportLine(String.Format(RANGE_DAY_NUMBER_LINE, detailFromDayNumber, detailToDayNumber)));

            reportLines.InsertRange(startPosition, tmpLines);
        }

        /// <summary>
        /// Adds one day's details block. The DayReportItem is loaded only once and kept on the file
        /// item. A corrupted file stops the block and requests cancelling. A day without a
        /// DayReportItem adds nothing and does not change any counter.
        /// </summary>
        private void AddDetailsSection(FileItem fileItem, Carrier carrier, bool PharmacyPrinter, bool PrinterWithInvoice)
        {
            
            if (fileItem.DayReportItem == null)
            {
                    fileItem.DayReportItem= EjLogic.GetDayReportItem(carrier.CarrierFolderPath, fileItem);
                
            }

            // Raport uszkodzony
            if (fileItem.CorruptedFile)
            {
                UpdateProgress(String.Format(Texts.TEXT_KARTA_USZKODZONY_RAPORT, carrier.CarrierLabel, fileItem.DayNumber));
                cancelReport = true;
                return;
            }

            if (fileItem.DayReportItem != null)
            {
                // The raw .dat file is read for every day, but its bytes are used only in extended
                // mode to cut out the daily printout. CarrierPath is joined to the file name with
                // no separator, so it has to carry its own.
                byte[] data = System.IO.File.ReadAllBytes(fileItem.CarrierPath + fileItem.DatFileName);
                // The day's amounts go into vatRates and vatRatesInv first; the four sum lists are
                // then updated from those same lists.
                SetVatRatesValues(fileItem.DayReportItem, PrinterWithInvoice);
                vatRatesSum.UpdateForExistingItems(vatRates, false);
                vatZWRatesSum.UpdateForExistingItems(vatRates, true);

                vatRatesSumInv.UpdateForExistingItems(vatRatesInv, false);
                vatZWRatesSumInv.UpdateForExistingItems(vatRatesInv, true);

                reportLines.Add(new ReportLine(DASH_LINE));
                reportLines.Add(new ReportLine(String.Format(DETAIL_LINE, fileItem.EndDate.Year % 100, fileItem.EndDate.Month,
                                                             fileItem.EndDate.Day, fileItem.DayNumber)));
                positions++;

                // Per-day extended figures read from the printout. They stay at zero outside
                // extended mode, and the values of the last matching printout line are kept.
                int cancelNumber=0;
                double anulSum = 0.0;
                int baseChangesNumber = 0;
                List<RamClear> ramClears = new List<RamClear>();
                if (Carrier.extendedReport)
                {
                    // Sale start and end are gathered from the XML action list of the day. Setting
                    // XmlResolver to null stops the loader from fetching external resources named
                    // in the document.
                    fileItem.FirstReceipt = fileItem.LastReceipt = String.Empty;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fileItem.CarrierPath + fileItem.FileName);
                    XmlNodeList actions = doc.GetElementsByTagName("Action");
                    foreach (XmlNode _act in actions)
                    {
                        string date="";
                        string time="";
                        // A rep.set_ram action clears the times gathered so far, so only receipts
                        // after it give the first sale time.
                        if (_act.Attributes.GetNamedItem("PrintoutName").InnerText == "rep.set_ram")
                        {
                            fileItem.FirstReceipt = fileItem.LastReceipt = String.Empty;
                        }
                        if (_act.Attributes.GetNamedItem("PrintoutName").InnerText == "rcpt" || _act.Attributes.GetNamedItem("PrintoutName").InnerText == "inv")
                        {
                            // The loop stops as soon as both po.date and po.time have been seen
                            // among the action's children.
                            XmlNodeList _docDate = _act.ChildNodes;
                            bool tg1=false;bool tg2=false;
                            foreach (XmlNode _child in _docDate)
                            {
                                if (_child.Name == "po.date")
                                {
                                    date = _child.InnerText;
                                    tg1 = true;
                                }
                                if (_child.Name == "po.time")
                                {
                                    time += _child.InnerText;
                                    tg2 = true;
                                }
                                if (tg1 && tg2) break;
                            }

                            // The date is split on '.' and the time on ':'. The third date part
                            // with its first two characters dropped gives the year, then month and
                            // day, then hours and minutes. The extendedReportFormatDF5e form has
                            // two leading spaces and no "g.".
                            string[] sDate = date.Split('.');
                            string[] sTime = time.Split(':');
                            string _rDate = "";
                            if (Carrier.extendedReportFormatDF5e)
                            {
                                _rDate = "  " + sDate[2].Substring(2) + "r" + sDate[1] + "." + sDate[0] + " " + sTime[0] + ":" + sTime[1];
                            }
                            else
                                _rDate = sDate[2].Substring(2) + "r" + sDate[1] + "." + sDate[0] + " g." + sTime[0] + ":" + sTime[1];
                            // The first receipt of the day fixes FirstReceipt and each later one
                            // overwrites LastReceipt, so they end as the first and last in
                            // document order.
                            if (fileItem.FirstReceipt == String.Empty)
                            {
                                fileItem.FirstReceipt = _rDate;
                            }
                            fileItem.LastReceipt = _rDate;
                        }
                        // When a rep.day action carries both begin and end date-times, these
                        // replace the receipt-based times. A begin value starting with "00" clears
                        // both, so the "no data" text is printed later.
                        if (_act.Attributes.GetNamedItem("PrintoutName").InnerText == "rep.day")
                        {
                            string dBString = String.Empty;
                            string dEString = String.Empty;
                            int begPos = 0;
                            int endPos = 0;

                            foreach (XmlNode _child in _act) {
                                if (_child.Name == "day.begin.datetime") {
                                    dBString = _child.InnerText;
                                    
                                }
                                if (_child.Name == "day.end.datetime") {
                                    dEString = _child.InnerText;
                                    
                                }
                            }                            
                            if (dBString != String.Empty && dEString != String.Empty)
                            {
                                if (dBString.StartsWith("00"))
                                {
                                    fileItem.FirstReceipt = fileItem.LastReceipt = String.Empty;
                                }
                                else
                                {
                                    DateTime _d;
                                    // ParseExact with the invariant culture accepts only the exact
                                    // "dd.MM.yyyy HH:mm:ss" shape and throws FormatException on
                                    // anything else; the result is reprinted in the report's "yy r
                                    // MM.dd g.HH:mm" layout.
                                    _d = DateTime.ParseExact(dBString, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);                                    
                                    fileItem.FirstReceipt = String.Format("{0:00}r{1:00}.{2:00} g.{3:00}:{4:00}", _d.Year % 100, _d.Month, _d.Day, _d.Hour, _d.Minute);
                                    _d = DateTime.ParseExact(dEString, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                                    fileItem.LastReceipt = String.Format("{0:00}r{1:00}.{2:00} g.{3:00}:{4:00}", _d.Year % 100, _d.Month, _d.Day, _d.Hour, _d.Minute);
                                }
                            }
                            {
                                // For every rep.day action, its BeginPosition and EndPosition
                                // attributes mark a byte range in the .dat data. That range is
                                // decoded with EjViewerForm.isoEncoding, cleaned by
                                // paragonRzeczywisty and scanned line by line.
                                begPos = Int32.Parse(_act.Attributes.GetNamedItem("BeginPosition").InnerText);
                                {
                                    endPos = Int32.Parse(_act.Attributes.GetNamedItem("EndPosition").InnerText);
                                    {
                                        string[] _parLine = paragonRzeczywisty(EjViewerForm.isoEncoding.GetString(data, begPos, endPos - begPos)).Split('\n');
                                        
                                        //zerowania RAM
                                        for (int i = 0; i < _parLine.Length; i++)
                                        {
                                            string line = _parLine[i];
                                            if (line.StartsWith(RAM_CLEAR_NUMBER_TXT))
                                            {
                                                /* parsowanie linii o zerowaniach RAM! */
                                                string dn = line.Substring(line.IndexOf("dn.") + 3);
                                                // The character right after "RAM" marks the entry
                                                // with '*' and the one after it is a letter; the
                                                // date is everything after "dn.". The next line is
                                                // used up as well: its time follows "g." and a
                                                // four-digit number sits at columns 3 to 6.
                                                bool n = line[line.IndexOf("RAM") + 3] == '*';
                                                char litera = line[line.IndexOf("RAM") + 4];

                                                line = _parLine[++i];
                                                string g = line.Substring(line.IndexOf("g.") + 2);
                                                int nrp = Int32.Parse(line.Substring(3, 4));
                                                RamClear r = new RamClear();

                                                r.setRam(dn, g, nrp, litera, n);
                                                ramClears.Add(r);
                                            }

                                            if (line.StartsWith(CANCELED_RECEIPTS_TXT))
                                            {
                                                /*Anulowane paragony:
                                                Ilość:
                                                Wartość:*/
                                                string[] __line = line.Split(' ');
                                                // The count is the last space-separated token. The
                                                // value is the first following line that parses as a
                                                // double, tried first on the heading line as it is
                                                // and then on each next line trimmed and with '.'
                                                // removed.
                                                cancelNumber = Int32.Parse(__line[__line.Length - 1]);
                                                totalCanceledReceipts += cancelNumber;
                                                Double dData = 0.0;
                                                while (!Double.TryParse(line, out dData)) 
                                                {
                                                    line = _parLine[++i].Trim().Replace(".", "");
                                                }
                                                anulSum = Double.Parse(line);
                                                totalCaceledreceiptsSum += anulSum;
                                            }

                                            if (line.StartsWith(CHANGES_IN_BASE_TXT))
                                            {
                                                /*   Wykonano zmiany w bazie towarowej        35*/
                                                string[] __line = line.Split(' ');
                                                // The change count is the last space-separated token
                                                // of the line, added to the block total as well.
                                                baseChangesNumber = Int32.Parse(__line[__line.Length - 1]);
                                                totalBaseChanges += baseChangesNumber;
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Each RAM clear found in this day's printouts adds one to the block total.
                    totalRamClear += ramClears.Count;
                    // With no receipt or day times found, both lines show Texts.TEXT_BRAK2.
                    if (fileItem.FirstReceipt == String.Empty)
                        fileItem.LastReceipt = fileItem.FirstReceipt = Texts.TEXT_BRAK2;
                    reportLines.Add(new ReportLine(String.Format(SELL_START, fileItem.FirstReceipt)));
                    reportLines.Add(new ReportLine(String.Format(SELL_END, fileItem.LastReceipt)));
                    positions+=2;
                }


                // Sales lines come first. After them, extended mode prints the signature from
                // DatFileSign and its printout figures, while normal mode prints the accumulated
                // values and then the signature from DataSign.
                AddDetailsSection(PrinterWithInvoice);

                if (Carrier.extendedReport) {
                    AddDetailsSignatureSection(fileItem.DatFileSign, carrier.CarrierLabel);
                
                    reportLines.Add(new ReportLine(DASH_LINE));
                    // The count printed is for this day; its separate entries follow, each as two
                    // lines and a separator.
                    reportLines.Add(new ReportLine(String.Format(RAM_CLEAR_NUMBER, ramClears.Count)));
                    positions++;
                    reportLines.Add(new ReportLine(DASH_LINE));
                    if (ramClears.Count > 0)
                    {
                        foreach (RamClear item in ramClears)
                        {
                            reportLines.Add(new ReportLine(item.getRAMClearLine1()));
                            reportLines.Add(new ReportLine(item.getRAMClearLine2()));
                            reportLines.Add(new ReportLine(DASH_LINE));
                            positions += 2;
                        }
                    }

                    reportLines.Add(new ReportLine(String.Format(CHANGES_IN_BASE, baseChangesNumber)));
                    reportLines.Add(new ReportLine(DASH_LINE));

                    reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS, cancelNumber)));
                    reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS_VALUE, anulSum)));
                    positions += 3;
                }
                else {
                    AddDetailsValuesSection(fileItem.DayReportItem.Tot, PrinterWithInvoice);
                    AddDetailsSignatureSection(fileItem.DataSign, carrier.CarrierLabel);
                }

                // Cancelled receipts, receipts and invoices add up over the currency block for the
                // summary.
                cancelReceiptsNumber += fileItem.DayReportItem.RcptCanc;
                AddDetailsCancelReceiptsSection(fileItem.DayReportItem.RcptCanc,
                                                fileItem.DayReportItem.RcptTotCanc);

                receiptsNumber += fileItem.DayReportItem.RcptClos;
                invoicesNumber += fileItem.DayReportItem.InvClos;
                // Without MeraPlus the day's EvalCanc is added. With MeraPlus, evalNumber is
                // replaced by this day's EvalNumber and added to totEvalNumber below.
                if (!fileItem.MeraPlus)
                {
                    evalNumber += fileItem.DayReportItem.EvalCanc;
                }
                else
                {
                    evalNumber = fileItem.DayReportItem.EvalNumber;
                }
                
                // linesNumber is passed but not read. Evaluation lines are printed there only for
                // pharmacy printers without MeraPlus; MeraPlus pharmacy days get theirs in the
                // block below.
                AddDetailsReceiptsSection(fileItem.DayReportItem.RcptClos, 2,
                                          fileItem.DayReportItem.InvClos, fileItem.DayReportItem.EvalCanc,
                                          fileItem.DayReportItem.PhTot, PrinterWithInvoice, PharmacyPrinter && !fileItem.MeraPlus
                    );

                // In extended mode the accumulated values come after the receipt count, which has
                // already printed and reset positions.
                if (Carrier.extendedReport)
                {
                    AddDetailsValuesSection(fileItem.DayReportItem.Tot, PrinterWithInvoice);
                }

                if (fileItem.MeraPlus)
                {
                    if (PharmacyPrinter)
                    {
                        reportLines.Add(new ReportLine(DASH_LINE));
                        reportLines.Add(new ReportLine(String.Format(EVAL_NUMBER_LINE, evalNumber)));
                        // The dot is turned into a comma before parsing with the current culture,
                        // and a value that does not parse counts as 0.
                        string zpH=fileItem.DayReportItem.PhTot;
                            double deef = 0;
                            if (zpH.Contains("."))
                                zpH = zpH.Replace(".", ",");
                        double.TryParse(zpH, out deef);
                        reportLines.Add(new ReportLine(String.Format(PH_LINE, deef)));
                        totEvalNumber += evalNumber;
                        evalTot += deef;
                    }
                }
            }
        }

        /// <summary>
        /// Dodanie sekcji ze sprzedażą (jeżeli drukarka "stawki wprost" - sprawdzana gdzie indziej)
        /// </summary>
        private void AddDetailsSection(bool PrinterWithInvoice)
        {
            // Prints one day's sales from vatRates and vatRatesInv in this order: taxed receipt
            // rates, taxed invoice rates, IsZWPTU non-ryczałt, IsZWPTU ryczałt, IsZWPTU invoice
            // rates, then VAT amounts and totals. Along the way it collects the rate-name lists
            // that label the lettered totals.
            bool ryczalt = false;
            double ry = 0.0;
            double ryVat = 0.0;
            string _r = "";
            string _ptuLt = "";
            string _ryczNonLt = "";
            foreach (VatRate vatRate in vatRates)
            {
                if (vatRate.IsDefined)
                {
                    if (!vatRate.IsZWPTU)
                    {
                        if (vatRate.IsRyczalt)
                        {
                            // Net sales are RcptTot minus RcptVat, so a rate with 123.00 total and
                            // 23.00 VAT prints 100.00. ry and ryVat keep the gross total and VAT
                            // of the last ryczałt rate seen.
                            reportLines.Add(new ReportLine(String.Format(SELL_LINE, vatRate.VatRateName.Replace("+", ""), (vatRate.RcptTot - vatRate.RcptVat))));
                            ry = vatRate.RcptTot;
                            ryVat = vatRate.RcptVat;
                            _r = vatRate.VatRateName;
                        }
                        else
                        {
                            // Non-ryczałt names get a trailing space for column alignment and are
                            // added to both letter lists, each with a trailing comma.
                            reportLines.Add(new ReportLine(String.Format(SELL_LINE, vatRate.VatRateName.Replace("+", "") + " ", (vatRate.RcptTot - vatRate.RcptVat))));
                            _ptuLt += vatRate.VatRateName + ",";
                            _ryczNonLt += vatRate.VatRateName + ",";
                        }
                        
                        positions++;
                    }
                }
            }

            if (PrinterWithInvoice)
            {
                foreach (VatRate vatRate in vatRatesInv)
                {
                    if (vatRate.IsDefined)
                    {
                        if (!vatRate.IsZWPTU)
                        {
                            reportLines.Add(new ReportLine(String.Format(SELL_LINE_INV, vatRate.VatRateName.Replace("+", ""), (vatRate.RcptTot - vatRate.RcptVat))));
                            positions++;
                        }
                    }
                }
            }

            foreach (VatRate vatRate in vatRates)
            {
                if (vatRate.IsDefined)
                {
                    if (vatRate.IsZWPTU && !vatRate.IsRyczalt)
                    {
                        reportLines.Add(new ReportLine(String.Format(ZW_PTU_SELL_LINE, vatRate.VatRateName, (vatRate.RcptTot - vatRate.RcptVat))));
                        positions++;
                        _ryczNonLt += vatRate.VatRateName + ",";
                    }
                }
            }
            foreach (VatRate vatRate in vatRates)
            {
                if (vatRate.IsDefined)
                {
                    if (vatRate.IsZWPTU && vatRate.IsRyczalt)
                    {
                        // An IsZWPTU ryczałt rate overrides ry and ryVat and switches the totals
                        // below to the layout where only ry is shown as "R".
                        ryczalt = true;
                        ry = vatRate.RcptTot;
                        ryVat = vatRate.RcptVat;
                        reportLines.Add(new ReportLine(String.Format(SELL_LINE, vatRate.VatRateName.Replace("+", "")+" ", (vatRate.RcptTot - vatRate.RcptVat))));
                        positions++;
                        _r = "R";
                    }
                }
            }


            if (PrinterWithInvoice)
            {
                foreach (VatRate vatRate in vatRatesInv)
                {
                    if (vatRate.IsDefined)
                    {
                        if (vatRate.IsZWPTU)
                        {
                            reportLines.Add(new ReportLine(String.Format(ZW_PTU_SELL_LINE_INV, vatRate.VatRateName, (vatRate.RcptTot - vatRate.RcptVat))));
                            positions++;
                        }
                    }
                }
            }


            foreach (VatRate vatRate in vatRates)
            {
                if (vatRate.IsDefined)
                {
                    // VAT amount lines are skipped for rates whose VatRateValue is 0.
                    if (!vatRate.IsZWPTU && vatRate.VatRateValue != 0)
                    {
                        reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE, vatRate.VatRateName, vatRate.RcptVat)));
                        positions++;
                    }
                }
            }

            if (PrinterWithInvoice)
            {
                foreach (VatRate vatRate in vatRatesInv)
                {
                    if (vatRate.IsDefined)
                    {
                        if (!vatRate.IsZWPTU && vatRate.VatRateValue != 0)
                        {
                            reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE_INV, vatRate.VatRateName, vatRate.RcptVat)));
                            positions++;
                        }
                    }
                }
            }
            // Trailing commas are removed and the non-ryczałt list is sorted, so "B,A,Z," becomes
            // "A,B,Z".
            if (stawkiZRyczaltem) {
                if (_ptuLt.Length > 0)
                    _ptuLt=_ptuLt.Substring(0,_ptuLt.Length-1);
                if (_ryczNonLt.Length > 0) {
                    _ryczNonLt=_ryczNonLt.Substring(0,_ryczNonLt.Length-1);
                    string[] _arr = _ryczNonLt.Split(',');
                    Array.Sort(_arr);
                    _ryczNonLt = String.Join(",",_arr);
                }
                
                // Both branches print three lines: total VAT for the listed rates, the ryczałt
                // total ry, and the rest of the gross total as RcptTotSum minus ry. Without an
                // IsZWPTU ryczałt rate the VAT line also subtracts ryVat.
                if (ryczalt) {
                    reportLines.Add(new ReportLine(string40( SUM_PTU_LINE_LITERY+_ptuLt, vatRates.RcptVatSum())));
                    reportLines.Add(new ReportLine(string40(SUM_LINE_LITERY + _r.Replace("+",""), ry)));
                    reportLines.Add(new ReportLine(string40(SUM_LINE_LITERY + _ryczNonLt.Replace("+", ""), vatRates.RcptTotSum() - ry)));
                    positions+=3;
                
                } else {
                    reportLines.Add(new ReportLine(string40( SUM_PTU_LINE_LITERY+_ptuLt, vatRates.RcptVatSum()-ryVat)));
                    reportLines.Add(new ReportLine(string40(SUM_LINE_LITERY + _r, ry).Replace("+","")));
                    reportLines.Add(new ReportLine(string40(SUM_LINE_LITERY + _ryczNonLt, vatRates.RcptTotSum() - ry).Replace("+", "")));
                    positions += 3;
                
                }
            } else {


                // Without ryczałt rates the totals are plain sums, with the invoice lists added in
                // when the printer handles invoices.
                if (PrinterWithInvoice)
                {
                    reportLines.Add(new ReportLine(String.Format(SUM_PTU_LINE, vatRates.RcptVatSum() + vatRatesInv.RcptVatSum()).Replace("+","")));
                    reportLines.Add(new ReportLine(String.Format(SUM_LINE, vatRates.RcptTotSum() + vatRatesInv.RcptTotSum()).Replace("+", "")));
                }
                else
                {
                    reportLines.Add(new ReportLine(String.Format(SUM_PTU_LINE, vatRates.RcptVatSum()).Replace("+", "")));
                    reportLines.Add(new ReportLine(String.Format(SUM_LINE, vatRates.RcptTotSum()).Replace("+", "")));
                }

                positions += 2;
            }
        }

        /// <summary>
        /// Fills the space between label and value so the line is 40 characters before its newline.
        /// A 25-character label and an 8-character value get 7 spaces. If both together exceed 40
        /// characters, the negative count makes PadLeft throw.
        /// </summary>
        private string string40(string dane1, double dane2) {
            
            string _t = string.Format("{0:n}", dane2);
            int l = 40 - dane1.Length-_t.Length;
            return dane1 + "".PadLeft(l) + _t+"\n";
        }

        /// <summary>
        /// Prints the accumulated values block: a VAT line for each rate with a non-zero GrnVat,
        /// then the total parsed from the given string. Its lines count into positions only outside
        /// extended mode. In extended mode it runs after the item count has been printed and reset,
        /// so counting them would spill into the next day.
        /// </summary>
        private void AddDetailsValuesSection(string total, bool PrinterWithInvoice)
        {
            reportLines.Add(new ReportLine(DASH_LINE));

            reportLines.Add(new ReportLine(INCRESASING_VALUES_LINE));
            if (!Carrier.extendedReport)
                positions++;
            foreach (VatRate vatRate in vatRates)
            {
                if (vatRate.GrnVat != 0)
                {
                    if (PrinterWithInvoice)
                    {
                        // Invoice printers label the amount as the rate name, "+", the rate name
                        // again and "FV".
                        reportLines.Add(new ReportLine(
                                            String.Format(AMOUNT_LINE_INV_T,
                                                          vatRate.VatRateName + "+" + vatRate.VatRateName + "FV",
                                                          vatRate.GrnVat)));
                    }
                    else
                    {
                        reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE, vatRate.VatRateName, vatRate.GrnVat)));
                    }
                    if (!Carrier.extendedReport)
                        positions++;
                }
            }

            double headerValue = 0.0f;

            // A dot is turned into a comma before parsing with the current culture; a value that
            // does not parse prints as 0.
            if (total.Contains("."))
                total = total.Replace(".", ",");
            double.TryParse(total, out headerValue);
            reportLines.Add(new ReportLine(String.Format(SUM_LINE, headerValue)));
            if (!Carrier.extendedReport)
                positions++;
        }

        /// <summary>
        /// Adds the day signature and carrier label. Three of its four lines count toward
        /// positions; the separator does not.
        /// </summary>
        private void AddDetailsSignatureSection(string signature, string carrierLabel)
        {
            reportLines.Add(new ReportLine(DASH_LINE));
            reportLines.Add(new ReportLine(DAY_SIGN_LINE));
            reportLines.Add(new ReportLine(String.Format(AT_BEGINING_LINE, signature)));
            reportLines.Add(new ReportLine(String.Format(CARRIER_LABEL_LINE, carrierLabel)));
            positions += 3;
        }

        /// <summary>
        /// Extended mode skips this block because it prints cancelled receipts from the printout
        /// instead. Outside it, the block appears only when at least one receipt was cancelled.
        /// </summary>
        private void AddDetailsCancelReceiptsSection(int receiptsNumber, string value)
        {
            if (Carrier.extendedReport)
                return;
            if (receiptsNumber > 0)
            {
                reportLines.Add(new ReportLine(DASH_LINE));

                double headerValue = 0.0f;
                if (value.Contains("."))
                    value = value.Replace(".", ",");
                double.TryParse(value, out headerValue);

                reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPT_LINE, receiptsNumber)));
                reportLines.Add(new ReportLine(String.Format(CANCELED_RECEIPTS_VALUE, headerValue)));
                positions += 2;
            }
        }

        /// <summary>
        /// Closes a day block. It prints optional evaluation lines, the receipt and invoice counts,
        /// then positions as the item count and the currency. positions is zeroed at the end, so
        /// every line counted since the last reset belongs to this day.
        /// </summary>
        private void AddDetailsReceiptsSection(int receiptsNumber, int linesNumber, int invoicesNumber,
                                               int evalNumber, string phValue, bool PrinterWithInvoice, bool PharmacyPrinter)
        {
            if (PharmacyPrinter)
            {
                reportLines.Add(new ReportLine(DASH_LINE));
                reportLines.Add(new ReportLine(String.Format(EVAL_NUMBER_LINE, evalNumber)));
                positions++;
                double _value = 0.0f;
                if (phValue.Contains("."))
                    phValue = phValue.Replace(".", ",");
                double.TryParse(phValue, out _value);
                reportLines.Add(new ReportLine(String.Format(PH_LINE, _value)));
                // evalTot adds up over the block and is printed by the summary for pharmacy
                // printers without MeraPlus.
                evalTot += _value;
                positions++;
            }

            reportLines.Add(new ReportLine(DASH_LINE));

            reportLines.Add(new ReportLine(String.Format(RECEIPT_NUMBER_LINE, receiptsNumber)));
            positions++;

            if (PrinterWithInvoice)
            {
                reportLines.Add(new ReportLine(String.Format(INVOICE_NUMBER_LINE, invoicesNumber)));
                positions++;
            }

            // The item count includes lines counted up to the invoice line but not this line or
            // the currency line after it.
            reportLines.Add(new ReportLine(String.Format(NUMBER_OF_ITEMS_LINE, positions)));
            reportLines.Add(new ReportLine(String.Format(DETAIL_CURRENCY_LINE, currentCurrency)));
            positions = 0;
        }

        /// <summary>
        /// Sekcja podsumowania
        /// </summary>
        /// <param name="PharmacyPrinter">Określa, czy drukarka jest "apteczna"</param>
        /// <param name="PrinterWithInvoice">Określa, czy drukarka obsługuje FV</param>
        /// <param name="MeraPlus">Określa, czy drukarka typu DF5e</param>
        private void AddDetailsFooterSection(bool PharmacyPrinter, bool PrinterWithInvoice, bool MeraPlus)
        {
            // Builds a currency block summary from the sum lists, the detail range and
            // currentCurrency, so it must run before a currency change overwrites them. It also
            // reads the block counters receiptsNumber, invoicesNumber, evalNumber and evalTot.
            reportLines.Add(new ReportLine(DASH_LINE));

            reportLines.Add(new ReportLine(FOOTER_LINE));

            reportLines.Add(new ReportLine(DASH_LINE));

            if (differentCurrencies)
            {
                reportLines.Add(new ReportLine(String.Format(CURRENCY_SECTION_LINE, currentCurrency)));
            }

            reportLines.Add(new ReportLine(String.Format(RANGE_DATE_LINE, detailFromDate.Year % 100, detailFromDate.Month, detailFromDate.Day,
                                                         detailToDate.Year % 100, detailToDate.Month, detailToDate.Day)));
            reportLines.Add(new ReportLine(String.Format(RANGE_DAY_NUMBER_LINE, detailFromDayNumber, detailToDayNumber)));

            reportLines.Add(new ReportLine(DASH_LINE));

            string _ptuLt = "";
            // Taxed rates are printed with string40. Names of non-ryczałt rates are collected,
            // each with a trailing comma, for the total labels.
            foreach (VatRate vatRate in vatRatesSum)
            {
                if (vatRate.IsDefined)
                {
                    if (!vatRate.IsZWPTU)
                    {

                        reportLines.Add(new ReportLine(
                            string40( Texts.TEXT_SPRZED_OPOD_PTU_40 + vatRate.VatRateName.Replace("+", ""), (vatRate.RcptTot - vatRate.RcptVat)))
                            );

                        if (!vatRate.IsRyczalt)
                            _ptuLt += vatRate.VatRateName + ",";
                    }
                }
            }

            if (PrinterWithInvoice)
            {
                foreach (VatRate vatRate in vatRatesSumInv)
                {
                    if (vatRate.IsDefined)
                    {
                        if (!vatRate.IsZWPTU)
                        {
                            // The first '+' is removed by index and any remaining ones by Replace,
                            // so no '+' stays in the label.
                            if (vatRate.VatRateName.Contains("+"))
                            {
                                StringBuilder prefix = new StringBuilder(20);
                                prefix.Append(vatRate.VatRateName);
                                prefix.Remove(vatRate.VatRateName.IndexOf('+'), 1);
                                reportLines.Add(new ReportLine(String.Format(SELL_LINE_INV, prefix.Replace("+", ""), (vatRate.RcptTot - vatRate.RcptVat))));
                            }
                            else
                            {
                                reportLines.Add(new ReportLine(String.Format(SELL_LINE_INV, vatRate.VatRateName.Replace("+", ""), (vatRate.RcptTot - vatRate.RcptVat))));
                            }
                        }
                    }
                }
            }


            double headerZWPTUSellValue = 0.0f;
            StringBuilder headerZWPTU = new StringBuilder();
            double ryZW = 0.0;
            bool ryczaltZW = false;
            foreach (VatRate vatRate in vatZWRatesSum)
            {
                if (vatRate.IsDefined)
                {
                    if (vatRate.IsZWPTU)
                    {
                        if (!vatRate.IsRyczalt)
                        {
                            // Only the first character of each non-ryczałt IsZWPTU name is kept,
                            // joined with commas; a char ignores the "n" format. Their net sales
                            // add up into one value, while ryczałt IsZWPTU rates add their gross
                            // total into ryZW.
                            headerZWPTU.AppendFormat(",{0:n}", vatRate.VatRateName[0]);
                            headerZWPTUSellValue += vatRate.RcptTot - vatRate.RcptVat;
                        }
                        else
                        {
                            ryczaltZW = true;
                            ryZW +=vatRate.RcptTot;
                        }
                    }
                }
            }
            string rPTU="";
            if (headerZWPTU.Length > 0)
            {
                // The leading comma is removed and the letters are kept in rPTU to be merged into
                // the total label later.
                headerZWPTU.Remove(0, ",".Length);
                rPTU = headerZWPTU.ToString();
                string leftSide = String.Format(ZW_PTU_SELL_SHORT_LINE, headerZWPTU.ToString());
                string value = String.Format("{0:n}", headerZWPTUSellValue);
                int totalLengt = leftSide.Length + value.Length;
                // If label and value together exceed 40 characters they go on two lines. Otherwise
                // the gap is filled to exactly 40: the label "Sprzed. zwol.PTU E " has 19
                // characters, so a 6-character value gets 15 spaces.
                if (totalLengt > 40)
                {
                    this.reportLines.Add(new ReportLine(String.Format(AT_BEGINING_LINE, leftSide)));
                    this.reportLines.Add(new ReportLine(String.Format(AT_END_LINE, value)));
                }
                else
                {
                    headerZWPTU.Length = 0;
                    headerZWPTU.Append(leftSide);
                    headerZWPTU.Append(' ', 40 - totalLengt);
                    headerZWPTU.Append(value);
                    headerZWPTU.Append("\n");
                    this.reportLines.Add(new ReportLine(headerZWPTU.ToString()));
                }
            }
            if (ryczaltZW)
            {
                // Ryczałt IsZWPTU sales are printed as one "R" line using their gross total.
                reportLines.Add(new ReportLine(string40("Sprzed. opod.PTU R", ryZW)));
            }

            if (PrinterWithInvoice)
            {
                headerZWPTUSellValue = 0.0f;
                headerZWPTU = new StringBuilder();
                foreach (VatRate vatRate in vatZWRatesSumInv)
                {
                    if (vatRate.IsDefined)
                    {
                        if (vatRate.IsZWPTU)
                        {
                            // Invoice IsZWPTU rates keep their full names, unlike the receipt list
                            // above, which keeps only first letters.
                            headerZWPTU.AppendFormat(",{0:n}", vatRate.VatRateName);
                            headerZWPTUSellValue += vatRate.RcptTot - vatRate.RcptVat;
                        }
                    }
                }
                
                if (headerZWPTU.Length > 0)
                {
                    headerZWPTU.Remove(0, ",".Length);

                    string leftSide = String.Format(ZW_PTU_SELL_SHORT_LINE, headerZWPTU.ToString());
                    string value = String.Format("{0:n}", headerZWPTUSellValue);
                    int totalLengt = leftSide.Length + value.Length;
                    if (totalLengt > 40)
                    {
                        this.reportLines.Add(new ReportLine(String.Format(AT_BEGINING_LINE, leftSide)));
                        this.reportLines.Add(new ReportLine(String.Format(AT_END_LINE, value)));
                    }
                    else
                    {
                        headerZWPTU.Length = 0;
                        headerZWPTU.Append(leftSide);
                        headerZWPTU.Append(' ', 40 - totalLengt);
                        headerZWPTU.Append(value);
                        headerZWPTU.Append("\n");
                        this.reportLines.Add(new ReportLine(headerZWPTU.ToString()));
                    }
                }
            }

            bool ryczaltT = false;
            double ryv = 0.0;
            double ry = 0;
            string _r = "";
            string _ryczNonLt = "";
            string ryczalt2 = "";
            foreach (VatRate vatRate in vatRatesSum)
            {
                // Undefined rates still enter when they are IsZWPTU or ryczałt, so a ryczałt rate
                // adds to ry and ryv even when it is not defined.
                if (vatRate.IsDefined || vatRate.IsZWPTU || vatRate.IsRyczalt)
                {
                    if (vatRate.IsDefined)
                    {
                        if (!vatRate.IsZWPTU)
                        {
                            if (vatRate.VatRateValue != 0)
                            {
                                if (vatRate.VatRateName.Contains("+"))
                                {
                                    reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE_INV, vatRate.VatRateName, vatRate.RcptVat)));
                                }
                                else
                                {
                                    reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE, vatRate.VatRateName, vatRate.RcptVat)));
                                }
                            }
                        }
                    }
                    if (vatRate.IsRyczalt)
                    {
                        ryczaltT = true;
                        // Ryczałt names other than exactly "R" form ryczalt2, and their VAT and
                        // gross totals go into ryv and ry. Taxed non-ryczałt names go into _r.
                        if (vatRate.VatRateName != "R")
                            ryczalt2 += vatRate.VatRateName + ",";
                        ryv += vatRate.RcptVat;
                        ry += vatRate.RcptTot;
                    }
                    else if(!vatRate.IsZWPTU)
                    {
                        _r += vatRate.VatRateName + ",";
                    }

                }
            }
            // The label for the remaining total merges the taxed names with the IsZWPTU letters,
            // drops duplicates and sorts them: "B,A," with "E" gives "A,B,E". Without IsZWPTU
            // letters it stays in collection order.
            _ryczNonLt = _ptuLt;
            if (rPTU.Length > 0)
            {
                
                List<string> AA = new List<string>();
                foreach (string item in _ryczNonLt.Split(','))
                {
                    if (item != "")
                    {
                        AA.Add(item);
                    }
                }
                foreach (string item in rPTU.Split(','))
                {
                    if (item != "" && AA.IndexOf(item)<0)
                    {
                        AA.Add(item);
                    }
                }
                AA.Sort();
                _ryczNonLt = string.Join(",", AA.ToArray());
            }
            if (PrinterWithInvoice)
            {
                foreach (VatRate vatRate in vatRatesSumInv)
                {
                    if (vatRate.IsDefined && !vatRate.IsZWPTU)
                    {
                        if (vatRate.VatRateValue != 0)
                        {
                            if (vatRate.VatRateName.Contains("+"))
                            {
                                reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE_INV_PLUS, vatRate.VatRateName, vatRate.RcptVat)));
                            }
                            else
                            {
                                reportLines.Add(new ReportLine(String.Format(AMOUNT_LINE_INV, vatRate.VatRateName, vatRate.RcptVat)));
                            }
                        }
                    }
                }
            }
            if (_r.EndsWith(",")) { _r = _r.Substring(0,_r.Length-1); }
            if (_ryczNonLt.EndsWith(",")) { _ryczNonLt = _ryczNonLt.Substring(0,_ryczNonLt.Length-1); }
            if (ryczalt2.EndsWith(",")) { ryczalt2 = ryczalt2.Substring(0, ryczalt2.Length - 1); }
            
            // Without ryczałt rates the total payable adds the receipt and IsZWPTU sum lists, plus
            // both invoice lists when the printer handles invoices.
            if (!ryczaltT)
            {
                if (PrinterWithInvoice)
                {
                    reportLines.Add(new ReportLine(String.Format(SUM_PTU_LINE, vatRatesSum.RcptVatSum() + vatRatesSumInv.RcptVatSum())));
                }
                else
                {
                    reportLines.Add(new ReportLine(String.Format(SUM_PTU_LINE, vatRatesSum.RcptVatSum())));
                }

                if (PrinterWithInvoice)
                {
                    reportLines.Add(new ReportLine(String.Format(SUM_LINE, vatRatesSum.RcptTotSum() + vatZWRatesSum.RcptTotSum()
                                                                   + vatRatesSumInv.RcptTotSum() + vatZWRatesSumInv.RcptTotSum())));
                }
                else
                {
                    reportLines.Add(new ReportLine(String.Format(SUM_LINE, vatRatesSum.RcptTotSum() + vatZWRatesSum.RcptTotSum())));
                }
            }
            else
            {
                // With ryczałt rates, taxed VAT is total VAT minus ryv. The remaining total
                // subtracts both ryczałt totals: 1000 total with ry 200 and ryZW 50 prints 750.
                reportLines.Add(new ReportLine(string40(SUM_PTU_LINE_LITERY + _r.Replace("+",""), vatRatesSum.RcptVatSum()-ryv)));
                if (!String.IsNullOrEmpty(ryczalt2))
                    reportLines.Add(new ReportLine(string40(SUM_PTU_LINE_LITERY + ryczalt2.Replace("+", ""),ryv )));
                if (!String.IsNullOrEmpty(ryczalt2))
                    reportLines.Add(new ReportLine(string40(SUM_LINE_LITERY + ryczalt2.Replace("+", ""),ry )));
                
                if (ryczaltZW)
                    reportLines.Add(new ReportLine(string40("Łączna należność R", ryZW)));
                reportLines.Add(new ReportLine(string40(SUM_LINE_LITERY + _ryczNonLt.Replace("+", ""), vatRatesSum.RcptTotSum() + vatZWRatesSum.RcptTotSum() - ry - ryZW)));
            }
            
            // For pharmacy printers without MeraPlus the block's evaluation count and amount close
            // the summary.
            if (PharmacyPrinter && !MeraPlus)
            {
                reportLines.Add(new ReportLine(String.Format(EVAL_NUMBER_LINE, evalNumber)));
                positions++;
                reportLines.Add(new ReportLine(String.Format(PH_LINE, evalTot)));
                positions++;
            }

            // Extended mode prints the receipt count, an optional invoice count and then the
            // currency. Normal mode prints the currency first and adds the invoice count after.
            if (Carrier.extendedReport)
            {
                reportLines.Add(new ReportLine(String.Format(RECEIPT_NUMBER_LINE, receiptsNumber)));
                if (PrinterWithInvoice) { 
                    reportLines.Add(new ReportLine(String.Format(INVOICE_NUMBER_LINE, invoicesNumber)));
                }
                reportLines.Add(new ReportLine(String.Format(DETAIL_CURRENCY_LINE, currentCurrency)));
            }
            else
            { 
                reportLines.Add(new ReportLine(String.Format(DETAIL_CURRENCY_LINE, currentCurrency)));
                reportLines.Add(new ReportLine(String.Format(RECEIPT_NUMBER_LINE, receiptsNumber)));
            }

            if (PrinterWithInvoice && !Carrier.extendedReport)
            {
                reportLines.Add(new ReportLine(String.Format(INVOICE_NUMBER_LINE, invoicesNumber)));
                positions++;
            }
        }
        #endregion

        /// <summary>
        /// Uaktualnie kolekcji obiektów VatRate za pomocą danych
        /// uzyskanych z odczytu z karty. Uaktualnie dotyczy
        /// kolekcji vatRates (normalna) oraz vatRatesInv (faktury)
        /// </summary>
        private void SetVatRatesValues(DayReportItem dayReportItem, bool PrinterWithInvoice)
        {
            // The day report holds one '/'-separated value per rate in each string. Values are
            // applied only when all three counts match the list length; otherwise the lists keep
            // whatever amounts they held. Invoice totals come from InvTot and InvVat, but the same
            // Vat array fills GrnVat of both lists.
            string[] rcptTot = dayReportItem.RcptTot.Split('/');
            string[] rcptVat = dayReportItem.RcptVat.Split('/');
            string[] vat = dayReportItem.Vat.Split('/');

            if (vatRates.Count == rcptTot.Length &&
                vatRates.Count == rcptVat.Length &&
                vatRates.Count == vat.Length)
            {
                for (int i = 0; i < vatRates.Count; i++)
                {
                    if (i < rcptTot.Length)
                    {
                        // The i < Length checks always pass here because the counts were matched
                        // above; with three rates, "100.00/50.00/0.00" gives rate 0 the value
                        // "100.00".
                        vatRates[i].SetRcptTot(rcptTot[i]);
                    }

                    if (i < rcptVat.Length)
                    {
                        vatRates[i].SetRcptVat(rcptVat[i]);
                    }

                    if (i < vat.Length)
                    {
                        vatRates[i].SetGrnVat(vat[i]);
                    }
                }
            }

            if (PrinterWithInvoice)
            {
                rcptTot = dayReportItem.InvTot.Split('/');
                rcptVat = dayReportItem.InvVat.Split('/');

                if (vatRatesInv.Count == rcptTot.Length &&
                    vatRatesInv.Count == rcptVat.Length &&
                    vatRatesInv.Count == vat.Length)
                {
                    for (int i = 0; i < vatRatesInv.Count; i++)
                    {
                        if (i < rcptTot.Length)
                        {
                            vatRatesInv[i].SetRcptTot(rcptTot[i]);
                        }

                        if (i < rcptVat.Length)
                        {
                            vatRatesInv[i].SetRcptVat(rcptVat[i]);
                        }

                        if (i < vat.Length)
                        {
                            vatRatesInv[i].SetGrnVat(vat[i]);
                        }
                    }
                }
            }
        }

        protected void OnReportProgressChanged(ReportProgressChangedEventArgs e)
        {
            // Raising is skipped when no handler is attached, so reports can be built without a
            // listener.
            if (ReportProgressChanged != null)
            {
                ReportProgressChanged(this, e);
            }
        }

        protected void OnReportChanged(ReportChangedEventArgs e)
        {
            // Used to pass messages such as the corrupted-file notice to any attached handler.
            if (ReportChanged != null)
            {
                ReportChanged(this, e);
            }
        }
    }
}
