/*
 * Runs signature verification of a list of carriers in a modal dialog, asking a connected device
 * through COMModule on a BackgroundWorker thread. The Verify button starts the worker, which walks
 * the carriers and for each one may check the index file, then checks each day's dat file (against
 * the model signature or with the generating device), may check each day's xml file, and may check
 * the carrier signature against a SHA-1 built up over the dat files. Every failed check adds a
 * name to a list that is shown when the run ends. Worker-thread code reaches controls only through
 * the Update helpers, which marshal to the UI thread, and progress moves one step per file item.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using EjViewer.Data;
using EjViewer.COM;
using EjViewer.SHA;
using EjViewer.Logic;
using EjViewer.Text;

#endregion


namespace EjViewer.Forms
{
  public class VerifyDialogForm : Form
  {

    #region Fields

    /// <summary>
    /// Set by the caller through Carriers before Verify is pressed; a null or empty list makes the
    /// button start nothing.
    /// </summary>
    private CarrierList carriers;
    /// <summary>
    /// Sum of file items over all carriers, used as the progress bar maximum; e.g. carriers with 3
    /// and 4 days give 7 steps.
    /// </summary>
    private int totalFileItems = 0;

    private bool verifyIndexFile = false;
    private bool verifyCarrierSignature = false;
    /// <summary>
    /// Per-carrier switch: when true the dat hashing calls also feed carrierContext and carrierSha,
    /// so the carrier signature can be checked after the last day.
    /// </summary>
    private bool countCarrierSha = false;

    private bool verfyXmlFiles = false;

    /// <summary>
    /// Running SHA-1 state shared by every dat file of the current carrier; VerifyCarriers
    /// re-initialises it before each carrier's days.
    /// </summary>
    private SHA1Context carrierContext = new SHA1Context();
    /// <summary>
    /// Emptied before each carrier and afterwards changed only through the ref argument of
    /// GetDatFileSha; VerifySignature sends its final value.
    /// </summary>
    private string carrierSha = string.Empty;

    /// <summary>
    /// Set when the run stops on a cancel request, so the completion handler suppresses the success
    /// message.
    /// </summary>
    private bool verifyingBroken = false;

    /// <summary>
    /// Static and public, so it is visible outside the form; VerifyCarrier flips it before each dat
    /// and each xml hash.
    /// </summary>
    public static bool xmlDatFileVerification = false;

    /// <summary>
    /// Static and public; VerifyCarriers sets it per carrier from the model radio button.
    /// </summary>
    public static bool perModel = false;
    /// <summary>
    /// Names of failed checks: a day number for a dat file, the day number with "xml" appended for
    /// its xml file, or "index.xml" / "signatures.xml". Cleared at each Verify click.
    /// </summary>
    private List<string> listaDobNiezweryfikowanych = new List<string>();

    /// <summary>
    /// Designer container released in Dispose.
    /// </summary>
    private IContainer components = null;
    private Button cancelButton;
    private Button verifyButton;
    private BackgroundWorker verifyWorker;
    private ProgressBar verifyProgressBar;
    private GroupBox verifyLevelGroupBox;
    private RadioButton specimenRadioButton;
    private RadioButton modelRadioButton;
    private Panel bottomPanel;
    private GroupBox statusGroupBox;
    private RichTextBox statusRichTextBox;
    private Label carrierLabel;
    private Label dayLabel;
    private Label dayNumberLabel;
    private Label carrierNameLabel;
    private CheckBox indexDatVerifyCheckBox;

    #endregion


    #region Properties

    public CarrierList Carriers
    {
      get{ return carriers; }
      set{ carriers = value; }
    }

    public bool ShowVerifyLevel
    {
      get{ return this.verifyLevelGroupBox.Visible; }
      set{ this.verifyLevelGroupBox.Visible = value; }
    }

    public bool VerifyIndexFile
    {
      get{ return verifyIndexFile; }
      set{ verifyIndexFile = value; }
    }

    public bool VerifyCarrierSignature
    {
      get{ return verifyCarrierSignature; }
      set{ verifyCarrierSignature = value; }
    }

    public bool VerifyXmlFiles
    {
      get { return verfyXmlFiles; }
      set { verfyXmlFiles = value; }
    }

    #endregion

    #region Constructor

    public VerifyDialogForm()
    {
      InitializeComponent();

      //uaktywnia opcję weryfikacji plików xml i dat - domyślnie prawda po aktywacji opcji w konfiguracji
      string chkIdx = EjConfiguration.ReadAppSetting(EjConfiguration.INDEX_DAT_VERIFY_ENABLED_KEY).ToLower();
      // The setting is lowered first, so "True" or "TRUE" also shows the checkbox.
      if (!string.IsNullOrEmpty(chkIdx) && chkIdx.Equals("true"))
        this.indexDatVerifyCheckBox.Visible = true;

      // Defaults that callers may change through VerifyIndexFile and VerifyCarrierSignature before
      // running.
      verifyIndexFile = true;
      verifyCarrierSignature = false;
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Turns a device response byte into display text by looking it up in COMProtocol.Response,
    /// falling back to a fixed text for unknown codes.
    /// </summary>
    private string CheckResponse(byte response)
    {
      string responseText = string.Empty;
      if (COMProtocol.Response.ContainsKey(response))
        responseText = string.Format("{0}.\n", COMProtocol.Response[response]);
      else
        responseText = Texts.TEXT_NIEROZPOZNANA_ODPOWIEDZ;

      return responseText;
    }

    /// <summary>
    /// Hashes one day's dat file and asks the device to check the hash against the file item's
    /// stored DataSign. Response 0 marks the item Valid, SHAVerifyError marks it Invalid, and any
    /// other code leaves VerifiedPerModel as it was; both failure cases record the day number.
    /// </summary>
    private void VerifyDatFilePerModel(Carrier carrier, FileItem verifyFileItem)
    {
      string fileSha = string.Empty;
      if (countCarrierSha)
        fileSha = EjLogic.GetDatFileSha(carrier.CarrierFolderPath, verifyFileItem.DatFileName, ref carrierContext, ref carrierSha);
      else
        fileSha = EjLogic.GetDatFileSha(carrier.CarrierFolderPath, verifyFileItem.DatFileName);

      byte response = COMModule.VerifySHA(VerifyType.DatSHA, fileSha, verifyFileItem.DataSign);
      if (response == 0)
      {
        verifyFileItem.VerifiedPerModel = VerifiedStatus.Valid;
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_POPRAWNY2, Color.Green);
      }
      else if (response == (byte)ResponseCodes.SHAVerifyError)
      {
        listaDobNiezweryfikowanych.Add(verifyFileItem.DayNumber.ToString());
        verifyFileItem.VerifiedPerModel = VerifiedStatus.Invalid;
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_NIEPOPRAWNY2, Color.Red);
      }
      else
      {
        listaDobNiezweryfikowanych.Add(verifyFileItem.DayNumber.ToString());
        UpdateStatusRichTextBox(CheckResponse(response), Color.Red);
      }
    }

    /// <summary>
    /// Like the per-model check, but passes the day number and computed hash to VerifyDaySHA
    /// instead of a stored signature, and records the outcome in VerifiedPerSpecimen.
    /// </summary>
    private void VerifyDatFilePerSpecimen(Carrier carrier, FileItem verifyFileItem)
    {
      string fileSha = string.Empty;
      if (countCarrierSha)
        fileSha = EjLogic.GetDatFileSha(carrier.CarrierFolderPath, verifyFileItem.DatFileName, ref carrierContext, ref carrierSha);
      else
        fileSha = EjLogic.GetDatFileSha(carrier.CarrierFolderPath, verifyFileItem.DatFileName);

      byte response = COMModule.VerifyDaySHA(verifyFileItem.DayNumber, fileSha);
      if (response == 0)
      {
        verifyFileItem.VerifiedPerSpecimen = VerifiedStatus.Valid;
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_POPRAWNY2, Color.Green);
      }
      else if (response == (byte)ResponseCodes.SHAVerifyError)
      {
        listaDobNiezweryfikowanych.Add(verifyFileItem.DayNumber.ToString());
        verifyFileItem.VerifiedPerSpecimen = VerifiedStatus.Invalid;
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_NIEPOPRAWNY2, Color.Red);
      }
      else
      {
        listaDobNiezweryfikowanych.Add(verifyFileItem.DayNumber.ToString());
        UpdateStatusRichTextBox(CheckResponse(response), Color.Red);
      }
    }

    /// <summary>
    /// Hashes the day's xml file and checks it against IndexSign; any non-zero response counts as
    /// failure, records e.g. "12xml" for day 12, and returns false.
    /// </summary>
    private bool VerifyIndexDatFile(Carrier carrier, FileItem verifyFileItem)
    {
      string fileSha = EjLogic.GetIndexDatFileSha(carrier.CarrierFolderPath, verifyFileItem.FileName);

      byte response = COMModule.VerifySHA(VerifyType.IndexSHA, fileSha, verifyFileItem.IndexSign);

      if (response == 0)
      {
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_POPRAWNY2, Color.Green);
        return true;
      }
      else
      {
        listaDobNiezweryfikowanych.Add(verifyFileItem.DayNumber + "xml");
        UpdateStatusRichTextBox(CheckResponse(response), Color.Red);
        return false;
      }
    }

    /// <summary>
    /// Processes one carrier's days in order, stopping at the first cancel check that finds a
    /// request; the caller then sees CancellationPending and marks the run broken.
    /// </summary>
    private void VerifyCarrier(Carrier carrier)
    {
      foreach (FileItem verifyFileItem in carrier.FileItems)
      {
        if (verifyWorker.CancellationPending)
          return;

        // Label and log go through the marshalling helpers because this runs on the worker thread.
        UpdateDayNumberLabel(string.Format("{0}", verifyFileItem.DayNumber));

        UpdateStatusRichTextBox(string.Format(Texts.TEXT_WERYFIKACJA_DOBY_NR, DateTime.Now.ToString(), verifyFileItem.DayNumber), Color.Black);

        // (xml i dat => xml) => dat powoduje niepoprawną weryfikację poprawnych plików dat
        xmlDatFileVerification = false;

        if (modelRadioButton.Checked)
          VerifyDatFilePerModel(carrier, verifyFileItem);
        else
          VerifyDatFilePerSpecimen(carrier, verifyFileItem);

        // weryfikuje pliki xml i dat jeśli zaznaczono opcję
        if (verfyXmlFiles)
        {
          // (xml i dat => xml) => dat powoduje niepoprawną weryfikację poprawnych plików dat
          xmlDatFileVerification = true;
          UpdateStatusRichTextBox(string.Format(Texts.TEXT_WERYFIKACJA_XMLA_DOBY, DateTime.Now.ToString(), verifyFileItem.DayNumber), Color.Black);
          if (VerifyIndexDatFile(carrier, verifyFileItem))
            verifyFileItem.VerifiedXMLFile = VerifiedStatus.Valid;
          else
            verifyFileItem.VerifiedXMLFile = VerifiedStatus.Invalid;
        }
        // One step per file item whatever the outcome; ProgressChanged runs on the UI thread and
        // adds 1 to the bar.
        verifyWorker.ReportProgress(0);
      }
    }

    /// <summary>
    /// Checks the carrier's index file hash against carrier.IndexSignature and records "index.xml"
    /// on any non-zero response.
    /// </summary>
    private void VerifyIndex(Carrier carrier)
    {
      UpdateStatusRichTextBox(string.Format(Texts.TEXT_WERYFIKACJA_PLIKU_INDEX, DateTime.Now.ToString()), Color.Black);

      string fileSha = EjLogic.GetIndexFileSha(carrier.CarrierFolderPath);
      byte response = COMModule.VerifySHA(VerifyType.IndexSHA, fileSha, carrier.IndexSignature);

      if (response == 0)
      {
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_POPRAWNY2, Color.Green);
      }
      else
      {
        listaDobNiezweryfikowanych.Add("index.xml");
        UpdateStatusRichTextBox(CheckResponse(response),  Color.Red);
      }
    }

    /// <summary>
    /// Must run only after VerifyCarrier, since carrierSha is complete only once every dat file of
    /// the carrier has been hashed.
    /// </summary>
    private void VerifySignature(Carrier carrier)
    {
      UpdateStatusRichTextBox(string.Format(Texts.TEXT_WERYFIKACJA_PODPISU_KARTY, DateTime.Now.ToString()), Color.Black);

      byte response = COMModule.VerifySHA(VerifyType.CarrierSHA, carrierSha, carrier.CarrierSignature);
      if (response == 0)
      {
        UpdateStatusRichTextBox(Texts.TEXT_PODPIS_POPRAWNY2, Color.Green);
      }
      else
      {
        // The card signature is listed by the name of its file.
        listaDobNiezweryfikowanych.Add("signatures.xml");
        UpdateStatusRichTextBox(CheckResponse(response), Color.Red);
      }
    }

    /// <summary>
    /// Runs on the worker thread. Per carrier the order is: log the mode, optional index check,
    /// reset of the signature hash, day checks, signature check, with cancel checks between the
    /// stages.
    /// </summary>
    private void VerifyCarriers()
    {
      foreach (Carrier carrier in carriers)
      {
        UpdateCarrierNameLabel(carrier.CarrierLabel);

        if (modelRadioButton.Checked)
        {
          // dodane, dla sprawdzania sha z plików dat dobowych
          perModel = true;
          UpdateStatusRichTextBox(string.Format(Texts.TEXT_WERYFIKACJA_PER_MODEL_KARTY, DateTime.Now.ToString(), carrier.CarrierLabel), Color.Blue);
        }
        else
        {
          perModel = false;
          UpdateStatusRichTextBox(string.Format(Texts.TEXT_WERYFIKACJA_PER_EGZEMPLARZ, DateTime.Now.ToString(), carrier.CarrierLabel), Color.Blue);
        }

        // Once cleared, the flag stays false for later carriers and runs of this dialog; only the
        // constructor and the VerifyIndexFile setter set it true.
        if (COMModule.DeviceModel.Contains("Mera") && !COMModule.DeviceModel.Contains("+"))
          verifyIndexFile = false;

        if (verifyIndexFile)
          VerifyIndex(carrier);

        countCarrierSha = false;
        // The carrier signature is checked only when it was requested and the carrier actually
        // holds one; otherwise the dat files are hashed without accumulation.
        if (verifyCarrierSignature && !string.IsNullOrEmpty(carrier.CarrierSignature))
        {
          countCarrierSha = true;
          carrierSha = string.Empty;
          // Must happen before VerifyCarrier so the accumulated hash covers just this carrier's
          // files.
          SHA.SHA.sec_sha1_init(ref carrierContext);
        }

        if (verifyWorker.CancellationPending)
        {
          verifyingBroken = true;
          return;
        }

        VerifyCarrier(carrier);  // VERIFY ALL FileItems for the Carrier

        if (verifyWorker.CancellationPending)
        {
          verifyingBroken = true;
          return;
        }

        if (countCarrierSha)
          VerifySignature(carrier);

        if (verifyWorker.CancellationPending)
        {
          verifyingBroken = true;
          return;
        }
      }
    }

    #endregion


    #region User Interface

    private delegate void RichTextBoxUpdateEventHandler(string message, Color color);

    /// <summary>
    /// Re-invokes itself on the control's thread when called from the worker; Invoke blocks the
    /// worker until the text is appended.
    /// </summary>
    private void UpdateStatusRichTextBox(string message, Color color)
    {
      if (this.statusRichTextBox.InvokeRequired)
      {
        this.statusRichTextBox.Invoke(new RichTextBoxUpdateEventHandler(this.UpdateStatusRichTextBox), new object[] { message, color });
        return;
      }

      this.statusRichTextBox.SelectionColor = color;
      this.statusRichTextBox.AppendText(message);
      this.statusRichTextBox.ScrollToCaret();
    }

    private delegate void LabelUpdateEventHandler(string message);

    /// <summary>
    /// Checks statusRichTextBox.InvokeRequired because the labels live on the same UI thread.
    /// </summary>
    private void UpdateCarrierNameLabel(string message)
    {
      if (this.statusRichTextBox.InvokeRequired)
      {
        this.statusRichTextBox.Invoke(new LabelUpdateEventHandler(this.UpdateCarrierNameLabel), new object[] { message });
        return;
      }

      this.carrierNameLabel.Text = message;
    }

    private void UpdateDayNumberLabel(string message)
    {
      if (this.statusRichTextBox.InvokeRequired)
      {
        this.statusRichTextBox.Invoke(new LabelUpdateEventHandler(this.UpdateDayNumberLabel), new object[] { message });
        return;
      }

      this.dayNumberLabel.Text = message;
    }

    private void VerifyDialogForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Keeps the dialog open, including via Esc or the OK button, while the worker runs.
      if (verifyWorker.IsBusy)
        e.Cancel = true;
    }

    #endregion

    #region Events

    private void verifyWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      VerifyCarriers();

      // Reporting the cancel through e.Cancel lets RunWorkerCompleted see a cancelled result
      // instead of normal completion.
      if (verifyWorker.CancellationPending)
      {
        verifyingBroken = true;
        e.Cancel = true;
      }
    }

    private void verifyWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      verifyProgressBar.Value += 1;
    }

    private void verifyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      verifyButton.Text = Texts.TEXT_WERYFIKUJ3;
      cancelButton.Enabled = true;
      verifyLevelGroupBox.Enabled = true;

      // Failures are listed even after a cancel. Otherwise an error that stopped the run is
      // shown, and the success message appears only for a run that finished with no failures.
      if (listaDobNiezweryfikowanych.Count > 0)
      {
        // Joins the failed names one per line after the fixed error text.
        string ls = "";
        foreach (string l in listaDobNiezweryfikowanych)
        {
          ls += l + "\n";
        }
        MessageBox.Show(Texts.TEXT_BLAD_WERYFIKACJI_DLA_DOB+ ls);
      }
      else if (e.Error != null)
      {
        MessageBox.Show(e.Error.Message);
      }
      else if (!verifyingBroken)
      {
        MessageBox.Show(Texts.TEXT_WERYFIKACJA_PRAWIDLOWA);
      }
    }

    /// <summary>
    /// The same button starts a run or, while the worker is busy, asks it to stop. The log and
    /// failure list are cleared first; if the port is closed a connect dialog is shown modally and
    /// the state is checked again.
    /// </summary>
    private void verifyButton_Click(object sender, EventArgs e)
    {
      verifyingBroken = false;
      listaDobNiezweryfikowanych.Clear();
      statusRichTextBox.Clear();
      if (!COMModule.IsOpen)
        using (ConnectDialogForm connectDialogForm = new ConnectDialogForm())
          connectDialogForm.ShowDialog(this);
      if (COMModule.IsOpen && !COMModule.IsBusy)
      {
        if (!verifyWorker.IsBusy)
        {
          dayNumberLabel.Text = string.Empty;
          carrierNameLabel.Text = string.Empty;
          if (carriers != null && carriers.Count > 0)
          {
            // The bar is reset to 0..total before the worker starts so each ReportProgress step
            // lands inside the range.
            totalFileItems = carriers.TotalFileItems();
            verifyProgressBar.Minimum = 0;
            verifyProgressBar.Maximum = totalFileItems;
            verifyProgressBar.Value = 0;

            verifyWorker.RunWorkerAsync();
            // Button text switches to the stop wording, and OK and the mode options are disabled
            // until RunWorkerCompleted restores them.
            verifyButton.Text = Texts.TEXT_ZATRZYMAJ;
            cancelButton.Enabled = false;
            verifyLevelGroupBox.Enabled = false;
          }
        }
        else
        {
          verifyWorker.CancelAsync();
        }
      }
      else
      {
        UpdateStatusRichTextBox(Texts.TEXT_BRAK_POLACZENIA_Z_KASA, Color.Red);
      }
    }

    private void indexDatVerifyCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      verfyXmlFiles = this.indexDatVerifyCheckBox.Checked;
    }

    /// <summary>
    /// Load runs when the form is first shown, so this overrides any value set through
    /// VerifyXmlFiles beforehand with the checkbox state (checked by default).
    /// </summary>
    private void VerifyDialogForm_Load(object sender, EventArgs e)
    {
      verfyXmlFiles = this.indexDatVerifyCheckBox.Checked;
    }

    #endregion


    #region Windows Form Designer generated code

    /// <summary>
    /// Standard designer disposal of the component container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: model verification is preselected, the xml checkbox starts checked but
    /// hidden, and the worker is wired for progress reports and cancellation.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(VerifyDialogForm));
      this.cancelButton = new Button();
      this.verifyButton = new Button();
      this.verifyWorker = new BackgroundWorker();
      this.verifyProgressBar = new ProgressBar();
      this.verifyLevelGroupBox = new GroupBox();
      this.indexDatVerifyCheckBox = new CheckBox();
      this.specimenRadioButton = new RadioButton();
      this.modelRadioButton = new RadioButton();
      this.bottomPanel = new Panel();
      this.statusGroupBox = new GroupBox();
      this.dayNumberLabel = new Label();
      this.carrierNameLabel = new Label();
      this.carrierLabel = new Label();
      this.dayLabel = new Label();
      this.statusRichTextBox = new RichTextBox();
      this.verifyLevelGroupBox.SuspendLayout();
      this.bottomPanel.SuspendLayout();
      this.statusGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(560, 3);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(75, 23);
      this.cancelButton.TabIndex = 1;
      this.cancelButton.Text = "&OK";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // verifyButton
      // 
      this.verifyButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.verifyButton.Location = new Point(479, 3);
      this.verifyButton.Name = "verifyButton";
      this.verifyButton.Size = new Size(75, 23);
      this.verifyButton.TabIndex = 0;
      this.verifyButton.Text = "&Weryfikuj";
      this.verifyButton.UseVisualStyleBackColor = true;
      this.verifyButton.Click += new EventHandler(this.verifyButton_Click);
      // 
      // verifyWorker
      // 
      this.verifyWorker.WorkerReportsProgress = true;
      this.verifyWorker.WorkerSupportsCancellation = true;
      this.verifyWorker.DoWork += new DoWorkEventHandler(this.verifyWorker_DoWork);
      this.verifyWorker.ProgressChanged += new ProgressChangedEventHandler(this.verifyWorker_ProgressChanged);
      this.verifyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.verifyWorker_RunWorkerCompleted);
      // 
      // verifyProgressBar
      // 
      this.verifyProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.verifyProgressBar.Location = new Point(6, 266);
      this.verifyProgressBar.Name = "verifyProgressBar";
      this.verifyProgressBar.Size = new Size(626, 23);
      this.verifyProgressBar.TabIndex = 2;
      // 
      // verifyLevelGroupBox
      // 
      this.verifyLevelGroupBox.Controls.Add(this.indexDatVerifyCheckBox);
      this.verifyLevelGroupBox.Controls.Add(this.specimenRadioButton);
      this.verifyLevelGroupBox.Controls.Add(this.modelRadioButton);
      this.verifyLevelGroupBox.Dock = DockStyle.Top;
      this.verifyLevelGroupBox.Location = new Point(3, 3);
      this.verifyLevelGroupBox.Name = "verifyLevelGroupBox";
      this.verifyLevelGroupBox.Size = new Size(638, 87);
      this.verifyLevelGroupBox.TabIndex = 1;
      this.verifyLevelGroupBox.TabStop = false;
      this.verifyLevelGroupBox.Text = "Stan weryfikacji";
      // 
      // indexDatVerifyCheckBox
      // 
      this.indexDatVerifyCheckBox.AutoSize = true;
      this.indexDatVerifyCheckBox.Checked = true;
      this.indexDatVerifyCheckBox.CheckState = CheckState.Checked;
      this.indexDatVerifyCheckBox.Location = new Point(12, 65);
      this.indexDatVerifyCheckBox.Name = "indexDatVerifyCheckBox";
      this.indexDatVerifyCheckBox.Size = new Size(195, 17);
      this.indexDatVerifyCheckBox.TabIndex = 2;
      this.indexDatVerifyCheckBox.Text = "weryfikacja pliku xml dla doby";
      this.indexDatVerifyCheckBox.UseVisualStyleBackColor = true;
      this.indexDatVerifyCheckBox.Visible = false;
      this.indexDatVerifyCheckBox.CheckedChanged += new EventHandler(this.indexDatVerifyCheckBox_CheckedChanged);
      // 
      // specimenRadioButton
      // 
      this.specimenRadioButton.AutoSize = true;
      this.specimenRadioButton.Location = new Point(12, 42);
      this.specimenRadioButton.Name = "specimenRadioButton";
      this.specimenRadioButton.Size = new Size(299, 17);
      this.specimenRadioButton.TabIndex = 1;
      this.specimenRadioButton.Text = "weryfikacja z urządzeniem na którym wygenerowano kartę";
      this.specimenRadioButton.UseVisualStyleBackColor = true;
      // 
      // modelRadioButton
      // 
      this.modelRadioButton.AutoSize = true;
      this.modelRadioButton.Checked = true;
      this.modelRadioButton.Location = new Point(12, 19);
      this.modelRadioButton.Name = "modelRadioButton";
      this.modelRadioButton.Size = new Size(274, 17);
      this.modelRadioButton.TabIndex = 0;
      this.modelRadioButton.TabStop = true;
      this.modelRadioButton.Text = "weryfikacja z dowolnym urządzeniem danego modelu";
      this.modelRadioButton.UseVisualStyleBackColor = true;
      // 
      // bottomPanel
      // 
      this.bottomPanel.Controls.Add(this.cancelButton);
      this.bottomPanel.Controls.Add(this.verifyButton);
      this.bottomPanel.Dock = DockStyle.Bottom;
      this.bottomPanel.Location = new Point(3, 385);
      this.bottomPanel.Name = "bottomPanel";
      this.bottomPanel.Size = new Size(638, 29);
      this.bottomPanel.TabIndex = 0;
      // 
      // statusGroupBox
      // 
      this.statusGroupBox.Controls.Add(this.dayNumberLabel);
      this.statusGroupBox.Controls.Add(this.carrierNameLabel);
      this.statusGroupBox.Controls.Add(this.carrierLabel);
      this.statusGroupBox.Controls.Add(this.dayLabel);
      this.statusGroupBox.Controls.Add(this.statusRichTextBox);
      this.statusGroupBox.Controls.Add(this.verifyProgressBar);
      this.statusGroupBox.Dock = DockStyle.Fill;
      this.statusGroupBox.Location = new Point(3, 90);
      this.statusGroupBox.Name = "statusGroupBox";
      this.statusGroupBox.Size = new Size(638, 295);
      this.statusGroupBox.TabIndex = 2;
      this.statusGroupBox.TabStop = false;
      this.statusGroupBox.Text = "Stan weryfikacji";
      // 
      // dayNumberLabel
      // 
      this.dayNumberLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.dayNumberLabel.AutoSize = true;
      this.dayNumberLabel.Location = new Point(47, 250);
      this.dayNumberLabel.Name = "dayNumberLabel";
      this.dayNumberLabel.Size = new Size(0, 13);
      this.dayNumberLabel.TabIndex = 5;
      // 
      // carrierNameLabel
      // 
      this.carrierNameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.carrierNameLabel.AutoSize = true;
      this.carrierNameLabel.Location = new Point(47, 227);
      this.carrierNameLabel.Name = "carrierNameLabel";
      this.carrierNameLabel.Size = new Size(0, 13);
      this.carrierNameLabel.TabIndex = 5;
      // 
      // carrierLabel
      // 
      this.carrierLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.carrierLabel.AutoSize = true;
      this.carrierLabel.Location = new Point(6, 227);
      this.carrierLabel.Name = "carrierLabel";
      this.carrierLabel.Size = new Size(38, 13);
      this.carrierLabel.TabIndex = 4;
      this.carrierLabel.Text = "Karta: ";
      // 
      // dayLabel
      // 
      this.dayLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.dayLabel.AutoSize = true;
      this.dayLabel.Location = new Point(6, 250);
      this.dayLabel.Name = "dayLabel";
      this.dayLabel.Size = new Size(33, 13);
      this.dayLabel.TabIndex = 4;
      this.dayLabel.Text = "Doba";
      // 
      // statusRichTextBox
      // 
      this.statusRichTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.statusRichTextBox.BackColor = Color.White;
      this.statusRichTextBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
      this.statusRichTextBox.Location = new Point(3, 16);
      this.statusRichTextBox.Name = "statusRichTextBox";
      this.statusRichTextBox.ReadOnly = true;
      this.statusRichTextBox.Size = new Size(632, 208);
      this.statusRichTextBox.TabIndex = 0;
      this.statusRichTextBox.Text = "";
      // 
      // VerifyDialogForm
      // 
      this.AcceptButton = this.verifyButton;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new Size(644, 417);
      this.Controls.Add(this.statusGroupBox);
      this.Controls.Add(this.bottomPanel);
      this.Controls.Add(this.verifyLevelGroupBox);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "VerifyDialogForm";
      this.Padding = new Padding(3);
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Weryfikacja karty";
      this.FormClosing += new FormClosingEventHandler(this.VerifyDialogForm_FormClosing);
      this.Load += new EventHandler(this.VerifyDialogForm_Load);
      this.verifyLevelGroupBox.ResumeLayout(false);
      this.verifyLevelGroupBox.PerformLayout();
      this.bottomPanel.ResumeLayout(false);
      this.statusGroupBox.ResumeLayout(false);
      this.statusGroupBox.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

  }
}
