/*
 * Builds a periodic report from daily reports stored on data carriers, and runs the whole dialog
 * around it. The user picks a range by day numbers, by dates or the full set. A Generate click
 * then runs these steps in order: ValidateRange, SearchCarriers, CheckCarriers, a sort of the
 * found carriers and VerifyCarriers. Verification may open a connection through COMModule first.
 * The report then runs in reportBackgroundWorker, and its completion handler offers a print
 * dialog. The search helper, the verify dialog and interimReport all work on the carrier list kept
 * in foundCarriers. generateButton doubles as a stop button while the worker is busy.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.IO;

using System.Drawing;
using System.Windows.Forms;

using EjViewer.COM;
using EjViewer.Data;
using EjViewer.Logic;
using EjViewer.Printing;
using EjViewer.Text;

#endregion Using Directives

using EjViewer.Reports;


// ----------------------------------------------------------------------------


namespace EjViewer.Forms
{
    /// <summary>
    /// Formularz okna dialogowego raportu okresowego.
    /// </summary>
    public class InterimReportDialogForm : Form
    {
        #region Delegates

        /// <summary>
        /// Delegata słuząca do aktualizacji paska postępu raportu.
        /// </summary>
        private delegate void UpdateValueDelegate(int value);

        /// <summary>
        /// Delegata służąca do aktualizacji logu raportu.
        /// </summary>
        private delegate void UpdateTextDelegate(string text);

        #endregion Delegates

        #region Fields
                

        /// <summary>
        /// Wykonuje wyszukiwanie raportów.
        /// </summary>
        private SearchHelper searchHelper;

        /// <summary>
        /// Lista znalezionych kart danych.
        /// </summary>
        private CarrierList foundCarriers;


        /// <summary>
        /// Lista wszystkich kart dobowych.
        /// </summary>
        private CarrierList carriers;


        /// <summary>
        /// Raport okresowy.
        /// </summary>
        private InterimReport interimReport;


        /// <summary>
        /// Set on every Generate click to one of the three constants below. It is public and
        /// static, so it can be read without a reference to this form.
        /// </summary>
        public static int typRaportu;
     
        /// <summary>
        /// Typ raportu wg numerów.
        /// </summary>
        public const int raportWgNumerow = 0;

        /// <summary>
        /// Typ raportu wg dat.
        /// </summary>
        public const int raportWgDat = 1;

        /// <summary>
        /// Typ raportu całości.
        /// </summary>
        public const int raportCalosci = 2;


        

        #endregion Fields

        #region Form controls

        /// <summary>
        /// Owns both ErrorProviders, which are created with this container, so Dispose releases
        /// them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private GroupBox rangeGroupBox;
        private Panel datePanel;
        private DateTimePicker fromDateTimePicker;
        private Label fromDateLabel;
        private DateTimePicker toDateTimePicker;
        private Label toDateLabel;
        private Panel dayNumberPanel;
        private Label fromDayNumberLabel;
        private Controls.NumericTextBox fromDayNumberTextBox;
        private Label toDayNumberLabel;
        private Controls.NumericTextBox toDayNumberTextBox;
        private RadioButton fullRadioButton;
        private RadioButton dateRadioButton;
        private RadioButton dayNumberRadioButton;
        private Panel bottomPanel;
        private Button cancelButton;
        private GroupBox reportGroupBox;
        private ProgressBar reportProgressBar;
        private RichTextBox reportRichTextBox;
        private Button generateButton;
        /// <summary>
        /// Tag is set to the label carrying the error whenever date validation fails. ValidateRange
        /// treats a non-null Tag as "an error is shown".
        /// </summary>
        private ErrorProvider printDateErrorProvider;
       
        /// <summary>
        /// Uses the same Tag convention as printDateErrorProvider, but for the day-number range.
        /// </summary>
        private ErrorProvider dayNumberErrorProvider;
        /// <summary>
        /// Runs interimReport.GenerateReport off the UI thread. Progress and log events therefore
        /// come from the worker thread and must be marshalled to the controls.
        /// </summary>
        private BackgroundWorker reportBackgroundWorker;


        #endregion Form controls

        #region Class constructor

        /// <summary>
        /// Konstruktor klasy InterimReportDialogForm.
        /// </summary>
        public InterimReportDialogForm(CarrierList carriers)
        {
            // Builds every control before the constructor wires up the search and report objects.
            InitializeComponent();

            // Stwórz listę znalezionych kart
            this.foundCarriers = new CarrierList();

            // Stwórz obiekt pomocnika wyszukiwania
            this.searchHelper = new SearchHelper();

            // Ustaw przekazane listy kart dobowych
            this.carriers = carriers;

            // Ustaw na liście wyszukujące obiektu pomocnika wyszukiwania
            // listy ze wszystkimi i znalezionymi kartami dobowymi
            this.searchHelper.SearchCarriers = carriers;
            // The helper clears and fills the results list during a search. Later steps read the
            // results through searchHelper.FoundCarriers in some places and through foundCarriers
            // in others.
            this.searchHelper.FoundCarriers = foundCarriers;         

            // Stwórz wewnętrzny obiekt raportu
            this.interimReport = new InterimReport();
            // Both events fire while GenerateReport runs, normally inside DoWork. Their handlers
            // go through UpdateReportProgressBar and UpdateReportLog, which switch to the UI
            // thread.
            this.interimReport.ReportProgressChanged += new ReportProgressChangedEventHandler(interimReport_ReportProgressChanged);
            this.interimReport.ReportChanged += new ReportChangedEventHandler(interimReport_ReportChanged);
            
        }

        #endregion Class constructor

        #region Helper functions

        /// <summary>
        /// Sprawdź poprawność wartości zakresu wyszukiwania raportów dobowych
        /// w formie numerów dób.
        /// </summary>
        private bool ValidateDayNumberRange()
        {
            // Leaves valid as true when only one bound is filled in. The open side later becomes 0
            // or Int32.MaxValue in FromDayNumber or ToDayNumber.
            bool valid = true;
            string message = String.Empty;

            // Three cases follow. If both bounds are filled, only their order is checked. If both
            // are empty, it is an error. If exactly one is filled, it is accepted.
            if ((!String.IsNullOrEmpty(fromDayNumberTextBox.Text))
                && (!String.IsNullOrEmpty(toDayNumberTextBox.Text))
            )
            {    
                int FROM_DAY_NUMBER = Convert.ToInt32(fromDayNumberTextBox.Text);
                int TO_DAY_NUMBER = Convert.ToInt32(toDayNumberTextBox.Text);

                // For example, from 10 to 5 is rejected, while 5 to 5 passes as a one-day range.
                if (TO_DAY_NUMBER < FROM_DAY_NUMBER)
                {
                    valid = false;
                    message = Texts.TEXT_POCZATEK_ZAKRESU;
                }
            }
            else if (String.IsNullOrEmpty(fromDayNumberTextBox.Text)
                && String.IsNullOrEmpty(toDayNumberTextBox.Text)
            )
            {
                valid = false;
                message = Texts.TEXT_POCZATEK_LUB_KONIEC;
            }

            if (!valid)
            {
                // Both error kinds are shown on the "from" label. Setting Tag is what makes
                // ValidateRange see the failure.
                dayNumberErrorProvider.SetIconAlignment(fromDayNumberLabel, ErrorIconAlignment.MiddleLeft);
                dayNumberErrorProvider.SetError(fromDayNumberLabel, message);
                dayNumberErrorProvider.Tag = fromDayNumberLabel;
            }

            return valid;
        }


        /// <summary>
        /// Sprawdź poprawność wartości zakresu wyszukiwania raportów dobowych
        /// w formie daty.
        /// </summary>
        private bool ValidateDateRange()
        {
            // Sprawdź daty wyszukiwania
            bool valid = true;

            if (toDateTimePicker.Focused)
            {
                // HACK: Ustaw fokus na inną kontrolkę aby 
                // DateTimePicker zatwierdził swoją wartość
                generateButton.Focus();
                toDateTimePicker.Focus();
            }

            if (fromDateTimePicker.Focused)
            {
                // HACK: Ustaw fokus na inną kontrolkę aby 
                // DateTimePicker zatwierdził swoją wartość
                generateButton.Focus();
                fromDateTimePicker.Focus();
            }

            // Only the Date parts are compared, so any time of day is ignored. Equal dates pass as
            // a single-day range.
            DateTime FROM_DATE = fromDateTimePicker.Value.Date;
            if (toDateTimePicker.Value.Date < FROM_DATE)
            {
                valid = false;
                printDateErrorProvider.SetIconAlignment(fromDateLabel, ErrorIconAlignment.MiddleLeft);
                printDateErrorProvider.SetError(fromDateLabel, Texts.TEXT_DATA_POCZATKOWA_MUSI);
                printDateErrorProvider.Tag = fromDateLabel;
            }

            return valid;
        }


        /// <summary>
        /// Wyczyść wszystkie kontrolki typu ErrorProvider na formularzu.
        /// </summary>
        private void ClearErrorProviders()
        {
            // Wyczyść kontrolkę wyświetlającą informacje o błędach dla dat
            printDateErrorProvider.Clear();
            // Resetting Tag matters because ValidateRange reads Tag rather than the icon. If Tag
            // were left set, an earlier error would keep blocking every later Generate click.
            printDateErrorProvider.Tag = null;

            // Wyczyść kontrolkę wyświetlającą informacje o błędach dla numerów dób
            dayNumberErrorProvider.Clear();
            dayNumberErrorProvider.Tag = null;            
        }


        /// <summary>
        /// Sprawdź poprawność wartości obu zakresów.
        /// </summary>
        /// <returns>True jeżeli wartość zakresu są poprawne, w przeciwnym razie false.</returns>
        private bool ValidateRange()
        {
            bool valid = false;

            ClearErrorProviders();

            // Ustaw pola numerów dób jako zakres raportu            
            if (dayNumberPanel.Enabled == true)
            {
                // The bool result is not used here. Both validators report a failure by setting
                // their provider's Tag, which is checked below.
                ValidateDayNumberRange();
            }
            // Ustaw pola daty jako zakres raportu
            else if (datePanel.Enabled == true)
            {
                ValidateDateRange();
            }

            // In full mode both panels are disabled, so no validator runs and the range always
            // counts as valid.
            if ((dayNumberErrorProvider.Tag == null)
                && (printDateErrorProvider.Tag == null)
            )
            {
                valid = true;
            }

            return valid;
        }


        /// <summary>
        /// Pobiera wartość numeru doby początkowej.
        /// </summary>
        private int FromDayNumber()
        {
            // An empty "from" field, or full mode, gives 0 as the lower bound.
            int FROM_DAY_NUMBER = 0;
            if ((!String.IsNullOrEmpty(fromDayNumberTextBox.Text))
                && (!fullRadioButton.Checked)
            )
            {
                FROM_DAY_NUMBER = Convert.ToInt32(fromDayNumberTextBox.Text);
            }
            return FROM_DAY_NUMBER;
        }


        /// <summary>
        /// Pobiera wartość numeru doby końcowej.
        /// </summary>
        private int ToDayNumber()
        {
            // An empty "to" field, or full mode, gives Int32.MaxValue, which leaves the upper end
            // open. For example, from "" and to "25" gives the range 0 to 25.
            int TO_DAY_NUMBER = Int32.MaxValue;
            if ((!String.IsNullOrEmpty(toDayNumberTextBox.Text))
                && (!fullRadioButton.Checked)
            )
            {
                TO_DAY_NUMBER = Convert.ToInt32(toDayNumberTextBox.Text);
            }
            return TO_DAY_NUMBER;
        }


        /// <summary>
        /// Ustaw parametry wyszukiwania.
        /// </summary>
        private void SetSearchHelperConfiguration()
        {            
            // Wyczyść listę znalezionych raportów
            foundCarriers.Clear();

            // Ustaw flage ze nastepilia zmiana konfiguracji wyszukiwania
            searchHelper.SettingsChanged = true;

            // Wyszukuj wg zakresy dób
            searchHelper.SearchByDays = !dateRadioButton.Checked;
            // Full mode leaves dateRadioButton unchecked, so it searches by days over 0 to
            // Int32.MaxValue.
            searchHelper.FromDayNumber = FromDayNumber();
            searchHelper.ToDayNumber   = ToDayNumber();

            // Wyszukuj wg zakresu dat wydruków
            searchHelper.SearchByDaysDate = dateRadioButton.Checked;
            // The dates are always copied into the helper. Only SearchByDaysDate decides whether
            // they are used.
            searchHelper.FromDayDate      = fromDateTimePicker.Value.Date;
            searchHelper.ToDayDate        = toDateTimePicker.Value.Date;
            
            // Nie wyszukuj (raporty okresowe tego nie realizują)
            searchHelper.SearchByPrints   = false;

           
        }


        /// <summary>
        /// Wyszukaj raporty dobowe na kartach.
        /// </summary>
        /// <returns>True jeżeli nie występują problemy z kartami dobowymi, w przeciwnym razie false.</returns>
        private bool SearchCarriers()
        {
            bool found = false;

            // Informacja
            reportRichTextBox.AppendText(Texts.TEXT_WYSZUKIWANIE_RAP_DOB);

            // Ustaw konfigurację uruchomienia wyszukania raportów dobowych
            SetSearchHelperConfiguration();

            // Wyszukaj raporty dobowe
            searchHelper.Search();

            // The dialog gets the helper itself, so carriers the user supplies there can change
            // MissingCarriers. For that reason the count is read again after the dialog closes.
            if (searchHelper.MissingCarriers.Count > 0)
            {
                // Jeżli brakuje kart dobowych wyświetl okno dialogowe
                // umożliwiające dodanie katalog ze zawartością nieznalezionej karty dobowej
                
                using (MissingCarriersDialogForm dlg = new MissingCarriersDialogForm(searchHelper))
                {
                    dlg.ShowDialog();
                }
            }

           
            // Missing carriers take priority over found ones. The search succeeds only when
            // nothing is missing and at least one carrier was found.
            if (searchHelper.MissingCarriers.Count > 0)
            {
                // Jeżeli dalej brakuje kart informuje o tym użytkownika
                // W przeciwnym razie wszystko jest w porządku
                reportRichTextBox.AppendText(Texts.TEXT_BRAKUJE_WYMAGANYCH_KART);
            }
            else if (searchHelper.FoundCarriers.Count > 0)
            {
                found = true;
            }
            else
            {
                // Informacja
                reportRichTextBox.AppendText(Texts.TEXT_NIE_ZNALEZIONO_RAPORTOW);
            }

            return found;
        }


        /// <summary>
        /// Sprawdź czy raporty dobowe na kartach są do weryfikacji.
        /// </summary>
        /// <returns>True jeżeli karty dobowe zawierają nieweryfikowane raporty dobowe,
        /// w przeciwnym razie false.</returns>
        private bool NeedCarriersVerify()
        {
            // Sprawdź raporty dobowe
            foreach (Carrier carrier in searchHelper.FoundCarriers)
            {
                foreach (FileItem fileItem in carrier.FileItems)
                {
                    // A file needs verification if its XML check is not Valid, or if both the
                    // per-model and per-specimen checks fail. Passing either one of those two
                    // checks is enough.
                    if ((fileItem.VerifiedXMLFile != VerifiedStatus.Valid)
                        || ((fileItem.VerifiedPerModel != VerifiedStatus.Valid)
                            && (fileItem.VerifiedPerSpecimen != VerifiedStatus.Valid))
                    )
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Sprawdź czy raporty dobowe znajdują się na kartach.
        /// </summary>
        /// <returns>True jeżeli raporty dobowe znajdują się na kartach,
        /// jeżeli brakuje raportu dobowego false.</returns>
        private bool CheckCarriers()
        {
            bool filesMissing = false;
            // Sprawdza czy istnieje plik na karcie
            foreach (Carrier carrier in searchHelper.FoundCarriers)
            {
                foreach (FileItem fileItem in carrier.FileItems)
                {
                    // Missing files are all logged and the loop keeps going. A corrupted file or a
                    // non-fiscal file stops the check at the first one found.
                    if (!File.Exists(carrier.CarrierFolderPath + @"\" + fileItem.FileName))
                    {
                        reportRichTextBox.AppendText(String.Format(Texts.TEXT_KARTA_BRAK_PLIKU, 
                                                                    carrier.CarrierLabel, fileItem.DayNumber));
                        filesMissing = true; 
                    }
                    else if (fileItem.CorruptedFile)
                    {
                        reportRichTextBox.AppendText(String.Format(Texts.TEXT_KARTA_USZKODZONY_RAPORT,
                            carrier.CarrierLabel, fileItem.DayNumber));
                        return false;
                    }
                    else if (!fileItem.Fiscalmode.Equals("true"))
                    {
                        reportRichTextBox.AppendText(String.Format(Texts.TEXT_KARTA_0, carrier.CarrierLabel));
                        reportRichTextBox.AppendText(Texts.TEXT_KARTA_JEST_W_TRYBIE);
                        return false;
                    }
                }
            }

            // Reached only when no file was corrupted or non-fiscal. It still fails if any file
            // was missing.
            if (filesMissing)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Weryfikuj karty dobowe.
        /// </summary>
        /// <returns>True jeżeli karty dobowe zostały poprawnie sprawdzone,
        /// w przeciwnym razie false.</returns>
        private bool VerifyCarriers()
        {
            // Powiadomienie o brakujących weryfikacjach raportów
            bool verify = true;

            // When every file is already valid, no dialog is shown and the method returns true.
            if (NeedCarriersVerify())
            {
                reportRichTextBox.AppendText(Texts.TEXT_RAPORTY_WYMAGAJA_WERYF);

                // Informacja
                if (COMModule.IsOpen == false)
                {
                    // Połącz z kasą jeżeli połączenie nie istnieje
                    using (ConnectDialogForm dlg = new ConnectDialogForm())
                    {
                        // Shown only when the port is closed. IsOpen is checked again below,
                        // because the user may close this dialog without connecting.
                        dlg.ShowDialog(this);
                    }
                }
                
                // A port that is open but busy is handled the same way as no connection.
                if ((COMModule.IsOpen == true) && (COMModule.IsBusy == false))
                {
                    // Informacja
                    using (VerifyDialogForm dlg = new VerifyDialogForm())
                    {
                        dlg.VerifyCarrierSignature = false;
                        dlg.VerifyIndexFile = false;
                        dlg.ShowVerifyLevel = false;
                        dlg.VerifyIndexFile = false;
                        dlg.VerifyCarrierSignature = false;
                        dlg.Carriers = foundCarriers;
                        // Only XML-file verification of the found carriers is requested. Signature
                        // and index checks are turned off.
                        dlg.VerifyXmlFiles = true;

                        dlg.ShowDialog(this);
                    }

                    // Sprawdzamy czy tym razem wszytko sie udało
                    verify = !NeedCarriersVerify();

                }
                else
                {
                    // Without a usable connection the result is false, and the report is not
                    // generated.
                    verify = false;
                    reportRichTextBox.AppendText(Texts.TEXT_BRAK_POLACZENIA_Z_KASA);
                }

                if (verify == false)
                {
                    // Informacja
                    reportRichTextBox.AppendText(Texts.TEXT_NIE_ZWERYFIKOWANO_RAP);
                }
                else
                {
                    reportRichTextBox.AppendText(Texts.TEXT_RAPORTY_ZWERYFIKOWANE);
                }
            }
            return verify;
        }


        /// <summary>
        /// Generuj raport.
        /// </summary>
        private void GenerateReport()
        {
            // Informacja
            reportRichTextBox.AppendText(Texts.TEXT_GENEROWANIE_RAPORTU);

            // Generuj raport za pomocą obiektu raportu
            interimReport.Carriers = foundCarriers;
            // Runs the report on the calling thread and returns only when it finishes.
            interimReport.GenerateReport();
        }

        #endregion Helper functions

        #region Control events handlers

        /// <summary>
        /// Obsługuj zdarzenie CheckedChanged dla kontrolki rangeRadioButton.
        /// </summary>
        private void rangeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Aktywuj/dezaktywuj odpowiednie pola daty/zakresu dób
            dayNumberPanel.Enabled = dayNumberRadioButton.Checked;
            // Full mode checks neither of these buttons, so both panels end up disabled.
            datePanel.Enabled = dateRadioButton.Checked;

            // Clears error icons left over from the range mode that was just left.
            ClearErrorProviders();
        }


        /// <summary>
        /// Obsługuj zdarzenie FormClosing dla kontrolki InterimReportDialogForm.
        /// </summary>
        private void InterimReportDialogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Jeżeli trwa generowanie raportu nie pozwól na zamknięcie okna
            if (reportBackgroundWorker.IsBusy)
            {
                // Blocks every way of closing, including Esc through CancelButton, until the
                // worker finishes.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Obsługuj zdarzenie Click dla przycisku generateButton.
        /// </summary>
        private void generateButton_Click(object sender, EventArgs e)
        {
            // Runs on every click, including stop clicks. While running, rangeGroupBox is
            // disabled, so the radio buttons and this value cannot change.
            if (this.dateRadioButton.Checked)
            {
                typRaportu = raportWgDat;
            }
            else if (this.fullRadioButton.Checked)
            {
                typRaportu = raportCalosci;
            }
            else
            {
                typRaportu = raportWgNumerow;
            }


            // Jeżeli trwa generowanie raportu zatrzymaj go
            if (!reportBackgroundWorker.IsBusy)
            {
                // Wyczyść informację o postępach reportowania
                reportRichTextBox.Clear();
                // Each new run starts with an empty log and a progress bar at zero.
                reportProgressBar.Value = 0;

                // Sprawdza poprawność wartości zakresów wyszukiwania
                if (ValidateRange())
                {
                    // Wyszukuje raporty dobowe na kartach
                    if (SearchCarriers())
                    {
                        // Sorting and verification happen only after every file has been confirmed
                        // present, intact and fiscal.
                        if (CheckCarriers())
                        {
                            // Sortuj daty
                            searchHelper.FoundCarriers.Sort();

                            // Weryfikuje karty dobowe
                            if (VerifyCarriers())
                            {
                                // Informacja o postępach reportowania
                                reportProgressBar.Value = 0;
                                reportRichTextBox.AppendText(Texts.TEXT_GENEROWANIE_RAPORTU);

                                // Generuj raport za pomocą obiektu raportu
                                interimReport.Carriers = foundCarriers;
                                // Clears any stop request from an earlier run. Without this, a new
                                // report would be treated as cancelled.
                                interimReport.CancelReport = false;

                                // Locks the range controls and the close button for the whole run.
                                // The generate button is relabelled to act as stop.
                                rangeGroupBox.Enabled = false;
                                cancelButton.Enabled = false;
                                generateButton.Text = EjViewer.Text.Texts.TEXT_ZATRZYMAJ;

                                // Uruchom reportowanie
                                reportBackgroundWorker.RunWorkerAsync();
                            }
                        }
                    }
                }
            }
            else
            {
                // Only sets the flag. The run ends when GenerateReport returns, and the completion
                // handler reads the same flag to choose its message.
                interimReport.CancelReport = true;
            }
        }


        /// <summary>
        /// Obsługuj zmianę stanu postępu raportu.
        /// </summary>
        private void interimReport_ReportProgressChanged(object sender, ReportProgressChangedEventArgs e)
        {
            UpdateReportProgressBar(e.ProgressPercentage);
        }


        /// <summary>
        /// Obsługuj zmianę wiadomości reportu.
        /// </summary>
        private void interimReport_ReportChanged(object sender, ReportChangedEventArgs e)
        {
            UpdateReportLog(e.Message);
        }


        /// <summary>
        /// Obsługuj zdarzenie DoWork dla składnika reportBackgroundWorker.
        /// </summary>
        private void reportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            interimReport.GenerateReport();
        }


        /// <summary>
        /// Obsługuj zdarzenie RunWorkerCompleted dla składnika reportBackgroundWorker.
        /// </summary>
        private void reportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this event on the thread that started it, here the UI
            // thread, so the controls are touched directly.
            rangeGroupBox.Enabled = true;
            cancelButton.Enabled = true;
            generateButton.Text = EjViewer.Text.Texts.TEXT_GENERUJ2;

            // A report that failed is not offered for printing; its error is shown instead.
            if (e.Error != null)
            {
                // Shows only the exception message in the log. The print dialog is skipped in this
                // case.
                reportRichTextBox.AppendText(e.Error.Message + "\n");
            }
            // Wyświetl okno dialogowe umożliwiające wydrukowanie raportu dobowego
            else if (!interimReport.CancelReport)
            {

                // Informacja
                reportRichTextBox.AppendText(Texts.TEXT_WYGENEROWANO_RAPORTY);

                // Wyświetl okno wyboru drukarki
                using (PrintDialog dlg = new PrintDialog())
                {
                    // The print document gets the finished lines from interimReport.ReportLines.
                    EjPrintDocument pDoc = new EjPrintDocument();
                    dlg.Document = pDoc;
                    pDoc.ReportLines = this.interimReport.ReportLines;
                    // This static flag is set just around the dialog and the print call, and reset
                    // afterwards whether or not the user printed.
                    EjPrintDocument.printingReport = true;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        pDoc.Print();
                    }

                    EjPrintDocument.printingReport = false;
                }
            }
            else
            {
                reportRichTextBox.AppendText(Texts.TEXT_ANULOWANO_GENEROWANIE);
            }
        }


        #endregion Control events handlers

        #region Helper methods

        /// <summary>
        /// Aktualizuje pasek postępu raportu.
        /// </summary>
        private void UpdateReportProgressBar(int value)
        {
            // When called from the worker thread, this calls itself again on the UI thread through
            // Invoke. Invoke blocks the worker until the update is done.
            if (reportProgressBar.InvokeRequired)
            {
                UpdateValueDelegate updateValueDelegate = new UpdateValueDelegate(UpdateReportProgressBar);
                reportProgressBar.Invoke(updateValueDelegate, new object[] { value });
            }
            else
            {
                reportProgressBar.Value = value;
            }
        }


        /// <summary>
        /// Aktualizuje log raportu.
        /// </summary>
        private void UpdateReportLog(string message)
        {
            // Uses the same marshalling as the progress bar, so log lines keep the order in which
            // the report raised them.
            if (reportRichTextBox.InvokeRequired)
            {
                UpdateTextDelegate updateTextDelegate = new UpdateTextDelegate(UpdateReportLog);
                reportRichTextBox.Invoke(updateTextDelegate, new object[] { message });
            }
            else
            {
                reportRichTextBox.AppendText(message);
            }
        }

        #endregion Helper methods


        private void InterimReportDialogForm_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Zwolnij używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's container holds the components created with it, such as the
            // ErrorProviders, and disposing it disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicjalizuje kontrolki formularza.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterimReportDialogForm));
            this.rangeGroupBox = new GroupBox();
            this.datePanel = new Panel();
            this.fromDateTimePicker = new DateTimePicker();
            this.fromDateLabel = new Label();
            this.toDateTimePicker = new DateTimePicker();
            this.toDateLabel = new Label();
            this.dayNumberPanel = new Panel();
            this.fromDayNumberLabel = new Label();
            this.fromDayNumberTextBox = new Controls.NumericTextBox();
            this.toDayNumberLabel = new Label();
            this.toDayNumberTextBox = new Controls.NumericTextBox();
            this.fullRadioButton = new RadioButton();
            this.dateRadioButton = new RadioButton();
            this.dayNumberRadioButton = new RadioButton();
            this.bottomPanel = new Panel();
            this.generateButton = new Button();
            this.cancelButton = new Button();
            this.reportGroupBox = new GroupBox();
            this.reportProgressBar = new ProgressBar();
            this.reportRichTextBox = new RichTextBox();
            this.printDateErrorProvider = new ErrorProvider(this.components);
            this.dayNumberErrorProvider = new ErrorProvider(this.components);
            this.reportBackgroundWorker = new BackgroundWorker();
            this.rangeGroupBox.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.dayNumberPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.reportGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printDateErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dayNumberErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rangeGroupBox
            // 
            this.rangeGroupBox.Controls.Add(this.datePanel);
            this.rangeGroupBox.Controls.Add(this.dayNumberPanel);
            this.rangeGroupBox.Controls.Add(this.fullRadioButton);
            this.rangeGroupBox.Controls.Add(this.dateRadioButton);
            this.rangeGroupBox.Controls.Add(this.dayNumberRadioButton);
            this.rangeGroupBox.Dock = DockStyle.Top;
            this.rangeGroupBox.Location = new Point(3, 3);
            this.rangeGroupBox.Name = "rangeGroupBox";
            this.rangeGroupBox.Size = new Size(323, 172);
            this.rangeGroupBox.TabIndex = 0;
            this.rangeGroupBox.TabStop = false;
            this.rangeGroupBox.Text = Texts.TEXT_ZAKRES_RAPORTU_OKR;
            // 
            // datePanel
            // 
            this.datePanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.datePanel.Controls.Add(this.fromDateTimePicker);
            this.datePanel.Controls.Add(this.fromDateLabel);
            this.datePanel.Controls.Add(this.toDateTimePicker);
            this.datePanel.Controls.Add(this.toDateLabel);
            this.datePanel.Enabled = false;
            this.datePanel.Location = new Point(3, 104);
            this.datePanel.Name = "datePanel";
            this.datePanel.Size = new Size(319, 33);
            this.datePanel.TabIndex = 4;
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new Point(57, 4);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new Size(92, 20);
            this.fromDateTimePicker.TabIndex = 4;
            // 
            // fromDateLabel
            // 
            this.fromDateLabel.AutoSize = true;
            this.fromDateLabel.Location = new Point(27, 10);
            this.fromDateLabel.Name = "fromDateLabel";
            this.fromDateLabel.Size = new Size(33, 13);
            this.fromDateLabel.TabIndex = 2;
            this.fromDateLabel.Text = Texts.TEXT_OD;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new Point(183, 4);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new Size(92, 20);
            this.toDateTimePicker.TabIndex = 4;
            // 
            // toDateLabel
            // 
            this.toDateLabel.AutoSize = true;
            this.toDateLabel.Location = new Point(155, 10);
            this.toDateLabel.Name = "toDateLabel";
            this.toDateLabel.Size = new Size(19, 13);
            this.toDateLabel.TabIndex = 2;
            this.toDateLabel.Text = Texts.TEXT_DO;
            // 
            // dayNumberPanel
            // 
            this.dayNumberPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.dayNumberPanel.Controls.Add(this.fromDayNumberLabel);
            this.dayNumberPanel.Controls.Add(this.fromDayNumberTextBox);
            this.dayNumberPanel.Controls.Add(this.toDayNumberLabel);
            this.dayNumberPanel.Controls.Add(this.toDayNumberTextBox);
            this.dayNumberPanel.Location = new Point(3, 42);
            this.dayNumberPanel.Name = "dayNumberPanel";
            this.dayNumberPanel.Size = new Size(319, 33);
            this.dayNumberPanel.TabIndex = 3;
            // 
            // fromDayNumberLabel
            // 
            this.fromDayNumberLabel.AutoSize = true;
            this.fromDayNumberLabel.Location = new Point(27, 7);
            this.fromDayNumberLabel.Name = "fromDayNumberLabel";
            this.fromDayNumberLabel.Size = new Size(33, 13);
            this.fromDayNumberLabel.TabIndex = 2;
            this.fromDayNumberLabel.Text = Texts.TEXT_OD;
            // 
            // fromDayNumberTextBox
            // 
            this.fromDayNumberTextBox.Location = new Point(57, 4);
            this.fromDayNumberTextBox.MaxLength = 4;
            this.fromDayNumberTextBox.Name = "fromDayNumberTextBox";
            this.fromDayNumberTextBox.Size = new Size(92, 20);
            this.fromDayNumberTextBox.TabIndex = 3;
            // 
            // toDayNumberLabel
            // 
            this.toDayNumberLabel.AutoSize = true;
            this.toDayNumberLabel.Location = new Point(155, 7);
            this.toDayNumberLabel.Name = "toDayNumberLabel";
            this.toDayNumberLabel.Size = new Size(19, 13);
            this.toDayNumberLabel.TabIndex = 2;
            this.toDayNumberLabel.Text = Texts.TEXT_DO;
            // 
            // toDayNumberTextBox
            // 
            this.toDayNumberTextBox.Location = new Point(183, 4);
            this.toDayNumberTextBox.MaxLength = 4;
            this.toDayNumberTextBox.Name = "toDayNumberTextBox";
            this.toDayNumberTextBox.Size = new Size(92, 20);
            this.toDayNumberTextBox.TabIndex = 3;
            // 
            // fullRadioButton
            // 
            this.fullRadioButton.AutoSize = true;
            this.fullRadioButton.Location = new Point(6, 143);
            this.fullRadioButton.Name = "fullRadioButton";
            this.fullRadioButton.Size = new Size(41, 17);
            this.fullRadioButton.TabIndex = 2;
            this.fullRadioButton.TabStop = true;
            this.fullRadioButton.Text = Texts.TEXT_PELNY;
            this.fullRadioButton.UseVisualStyleBackColor = true;
            this.fullRadioButton.CheckedChanged += new EventHandler(this.rangeRadioButton_CheckedChanged);
            // 
            // dateRadioButton
            // 
            this.dateRadioButton.AutoSize = true;
            this.dateRadioButton.Location = new Point(6, 81);
            this.dateRadioButton.Name = "dateRadioButton";
            this.dateRadioButton.Size = new Size(48, 17);
            this.dateRadioButton.TabIndex = 1;
            this.dateRadioButton.TabStop = true;
            this.dateRadioButton.Text = Texts.TEXT_DATA;
            this.dateRadioButton.UseVisualStyleBackColor = true;
            this.dateRadioButton.CheckedChanged += new EventHandler(this.rangeRadioButton_CheckedChanged);
            // 
            // dayNumberRadioButton
            // 
            this.dayNumberRadioButton.AutoSize = true;
            this.dayNumberRadioButton.Checked = true;
            this.dayNumberRadioButton.Location = new Point(6, 19);
            this.dayNumberRadioButton.Name = "dayNumberRadioButton";
            this.dayNumberRadioButton.Size = new Size(112, 17);
            this.dayNumberRadioButton.TabIndex = 0;
            this.dayNumberRadioButton.TabStop = true;
            this.dayNumberRadioButton.Text = Texts.TEXT_NUMER_DOBY;
            this.dayNumberRadioButton.UseVisualStyleBackColor = true;
            this.dayNumberRadioButton.CheckedChanged += new EventHandler(this.rangeRadioButton_CheckedChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.generateButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(3, 350);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(323, 33);
            this.bottomPanel.TabIndex = 1;
            // 
            // generateButton
            // 
            this.generateButton.Location = new Point(164, 3);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new Size(75, 23);
            this.generateButton.TabIndex = 0;
            this.generateButton.Text = Texts.TEXT_GENERUJ;
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new EventHandler(this.generateButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(245, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = Texts.TEXT_ANULUJ;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // reportGroupBox
            // 
            this.reportGroupBox.Controls.Add(this.reportProgressBar);
            this.reportGroupBox.Controls.Add(this.reportRichTextBox);
            this.reportGroupBox.Dock = DockStyle.Fill;
            this.reportGroupBox.Location = new Point(3, 175);
            this.reportGroupBox.Name = "reportGroupBox";
            this.reportGroupBox.Size = new Size(323, 175);
            this.reportGroupBox.TabIndex = 3;
            this.reportGroupBox.TabStop = false;
            this.reportGroupBox.Text = Texts.TEXT_RAPORT_OKRESOWY2;
            // 
            // reportProgressBar
            // 
            this.reportProgressBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.reportProgressBar.Location = new Point(6, 146);
            this.reportProgressBar.Name = "reportProgressBar";
            this.reportProgressBar.Size = new Size(311, 23);
            this.reportProgressBar.TabIndex = 1;
            // 
            // reportRichTextBox
            // 
            this.reportRichTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.reportRichTextBox.BackColor = Color.White;
            this.reportRichTextBox.Location = new Point(6, 16);
            this.reportRichTextBox.Name = "reportRichTextBox";
            this.reportRichTextBox.ReadOnly = true;
            this.reportRichTextBox.Size = new Size(311, 124);
            this.reportRichTextBox.TabIndex = 0;
            this.reportRichTextBox.TabStop = false;
            this.reportRichTextBox.Text = "";
            // 
            // printDateErrorProvider
            // 
            this.printDateErrorProvider.ContainerControl = this;
            // 
            // dayNumberErrorProvider
            // 
            this.dayNumberErrorProvider.ContainerControl = this;
            // 
            // reportBackgroundWorker
            // 
            this.reportBackgroundWorker.DoWork += new DoWorkEventHandler(this.reportBackgroundWorker_DoWork);
            this.reportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.reportBackgroundWorker_RunWorkerCompleted);
            // 
            // InterimReportDialogForm
            // 
            this.AcceptButton = this.generateButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(329, 386);
            this.Controls.Add(this.reportGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.rangeGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterimReportDialogForm";
            this.Padding = new Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Texts.TEXT_RAPORT_OKRESOWY2;
            this.FormClosing += new FormClosingEventHandler(this.InterimReportDialogForm_FormClosing);
            this.Load += new EventHandler(this.InterimReportDialogForm_Load);
            this.rangeGroupBox.ResumeLayout(false);
            this.rangeGroupBox.PerformLayout();
            this.datePanel.ResumeLayout(false);
            this.datePanel.PerformLayout();
            this.dayNumberPanel.ResumeLayout(false);
            this.dayNumberPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.reportGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printDateErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dayNumberErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
