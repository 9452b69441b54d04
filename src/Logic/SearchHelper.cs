/*
 * Runs a search over a list of carriers and collects matching copies into FoundCarriers, reporting
 * status text and progress through two events. Callers assign SearchCarriers and FoundCarriers,
 * adjust the criteria properties, then call Search. Each criteria setter raises the
 * settingsChanged flag only when the value really changes, and while that flag is clear Search
 * only reports that the criteria are unchanged. A print search copies the print criteria into the
 * shared IndexDatFile's SearchConfig and asks it for matching prints in each day file. A day
 * search instead matches file items by day number or close date, and scans each carrier's
 * day-close history for labels absent from SearchCarriers, which it gathers in MissingCarriers.
 */
using System;
using System.Collections.Generic;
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
    public class SearchHelper
    {
        /// <summary>
        /// Set through CancelSearch to stop the loops. ResetSearchPercent clears it at the start of
        /// each real search, so a true value left from a cancelled run does not block the next one.
        /// </summary>
        private bool cancelSearch;
        private int percent;
        /// <summary>
        /// Percent per carrier and per day file, fixed by ResetSearchPercent from the counts in
        /// searchCarriers. Multiplied by the counters below, they give the reported progress.
        /// </summary>
        private double percentCarrierStep;
        private double percentDayStep;
        private int percentCarrierCounter;
        private int percentDayCounter;
        /// <summary>
        /// True after construction and after any setter changes a criterion. Search clears it
        /// before running, so the same criteria are not searched twice.
        /// </summary>
        private bool settingsChanged;
        /// <summary>
        /// searchCarriers is the input set, foundCarriers receives filtered copies, and
        /// missingCarriers lists labels seen in history but absent from searchCarriers. The
        /// constructor creates only missingCarriers, so the other two must be assigned before
        /// Search.
        /// </summary>
        private CarrierList searchCarriers;
        private CarrierList foundCarriers;
        private MissingCarrierList missingCarriers;

        /// <summary>
        /// Konfiguracja wyszukaiwania doby
        /// </summary>
        private bool searchByDays;
        private int fromDayNumber;
        private int toDayNumber;
        private bool searchByDaysDate;
        private DateTime fromDayDate;
        private DateTime toDayDate;
        private bool searchByDayReports;

        /// <summary>
        /// Konfiguracja wyszukaiwania wrydruków
        /// </summary>
        private bool searchByPrints;
        private bool searchByReceipts;
        private bool searchByReceiptsCanceled;
        private bool searchByPrintNumber;
        private int fromPrintNumber;
        private int toPrintNumber;
        private bool searchByPrintDateFrom;
        private DateTime fromPrintDate;
        private bool searchByPrintDateTo;
        private DateTime toPrintDate;
        private bool searchByItemName;
        private string itemName;
        private bool searchByVatRates;
        private List<string> vatRates = new List<string>();

        /// <summary>
        /// One reader shared by all print searches. Its SearchConfig is filled by
        /// ConfigurePrintsSearch, and its CarrierFolderPath is switched to each carrier before each
        /// query.
        /// </summary>
        private IndexDatFile indexDatFile;

        #region Events
        public event SearchProgressChangedEventHandler SearchProgressChanged;
        public event SearchChangedEventHandler SearchChanged;
        #endregion Events

        #region SearchInformation
        /// <summary>
        /// This setter does not touch settingsChanged, so it can be set from an event handler while
        /// Search runs.
        /// </summary>
        public bool CancelSearch
        {
            get { return cancelSearch; }
            set { cancelSearch = value; }
        }
        #endregion

        #region Search Parameters

        public CarrierList SearchCarriers
        {
            get { return searchCarriers; }
            set { searchCarriers = value; }
        }

                public CarrierList FoundCarriers
        {
            get { return foundCarriers; }
            set { foundCarriers = value; }
        }

        public MissingCarrierList MissingCarriers
        {
            get { return missingCarriers; }
        }

        public bool SettingsChanged
        {
            get { return settingsChanged; }
            set { settingsChanged = value; }
        }


        /// <summary>
        /// Like every criteria setter below, assigning the current value is a no-op and leaves
        /// settingsChanged alone, so re-applying identical values does not force a new search.
        /// </summary>
        public bool SearchByDays
        {
            get { return searchByDays; }
            set
            {
                if (value != searchByDays)
                {
                    searchByDays = value;
                    this.settingsChanged = true;
                }
            }
        }

        public int FromDayNumber
        {
            get { return fromDayNumber; }
            set
            {
                if (value != fromDayNumber)
                {
                    fromDayNumber = value;
                    this.settingsChanged = true;
                }
            }
        }

        public int ToDayNumber
        {
            get { return toDayNumber; }
            set
            {
                if (value != toDayNumber)
                {
                    toDayNumber = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByDaysDate
        {
            get { return searchByDaysDate; }
            set
            {
                if (value != searchByDaysDate)
                {
                    searchByDaysDate = value;
                    this.settingsChanged = true;
                }
            }
        }

        public DateTime FromDayDate
        {
            get { return fromDayDate; }
            set
            {
                if (value != fromDayDate)
                {
                    fromDayDate = value;
                    this.settingsChanged = true;
                }
            }
        }

        public DateTime ToDayDate
        {
            get { return toDayDate; }
            set
            {
                if (value != toDayDate)
                {
                    toDayDate = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByDayReports
        {
            get { return searchByDayReports; }
            set
            {
                if (value != searchByDayReports)
                {
                    searchByDayReports = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByPrints
        {
            get { return this.searchByPrints; }
            set
            {
                if (value != this.searchByPrints)
                {
                    this.searchByPrints = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchReceipts
        {
            get { return this.searchByReceipts; }
            set
            {
                if (value != this.searchByReceipts)
                {
                    this.searchByReceipts = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchReceiptsCanceled
        {
            get { return searchByReceiptsCanceled; }
            set
            {
                if (value != searchByReceiptsCanceled)
                {
                    searchByReceiptsCanceled = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByPrintNumber
        {
            get { return searchByPrintNumber; }
            set
            {
                if (value != searchByPrintNumber)
                {
                    searchByPrintNumber = value;
                    this.settingsChanged = true;
                }
            }
        }

        public int FromPrintNumber
        {
            get { return fromPrintNumber; }
            set
            {
                if (value != fromPrintNumber)
                {
                    fromPrintNumber = value;
                    this.settingsChanged = true;
                }
            }
        }

        public int ToPrintNumber
        {
            get { return toPrintNumber; }
            set
            {
                if ((value != toPrintNumber))
                {
                    toPrintNumber = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByPrintDateFrom
        {
            get { return searchByPrintDateFrom; }
            set
            {
                if (value != searchByPrintDateFrom)
                {
                    searchByPrintDateFrom = value;
                    this.settingsChanged = true;
                }
            }
        }

        public DateTime FromPrintDate
        {
            get { return fromPrintDate; }
            set
            {
                if (value != fromPrintDate)
                {
                    fromPrintDate = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByPrintDateTo
        {
            get { return searchByPrintDateTo; }
            set
            {
                if (value != searchByPrintDateTo)
                {
                    this.searchByPrintDateTo = value;
                    this.settingsChanged = true;
                }
            }
        }

        public DateTime ToPrintDate
        {
            get { return toPrintDate; }
            set
            {
                if (value != toPrintDate)
                {
                    toPrintDate = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByItemName
        {
            get { return searchByItemName; }
            set
            {
                if (value != searchByItemName)
                {
                    searchByItemName = value;
                    this.settingsChanged = true;
                }
            }
        }

        /// <summary>
        /// Strings are compared by content, so setting an equal but distinct string instance counts
        /// as no change.
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
            set
            {
                if (value != itemName)
                {
                    this.itemName = value;
                    this.settingsChanged = true;
                }
            }
        }

        public bool SearchByVatRates
        {
            get { return searchByVatRates; }
            set
            {
                if (value != this.searchByVatRates)
                {
                    this.searchByVatRates = value;
                    this.settingsChanged = true;
                }
            }
        }

        /// <summary>
        /// Treats the two lists as sets. It concatenates each rate that appears in only one of the
        /// old and new lists, and replaces the list only when that concatenation is non-empty.
        /// Example: old {23, 8} and new {8, 23} give an empty string, so nothing changes; new {23,
        /// 5} gives "85" and the list is swapped. Order and repeated entries alone never count as a
        /// change.
        /// </summary>
        public List<string> VatRates
        {
            get { return vatRates; }
            set
            {
                string sVatRates = "";

                foreach (string vatRate in vatRates)
                {
                    if (value.IndexOf(vatRate) < 0)
                    {
                        sVatRates += vatRate;
                    }
                }

                foreach (string vatRate in value)
                {
                    if (vatRates.IndexOf(vatRate) < 0)
                    {
                        sVatRates += vatRate;
                    }
                }

                if (sVatRates != "")
                {
                    // The caller's list reference itself is stored. Later edits the caller makes
                    // to that list are therefore seen here without setting settingsChanged.
                    this.vatRates = value;
                    this.settingsChanged = true;
                }
            }
        }
        #endregion Search Parameters


        /// <summary>
        /// Starts with settingsChanged true so the first Search always runs, then applies the
        /// open-range defaults. SearchCarriers and FoundCarriers are left unassigned.
        /// </summary>
        public SearchHelper()
        {
            this.missingCarriers = new MissingCarrierList();
            this.indexDatFile = new IndexDatFile();
            this.settingsChanged = true;
            this.ResetConfiguration();
        }

        /// <summary>
        /// Wyszukiwanie po numerach dób
        /// </summary>
        private void SearchDays()
        {
            // Cancellation is checked only before each carrier, so a carrier already started
            // finishes both its index pass and its history pass.
            foreach (Carrier searchCarrier in this.searchCarriers)
            {
                if (this.cancelSearch)
                {
                    return;
                }

                // The counter is bumped before the carrier is searched, but progress is reported
                // after both passes. With 4 carriers the step is 25, giving reports of 25, 50, 75
                // and 100.
                this.percentCarrierCounter++;
                this.OnSearchChanged(new SearchChangedEventArgs(String.Format(Texts.TEXT_WYSZUKIWANIE_KARTA, searchCarrier.CarrierLabel)));
                SearchDays(searchCarrier);

                this.OnSearchChanged(new SearchChangedEventArgs(String.Format(Texts.TEXT_WYSZUKIWANIE_HISTORIA_KARTY, searchCarrier.CarrierLabel)));
                SearchDaysInHistory(searchCarrier);

                this.UpdateCarrierSearchPercent();
            }
        }

        /// <summary>
        /// Wyszukiwanie po numerach dób
        /// </summary>
        public void SearchDays(Carrier searchCarrier)
        {
            // The date range wins whenever searchByDaysDate is set; otherwise the number range is
            // used regardless of searchByDays.
            FileItemList searchResults;
            if (this.searchByDaysDate)
            {
                searchResults = searchCarrier.FileItems.FindAllByEndDate(fromDayDate, toDayDate);
            }
            else
            {
                searchResults = searchCarrier.FileItems.FindAllByDayNumber(fromDayNumber, toDayNumber);
            }

            // Only carriers with at least one match are added, as a copy whose FileItems is
            // replaced by the matches; the input carrier's FileItems is not reassigned.
            if (searchResults.Count > 0)
            {
                Carrier newCarrier = new Carrier(searchCarrier);
                newCarrier.FileItems = searchResults;
                foundCarriers.Add(newCarrier);
            }
        }

        /// <summary>
        /// Wyszukiwanie brakujacych kart w historii
        /// </summary>
        private void SearchDaysInHistory(Carrier searchCarrier)
        {
            // Walks the matching day-close entries in list order and treats consecutive entries
            // with the same EjLabel as one run. lastCarrierLabel, foundCarrier and missingCarrier
            // carry the state of the current run between iterations.
            String lastCarrierLabel = String.Empty;
            bool foundCarrier = false;
            MissingCarrier missingCarrier = null;

            DayCloseItemList searchResults;
            if (this.searchByDaysDate)
            {
                searchResults = searchCarrier.DayCloseItems.FindAllByEndDate(fromDayDate, toDayDate);
            }
            else
            {
                searchResults = searchCarrier.DayCloseItems.FindAllByDayNr(fromDayNumber, toDayNumber);
            }

            foreach (DayCloseItem dayCloseItem in searchResults)
            {
                // A new run starts here. If the label belongs to a searched carrier, the run is
                // marked found and its later entries are skipped. Otherwise an existing
                // MissingCarrier is reused when its day range already contains this day, and a new
                // one is added when it does not. Example: entries X day 5, X day 6, Y day 7 with
                // only Y searched give a missing X whose ToDayNumber is raised to 6 if lower,
                // while Y is ignored.
                if (!lastCarrierLabel.Equals(dayCloseItem.EjLabel))
                {
                    lastCarrierLabel = dayCloseItem.EjLabel;

                    if (searchCarriers.FindByLabel(lastCarrierLabel) == null)
                    {
                        foundCarrier = false;

                        missingCarrier = missingCarriers.FindByLabel(lastCarrierLabel);
                        if (missingCarrier == null)
                        {
                            missingCarrier = new MissingCarrier(lastCarrierLabel, dayCloseItem.DayNr, dayCloseItem.EndDate);
                            missingCarriers.Add(missingCarrier);
                        }
                        else if ((missingCarrier.FromDayNumber > dayCloseItem.DayNr) || (missingCarrier.ToDayNumber < dayCloseItem.DayNr))
                        {
                            // A label already listed whose range excludes this day (say stored 5
                            // to 6, now day 9) gets a second MissingCarrier entry rather than one
                            // stretched across the gap.
                            missingCarrier = new MissingCarrier(lastCarrierLabel, dayCloseItem.DayNr, dayCloseItem.EndDate);
                            missingCarriers.Add(missingCarrier);
                        }
                    }
                    else
                    {
                        foundCarrier = true;
                    }
                }
                else if (!foundCarrier)
                {
                    // Later entries of a missing run widen the current MissingCarrier in either
                    // direction. The close date is updated together with the day number, so both
                    // ends stay paired.
                    if (missingCarrier != null)
                    {
                        if (missingCarrier.ToDayNumber < dayCloseItem.DayNr)
                        {
                            missingCarrier.ToCloseDate = dayCloseItem.EndDate;
                            missingCarrier.ToDayNumber = dayCloseItem.DayNr;
                        }

                        if (missingCarrier.FromDayNumber > dayCloseItem.DayNr)
                        {
                            missingCarrier.FromCloseDate = dayCloseItem.EndDate;
                            missingCarrier.FromDayNumber = dayCloseItem.DayNr;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wyszukiwanie po wydrukach
        /// </summary>
        private void SearchPrints()
        {
            // Unlike the day search, no per-carrier progress is reported here; progress comes from
            // the per-day-file counter inside the carrier search.
            foreach (Carrier searchCarrier in this.searchCarriers)
            {
                if (this.cancelSearch)
                {
                    return;
                }
                else
                {
                    this.OnSearchChanged(new SearchChangedEventArgs(String.Format(Texts.TEXT_WYSZUKIWANIE_KARTA, searchCarrier.CarrierLabel)));
                    this.SearchPrints(searchCarrier);
                }
            }
        }

        /// <summary>
        /// Wyszukiwanie po wydrukach
        /// </summary>
        private void SearchPrints(Carrier searchCarrier)
        {
            // Matching day files are added to the copy's FileItems. A cancel stops the scan but
            // still lets the carrier be added if it already holds items.
            Carrier foundCarrier = new Carrier(searchCarrier);
            FileItem fileItem;
            foreach (FileItem item in searchCarrier.FileItems)
            {
                if (cancelSearch)
                {
                    break;
                }
                else
                {
                    // Every day file counts toward progress, matched or not, so skipped files
                    // still move the percentage forward. The progress event itself is raised only
                    // for matched files.
                    this.percentDayCounter++;
                    // A day passes when each enabled day filter holds. With searchByDays the
                    // number must lie within fromDayNumber..toDayNumber inclusive, and with
                    // searchByDaysDate the EndDate must lie within fromDayDate..toDayDate
                    // inclusive. Both filters can apply at once; with neither, every day file is
                    // searched.
                    if (((!this.searchByDays) || ((item.DayNumber >= this.fromDayNumber) && (item.DayNumber <= this.toDayNumber))) &&
                        ((!this.searchByDaysDate || ((item.EndDate >= this.fromDayDate) && (item.EndDate <= this.toDayDate)))))
                    {
                        this.OnSearchChanged(new SearchChangedEventArgs(String.Format(Texts.TEXT_WYSZUKIWANIE_DOBA, item.DayNumber)));
                        // The FileItem is copied, so attaching PrintItems does not alter the
                        // carrier in searchCarriers. The shared reader is pointed at this
                        // carrier's folder before the query because it serves every carrier.
                        fileItem = new FileItem(item);
                        indexDatFile.CarrierFolderPath = foundCarrier.CarrierFolderPath;
                        fileItem.PrintItems = indexDatFile.SearchPrintItems(fileItem);
                        if (fileItem.PrintItems.Count > 0)
                        {
                            foundCarrier.FileItems.Add(fileItem);
                        }

                        this.UpdateDaySearchPercent();
                    }
                }
            }

            if (foundCarrier.FileItems.Count > 0)
            {
                this.foundCarriers.Add(foundCarrier);
            }
        }

        /// <summary>
        /// Çonfigurowanie warunków wyszukiwania wyroinego
        /// </summary>
        public void ConfigurePrintsSearch()
        {
            // Must run before the reader's SearchPrintItems is used, since the reader sees the
            // criteria only through SearchConfig; Search calls it before each print search. The
            // VAT list is passed by reference, not copied.
            indexDatFile.SearchConfig.SearchByReceipts = this.searchByReceipts;
            indexDatFile.SearchConfig.SearchByCanceledReceipts = this.searchByReceiptsCanceled;
            indexDatFile.SearchConfig.SearchByPrintNumber = this.searchByPrintNumber;
            indexDatFile.SearchConfig.FromPrintNumber = this.fromPrintNumber;
            indexDatFile.SearchConfig.ToPrintNumber = this.toPrintNumber;
            indexDatFile.SearchConfig.SearchByPrintDateFrom = this.searchByPrintDateFrom;
            indexDatFile.SearchConfig.FromPrintDate = this.fromPrintDate;
            indexDatFile.SearchConfig.SearchByPrintDateTo = this.searchByPrintDateTo;
            indexDatFile.SearchConfig.ToPrintDate = this.toPrintDate;
            indexDatFile.SearchConfig.SearchByVatRates = this.searchByVatRates;
            indexDatFile.SearchConfig.VatRates = this.vatRates;
            indexDatFile.SearchConfig.SearchByName = this.searchByItemName;
            indexDatFile.SearchConfig.ItemName = this.itemName;
        }

        /// <summary>
        /// Funkcja obs³uguj¹ca szukanie kart po podanych w konfiguracji warunkach
        /// </summary>
        public void Search()
        {
            // When nothing changed, the previous FoundCarriers and MissingCarriers are kept and
            // only a status message is sent.
            if (this.settingsChanged)
            {
                this.foundCarriers.Clear();
                this.missingCarriers.Clear();

                // Cleared before searching, so a finished or cancelled search is not repeated by a
                // second Search call until a criterion changes or SettingsChanged is set to true.
                this.settingsChanged = false;
                this.ResetSearchPercent();

                // The print search takes precedence and applies the day filters itself. The day
                // search runs only when prints are off and a day filter is on; with neither, the
                // result stays empty and 100 is reported.
                if (this.searchByPrints)
                {
                    ConfigurePrintsSearch();
                    this.SearchPrints();
                }
                else if (this.searchByDays || this.searchByDaysDate)
                {
                    this.SearchDays();
                }

                // A cancelled run reports a message instead of 100 and keeps whatever was found
                // before the stop.
                if (this.cancelSearch)
                {
                    OnSearchChanged(new SearchChangedEventArgs(Texts.TEXT_PRZERWANO_WYSZUKIWANIE));
                }
                else
                {
                    OnSearchProgressChanged(new SearchProgressChangedEventArgs(100));
                }
            }
            else
            {
                OnSearchChanged(new SearchChangedEventArgs(Texts.TEXT_NIE_ZMIENILY_SIE_KRYTERIA));
            }
        }

        /// <summary>
        /// Konfiguracja domyœlna wyszukiawnia
        /// </summary>
        private void ResetConfiguration()
        {
            // The defaults make every range open (0 to Int32.MaxValue, DateTime.MinValue to
            // DateTime.MaxValue), so turning on a filter without setting its bounds does not
            // exclude items by that bound. Fields are written directly, so settingsChanged is not
            // touched here.
            this.searchByDays = false;
            this.fromDayNumber = 0;
            this.toDayNumber = Int32.MaxValue;
            this.searchByDaysDate = false;
            this.fromDayDate = DateTime.MinValue;
            this.toDayDate = DateTime.MaxValue;
            this.searchByDayReports = false;

            this.searchByPrints = false;
            this.searchByReceipts = false;
            this.searchByReceiptsCanceled = false;
            this.searchByPrintNumber = false;
            this.fromPrintNumber = 0;
            this.toPrintNumber = Int32.MaxValue;
            this.searchByPrintDateFrom = false;
            this.fromPrintDate = DateTime.MinValue;
            this.searchByPrintDateTo = false;
            this.toPrintDate = DateTime.MaxValue;
            this.searchByItemName = false;
            this.itemName = String.Empty;
            this.searchByVatRates = false;
            this.vatRates.Clear();
        }

        /// <summary>
        /// Reset percentages for progress bar
        /// </summary>
        private void ResetSearchPercent()
        {
            // Called at the start of each real search, so a cancel request made before Search
            // starts is discarded.
            this.cancelSearch = false;
            
            this.percent = 0;
            this.percentCarrierCounter = 0;
            this.percentDayCounter = 0;
            // The steps spread 100 percent over all file items and over all carriers. For example,
            // 200 file items give 0.5 per day file, so the 50th counted file reports 25.
            this.percentDayStep = 100.0 / this.searchCarriers.TotalFileItems();
            this.percentCarrierStep = 100.0 / this.searchCarriers.Count;
        }

        /// <summary>
        /// Wyliczenie procentów dla karty
        /// </summary>
        private void UpdateCarrierSearchPercent()
        {
            // The cast truncates. With 3 carriers the step is about 33.33, so the first carrier
            // reports 33 and the second 66.
            this.percent = (int)(this.percentCarrierCounter * this.percentCarrierStep);
            OnSearchProgressChanged(new SearchProgressChangedEventArgs(this.percent));
        }

        /// <summary>
        /// Wyliczenie procentów dla w³aœciwego wyszukiwania
        /// </summary>
        private void UpdateDaySearchPercent()
        {
            this.percent = (int)(this.percentDayCounter * this.percentDayStep);
            OnSearchProgressChanged(new SearchProgressChangedEventArgs(this.percent));
        }

        #region EventHandling
        /// <summary>
        /// Handlers run synchronously on the searching thread, so a handler can set CancelSearch
        /// and have it seen at the next check.
        /// </summary>
        protected void OnSearchProgressChanged(SearchProgressChangedEventArgs e)
        {
            if (this.SearchProgressChanged != null)
            {
                this.SearchProgressChanged(this, e);
            }
        }

        protected void OnSearchChanged(SearchChangedEventArgs e)
        {
            if (this.SearchChanged != null)
            {
                this.SearchChanged(this, e);
            }
        }
        #endregion EventHandling
    }
}
