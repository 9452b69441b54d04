/*
 * Lets the user set search criteria on day numbers and prints, runs the given SearchHelper's
 * search on a BackgroundWorker, and closes with DialogResult.OK once carriers are found. A search
 * click runs ValidateSearchSettings, which marks bad ranges on the ErrorProviders, then
 * CheckSearchSettings, whose Check* methods turn control values into the private search fields. It
 * then saves the settings, copies the fields into the helper in SetSearchHelperConfiguration,
 * locks the GUI and starts the worker. While the worker runs, the helper's message and progress
 * events are marshalled onto the UI thread and the search button becomes a stop button. The
 * caller's settings dictionary is loaded into the controls on Shown, so criteria carry over
 * between dialogs.
 */
namespace EjViewer.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Text;

    using EjViewer.Logic;

    public partial class SearchDialogForm : Form
    {
        #region SerchDialogSettings constans
        /// <summary>
        /// Keys into searchDialogSettings, one per control state. SaveSearchDialogSettings and
        /// RetrieveSearchDialogSettings use the same key for a control, so changing a key changes
        /// which stored value that control gets back.
        /// </summary>
        private const string FROM_DAY_NUMBER_TEXT = "fromDayNumberText";
        private const string TO_DAY_NUMBER = "toDayNumber";
        private const string TO_DAY_NUMBER_TEXT = "toDayNumberText";
        private const string PRINT = "print";
        private const string RECEIPT = "receipt";
        private const string RECEIPTCANCELED = "receiptcanceled";
        private const string DAY_REPORT = "dayReport";
        private const string FROM_PRINT_NUMBER_TEXT = "fromPrintNumberText";
        private const string TO_PRINT_NUMBER = "toPrintNumber";
        private const string TO_PRINT_NUMBER_TEXT = "toPrintNumberText";
        private const string FROM_DATE = "fromDate";
        private const string FROM_PRINT_DATE = "fromPrintDate";
        private const string TO_DATE = "toDate";
        private const string TO_PRINT_DATE = "toPrintDate";
        private const string ITEM_NAME_TEXT = "itemNameText";
        private const string A_RATE = "ARate";
        private const string B_RATE = "BRate";
        private const string C_RATE = "CRate";
        private const string D_RATE = "DRate";
        private const string E_RATE = "ERate";
        private const string F_RATE = "FRate";
        private const string G_RATE = "GRate";
        private const string AR_RATE = "ARRate";
        private const string BR_RATE = "BRRate";
        private const string CR_RATE = "CRRate";
        private const string DR_RATE = "DRRate";
        private const string ER_RATE = "ERRate";
        private const string FR_RATE = "FRRate";
        private const string GR_RATE = "GRRate";
        private const string R_RATE = "RRate";
        #endregion

        /// <summary>
        /// Used with Control.Invoke to re-enter UpdateSearchRichTextBox on the UI thread when a
        /// helper event arrives on another thread.
        /// </summary>
        private delegate void UpdateTextDelegate(string text);

        /// <summary>
        /// Used with Control.Invoke to re-enter UpdateSearchProgressBar on the UI thread.
        /// </summary>
        private delegate void UpdateValueDelegate(int value);

        /// <summary>
        /// Set in the constructor. It takes the search options, runs the search, and holds the
        /// found and missing carriers that searchBackgroundWorker_RunWorkerCompleted reads.
        /// </summary>
        private SearchHelper searchHelper;

        /// <summary>
        /// Labels of the checked VAT rate boxes. CheckSearchByVatRates replaces this with a new
        /// list on each search and hands the same list object to the helper.
        /// </summary>
        private List<string> vatRates = new List<string>();

        /// <summary>
        /// Criteria filled by CheckDaysSearch and CheckPrintsSearch and copied into the helper by
        /// SetSearchHelperConfiguration. They hold the values of the last search attempt, not the
        /// live state of the controls.
        /// </summary>
        private bool searchByDays;
        private int fromDayNumber;
        private int toDayNumber;
        private bool searchByDayReports;

        private bool searchByPrints;
        private bool searchByPrintNumber;
        private int fromPrintNumber;
        private int toPrintNumber;
        private bool searchByPrintDate;
        private DateTime fromPrintDate;
        private DateTime toPrintDate;
        private bool searchByItemName;
        private string itemName;
        private bool searchByVatRates;

        /// <summary>
        /// Supplied by the caller. Text boxes are stored as strings, check and radio boxes as
        /// bools, and pickers as DateTimes. While it is null, every settings method does nothing
        /// and no criteria are kept.
        /// </summary>
        private Dictionary<string, object> searchDialogSettings;

        /// <summary>
        /// Must be assigned before the form is shown, because RetrieveSearchDialogSettings runs on
        /// Shown. The dictionary is written in place, so the caller sees the saved criteria after
        /// the dialog closes.
        /// </summary>
        public Dictionary<string, object> SearchDialogSettings
        {
            get { return searchDialogSettings; }
            set { searchDialogSettings = value; }
        }

        public SearchDialogForm(SearchHelper searchHelper)
        {
            this.InitializeComponent();

            // Without a helper the form sets a Cancel result and closes at once.
            if (searchHelper != null)
            {
                // The R-suffixed rate boxes stay visible only when the model of the first file
                // item on the first carrier contains "TETA" in any letter case; with no carriers
                // or no file items the test is skipped and they stay visible. Example: model "teta
                // x" upper-cases to "TETA X", IndexOf returns 0, and the boxes are kept.
                if (searchHelper.SearchCarriers.Count > 0 &&
                    searchHelper.SearchCarriers[0].FileItems.Count > 0 &&
                    searchHelper.SearchCarriers[0].FileItems[0].Model.ToUpper().IndexOf("TETA") < 0)
                {
                    ARRateCheckBox.Visible = BRRateCheckBox.Visible = CRRateCheckBox.Visible =
                        DRRateCheckBox.Visible = ERRateCheckBox.Visible = FRRateCheckBox.Visible =
                        RRateCheckBox.Visible = GRRateCheckBox.Visible = false;
                }

                this.searchHelper = searchHelper;
                // The helper may raise these events on the worker thread during Search, so the
                // handlers go through Invoke. Both are removed again in
                // SearchDialogForm_FormClosing.
                this.searchHelper.SearchProgressChanged += this.searchHelper_SearchProgressChanged;
                this.searchHelper.SearchChanged += this.searchHelper_SearchChanged;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Loading here, not in the constructor, lets the caller set SearchDialogSettings after
        /// construction but before showing the form.
        /// </summary>
        private void SearchDialogForm_Shown(object sender, EventArgs e)
        {
            this.RetrieveSearchDialogSettings();
        }

        private void SearchDialogForm_Load(object sender, EventArgs e)
        {
        }

        private void SearchDialogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close is refused while the worker runs, including the title bar's close box. The
            // user must first stop the search with the search button, the only button SetSearchGUI
            // leaves enabled.
            if (this.searchBackgroundWorker.IsBusy)
            {
                e.Cancel = true;
            }
            else
            {
                // Unhooking drops the helper's references to this form, so later helper events no
                // longer reach these controls.
                this.searchHelper.SearchProgressChanged -= this.searchHelper_SearchProgressChanged;
                this.searchHelper.SearchChanged -= this.searchHelper_SearchChanged;
            }
        }

        #region SearchDialogSettings operations
        /// <summary>
        /// Returns the default when the key is absent, otherwise the stored value converted to
        /// text. An empty dictionary therefore yields all defaults.
        /// </summary>
        private string RetrieveSetting(string settingName, string defaultValue)
        {
            if (!this.searchDialogSettings.ContainsKey(settingName))
            {
                return defaultValue;
            }
            else
            {
                return Convert.ToString(this.searchDialogSettings[settingName]);
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts a stored bool as is, or parses a stored string such as "True".
        /// </summary>
        private bool RetrieveSetting(string settingName, bool defaultValue)
        {
            if (!this.searchDialogSettings.ContainsKey(settingName))
            {
                return defaultValue;
            }
            else
            {
                return Convert.ToBoolean(this.searchDialogSettings[settingName]);
            }
        }

        /// <summary>
        /// A missing key leaves the picker's current value as it is, so after a reset the pickers
        /// keep the date they already showed.
        /// </summary>
        private void RetrieveSetting(string settingName, DateTimePicker date)
        {
            if (this.searchDialogSettings.ContainsKey(settingName))
            {
                date.Value = Convert.ToDateTime(this.searchDialogSettings[settingName]);
            }
        }

        /// <summary>
        /// Setting Checked raises the CheckedChanged handlers, which enable or disable dependent
        /// pickers, text boxes and panels, so loading restores those states too.
        /// </summary>
        private void RetrieveSearchDialogSettings()
        {
            if (this.searchDialogSettings != null)
            {
                this.fromDayNumberTextBox.Text = this.RetrieveSetting(FROM_DAY_NUMBER_TEXT, string.Empty);
                this.toDayNumberTextBox.Text = this.RetrieveSetting(TO_DAY_NUMBER_TEXT, string.Empty);
                this.toDayNumberCheckBox.Checked = this.RetrieveSetting(TO_DAY_NUMBER, false);

                // Checking one radio button unchecks its siblings, but unchecking one leaves the
                // others alone. With an empty dictionary only printRadioButton ends up checked.
                // With "receipt" stored as true, print is set false, then receipt true, then the
                // last two false.
                this.printRadioButton.Checked = this.RetrieveSetting(PRINT, true);
                this.receiptRadioButton.Checked = this.RetrieveSetting(RECEIPT, false);
                this.dayReportsRadioButton.Checked = this.RetrieveSetting(DAY_REPORT, false);
                this.receiptCanceledradioButton.Checked = this.RetrieveSetting(RECEIPTCANCELED, false);

                this.fromPrintNumberTextBox.Text = this.RetrieveSetting(FROM_PRINT_NUMBER_TEXT, string.Empty);
                this.toPrintNumberTextBox.Text = this.RetrieveSetting(TO_PRINT_NUMBER_TEXT, string.Empty);
                this.toPrintNumberCheckBox.Checked = this.RetrieveSetting(TO_PRINT_NUMBER, false);

                this.fromDateCheckBox.Checked = this.RetrieveSetting(FROM_DATE, false);
                this.RetrieveSetting(FROM_PRINT_DATE, this.fromDateTimePicker);
                this.toDateCheckBox.Checked = this.RetrieveSetting(TO_DATE, false);
                this.RetrieveSetting(TO_PRINT_DATE, this.toDateTimePicker);

                this.itemNameTextBox.Text = this.RetrieveSetting(ITEM_NAME_TEXT, string.Empty);
                this.ARateCheckBox.Checked = this.RetrieveSetting(A_RATE, false);
                this.BRateCheckBox.Checked = this.RetrieveSetting(B_RATE, false);
                this.CRateCheckBox.Checked = this.RetrieveSetting(C_RATE, false);
                this.DRateCheckBox.Checked = this.RetrieveSetting(D_RATE, false);
                this.ERateCheckBox.Checked = this.RetrieveSetting(E_RATE, false);
                this.FRateCheckBox.Checked = this.RetrieveSetting(F_RATE, false);
                this.GRateCheckBox.Checked = this.RetrieveSetting(G_RATE, false);
                this.ARRateCheckBox.Checked = this.RetrieveSetting(AR_RATE, false);
                this.BRRateCheckBox.Checked = this.RetrieveSetting(BR_RATE, false);
                this.CRRateCheckBox.Checked = this.RetrieveSetting(CR_RATE, false);
                this.DRRateCheckBox.Checked = this.RetrieveSetting(DR_RATE, false);
                this.ERRateCheckBox.Checked = this.RetrieveSetting(ER_RATE, false);
                this.FRRateCheckBox.Checked = this.RetrieveSetting(FR_RATE, false);
                this.GRRateCheckBox.Checked = this.RetrieveSetting(GR_RATE, false);
                this.RRateCheckBox.Checked = this.RetrieveSetting(R_RATE, false);
            }
        }

        /// <summary>
        /// Runs only after validation and CheckSearchSettings pass, so the dictionary holds the
        /// last criteria that started a search. Picker values are stored as dates without the time
        /// of day.
        /// </summary>
        private void SaveSearchDialogSettings()
        {
            if (this.searchDialogSettings != null)
            {
                this.searchDialogSettings[FROM_DAY_NUMBER_TEXT] = this.fromDayNumberTextBox.Text;
                this.searchDialogSettings[TO_DAY_NUMBER] = this.toDayNumberCheckBox.Checked;
                this.searchDialogSettings[TO_DAY_NUMBER_TEXT] = this.toDayNumberTextBox.Text;

                this.searchDialogSettings[PRINT] = this.printRadioButton.Checked;
                this.searchDialogSettings[RECEIPT] = this.receiptRadioButton.Checked;
                this.searchDialogSettings[RECEIPTCANCELED] = this.receiptCanceledradioButton.Checked;
                this.searchDialogSettings[DAY_REPORT] = this.dayReportsRadioButton.Checked;

                this.searchDialogSettings[FROM_PRINT_NUMBER_TEXT] = this.fromPrintNumberTextBox.Text;
                this.searchDialogSettings[TO_PRINT_NUMBER] = this.toPrintNumberCheckBox.Checked;
                this.searchDialogSettings[TO_PRINT_NUMBER_TEXT] = this.toPrintNumberTextBox.Text;

                this.searchDialogSettings[FROM_DATE] = this.fromDateCheckBox.Checked;
                this.searchDialogSettings[FROM_PRINT_DATE] = this.fromDateTimePicker.Value.Date;
                this.searchDialogSettings[TO_DATE] = this.toDateCheckBox.Checked;
                this.searchDialogSettings[TO_PRINT_DATE] = this.toDateTimePicker.Value.Date;

                this.searchDialogSettings[ITEM_NAME_TEXT] = this.itemNameTextBox.Text;
                this.searchDialogSettings[A_RATE] = this.ARateCheckBox.Checked;
                this.searchDialogSettings[B_RATE] = this.BRateCheckBox.Checked;
                this.searchDialogSettings[C_RATE] = this.CRateCheckBox.Checked;
                this.searchDialogSettings[D_RATE] = this.DRateCheckBox.Checked;
                this.searchDialogSettings[E_RATE] = this.ERateCheckBox.Checked;
                this.searchDialogSettings[F_RATE] = this.FRateCheckBox.Checked;
                this.searchDialogSettings[G_RATE] = this.GRateCheckBox.Checked;
                this.searchDialogSettings[AR_RATE] = this.ARRateCheckBox.Checked;
                this.searchDialogSettings[BR_RATE] = this.BRRateCheckBox.Checked;
                this.searchDialogSettings[CR_RATE] = this.CRRateCheckBox.Checked;
                this.searchDialogSettings[DR_RATE] = this.DRRateCheckBox.Checked;
                this.searchDialogSettings[ER_RATE] = this.ERRateCheckBox.Checked;
                this.searchDialogSettings[FR_RATE] = this.FRRateCheckBox.Checked;
                this.searchDialogSettings[GR_RATE] = this.GRRateCheckBox.Checked;
                this.searchDialogSettings[R_RATE] = this.RRateCheckBox.Checked;
            }
        }

        /// <summary>
        /// Clearing and reloading puts every control back to the RetrieveSetting defaults. The
        /// dictionary stays empty until the next search saves it again.
        /// </summary>
        private void ResetSearchDialogSettings()
        {
            if (this.searchDialogSettings != null)
            {
                this.searchDialogSettings.Clear();
                this.RetrieveSearchDialogSettings();
            }
        }
        #endregion

        #region SearchHelper operations
        /// <summary>
        /// Must run after CheckSearchSettings, which fills the fields read here. The receipt type
        /// and both date-end flags are read directly from the controls instead.
        /// </summary>
        private void SetSearchHelperConfiguration()
        {
            this.searchHelper.SearchByDays = this.searchByDays;
            this.searchHelper.FromDayNumber = this.fromDayNumber;
            this.searchHelper.ToDayNumber = this.toDayNumber;
            this.searchHelper.SearchByDayReports = this.searchByDayReports;

            this.searchHelper.SearchByPrints = this.searchByPrints;
            this.searchHelper.SearchReceipts = this.receiptRadioButton.Checked;
            this.searchHelper.SearchReceiptsCanceled = this.receiptCanceledradioButton.Checked;
            this.searchHelper.SearchByPrintNumber = this.searchByPrintNumber;
            this.searchHelper.FromPrintNumber = this.fromPrintNumber;
            this.searchHelper.ToPrintNumber = this.toPrintNumber;
            this.searchHelper.SearchByPrintDateFrom = this.fromDateCheckBox.Checked;
            this.searchHelper.FromPrintDate = this.fromPrintDate;
            this.searchHelper.SearchByPrintDateTo = this.toDateCheckBox.Checked;
            this.searchHelper.ToPrintDate = this.toPrintDate;
            this.searchHelper.SearchByItemName = this.searchByItemName;
            this.searchHelper.ItemName = this.itemName;
            this.searchHelper.SearchByVatRates = this.searchByVatRates;
            this.searchHelper.VatRates = this.vatRates;
        }
        #endregion

        #region GUI events
        /// <summary>
        /// Wired to both receiptRadioButton and dayReportsRadioButton, so it runs when either one
        /// is checked or unchecked. Name and VAT filters are enabled only for receipts, and the
        /// print number and date panels are disabled only for day reports.
        /// </summary>
        private void receiptRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.namePanel.Enabled = this.receiptRadioButton.Checked;
            this.vatPanel.Enabled = this.receiptRadioButton.Checked;

            this.printNumberPanel.Enabled = !this.dayReportsRadioButton.Checked;
            this.datePanel.Enabled = !this.dayReportsRadioButton.Checked;
            radioChechChange(sender, e);
        }

        /// <summary>
        /// Canceled receipts also allow the name and VAT filters, and they keep the number and date
        /// panels enabled.
        /// </summary>
        private void receiptCanceledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.namePanel.Enabled = this.receiptCanceledradioButton.Checked;
            this.vatPanel.Enabled = this.receiptCanceledradioButton.Checked;

            this.printNumberPanel.Enabled = !this.dayReportsRadioButton.Checked;
            this.datePanel.Enabled = !this.dayReportsRadioButton.Checked;
            radioChechChange(sender, e);
        }

        /// <summary>
        /// Toggling an end of the range removes the date error marker and its Tag. The range is
        /// checked again on the next search click.
        /// </summary>
        private void fromDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.fromDateTimePicker.Enabled = this.fromDateCheckBox.Checked;

            this.printDateErrorProvider.Clear();
            this.printDateErrorProvider.Tag = null;
        }

        private void toDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.toDateTimePicker.Enabled = this.toDateCheckBox.Checked;

            this.printDateErrorProvider.Clear();
            this.printDateErrorProvider.Tag = null;
        }

        /// <summary>
        /// Toggling the upper end removes the day number error marker and its Tag.
        /// </summary>
        private void toDayNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.toDayNumberTextBox.Enabled = this.toDayNumberCheckBox.Checked;

            this.dayNumberErrorProvider.Clear();
            this.dayNumberErrorProvider.Tag = null;
        }

        /// <summary>
        /// Toggling the upper end removes the print number error marker and its Tag.
        /// </summary>
        private void toPrintNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.toPrintNumberTextBox.Enabled = this.toPrintNumberCheckBox.Checked;

            this.printNumberErrorProvider.Clear();
            this.printNumberErrorProvider.Tag = null;
        }

        /// <summary>
        /// Leaving a number field only clears its marker. Ranges are checked on the search click,
        /// and e.Cancel is never set, so focus can always move on.
        /// </summary>
        private void dayNumber_Validating(object sender, CancelEventArgs e)
        {
            this.dayNumberErrorProvider.Clear();
            this.dayNumberErrorProvider.Tag = null;
        }

        private void printNumber_Validating(object sender, CancelEventArgs e)
        {
            this.printNumberErrorProvider.Clear();
            this.printNumberErrorProvider.Tag = null;
        }

        private void date_Validating(object sender, CancelEventArgs e)
        {
            this.printDateErrorProvider.Clear();
            this.printDateErrorProvider.Tag = null;
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            this.ResetSearchDialogSettings();
        }

        /// <summary>
        /// While a search runs, SetSearchGUI has relabelled this button as stop, and a click only
        /// raises the helper's cancel flags. The worker then ends on its own, and
        /// RunWorkerCompleted restores the form.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            if (this.searchBackgroundWorker.IsBusy)
            {
                this.searchHelper.CancelSearch = true;
                this.searchHelper.SettingsChanged = true;
            }
            else if (this.ValidateSearchSettings())
            {
                // Validation only checks the order of each range. CheckSearchSettings then
                // requires at least one criterion to be set; otherwise the user gets a message and
                // no search starts.
                if (this.CheckSearchSettings())
                {
                    // The order matters. The fields filled inside CheckSearchSettings are what
                    // SetSearchHelperConfiguration copies, and the GUI is locked before the worker
                    // starts so the criteria can't change during the search.
                    this.SaveSearchDialogSettings();
                    this.SetSearchHelperConfiguration();

                    this.SetSearchGUI(true);

                    this.searchBackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show(Texts.TEXT_NIE_WYBRANO_ZADNEGO, Texts.TEXT_WYSZUKIWANIE, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// May be called on the worker thread through a helper event. Invoke blocks that thread
        /// until the text has been appended on the UI thread.
        /// </summary>
        private void UpdateSearchRichTextBox(string message)
        {
            if (this.searchRichTextBox.InvokeRequired)
            {
                this.searchRichTextBox.Invoke(new UpdateTextDelegate(this.UpdateSearchRichTextBox),
                    new object[] { message });
            }
            else
            {
                this.searchRichTextBox.AppendText(message);
                this.searchRichTextBox.ScrollToCaret();
            }
        }

        /// <summary>
        /// Marshalled the same way. The designer leaves the bar at its default 0 to 100 range, and
        /// ProgressBar.Value throws for a value outside it.
        /// </summary>
        private void UpdateSearchProgressBar(int value)
        {
            if (this.searchProgressBar.InvokeRequired)
            {
                this.searchProgressBar.Invoke(new UpdateValueDelegate(this.UpdateSearchProgressBar),
                    new object[] { value });
            }
            else
            {
                this.searchProgressBar.Value = value;
            }
        }

        private void searchHelper_SearchProgressChanged(object sender, SearchProgressChangedEventArgs e)
        {
            this.UpdateSearchProgressBar(e.ProgressPercentage);
        }

        private void searchHelper_SearchChanged(object sender, SearchChangedEventArgs e)
        {
            this.UpdateSearchRichTextBox(e.Message);
        }

        /// <summary>
        /// All three validators run even if an early one fails, so every bad range is marked at
        /// once. The result comes from each ErrorProvider's Tag, which a validator sets to the
        /// control it flagged, not from the validators' return values.
        /// </summary>
        private bool ValidateSearchSettings()
        {
            this.ClearErrorProviders();

            this.ValidateDayNumberRange();
            this.ValidatePrintNumberRange();
            this.ValidatePrintDateRange();

            if (this.dayNumberErrorProvider.Tag == null &&
                this.printNumberErrorProvider.Tag == null && 
                this.printDateErrorProvider.Tag == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void ClearErrorProviders() 
        {
            this.dayNumberErrorProvider.Clear();
            this.dayNumberErrorProvider.Tag = null;

            this.printDateErrorProvider.Clear();
            this.printDateErrorProvider.Tag = null;

            this.printNumberErrorProvider.Clear();
            this.printNumberErrorProvider.Tag = null;
        }

        /// <summary>
        /// Checks only when the upper end is enabled. Both fields empty is an error; one empty is
        /// an open-ended range and passes; two filled fields must be ascending. Example: from 12 to
        /// 5 puts the start-of-range error on dayNumberLabel, while 12 to 12 passes. MaxLength
        /// limits each field to four characters.
        /// </summary>
        private bool ValidateDayNumberRange()
        {
            bool valid = true;
            if (this.toDayNumberCheckBox.Checked)
            {
                string errorMesssage = string.Empty;
                if (!string.IsNullOrEmpty(this.fromDayNumberTextBox.Text) &&
                    !string.IsNullOrEmpty(this.toDayNumberTextBox.Text))
                {
                    int fromNumber = Convert.ToInt32(this.fromDayNumberTextBox.Text);
                    if (Convert.ToInt32(this.toDayNumberTextBox.Text) < fromNumber)
                    {
                        valid = false;
                        errorMesssage = Texts.TEXT_POCZATEK_ZAKRESU;
                    }
                }
                else if (string.IsNullOrEmpty(this.fromDayNumberTextBox.Text) &&
                    string.IsNullOrEmpty(this.toDayNumberTextBox.Text))
                {
                    valid = false;
                    errorMesssage = Texts.TEXT_POCZATEK_LUB_KONIEC;
                }
                if (!valid)
                {
                    this.dayNumberErrorProvider.SetIconAlignment(this.dayNumberLabel, ErrorIconAlignment.MiddleLeft);
                    this.dayNumberErrorProvider.SetError(this.dayNumberLabel, errorMesssage);
                    this.dayNumberErrorProvider.Tag = this.dayNumberLabel;
                }
            }

            return valid;
        }

        /// <summary>
        /// Same rules for print numbers, skipped for day reports, whose number panel is disabled.
        /// MaxLength is eight, so 99999999 still fits an int.
        /// </summary>
        private bool ValidatePrintNumberRange()
        {
            bool valid = true;
            if (!this.dayReportsRadioButton.Checked && this.toPrintNumberCheckBox.Checked)
            {
                string errorMessage = string.Empty;
                if (!string.IsNullOrEmpty(this.toPrintNumberTextBox.Text) && 
                    !string.IsNullOrEmpty(this.fromPrintNumberTextBox.Text))
                {
                    int fromNumber = Convert.ToInt32(this.fromPrintNumberTextBox.Text);
                    if (Convert.ToInt32(this.toPrintNumberTextBox.Text) < fromNumber)
                    {
                        valid = false;
                        errorMessage = Texts.TEXT_POCZATEK_ZAKRESU;
                    }
                }
                else if (string.IsNullOrEmpty(this.toPrintNumberTextBox.Text) &&
                    string.IsNullOrEmpty(this.fromPrintNumberTextBox.Text))
                {
                    valid = false;
                    errorMessage = Texts.TEXT_POCZATEK_LUB_KONIEC;
                }
                if (!valid)
                {
                    this.printNumberErrorProvider.SetIconAlignment(this.printNumberLabel, ErrorIconAlignment.MiddleLeft);
                    this.printNumberErrorProvider.SetError(this.printNumberLabel, errorMessage);
                    this.printNumberErrorProvider.Tag = this.printNumberLabel;
                }
            }

            return valid;
        }

        private bool ValidatePrintDateRange()
        {
            bool valid = true;
            // update datetimepicker, as some strange behaviour was noticed
            // if last value text field was focused and changed
            if (toDateTimePicker.Focused)
            {
                // Moving focus to the button and back makes a picker that is still being edited
                // commit the typed value before Value is read below.
                searchButton.Focus();
                toDateTimePicker.Focus();
            }
            if (fromDateTimePicker.Focused)
            {
                searchButton.Focus();
                fromDateTimePicker.Focus();
            }
            // Only a range with both ends set can be out of order. The comparison uses dates only,
            // so two equal days pass. The error icon goes on fromDateCheckBox.
            if (!this.dayReportsRadioButton.Checked && this.toDateCheckBox.Checked && this.fromDateCheckBox.Checked)
            {
                var fromDate = this.fromDateTimePicker.Value.Date;
                if (this.toDateTimePicker.Value.Date < fromDate)
                {
                    valid = false;
                    this.printDateErrorProvider.SetIconAlignment(this.fromDateCheckBox, ErrorIconAlignment.MiddleLeft);
                    this.printDateErrorProvider.SetError(this.fromDateCheckBox, Texts.TEXT_DATA_POCZATKOWA_MUSI);
                    this.printDateErrorProvider.Tag = this.fromDateCheckBox;
                }
            }

            return valid;
        }

        /// <summary>
        /// Checks search by range of days (all search types, writes data to searchHelper object).
        /// </summary>
        /// <returns>Returns true if settings are correct, and data was writen to searchHelper.</returns>
        private bool CheckDaysSearch()
        {
            // The result is true when at least one day number is entered. Examples: from 12 with
            // the upper end off gives 12..12; an empty from field with an upper end of 30 gives
            // 0..30; from 5 with the upper end on but empty gives 5..Int32.MaxValue. With nothing
            // entered the range is 0..0 and searchByDays is false.
            bool result = false;

            if (!string.IsNullOrEmpty(this.fromDayNumberTextBox.Text))
            {
                this.fromDayNumber = Convert.ToInt32(this.fromDayNumberTextBox.Text);
                result = true;
            }
            else
            {
                this.fromDayNumber = 0;
            }

            if (this.toDayNumberCheckBox.Checked)
            {
                if (!string.IsNullOrEmpty(this.toDayNumberTextBox.Text))
                {
                    this.toDayNumber = Convert.ToInt32(this.toDayNumberTextBox.Text);
                    result = true;
                }
                else
                {
                    this.toDayNumber = Int32.MaxValue;
                }
            }
            else
            {
                // With the upper end off, the search covers only the single day typed in the from
                // field.
                this.toDayNumber = this.fromDayNumber;
            }

            this.searchByDays = result;

            return result;
        }

        /// <summary>
        /// Checks search by print (receipt, ect.) number
        /// </summary>
        /// <returns>Returns true if settings are correct and data was written to searchHelper.</returns>
        private bool CheckSearchByPrintNumber()
        {
            // Same scheme for print numbers: an empty from field becomes 0, an enabled but empty
            // upper end becomes Int32.MaxValue, and a disabled upper end copies the from value.
            bool result = false;

            if (!string.IsNullOrEmpty(this.fromPrintNumberTextBox.Text))
            {
                this.fromPrintNumber = Convert.ToInt32(this.fromPrintNumberTextBox.Text);
                result = true;
            }
            else
            {
                this.fromPrintNumber = 0;
            }

            if (this.toPrintNumberCheckBox.Checked)
            {
                if (!string.IsNullOrEmpty(this.toPrintNumberTextBox.Text))
                {
                    this.toPrintNumber = Convert.ToInt32(this.toPrintNumberTextBox.Text);
                    result = true;
                }
                else
                {
                    this.toPrintNumber = Int32.MaxValue;
                }
            }
            else
            {
                this.toPrintNumber = this.fromPrintNumber;
            }

            this.searchByPrintNumber = result;

            return result;
        }

        /// <summary>
        /// Checks search by date (receipt, ect.) of issue.
        /// </summary>
        /// <returns>Returns true if settings are correct and data was written to searchHelper.</returns>
        private bool CheckSearchByDate()
        {
            // An unchecked end becomes DateTime.MinValue or DateTime.MaxValue, so that side is
            // open. With only the from end checked, the range runs from that date to
            // DateTime.MaxValue.
            bool result = false;

            if (this.fromDateCheckBox.Checked)
            {
                this.fromPrintDate = this.fromDateTimePicker.Value.Date;
                result = true;
            }
            else
            {
                this.fromPrintDate = DateTime.MinValue;
            }

            if (this.toDateCheckBox.Checked)
            {
                this.toPrintDate = this.toDateTimePicker.Value.Date;
                result = true;
            }
            else
            {
                this.toPrintDate = DateTime.MaxValue;
            }

            this.searchByPrintDate = result;

            return result;
        }

        /// <summary>
        /// Checks search by item name.
        /// </summary>
        /// <returns>Returns true if settings are correct and data was written to searchHelper.</returns>
        private bool CheckSearchByItemName()
        {
            bool result = false;

            if (!string.IsNullOrEmpty(this.itemNameTextBox.Text))
            {
                // Stored trimmed and upper-cased, so " bread " becomes "BREAD".
                this.itemName = this.itemNameTextBox.Text.Trim().ToUpper();
                result = true;
            }
            else
            {
                this.itemName = string.Empty;
            }

            this.searchByItemName = result;

            return result;
        }

        /// <summary>
        /// Checks search by vat rates.
        /// </summary>
        /// <returns>Returns true if settings are correct and data was written to searchHelper.</returns>
        private bool CheckSearchByVatRates()
        {
            bool result = false;

            CheckBox vatCheckBox;
            var vatRateList = new List<string>();
            // Collects the Text of every checked CheckBox in vatPanel, in the panel's control
            // order; in the designer each Text equals its Tag. The label is skipped by the type
            // test. Visible is not consulted, so a hidden box that is checked still counts.
            foreach (Control c in this.vatPanel.Controls)
            {
                if (c is CheckBox)
                {
                    vatCheckBox = (CheckBox)c;
                    if (vatCheckBox.Checked)
                    {
                        vatRateList.Add(vatCheckBox.Text);
                    }
                }
            }
            // The helper and this form share one list instance, and SetSearchHelperConfiguration
            // assigns it to the helper again.
            this.searchHelper.VatRates = vatRateList;
            this.vatRates = vatRateList;

            if (this.vatRates.Count > 0)
            {
                result = true;
            }
            else
            {
                this.vatRates.Clear();
            }

            this.searchByVatRates = result;

            return result;
        }

        /// <summary>
        /// Checks prints search options (print number, date, item name, vat rate, ect.)
        /// </summary>
        /// <returns>Returns true if settings are correct and data was written to searchHelper.</returns>
        private bool CheckPrintsSearch()
        {
            // Every Check call runs even after an earlier one returned true, so all fields are
            // refreshed; stopping early would leave values from an older attempt to be copied into
            // the helper. For day reports the method only sets searchByDayReports and returns
            // false, so a day report search needs a day number to pass CheckSearchSettings.
            bool result = false;
            // The name and VAT filters are set again below only for the receipt types.
            this.searchByItemName = this.searchByVatRates = false;

            if (!this.dayReportsRadioButton.Checked)
            {
                this.searchByDayReports = false;

                if (this.CheckSearchByPrintNumber())
                {
                    result = true;
                }

                if (this.CheckSearchByDate())
                {
                    result = true;
                }

                // For all prints neither the name nor the VAT check runs, so those two flags keep
                // the false set above.
                if (this.receiptRadioButton.Checked)
                {
                    if (this.CheckSearchByItemName())
                    {
                        result = true;
                    }

                    if (this.CheckSearchByVatRates())
                    {
                        result = true;
                    }
                }
                if (this.receiptCanceledradioButton.Checked)
                {
                    if (this.CheckSearchByItemName())
                    {
                        result = true;
                    }

                    if (this.CheckSearchByVatRates())
                    {
                        result = true;
                    }

                }
            }
            else
            {
                this.searchByDayReports = true;
            }

            this.searchByPrints = result;

            return result;
        }

        private bool CheckSearchSettings()
        {
            // Both calls run unconditionally for the same reason. The result is true when at least
            // one day or print criterion is set.
            bool result = false;

            if (this.CheckDaysSearch())
            {
                result = true;
            }

            if (this.CheckPrintsSearch())
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// With true, this clears the previous output, resets the progress bar and locks every
        /// criterion, leaving only the search button usable as stop. With false, it re-enables them
        /// and restores the search label.
        /// </summary>
        private void SetSearchGUI(bool search)
        {
            if (search)
            {
                this.searchRichTextBox.Clear();
                this.searchProgressBar.Value = 0;

                this.dayGroupBox.Enabled = false;
                this.printGroupBox.Enabled = false;
                this.clearButton.Enabled = false;
                this.cancelButton.Enabled = false;

                this.searchButton.Text = Texts.TEXT_ZATRZYMAJ;
            }
            else
            {
                this.dayGroupBox.Enabled = true;
                this.printGroupBox.Enabled = true;
                this.clearButton.Enabled = true;
                this.cancelButton.Enabled = true;

                this.searchButton.Text = Texts.TEXT_WYSZUKAJ3;
            }
        }
        #endregion

        #region BackgroundWorker events
        /// <summary>
        /// Runs on a thread-pool thread. Helper events raised inside Search can arrive on this
        /// thread, which is why the update methods use Invoke. An exception thrown here reaches
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void searchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.searchHelper.Search();
        }

        /// <summary>
        /// The BackgroundWorker raises this on the UI thread whenever ReportProgress is called.
        /// </summary>
        private void searchBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.searchProgressBar.Value = e.ProgressPercentage;
        }

        private void searchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork ends, whether normally or by exception. IsBusy is
            // already false here, so the Close below is not blocked by
            // SearchDialogForm_FormClosing.
            this.SetSearchGUI(false);

            // A failed search shows its error, and a stopped one skips every result dialog, so the
            // form stays open with the criteria editable again.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Texts.TEXT_WYSZUKIWANIE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!this.searchHelper.CancelSearch)
            {
                if (this.searchHelper.MissingCarriers.Count > 0 && this.searchHelper.MissingCarriers.Count > 0)
                {
                    // The missing carriers list is shown modally first, both when data was found
                    // and when it was not.
                    using (var missingCarriersDialog = new MissingCarriersDialogForm(this.searchHelper))
                    {
                        missingCarriersDialog.ShowDialog();
                    }
                }

                if (this.searchHelper.FoundCarriers.Count > 0)
                {
                    // Found carriers are sorted before the caller receives them with the OK
                    // result.
                    this.searchHelper.FoundCarriers.Sort();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show(Texts.TEXT_NIE_ZNALEZIONO_DANYCH, Texts.TEXT_WYSZUKIWANIE, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles printRadioButton directly and is called by the other two radio handlers. It
        /// picks the number label text from whichever radio is checked; the general print wording
        /// also covers day reports.
        /// </summary>
        private void radioChechChange(object sender, EventArgs e)
        {
            if (this.receiptRadioButton.Checked)
            {
                printNumberLabel.Text = Texts.TEXT_NUMER_PARAGONU;
            }
            else if (this.receiptCanceledradioButton.Checked)
            {
                printNumberLabel.Text = Texts.TEXT_NUMER_PAR_ANUL;
            }
            else
            {
                printNumberLabel.Text = Texts.TEXT_NUMER_WYDRUKU;
            }
        }
    }
}
