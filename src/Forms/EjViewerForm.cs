/*
 * Keeps the loaded cards and the last search results, shows them as a tree, and drives the
 * preview, printing and register actions from the current selection. Selecting a tree node sets
 * currentCarrier and, for a day, currentFileItem; ShowFileItem then lists that day's printouts.
 * Selecting a printout reads its bytes, splits them with SplitPrint into currentPrintLines, and
 * shows their text. CreatePrintDocument turns those lines into an EjPrintDocument that
 * PrintDocument prints. Register actions first go through Connect, which shows the connect dialog
 * when COMModule is closed. The static flags bardzoSzerokiWydruk, EjPrintDocument.printingReport
 * and InterimReport.interimreport are set here before printing.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EjViewer.COM;
using EjViewer.Data;
using EjViewer.DataAccess;
using EjViewer.Logic;
using EjViewer.Printing;
using EjViewer.Reports;
using EjViewer.Text;

#endregion


namespace EjViewer.Forms
{
  /// <summary>
  /// The main window: the loaded cards with their days, the printouts of the selected day and a
  /// preview of the selected card, day or printout. All cards loaded at once come from one
  /// register.
  /// </summary>
  public class EjViewerForm : Form
  {

    #region Fields

    /// <summary>
    /// Encoding of the journal's dat files.
    /// </summary>
    public static Encoding isoEncoding = DatFile.IsoEncoding;

    /// <summary>
    /// Set for a printout with a line wider than one 45-character print column: it is then
    /// printed in one column a page.
    /// </summary>
    public static bool bardzoSzerokiWydruk = false;

    /// <summary>
    /// CreatePrintDocument compares each line's text length with this: a 46-character line sets
    /// bardzoSzerokiWydruk, while a 45-character one does not.
    /// </summary>
    private const int PRINT_COLUMN_WIDTH = 45;

    /// <summary>
    /// Fonts of the printout generators, as EjPrintDocument picks them; kept for the whole run.
    /// </summary>
    private static Font normalFont = new Font("Courier New", 8, FontStyle.Regular);
    private static Font boldFont = new Font("Courier New", 12, FontStyle.Bold);
    private static Font bold24Font = new Font("Courier New", 14, FontStyle.Bold);

    /// <summary>
    /// Every card opened in this window. The same instance is handed to the search helper, the
    /// verify dialog and the interim report dialog, so cards they add show up on the next
    /// RefreshCarriers.
    /// </summary>
    private CarrierList carriers = new CarrierList();
    /// <summary>
    /// Filled through searchHelper, which holds this same instance; it is shown under its own root
    /// node when not empty.
    /// </summary>
    private CarrierList foundCarriers = new CarrierList();
    private SearchHelper searchHelper = new SearchHelper();
    /// <summary>
    /// This dictionary is passed to each new SearchDialogForm, so whatever the dialog stores in it
    /// lasts for the window's lifetime.
    /// </summary>
    private Dictionary<string, object> searchDialogSettings = new Dictionary<string, object>();
    /// <summary>
    /// Set only when the search dialog returns OK. It is the text of the root node that holds the
    /// search results.
    /// </summary>
    private string foundCarriersTitle = string.Empty;

    private Carrier currentCarrier;
    private FileItem currentFileItem;
    /// <summary>
    /// Set only when a printout is selected in the list and cleared on every tree selection;
    /// CreatePrintDocument reads it.
    /// </summary>
    private List<X10Line> currentPrintLines;

    private IContainer components = null;
    private MenuStrip mainMenuStrip;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem openCarrierToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem cashRegisterToolStripMenuItem;
    private ToolStripMenuItem connectToolStripMenuItem;
    private ToolStripMenuItem verifyCarrierToolStripMenuItem;
    private ToolStripMenuItem printFromSDCardToolStripMenuItem;
    private ToolStripMenuItem reportsToolStripMenuItem;
    private ToolStripMenuItem interimReportToolStripMenuItem;
    private ToolStripMenuItem historyReportToolStripMenuItem;
    private ToolStripMenuItem searchToolStripMenuItem;
    private SplitContainer mainSplitContainer;
    private TreeView carriersTreeView;
    private SplitContainer printSplitContainer;
    private GroupBox printsGroupBox;
    private ListView printsListView;
    private ColumnHeader printTypeColumnHeader;
    private ColumnHeader printDateColumnHeader;
    private ColumnHeader printCanceledColumnHeader;
    private GroupBox previewGroupBox;
    private RichTextBox previewRichTextBox;
    private Panel previewButtonsPanel;
    private Button printButton;
    private Button verifyButton;

    #endregion


    #region Constructor

    public EjViewerForm()
    {
      InitializeComponent();

      // The helper shares these list instances, so cards added later are seen without assigning
      // again.
      searchHelper.SearchCarriers = carriers;
      searchHelper.FoundCarriers = foundCarriers;

      // Read once at start-up; a change to the setting takes effect on the next run.
      verifyButton.Visible = EjConfiguration.ReadAppSetting(EjConfiguration.PRINT_VERIFY_ENABLED_KEY).ToLower().Equals("true");
    }

    #endregion


    #region Public Methods

    /// <summary>
    /// Font of a printout generator: 33 the large SUMA font, 35, 40 and 41 the bold one.
    /// </summary>
    public static Font getFont(byte generator)
    {
      // For example, generator 40 gives the 12-point bold font, and any unlisted value such as 0
      // gives the 8-point regular one.
      switch (generator)
      {
        case 33:
          return bold24Font;
        case 35:
        case 40:
        case 41:
          return boldFont;
        default:
          return normalFont;
      }
    }

    /// <summary>
    /// The day shown in the window, or null.
    /// </summary>
    public FileItem GetCurrentFileItem()
    {
      return currentFileItem;
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Loads the card from the folder; returns null when it joined the list, otherwise the text
    /// to show.
    /// </summary>
    internal string OpenCarrier(string carrierFolderPath)
    {
      Carrier carrier = EjLogic.GetCarrier(carrierFolderPath);
      if (carrier == null)
        return Texts.TEXT_NIE_ZNALEZIONO_KARTY;

      // A card is recognised by its label, so opening the same folder twice is refused.
      if (carriers.ContainsCarrierWithLabel(carrier.CarrierLabel))
        return Texts.TEXT_DANE_Z_WSKAZ_KARTY;

      // The first card fixes the register. With cards of serial A loaded, a card of serial B is
      // refused, and the message shows B and then the serial of carriers[0].
      if (carriers.Count > 0 && !carriers.ContainsCarrierWithSerial(carrier.DeviceSerial))
        return Texts.TEXT_NIE_MOZNA_PRACOWAC_ROWNO + "\n" + Texts.TEXT_DANE_Z_KARTY_WYGENER + carrier.DeviceSerial
          + "\n" + Texts.TEXT_AKTUALNE_DANE_WYGENER + carriers[0].DeviceSerial;

      carriers.Add(carrier);
      // The card list grew, so the helper's settings are flagged as changed before the tree is
      // rebuilt.
      searchHelper.SettingsChanged = true;
      RefreshCarriers();
      return null;
    }

    /// <summary>
    /// Rebuilds the tree from the loaded cards and the last search results.
    /// </summary>
    private void RefreshCarriers()
    {
      // The list is sorted first, so the tree follows its order; nodes are rebuilt from scratch
      // each time, which also clears the selection.
      carriers.Sort();
      carriersTreeView.BeginUpdate();
      carriersTreeView.Nodes.Clear();
      AddCarrierNodes(carriersTreeView.Nodes, carriers);
      // The results node is added only when a search found something, so an empty search leaves
      // just the card nodes.
      if (foundCarriers.Count > 0)
        AddCarrierNodes(carriersTreeView.Nodes.Add(foundCarriersTitle).Nodes, foundCarriers);
      carriersTreeView.EndUpdate();
    }

    private static void AddCarrierNodes(TreeNodeCollection nodes, CarrierList carrierList)
    {
      foreach (Carrier carrier in carrierList)
      {
        TreeNode carrierNode = nodes.Add(Texts.TEXT_KARTA + carrier.CarrierLabel);
        // AfterSelect tells cards from days by the type stored in Tag.
        carrierNode.Tag = carrier;
        foreach (FileItem fileItem in carrier.FileItems)
        {
          // A day node's parent is always its card node, which ShowFileItem relies on through
          // e.Node.Parent.
          carrierNode.Nodes.Add(string.Format(Texts.TEXT_DOBA_NR_DATA, fileItem.DayNumber, fileItem.BeginDate, fileItem.EndDate, fileItem.Currency)).Tag = fileItem;
        }
      }
    }

    private void ShowFileItem(Carrier carrier, FileItem fileItem)
    {
      currentCarrier = carrier;
      currentFileItem = fileItem;

      // Search results already hold the printouts that were found.
      if (fileItem.PrintItems == null)
        fileItem.PrintItems = EjLogic.GetPrintItems(carrier.CarrierFolderPath, fileItem);

      printsListView.BeginUpdate();
      printsListView.Items.Clear();
      foreach (PrintItem printItem in fileItem.PrintItems)
      {
        ListViewItem item = new ListViewItem(new string[] {
          printItem.PrintoutDescription,
          printItem.PrintDate.ToString("dd.MM.yyyy HH:mm:ss"),
          printItem.Canceled });
        item.Tag = printItem;
        printsListView.Items.Add(item);
      }
      printsListView.EndUpdate();

      // Until a printout is selected, the preview shows the day's whole dat file.
      previewRichTextBox.Text = EjLogic.GetDatFile(carrier.CarrierFolderPath, fileItem.DatFileName);
    }

    private PrintItem GetCurrentPrintItem()
    {
      // MultiSelect is off, so the first selected item is the only one.
      if (currentFileItem == null || printsListView.SelectedItems.Count == 0)
        return null;
      return (PrintItem)printsListView.SelectedItems[0].Tag;
    }

    /// <summary>
    /// Splits a printout into lines of font chunks. A line starts in generator 0 and ESC '!' g
    /// starts a chunk in generator g; ESC '"' a b (line spacing) is dropped, ESC '%' n c is c
    /// repeated n - 32 times (byte 254 as '-'), any other ESC x is dropped.
    /// </summary>
    private static List<X10Line> SplitPrint(byte[] print)
    {
      List<X10Line> lines = new List<X10Line>();
      X10Line line = new X10Line();
      List<byte> chunk = new List<byte>();
      byte generator = 0;

      // A null print yields an empty list.
      for (int i = 0; print != null && i < print.Length; i++)
      {
        byte b = print[i];
        // An ESC as the very last byte fails this test and is kept below as an ordinary character.
        if (b == 27 && i + 1 < print.Length)
        {
          byte command = print[++i];
          if (command == 33 && i + 1 < print.Length)
          {
            // Text gathered so far keeps the old generator; only what follows uses the new one.
            AddChunk(line, chunk, generator);
            generator = print[++i];
          }
          else if (command == 34)
          {
            // The two argument bytes are skipped; if the print ends early, the loop condition
            // stops the scan.
            i += 2;
          }
          else if (command == 37 && i + 2 < print.Length)
          {
            byte repeated = print[i + 2] == 254 ? (byte)'-' : print[i + 2];
            // A count byte of 42 gives 42 - 32 = 10 copies; a count byte of 32 or less adds none.
            for (int n = print[i + 1] - 32; n > 0; n--)
              chunk.Add(repeated);
            i += 2;
          }
        }
        else if (b == '\n')
        {
          AddChunk(line, chunk, generator);
          lines.Add(line);
          line = new X10Line();
          // Each line starts again in generator 0, so a font switch never carries past a newline.
          generator = 0;
        }
        else if (b != '\r')
        {
          chunk.Add(b);
        }
      }

      AddChunk(line, chunk, generator);
      // A trailing newline leaves an empty final line that is not added, while an empty line in
      // the middle is kept.
      if (line.printLine.Count > 0)
        lines.Add(line);
      return lines;
    }

    private static void AddChunk(X10Line line, List<byte> chunk, byte generator)
    {
      // Empty chunks are skipped, so two font switches in a row add nothing. The list is cleared
      // so the caller can keep reusing it.
      if (chunk.Count > 0)
        line.addLine(isoEncoding.GetString(chunk.ToArray()), generator);
      chunk.Clear();
    }

    private static string GetLineText(X10Line line)
    {
      StringBuilder text = new StringBuilder();
      foreach (X10Line.lineChunk chunk in line.printLine)
        text.Append(chunk.txt);
      return text.ToString();
    }

    /// <summary>
    /// The selected printout as EjPrintDocument prints it: its lines as text beside copies of
    /// their font chunks.
    /// </summary>
    internal EjPrintDocument CreatePrintDocument()
    {
      EjPrintDocument document = new EjPrintDocument();
      document.ReportLines = new List<ReportLine>();
      document.X10Lines = new List<X10Line>();

      // The flag is reset for each document, so one wide printout does not affect the next.
      bardzoSzerokiWydruk = false;
      foreach (X10Line line in currentPrintLines)
      {
        string text = GetLineText(line);
        if (text.Length > PRINT_COLUMN_WIDTH)
          bardzoSzerokiWydruk = true;
        document.ReportLines.Add(new ReportLine(text));
        // PrintLine inserts chunks into the lines it is given.
        document.X10Lines.Add(new X10Line(line));
      }

      // A report sets this flag and never clears it; a printout's footer is not a report's.
      InterimReport.interimreport = false;
      return document;
    }

    /// <summary>
    /// Shows the printer choice and prints on OK; a report is printed as plain lines.
    /// </summary>
    private static void PrintDocument(EjPrintDocument document, bool report)
    {
      using (PrintDialog dlg = new PrintDialog())
      {
        dlg.Document = document;
        // The flag is set before the dialog and cleared after it, whether or not the user printed.
        EjPrintDocument.printingReport = report;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
          document.Print();
        }

        EjPrintDocument.printingReport = false;
      }
    }

    private bool Connect()
    {
      // The result is the state after the dialog, so closing it without connecting returns false.
      if (!COMModule.IsOpen)
        using (ConnectDialogForm dlg = new ConnectDialogForm())
          dlg.ShowDialog(this);
      return COMModule.IsOpen;
    }

    private static string ResponseText(byte response)
    {
      if (COMProtocol.Response.ContainsKey(response))
        return COMProtocol.Response[response];
      return Texts.TEXT_NIEROZPOZNANA_ODPOWIEDZ;
    }

    /// <summary>
    /// Verifies the selected printout with the register; returns the text to show.
    /// </summary>
    internal string VerifyPrint()
    {
      PrintItem printItem = GetCurrentPrintItem();
      // A null result means nothing is selected, and the verify button then shows no message.
      if (printItem == null)
        return null;
      if (!Connect())
        return Texts.TEXT_BRAK_POLACZENIA_Z_KASA;

      // The digest is computed from the printout's bytes on the card and sent with the stored
      // PrintSha for the register to compare.
      string sha = EjLogic.GetPrintSha(currentCarrier.CarrierFolderPath, currentFileItem.DatFileName, printItem.BeginPosition, printItem.EndPosition);
      byte response = COMModule.VerifySHA(VerifyType.PrintSHA, sha, printItem.PrintSha);
      // 0x00 and 0x87 are the only codes that change Verified; any other response leaves the
      // status as it was and is shown as text.
      if (response == 0x00)
      {
        printItem.Verified = VerifiedStatus.Valid;
        return Texts.TEXT_PODPIS_POPRAWNY;
      }
      if (response == 0x87)
      {
        printItem.Verified = VerifiedStatus.Invalid;
        return Texts.TEXT_PODPIS_NIEPOPRAWNY;
      }
      return ResponseText(response);
    }

    /// <summary>
    /// Prints the selected printout, or the whole selected day, on the register from its own SD
    /// card; returns null when done, otherwise the text to show.
    /// </summary>
    internal string PrintFromSDCard()
    {
      if (currentFileItem == null)
        return null;
      if (!Connect())
        return Texts.TEXT_BRAK_POLACZENIA_Z_KASA;

      PrintItem printItem = GetCurrentPrintItem();
      // Without a receipt or daily-report printout selected, the whole day is requested with
      // number 0. A receipt sends DayNRcptClose as both range ends, so exactly one receipt is
      // printed.
      PrintoutType printoutType = PrintoutType.AllPrintouts;
      int number = 0;
      if (printItem != null && printItem.PrintoutName == IndexDatFile.XMLDAT_RCPT)
      {
        printoutType = PrintoutType.Receipt;
        number = printItem.DayNRcptClose;
      }
      else if (printItem != null && printItem.PrintoutName == IndexDatFile.XMLDAT_DAY)
      {
        printoutType = PrintoutType.DailyReport;
      }

      byte response = COMModule.PrintFromSDCard(printoutType, currentFileItem.DayNumber, number, number);
      // Both 0x00 and 0x06 are treated as success, and 0x72 has its own message.
      if (response == 0x00 || response == 0x06)
        return null;
      if (response == 0x72)
        return Texts.TEXT_PODLACZONE_URZ_NIE_JEST;
      return ResponseText(response);
    }

    #endregion


    #region Events

    private void openCarrierToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (FolderBrowserDialog dlg = new FolderBrowserDialog())
      {
        dlg.Description = Texts.TEXT_WSKAZ_KARTE2;
        dlg.SelectedPath = EjConfiguration.ReadAppSetting(EjConfiguration.LAST_PATH);
        if (dlg.ShowDialog(this) != DialogResult.OK)
          return;

        // The folder is remembered even when OpenCarrier then refuses the card.
        EjConfiguration.SaveAppSetting(EjConfiguration.LAST_PATH, dlg.SelectedPath);
        string message = OpenCarrier(dlg.SelectedPath);
        if (message != null)
          MessageBox.Show(message, Texts.TEXT_UWAGA, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void connectToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (ConnectDialogForm dlg = new ConnectDialogForm())
        dlg.ShowDialog(this);
    }

    private void verifyCarrierToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (VerifyDialogForm dlg = new VerifyDialogForm())
      {
        dlg.Carriers = carriers;
        dlg.ShowDialog(this);
      }
    }

    private void printFromSDCardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string message = PrintFromSDCard();
      if (message != null)
        MessageBox.Show(message, Texts.TEXT_UWAGA, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    private void interimReportToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (InterimReportDialogForm dlg = new InterimReportDialogForm(carriers))
        dlg.ShowDialog(this);
      // The missing-carriers dialog may have loaded cards.
      searchHelper.SettingsChanged = true;
      RefreshCarriers();
    }

    private void historyReportToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // currentCarrier is set by selecting either a card or a day, and it stays set after the tree
      // is rebuilt.
      if (currentCarrier == null)
        return;

      HistoryReport historyReport = new HistoryReport(currentCarrier);
      historyReport.GenerateReport();
      EjPrintDocument document = new EjPrintDocument();
      document.ReportLines = historyReport.ReportLines;
      // true makes EjPrintDocument print the report's lines without fonts.
      PrintDocument(document, true);
    }

    private void searchToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (SearchDialogForm dlg = new SearchDialogForm(searchHelper))
      {
        dlg.SearchDialogSettings = searchDialogSettings;
        // The title is updated only on OK, while the tree is rebuilt either way.
        if (dlg.ShowDialog(this) == DialogResult.OK)
          foundCarriersTitle = searchHelper.SearchByPrints ? Texts.TEXT_WYDRUKI_WYNIK : Texts.TEXT_RAPORTY_DOBOWE_WYNIK;
      }
      // The missing-carriers dialog may have loaded cards.
      RefreshCarriers();
    }

    private void carriersTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // The state is cleared first, so a printout from the previous day cannot be printed or
      // verified against a new selection.
      currentFileItem = null;
      currentPrintLines = null;
      printsListView.Items.Clear();
      previewRichTextBox.Clear();

      if (e.Node.Tag is Carrier)
      {
        currentCarrier = (Carrier)e.Node.Tag;
        previewRichTextBox.Text = EjLogic.GetMetrics(currentCarrier.CarrierFolderPath);
      }
      else if (e.Node.Tag is FileItem)
      {
        ShowFileItem((Carrier)e.Node.Parent.Tag, (FileItem)e.Node.Tag);
      }
    }

    private void printsListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      PrintItem printItem = GetCurrentPrintItem();
      if (printItem == null)
        return;

      // The parsed lines are kept for printing; the preview shows only their text, with the fonts
      // dropped.
      currentPrintLines = SplitPrint(EjLogic.GetPrint(currentCarrier.CarrierFolderPath, currentFileItem.DatFileName, printItem.BeginPosition, printItem.EndPosition));
      StringBuilder text = new StringBuilder();
      foreach (X10Line line in currentPrintLines)
        text.Append(GetLineText(line)).Append('\n');
      previewRichTextBox.Text = text.ToString();
    }

    private void printButton_Click(object sender, EventArgs e)
    {
      if (GetCurrentPrintItem() == null)
        return;

      // The user is asked only when the day is verified neither per model nor per specimen; any
      // answer but Yes cancels printing.
      if (currentFileItem.VerifiedPerModel != VerifiedStatus.Valid && currentFileItem.VerifiedPerSpecimen != VerifiedStatus.Valid
          && MessageBox.Show(Texts.TEXT_WYDRUK_NIE_ZWERYF_Z_URZ, Texts.TEXT_PYTANIE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        return;

      PrintDocument(CreatePrintDocument(), false);
    }

    private void verifyButton_Click(object sender, EventArgs e)
    {
      string message = VerifyPrint();
      if (message != null)
        MessageBox.Show(message, Texts.TEXT_WERYFIKACJA_WYDRUKU);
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

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(EjViewerForm));
      this.mainMenuStrip = new MenuStrip();
      this.fileToolStripMenuItem = new ToolStripMenuItem();
      this.openCarrierToolStripMenuItem = new ToolStripMenuItem();
      this.exitToolStripMenuItem = new ToolStripMenuItem();
      this.cashRegisterToolStripMenuItem = new ToolStripMenuItem();
      this.connectToolStripMenuItem = new ToolStripMenuItem();
      this.verifyCarrierToolStripMenuItem = new ToolStripMenuItem();
      this.printFromSDCardToolStripMenuItem = new ToolStripMenuItem();
      this.reportsToolStripMenuItem = new ToolStripMenuItem();
      this.interimReportToolStripMenuItem = new ToolStripMenuItem();
      this.historyReportToolStripMenuItem = new ToolStripMenuItem();
      this.searchToolStripMenuItem = new ToolStripMenuItem();
      this.mainSplitContainer = new SplitContainer();
      this.carriersTreeView = new TreeView();
      this.printSplitContainer = new SplitContainer();
      this.printsGroupBox = new GroupBox();
      this.printsListView = new ListView();
      this.printTypeColumnHeader = new ColumnHeader();
      this.printDateColumnHeader = new ColumnHeader();
      this.printCanceledColumnHeader = new ColumnHeader();
      this.previewGroupBox = new GroupBox();
      this.previewRichTextBox = new RichTextBox();
      this.previewButtonsPanel = new Panel();
      this.printButton = new Button();
      this.verifyButton = new Button();
      this.mainMenuStrip.SuspendLayout();
      this.mainSplitContainer.Panel1.SuspendLayout();
      this.mainSplitContainer.Panel2.SuspendLayout();
      this.mainSplitContainer.SuspendLayout();
      this.printSplitContainer.Panel1.SuspendLayout();
      this.printSplitContainer.Panel2.SuspendLayout();
      this.printSplitContainer.SuspendLayout();
      this.printsGroupBox.SuspendLayout();
      this.previewGroupBox.SuspendLayout();
      this.previewButtonsPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainMenuStrip
      // 
      this.mainMenuStrip.Items.AddRange(new ToolStripItem[] {
        this.fileToolStripMenuItem,
        this.cashRegisterToolStripMenuItem,
        this.reportsToolStripMenuItem,
        this.searchToolStripMenuItem});
      this.mainMenuStrip.Name = "mainMenuStrip";
      this.mainMenuStrip.TabIndex = 0;
      this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.openCarrierToolStripMenuItem,
        this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Text = Texts.TEXT_PLIK;
      this.openCarrierToolStripMenuItem.Text = Texts.TEXT_WSKAZ_KARTE;
      this.openCarrierToolStripMenuItem.Click += new EventHandler(this.openCarrierToolStripMenuItem_Click);
      this.exitToolStripMenuItem.Text = Texts.TEXT_ZAKONCZ;
      this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
      this.cashRegisterToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.connectToolStripMenuItem,
        this.verifyCarrierToolStripMenuItem,
        this.printFromSDCardToolStripMenuItem});
      this.cashRegisterToolStripMenuItem.Text = Texts.TEXT_KASA;
      this.connectToolStripMenuItem.Text = Texts.TEXT_POLACZENIE_Z_KASA;
      this.connectToolStripMenuItem.Click += new EventHandler(this.connectToolStripMenuItem_Click);
      this.verifyCarrierToolStripMenuItem.Text = Texts.TEXT_WERYFIKACJA_KARTY;
      this.verifyCarrierToolStripMenuItem.Click += new EventHandler(this.verifyCarrierToolStripMenuItem_Click);
      this.printFromSDCardToolStripMenuItem.Text = Texts.TEXT_WYDRUKI_Z_KARTY_SD;
      this.printFromSDCardToolStripMenuItem.Click += new EventHandler(this.printFromSDCardToolStripMenuItem_Click);
      this.reportsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.interimReportToolStripMenuItem,
        this.historyReportToolStripMenuItem});
      this.reportsToolStripMenuItem.Text = Texts.TEXT_RAPORTY;
      this.interimReportToolStripMenuItem.Text = Texts.TEXT_RAPORT_OKRESOWY;
      this.interimReportToolStripMenuItem.Click += new EventHandler(this.interimReportToolStripMenuItem_Click);
      this.historyReportToolStripMenuItem.Text = Texts.TEXT_RAPORT_HISTORII;
      this.historyReportToolStripMenuItem.Click += new EventHandler(this.historyReportToolStripMenuItem_Click);
      this.searchToolStripMenuItem.Text = Texts.TEXT_WYSZUKAJ;
      this.searchToolStripMenuItem.Click += new EventHandler(this.searchToolStripMenuItem_Click);
      // 
      // mainSplitContainer
      // 
      this.mainSplitContainer.Dock = DockStyle.Fill;
      this.mainSplitContainer.Name = "mainSplitContainer";
      this.mainSplitContainer.Panel1.Controls.Add(this.carriersTreeView);
      this.mainSplitContainer.Panel2.Controls.Add(this.printSplitContainer);
      this.mainSplitContainer.Size = new Size(984, 637);
      this.mainSplitContainer.SplitterDistance = 420;
      this.mainSplitContainer.TabIndex = 1;
      // 
      // carriersTreeView
      // 
      this.carriersTreeView.Dock = DockStyle.Fill;
      this.carriersTreeView.HideSelection = false;
      this.carriersTreeView.Name = "carriersTreeView";
      this.carriersTreeView.TabIndex = 0;
      this.carriersTreeView.AfterSelect += new TreeViewEventHandler(this.carriersTreeView_AfterSelect);
      // 
      // printSplitContainer
      // 
      this.printSplitContainer.Dock = DockStyle.Fill;
      this.printSplitContainer.Name = "printSplitContainer";
      this.printSplitContainer.Orientation = Orientation.Horizontal;
      this.printSplitContainer.Panel1.Controls.Add(this.printsGroupBox);
      this.printSplitContainer.Panel2.Controls.Add(this.previewGroupBox);
      this.printSplitContainer.Size = new Size(560, 637);
      this.printSplitContainer.SplitterDistance = 200;
      this.printSplitContainer.TabIndex = 0;
      // 
      // printsGroupBox
      // 
      this.printsGroupBox.Controls.Add(this.printsListView);
      this.printsGroupBox.Dock = DockStyle.Fill;
      this.printsGroupBox.Name = "printsGroupBox";
      this.printsGroupBox.TabStop = false;
      this.printsGroupBox.Text = Texts.TEXT_WYDRUKI;
      // 
      // printsListView
      // 
      this.printsListView.Columns.AddRange(new ColumnHeader[] {
        this.printTypeColumnHeader,
        this.printDateColumnHeader,
        this.printCanceledColumnHeader});
      this.printsListView.Dock = DockStyle.Fill;
      this.printsListView.FullRowSelect = true;
      this.printsListView.HideSelection = false;
      this.printsListView.MultiSelect = false;
      this.printsListView.Name = "printsListView";
      this.printsListView.TabIndex = 0;
      this.printsListView.View = View.Details;
      this.printsListView.SelectedIndexChanged += new EventHandler(this.printsListView_SelectedIndexChanged);
      this.printTypeColumnHeader.Text = Texts.TEXT_RODZAJ_WYDRUKU;
      this.printTypeColumnHeader.Width = 250;
      this.printDateColumnHeader.Text = Texts.TEXT_DATA;
      this.printDateColumnHeader.Width = 140;
      this.printCanceledColumnHeader.Text = Texts.TEXT_PAR_ANUL;
      this.printCanceledColumnHeader.Width = 70;
      // 
      // previewGroupBox
      // 
      this.previewGroupBox.Controls.Add(this.previewRichTextBox);
      this.previewGroupBox.Controls.Add(this.previewButtonsPanel);
      this.previewGroupBox.Dock = DockStyle.Fill;
      this.previewGroupBox.Name = "previewGroupBox";
      this.previewGroupBox.TabStop = false;
      this.previewGroupBox.Text = Texts.TEXT_PODGLAD_WYDRUKU;
      // 
      // previewRichTextBox
      // 
      this.previewRichTextBox.BackColor = Color.White;
      this.previewRichTextBox.Dock = DockStyle.Fill;
      this.previewRichTextBox.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
      this.previewRichTextBox.Name = "previewRichTextBox";
      this.previewRichTextBox.ReadOnly = true;
      this.previewRichTextBox.TabIndex = 0;
      this.previewRichTextBox.Text = "";
      this.previewRichTextBox.WordWrap = false;
      // 
      // previewButtonsPanel
      // 
      this.previewButtonsPanel.Controls.Add(this.verifyButton);
      this.previewButtonsPanel.Controls.Add(this.printButton);
      this.previewButtonsPanel.Dock = DockStyle.Bottom;
      this.previewButtonsPanel.Name = "previewButtonsPanel";
      this.previewButtonsPanel.Size = new Size(554, 29);
      this.previewButtonsPanel.TabIndex = 1;
      // 
      // printButton
      // 
      this.printButton.Location = new Point(3, 3);
      this.printButton.Name = "printButton";
      this.printButton.Size = new Size(75, 23);
      this.printButton.TabIndex = 0;
      this.printButton.Text = Texts.TEXT_DRUKUJ;
      this.printButton.UseVisualStyleBackColor = true;
      this.printButton.Click += new EventHandler(this.printButton_Click);
      // 
      // verifyButton
      // 
      this.verifyButton.Location = new Point(84, 3);
      this.verifyButton.Name = "verifyButton";
      this.verifyButton.Size = new Size(75, 23);
      this.verifyButton.TabIndex = 1;
      this.verifyButton.Text = Texts.TEXT_WERYFIKUJ;
      this.verifyButton.UseVisualStyleBackColor = true;
      this.verifyButton.Click += new EventHandler(this.verifyButton_Click);
      // 
      // EjViewerForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(984, 661);
      this.Controls.Add(this.mainSplitContainer);
      this.Controls.Add(this.mainMenuStrip);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.mainMenuStrip;
      this.Name = "EjViewerForm";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = Texts.TEXT_EjViewer;
      this.mainMenuStrip.ResumeLayout(false);
      this.mainMenuStrip.PerformLayout();
      this.mainSplitContainer.Panel1.ResumeLayout(false);
      this.mainSplitContainer.Panel2.ResumeLayout(false);
      this.mainSplitContainer.ResumeLayout(false);
      this.printSplitContainer.Panel1.ResumeLayout(false);
      this.printSplitContainer.Panel2.ResumeLayout(false);
      this.printSplitContainer.ResumeLayout(false);
      this.printsGroupBox.ResumeLayout(false);
      this.previewGroupBox.ResumeLayout(false);
      this.previewButtonsPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }
}
