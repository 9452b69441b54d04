/*
 * Shows each missing carrier that the given SearchHelper reports in a five-column list, and lets
 * the user type or browse to a folder and load a card from it. A successful load adds the card to
 * the helper's SearchCarriers, sets SettingsChanged and calls Search. The list is then rebuilt
 * from the helper's MissingCarriers, so it shows only what the new results still lack. The
 * caller's helper is changed in place, and the OK button is both the accept and the cancel button.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EjViewer.Data;
using EjViewer.Logic;
using EjViewer.Text;

#endregion


namespace EjViewer.Forms
{
  /// <summary>
  /// Lists the cards that the history names for the searched days but that are not loaded, and
  /// lets the user load them; the search is then run again on the same helper.
  /// </summary>
  public class MissingCarriersDialogForm : Form
  {

    #region Fields

    /// <summary>
    /// The caller's helper: LoadCarrier adds to its carriers and runs its search, and
    /// FillMissingCarriers reads its MissingCarriers.
    /// </summary>
    private SearchHelper searchHelper;

    private IContainer components = null;
    private ListView missingCarriersListView;
    private ColumnHeader labelColumnHeader;
    private ColumnHeader fromDayNumberColumnHeader;
    private ColumnHeader toDayNumberColumnHeader;
    private ColumnHeader fromDateColumnHeader;
    private ColumnHeader toDateColumnHeader;
    private Panel bottomPanel;
    private Label pathLabel;
    private TextBox pathTextBox;
    private Button browseButton;
    private Button loadButton;
    private Button okButton;

    #endregion


    #region Constructor

    public MissingCarriersDialogForm(SearchHelper searchHelper)
    {
      // Must run before FillMissingCarriers, which uses the list view created here.
      InitializeComponent();

      this.searchHelper = searchHelper;
      FillMissingCarriers();
    }

    #endregion


    #region Private Methods

    private void FillMissingCarriers()
    {
      // Cleared first, so a refill after a load replaces the rows instead of appending to them.
      missingCarriersListView.Items.Clear();
      foreach (MissingCarrier missingCarrier in searchHelper.MissingCarriers)
      {
        // Cells follow the header order set in InitializeComponent: label, from day, to day, then
        // both close dates as short dates in the current culture.
        missingCarriersListView.Items.Add(new ListViewItem(new string[] {
          missingCarrier.CarrierLabel,
          missingCarrier.FromDayNumber.ToString(),
          missingCarrier.ToDayNumber.ToString(),
          missingCarrier.FromCloseDate.ToShortDateString(),
          missingCarrier.ToCloseDate.ToShortDateString() }));
      }
    }

    /// <summary>
    /// Loads the card from the folder and searches again; returns null when the card was found,
    /// otherwise the text to show.
    /// </summary>
    internal string LoadCarrier(string carrierFolderPath)
    {
      // A null result means the folder holds no card; the helper is then left untouched and no
      // search is run.
      Carrier carrier = EjLogic.GetCarrier(carrierFolderPath);
      if (carrier == null)
        return Texts.TEXT_NIE_ZNALEZIONO_KARTY;

      searchHelper.SearchCarriers.Add(carrier);
      searchHelper.SettingsChanged = true;
      searchHelper.Search();
      // Runs after Search so the rows come from the new results.
      FillMissingCarriers();
      return null;
    }

    #endregion


    #region Events

    private void browseButton_Click(object sender, EventArgs e)
    {
      using (FolderBrowserDialog dlg = new FolderBrowserDialog())
      {
        dlg.Description = Texts.TEXT_WSKAZ_KARTE2;
        // The browser opens at whatever path is typed, and only OK replaces the text, so
        // cancelling keeps it.
        dlg.SelectedPath = pathTextBox.Text;
        if (dlg.ShowDialog(this) == DialogResult.OK)
          pathTextBox.Text = dlg.SelectedPath;
      }
    }

    private void loadButton_Click(object sender, EventArgs e)
    {
      // Uses the typed text, whether or not Browse was used; a null result means the list has
      // already been refilled.
      string message = LoadCarrier(pathTextBox.Text);
      if (message != null)
        MessageBox.Show(message, Texts.TEXT_KARTY_ZAWIERAJACE_SZUKANE_DOBY, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    #endregion


    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Because okButton is both AcceptButton and CancelButton, Enter and Esc both close the dialog
    /// with DialogResult.OK.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MissingCarriersDialogForm));
      this.missingCarriersListView = new ListView();
      this.labelColumnHeader = new ColumnHeader();
      this.fromDayNumberColumnHeader = new ColumnHeader();
      this.toDayNumberColumnHeader = new ColumnHeader();
      this.fromDateColumnHeader = new ColumnHeader();
      this.toDateColumnHeader = new ColumnHeader();
      this.bottomPanel = new Panel();
      this.pathLabel = new Label();
      this.pathTextBox = new TextBox();
      this.browseButton = new Button();
      this.loadButton = new Button();
      this.okButton = new Button();
      this.bottomPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // missingCarriersListView
      // 
      this.missingCarriersListView.Columns.AddRange(new ColumnHeader[] {
        this.labelColumnHeader,
        this.fromDayNumberColumnHeader,
        this.toDayNumberColumnHeader,
        this.fromDateColumnHeader,
        this.toDateColumnHeader});
      this.missingCarriersListView.Dock = DockStyle.Fill;
      this.missingCarriersListView.FullRowSelect = true;
      this.missingCarriersListView.Name = "missingCarriersListView";
      this.missingCarriersListView.TabIndex = 0;
      this.missingCarriersListView.View = View.Details;
      this.labelColumnHeader.Text = Texts.TEXT_ETYKIETA_KARTY;
      this.labelColumnHeader.Width = 130;
      this.fromDayNumberColumnHeader.Text = Texts.TEXT_NUMER_DOBY_OD;
      this.fromDayNumberColumnHeader.Width = 90;
      this.toDayNumberColumnHeader.Text = Texts.TEXT_NUMER_DOBY_DO;
      this.toDayNumberColumnHeader.Width = 90;
      this.fromDateColumnHeader.Text = Texts.TEXT_DATA_POCZATKOWA;
      this.fromDateColumnHeader.Width = 100;
      this.toDateColumnHeader.Text = Texts.TEXT_DATA_KONCOWA;
      this.toDateColumnHeader.Width = 100;
      // 
      // bottomPanel
      // 
      this.bottomPanel.Controls.Add(this.pathLabel);
      this.bottomPanel.Controls.Add(this.pathTextBox);
      this.bottomPanel.Controls.Add(this.browseButton);
      this.bottomPanel.Controls.Add(this.loadButton);
      this.bottomPanel.Controls.Add(this.okButton);
      this.bottomPanel.Dock = DockStyle.Bottom;
      this.bottomPanel.Name = "bottomPanel";
      this.bottomPanel.Size = new Size(530, 62);
      this.bottomPanel.TabIndex = 1;
      // 
      // pathLabel
      // 
      this.pathLabel.AutoSize = true;
      this.pathLabel.Location = new Point(3, 9);
      this.pathLabel.Name = "pathLabel";
      this.pathLabel.Text = Texts.TEXT_SCIEZKA;
      // 
      // pathTextBox
      // 
      this.pathTextBox.Location = new Point(60, 6);
      this.pathTextBox.Name = "pathTextBox";
      this.pathTextBox.Size = new Size(370, 20);
      this.pathTextBox.TabIndex = 0;
      // 
      // browseButton
      // 
      this.browseButton.Location = new Point(436, 4);
      this.browseButton.Name = "browseButton";
      this.browseButton.Size = new Size(91, 23);
      this.browseButton.TabIndex = 1;
      this.browseButton.Text = Texts.TEXT_PRZEGLADAJ;
      this.browseButton.UseVisualStyleBackColor = true;
      this.browseButton.Click += new EventHandler(this.browseButton_Click);
      // 
      // loadButton
      // 
      this.loadButton.Location = new Point(355, 34);
      this.loadButton.Name = "loadButton";
      this.loadButton.Size = new Size(91, 23);
      this.loadButton.TabIndex = 2;
      this.loadButton.Text = Texts.TEXT_WCZYTAJ_DANE;
      this.loadButton.UseVisualStyleBackColor = true;
      this.loadButton.Click += new EventHandler(this.loadButton_Click);
      // 
      // okButton
      // 
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Location = new Point(452, 34);
      this.okButton.Name = "okButton";
      this.okButton.Size = new Size(75, 23);
      this.okButton.TabIndex = 3;
      this.okButton.Text = Texts.TEXT_OK;
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // MissingCarriersDialogForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.okButton;
      this.ClientSize = new Size(530, 220);
      this.Controls.Add(this.missingCarriersListView);
      this.Controls.Add(this.bottomPanel);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MissingCarriersDialogForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = Texts.TEXT_KARTY_ZAWIERAJACE_SZUKANE_DOBY;
      this.bottomPanel.ResumeLayout(false);
      this.bottomPanel.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

  }
}
