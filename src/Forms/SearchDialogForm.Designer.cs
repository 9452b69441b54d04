namespace EjViewer.Forms
{
    partial class SearchDialogForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDialogForm));
            this.searchButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.printGroupBox = new System.Windows.Forms.GroupBox();
            this.vatPanel = new System.Windows.Forms.Panel();
            this.RRateCheckBox = new System.Windows.Forms.CheckBox();
            this.FRRateCheckBox = new System.Windows.Forms.CheckBox();
            this.ERRateCheckBox = new System.Windows.Forms.CheckBox();
            this.ARRateCheckBox = new System.Windows.Forms.CheckBox();
            this.BRRateCheckBox = new System.Windows.Forms.CheckBox();
            this.DRRateCheckBox = new System.Windows.Forms.CheckBox();
            this.CRRateCheckBox = new System.Windows.Forms.CheckBox();
            this.GRRateCheckBox = new System.Windows.Forms.CheckBox();
            this.FRateCheckBox = new System.Windows.Forms.CheckBox();
            this.vatRateLabel = new System.Windows.Forms.Label();
            this.ERateCheckBox = new System.Windows.Forms.CheckBox();
            this.ARateCheckBox = new System.Windows.Forms.CheckBox();
            this.BRateCheckBox = new System.Windows.Forms.CheckBox();
            this.DRateCheckBox = new System.Windows.Forms.CheckBox();
            this.CRateCheckBox = new System.Windows.Forms.CheckBox();
            this.GRateCheckBox = new System.Windows.Forms.CheckBox();
            this.namePanel = new System.Windows.Forms.Panel();
            this.itemNameTextBox = new EjViewer.Controls.TextBoxEx();
            this.itemNameLabel = new System.Windows.Forms.Label();
            this.datePanel = new System.Windows.Forms.Panel();
            this.toDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.printNumberPanel = new System.Windows.Forms.Panel();
            this.toPrintNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.printNumberLabel = new System.Windows.Forms.Label();
            this.fromPrintNumberTextBox = new EjViewer.Controls.NumericTextBox();
            this.toPrintNumberTextBox = new EjViewer.Controls.NumericTextBox();
            this.printTypePanel = new System.Windows.Forms.Panel();
            this.receiptCanceledradioButton = new System.Windows.Forms.RadioButton();
            this.dayReportsRadioButton = new System.Windows.Forms.RadioButton();
            this.receiptRadioButton = new System.Windows.Forms.RadioButton();
            this.printRadioButton = new System.Windows.Forms.RadioButton();
            this.dayGroupBox = new System.Windows.Forms.GroupBox();
            this.dayNumberSearchPanel = new System.Windows.Forms.Panel();
            this.toDayNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.toDayNumberTextBox = new EjViewer.Controls.NumericTextBox();
            this.dayNumberLabel = new System.Windows.Forms.Label();
            this.fromDayNumberTextBox = new EjViewer.Controls.NumericTextBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.clearButton = new System.Windows.Forms.Button();
            this.searchOptionsPanel = new System.Windows.Forms.Panel();
            this.searchGroupBox = new System.Windows.Forms.GroupBox();
            this.searchProgressBar = new System.Windows.Forms.ProgressBar();
            this.searchRichTextBox = new System.Windows.Forms.RichTextBox();
            this.dayNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.printNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.printDateErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.searchBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.printGroupBox.SuspendLayout();
            this.vatPanel.SuspendLayout();
            this.namePanel.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.printNumberPanel.SuspendLayout();
            this.printTypePanel.SuspendLayout();
            this.dayGroupBox.SuspendLayout();
            this.dayNumberSearchPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.searchOptionsPanel.SuspendLayout();
            this.searchGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dayNumberErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printNumberErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printDateErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButton.Location = new System.Drawing.Point(227, 4);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "&Wyszukaj";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(308, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(74, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "&Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // printGroupBox
            // 
            this.printGroupBox.Controls.Add(this.vatPanel);
            this.printGroupBox.Controls.Add(this.namePanel);
            this.printGroupBox.Controls.Add(this.datePanel);
            this.printGroupBox.Controls.Add(this.printNumberPanel);
            this.printGroupBox.Controls.Add(this.printTypePanel);
            this.printGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.printGroupBox.Location = new System.Drawing.Point(0, 52);
            this.printGroupBox.Name = "printGroupBox";
            this.printGroupBox.Size = new System.Drawing.Size(385, 208);
            this.printGroupBox.TabIndex = 1;
            this.printGroupBox.TabStop = false;
            this.printGroupBox.Text = "Wydruk";
            // 
            // vatPanel
            // 
            this.vatPanel.Controls.Add(this.RRateCheckBox);
            this.vatPanel.Controls.Add(this.FRRateCheckBox);
            this.vatPanel.Controls.Add(this.ERRateCheckBox);
            this.vatPanel.Controls.Add(this.ARRateCheckBox);
            this.vatPanel.Controls.Add(this.BRRateCheckBox);
            this.vatPanel.Controls.Add(this.DRRateCheckBox);
            this.vatPanel.Controls.Add(this.CRRateCheckBox);
            this.vatPanel.Controls.Add(this.GRRateCheckBox);
            this.vatPanel.Controls.Add(this.FRateCheckBox);
            this.vatPanel.Controls.Add(this.vatRateLabel);
            this.vatPanel.Controls.Add(this.ERateCheckBox);
            this.vatPanel.Controls.Add(this.ARateCheckBox);
            this.vatPanel.Controls.Add(this.BRateCheckBox);
            this.vatPanel.Controls.Add(this.DRateCheckBox);
            this.vatPanel.Controls.Add(this.CRateCheckBox);
            this.vatPanel.Controls.Add(this.GRateCheckBox);
            this.vatPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vatPanel.Enabled = false;
            this.vatPanel.Location = new System.Drawing.Point(3, 139);
            this.vatPanel.Name = "vatPanel";
            this.vatPanel.Size = new System.Drawing.Size(379, 66);
            this.vatPanel.TabIndex = 4;
            // 
            // RRateCheckBox
            // 
            this.RRateCheckBox.AutoSize = true;
            this.RRateCheckBox.Location = new System.Drawing.Point(330, 32);
            this.RRateCheckBox.Name = "RRateCheckBox";
            this.RRateCheckBox.Size = new System.Drawing.Size(34, 17);
            this.RRateCheckBox.TabIndex = 20;
            this.RRateCheckBox.Tag = "R";
            this.RRateCheckBox.Text = "R";
            this.RRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // FRRateCheckBox
            // 
            this.FRRateCheckBox.AutoSize = true;
            this.FRRateCheckBox.Location = new System.Drawing.Point(240, 32);
            this.FRRateCheckBox.Name = "FRRateCheckBox";
            this.FRRateCheckBox.Size = new System.Drawing.Size(40, 17);
            this.FRRateCheckBox.TabIndex = 18;
            this.FRRateCheckBox.Tag = "FR";
            this.FRRateCheckBox.Text = "FR";
            this.FRRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // ERRateCheckBox
            // 
            this.ERRateCheckBox.AutoSize = true;
            this.ERRateCheckBox.Location = new System.Drawing.Point(195, 32);
            this.ERRateCheckBox.Name = "ERRateCheckBox";
            this.ERRateCheckBox.Size = new System.Drawing.Size(41, 17);
            this.ERRateCheckBox.TabIndex = 17;
            this.ERRateCheckBox.Tag = "ER";
            this.ERRateCheckBox.Text = "ER";
            this.ERRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // ARRateCheckBox
            // 
            this.ARRateCheckBox.AutoSize = true;
            this.ARRateCheckBox.Location = new System.Drawing.Point(15, 32);
            this.ARRateCheckBox.Name = "ARRateCheckBox";
            this.ARRateCheckBox.Size = new System.Drawing.Size(41, 17);
            this.ARRateCheckBox.TabIndex = 13;
            this.ARRateCheckBox.Tag = "AR";
            this.ARRateCheckBox.Text = "AR";
            this.ARRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // BRRateCheckBox
            // 
            this.BRRateCheckBox.AutoSize = true;
            this.BRRateCheckBox.Location = new System.Drawing.Point(60, 32);
            this.BRRateCheckBox.Name = "BRRateCheckBox";
            this.BRRateCheckBox.Size = new System.Drawing.Size(41, 17);
            this.BRRateCheckBox.TabIndex = 14;
            this.BRRateCheckBox.Tag = "BR";
            this.BRRateCheckBox.Text = "BR";
            this.BRRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // DRRateCheckBox
            // 
            this.DRRateCheckBox.AutoSize = true;
            this.DRRateCheckBox.Location = new System.Drawing.Point(150, 32);
            this.DRRateCheckBox.Name = "DRRateCheckBox";
            this.DRRateCheckBox.Size = new System.Drawing.Size(42, 17);
            this.DRRateCheckBox.TabIndex = 16;
            this.DRRateCheckBox.Tag = "DR";
            this.DRRateCheckBox.Text = "DR";
            this.DRRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // CRRateCheckBox
            // 
            this.CRRateCheckBox.AutoSize = true;
            this.CRRateCheckBox.Location = new System.Drawing.Point(105, 32);
            this.CRRateCheckBox.Name = "CRRateCheckBox";
            this.CRRateCheckBox.Size = new System.Drawing.Size(41, 17);
            this.CRRateCheckBox.TabIndex = 15;
            this.CRRateCheckBox.Tag = "CR";
            this.CRRateCheckBox.Text = "CR";
            this.CRRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // GRRateCheckBox
            // 
            this.GRRateCheckBox.AutoSize = true;
            this.GRRateCheckBox.Location = new System.Drawing.Point(285, 32);
            this.GRRateCheckBox.Name = "GRRateCheckBox";
            this.GRRateCheckBox.Size = new System.Drawing.Size(42, 17);
            this.GRRateCheckBox.TabIndex = 19;
            this.GRRateCheckBox.Tag = "GR";
            this.GRRateCheckBox.Text = "GR";
            this.GRRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // FRateCheckBox
            // 
            this.FRateCheckBox.AutoSize = true;
            this.FRateCheckBox.Location = new System.Drawing.Point(293, 9);
            this.FRateCheckBox.Name = "FRateCheckBox";
            this.FRateCheckBox.Size = new System.Drawing.Size(32, 17);
            this.FRateCheckBox.TabIndex = 5;
            this.FRateCheckBox.Tag = "F";
            this.FRateCheckBox.Text = "F";
            this.FRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // vatRateLabel
            // 
            this.vatRateLabel.AutoSize = true;
            this.vatRateLabel.Location = new System.Drawing.Point(22, 9);
            this.vatRateLabel.Name = "vatRateLabel";
            this.vatRateLabel.Size = new System.Drawing.Size(70, 13);
            this.vatRateLabel.TabIndex = 12;
            this.vatRateLabel.Text = "Stawka VAT:";
            // 
            // ERateCheckBox
            // 
            this.ERateCheckBox.AutoSize = true;
            this.ERateCheckBox.Location = new System.Drawing.Point(254, 9);
            this.ERateCheckBox.Name = "ERateCheckBox";
            this.ERateCheckBox.Size = new System.Drawing.Size(33, 17);
            this.ERateCheckBox.TabIndex = 4;
            this.ERateCheckBox.Tag = "E";
            this.ERateCheckBox.Text = "E";
            this.ERateCheckBox.UseVisualStyleBackColor = true;
            // 
            // ARateCheckBox
            // 
            this.ARateCheckBox.AutoSize = true;
            this.ARateCheckBox.Location = new System.Drawing.Point(97, 9);
            this.ARateCheckBox.Name = "ARateCheckBox";
            this.ARateCheckBox.Size = new System.Drawing.Size(33, 17);
            this.ARateCheckBox.TabIndex = 0;
            this.ARateCheckBox.Tag = "A";
            this.ARateCheckBox.Text = "A";
            this.ARateCheckBox.UseVisualStyleBackColor = true;
            // 
            // BRateCheckBox
            // 
            this.BRateCheckBox.AutoSize = true;
            this.BRateCheckBox.Location = new System.Drawing.Point(136, 9);
            this.BRateCheckBox.Name = "BRateCheckBox";
            this.BRateCheckBox.Size = new System.Drawing.Size(33, 17);
            this.BRateCheckBox.TabIndex = 1;
            this.BRateCheckBox.Tag = "B";
            this.BRateCheckBox.Text = "B";
            this.BRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // DRateCheckBox
            // 
            this.DRateCheckBox.AutoSize = true;
            this.DRateCheckBox.Location = new System.Drawing.Point(214, 9);
            this.DRateCheckBox.Name = "DRateCheckBox";
            this.DRateCheckBox.Size = new System.Drawing.Size(34, 17);
            this.DRateCheckBox.TabIndex = 3;
            this.DRateCheckBox.Tag = "D";
            this.DRateCheckBox.Text = "D";
            this.DRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // CRateCheckBox
            // 
            this.CRateCheckBox.AutoSize = true;
            this.CRateCheckBox.Location = new System.Drawing.Point(175, 9);
            this.CRateCheckBox.Name = "CRateCheckBox";
            this.CRateCheckBox.Size = new System.Drawing.Size(33, 17);
            this.CRateCheckBox.TabIndex = 2;
            this.CRateCheckBox.Tag = "C";
            this.CRateCheckBox.Text = "C";
            this.CRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // GRateCheckBox
            // 
            this.GRateCheckBox.AutoSize = true;
            this.GRateCheckBox.Location = new System.Drawing.Point(330, 9);
            this.GRateCheckBox.Name = "GRateCheckBox";
            this.GRateCheckBox.Size = new System.Drawing.Size(34, 17);
            this.GRateCheckBox.TabIndex = 6;
            this.GRateCheckBox.Tag = "G";
            this.GRateCheckBox.Text = "G";
            this.GRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // namePanel
            // 
            this.namePanel.Controls.Add(this.itemNameTextBox);
            this.namePanel.Controls.Add(this.itemNameLabel);
            this.namePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.namePanel.Enabled = false;
            this.namePanel.Location = new System.Drawing.Point(3, 106);
            this.namePanel.Name = "namePanel";
            this.namePanel.Size = new System.Drawing.Size(379, 33);
            this.namePanel.TabIndex = 3;
            // 
            // itemNameTextBox
            // 
            this.itemNameTextBox.Location = new System.Drawing.Point(98, 6);
            this.itemNameTextBox.MaxLength = 63;
            this.itemNameTextBox.Name = "itemNameTextBox";
            this.itemNameTextBox.Size = new System.Drawing.Size(237, 20);
            this.itemNameTextBox.TabIndex = 0;
            // 
            // itemNameLabel
            // 
            this.itemNameLabel.AutoSize = true;
            this.itemNameLabel.Location = new System.Drawing.Point(14, 9);
            this.itemNameLabel.Name = "itemNameLabel";
            this.itemNameLabel.Size = new System.Drawing.Size(78, 13);
            this.itemNameLabel.TabIndex = 11;
            this.itemNameLabel.Text = "Nazwa towaru:";
            // 
            // datePanel
            // 
            this.datePanel.Controls.Add(this.toDateCheckBox);
            this.datePanel.Controls.Add(this.fromDateCheckBox);
            this.datePanel.Controls.Add(this.fromDateTimePicker);
            this.datePanel.Controls.Add(this.toDateTimePicker);
            this.datePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.datePanel.Location = new System.Drawing.Point(3, 73);
            this.datePanel.Name = "datePanel";
            this.datePanel.Size = new System.Drawing.Size(379, 33);
            this.datePanel.TabIndex = 2;
            // 
            // toDateCheckBox
            // 
            this.toDateCheckBox.AutoSize = true;
            this.toDateCheckBox.Location = new System.Drawing.Point(196, 9);
            this.toDateCheckBox.Name = "toDateCheckBox";
            this.toDateCheckBox.Size = new System.Drawing.Size(41, 17);
            this.toDateCheckBox.TabIndex = 2;
            this.toDateCheckBox.Text = "do:";
            this.toDateCheckBox.UseVisualStyleBackColor = true;
            this.toDateCheckBox.CheckedChanged += new System.EventHandler(this.toDateCheckBox_CheckedChanged);
            // 
            // fromDateCheckBox
            // 
            this.fromDateCheckBox.AutoSize = true;
            this.fromDateCheckBox.Location = new System.Drawing.Point(43, 9);
            this.fromDateCheckBox.Name = "fromDateCheckBox";
            this.fromDateCheckBox.Size = new System.Drawing.Size(52, 17);
            this.fromDateCheckBox.TabIndex = 0;
            this.fromDateCheckBox.Text = "Data:";
            this.fromDateCheckBox.UseVisualStyleBackColor = true;
            this.fromDateCheckBox.CheckedChanged += new System.EventHandler(this.fromDateCheckBox_CheckedChanged);
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Enabled = false;
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(98, 6);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(92, 20);
            this.fromDateTimePicker.TabIndex = 1;
            this.fromDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.date_Validating);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Enabled = false;
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point(243, 6);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(92, 20);
            this.toDateTimePicker.TabIndex = 3;
            this.toDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.date_Validating);
            // 
            // printNumberPanel
            // 
            this.printNumberPanel.Controls.Add(this.toPrintNumberCheckBox);
            this.printNumberPanel.Controls.Add(this.printNumberLabel);
            this.printNumberPanel.Controls.Add(this.fromPrintNumberTextBox);
            this.printNumberPanel.Controls.Add(this.toPrintNumberTextBox);
            this.printNumberPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.printNumberPanel.Location = new System.Drawing.Point(3, 40);
            this.printNumberPanel.Name = "printNumberPanel";
            this.printNumberPanel.Size = new System.Drawing.Size(379, 33);
            this.printNumberPanel.TabIndex = 1;
            // 
            // toPrintNumberCheckBox
            // 
            this.toPrintNumberCheckBox.AutoSize = true;
            this.toPrintNumberCheckBox.Location = new System.Drawing.Point(196, 8);
            this.toPrintNumberCheckBox.Name = "toPrintNumberCheckBox";
            this.toPrintNumberCheckBox.Size = new System.Drawing.Size(41, 17);
            this.toPrintNumberCheckBox.TabIndex = 1;
            this.toPrintNumberCheckBox.Text = "do:";
            this.toPrintNumberCheckBox.UseVisualStyleBackColor = true;
            this.toPrintNumberCheckBox.CheckedChanged += new System.EventHandler(this.toPrintNumberCheckBox_CheckedChanged);
            // 
            // printNumberLabel
            // 
            this.printNumberLabel.AutoSize = true;
            this.printNumberLabel.Location = new System.Drawing.Point(3, 8);
            this.printNumberLabel.Name = "printNumberLabel";
            this.printNumberLabel.Size = new System.Drawing.Size(81, 13);
            this.printNumberLabel.TabIndex = 9;
            this.printNumberLabel.Text = "Numer wydruku";
            // 
            // fromPrintNumberTextBox
            // 
            this.fromPrintNumberTextBox.Location = new System.Drawing.Point(98, 6);
            this.fromPrintNumberTextBox.MaxLength = 8;
            this.fromPrintNumberTextBox.Name = "fromPrintNumberTextBox";
            this.fromPrintNumberTextBox.Size = new System.Drawing.Size(92, 20);
            this.fromPrintNumberTextBox.TabIndex = 0;
            this.fromPrintNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.printNumber_Validating);
            // 
            // toPrintNumberTextBox
            // 
            this.toPrintNumberTextBox.Enabled = false;
            this.toPrintNumberTextBox.Location = new System.Drawing.Point(243, 6);
            this.toPrintNumberTextBox.MaxLength = 8;
            this.toPrintNumberTextBox.Name = "toPrintNumberTextBox";
            this.toPrintNumberTextBox.Size = new System.Drawing.Size(92, 20);
            this.toPrintNumberTextBox.TabIndex = 2;
            this.toPrintNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.printNumber_Validating);
            // 
            // printTypePanel
            // 
            this.printTypePanel.Controls.Add(this.receiptCanceledradioButton);
            this.printTypePanel.Controls.Add(this.dayReportsRadioButton);
            this.printTypePanel.Controls.Add(this.receiptRadioButton);
            this.printTypePanel.Controls.Add(this.printRadioButton);
            this.printTypePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.printTypePanel.Location = new System.Drawing.Point(3, 16);
            this.printTypePanel.Name = "printTypePanel";
            this.printTypePanel.Size = new System.Drawing.Size(379, 24);
            this.printTypePanel.TabIndex = 0;
            // 
            // receiptCanceledradioButton
            // 
            this.receiptCanceledradioButton.AutoSize = true;
            this.receiptCanceledradioButton.Location = new System.Drawing.Point(167, 3);
            this.receiptCanceledradioButton.Name = "receiptCanceledradioButton";
            this.receiptCanceledradioButton.Size = new System.Drawing.Size(69, 17);
            this.receiptCanceledradioButton.TabIndex = 3;
            this.receiptCanceledradioButton.Text = "par. anul.";
            this.receiptCanceledradioButton.UseVisualStyleBackColor = true;
            this.receiptCanceledradioButton.CheckedChanged += new System.EventHandler(this.receiptCanceledRadioButton_CheckedChanged);
            // 
            // dayReportsRadioButton
            // 
            this.dayReportsRadioButton.AutoSize = true;
            this.dayReportsRadioButton.Location = new System.Drawing.Point(242, 3);
            this.dayReportsRadioButton.Name = "dayReportsRadioButton";
            this.dayReportsRadioButton.Size = new System.Drawing.Size(98, 17);
            this.dayReportsRadioButton.TabIndex = 2;
            this.dayReportsRadioButton.Text = "raporty dobowe";
            this.dayReportsRadioButton.UseVisualStyleBackColor = true;
            this.dayReportsRadioButton.CheckedChanged += new System.EventHandler(this.receiptRadioButton_CheckedChanged);
            // 
            // receiptRadioButton
            // 
            this.receiptRadioButton.AutoSize = true;
            this.receiptRadioButton.Location = new System.Drawing.Point(99, 3);
            this.receiptRadioButton.Name = "receiptRadioButton";
            this.receiptRadioButton.Size = new System.Drawing.Size(69, 17);
            this.receiptRadioButton.TabIndex = 1;
            this.receiptRadioButton.Text = "paragony";
            this.receiptRadioButton.UseVisualStyleBackColor = true;
            this.receiptRadioButton.CheckedChanged += new System.EventHandler(this.receiptRadioButton_CheckedChanged);
            // 
            // printRadioButton
            // 
            this.printRadioButton.AutoSize = true;
            this.printRadioButton.Checked = true;
            this.printRadioButton.Location = new System.Drawing.Point(3, 3);
            this.printRadioButton.Name = "printRadioButton";
            this.printRadioButton.Size = new System.Drawing.Size(98, 17);
            this.printRadioButton.TabIndex = 0;
            this.printRadioButton.TabStop = true;
            this.printRadioButton.Text = "wszystkie wydr.";
            this.printRadioButton.UseVisualStyleBackColor = true;
            this.printRadioButton.CheckedChanged += new System.EventHandler(this.radioChechChange);
            // 
            // dayGroupBox
            // 
            this.dayGroupBox.Controls.Add(this.dayNumberSearchPanel);
            this.dayGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.dayGroupBox.Location = new System.Drawing.Point(0, 0);
            this.dayGroupBox.Name = "dayGroupBox";
            this.dayGroupBox.Size = new System.Drawing.Size(385, 52);
            this.dayGroupBox.TabIndex = 0;
            this.dayGroupBox.TabStop = false;
            this.dayGroupBox.Text = "Doba";
            // 
            // dayNumberSearchPanel
            // 
            this.dayNumberSearchPanel.Controls.Add(this.toDayNumberCheckBox);
            this.dayNumberSearchPanel.Controls.Add(this.toDayNumberTextBox);
            this.dayNumberSearchPanel.Controls.Add(this.dayNumberLabel);
            this.dayNumberSearchPanel.Controls.Add(this.fromDayNumberTextBox);
            this.dayNumberSearchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dayNumberSearchPanel.Location = new System.Drawing.Point(3, 16);
            this.dayNumberSearchPanel.Name = "dayNumberSearchPanel";
            this.dayNumberSearchPanel.Size = new System.Drawing.Size(379, 33);
            this.dayNumberSearchPanel.TabIndex = 0;
            // 
            // toDayNumberCheckBox
            // 
            this.toDayNumberCheckBox.AutoSize = true;
            this.toDayNumberCheckBox.Location = new System.Drawing.Point(196, 8);
            this.toDayNumberCheckBox.Name = "toDayNumberCheckBox";
            this.toDayNumberCheckBox.Size = new System.Drawing.Size(41, 17);
            this.toDayNumberCheckBox.TabIndex = 1;
            this.toDayNumberCheckBox.Text = "do:";
            this.toDayNumberCheckBox.UseVisualStyleBackColor = true;
            this.toDayNumberCheckBox.CheckedChanged += new System.EventHandler(this.toDayNumberCheckBox_CheckedChanged);
            // 
            // toDayNumberTextBox
            // 
            this.toDayNumberTextBox.Enabled = false;
            this.toDayNumberTextBox.Location = new System.Drawing.Point(243, 6);
            this.toDayNumberTextBox.MaxLength = 4;
            this.toDayNumberTextBox.Name = "toDayNumberTextBox";
            this.toDayNumberTextBox.Size = new System.Drawing.Size(92, 20);
            this.toDayNumberTextBox.TabIndex = 2;
            this.toDayNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.dayNumber_Validating);
            // 
            // dayNumberLabel
            // 
            this.dayNumberLabel.AutoSize = true;
            this.dayNumberLabel.Location = new System.Drawing.Point(51, 9);
            this.dayNumberLabel.Name = "dayNumberLabel";
            this.dayNumberLabel.Size = new System.Drawing.Size(41, 13);
            this.dayNumberLabel.TabIndex = 5;
            this.dayNumberLabel.Text = "Numer:";
            // 
            // fromDayNumberTextBox
            // 
            this.fromDayNumberTextBox.Location = new System.Drawing.Point(98, 6);
            this.fromDayNumberTextBox.MaxLength = 4;
            this.fromDayNumberTextBox.Name = "fromDayNumberTextBox";
            this.fromDayNumberTextBox.Size = new System.Drawing.Size(92, 20);
            this.fromDayNumberTextBox.TabIndex = 0;
            this.fromDayNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.dayNumber_Validating);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.clearButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.searchButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(3, 420);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(385, 30);
            this.bottomPanel.TabIndex = 1;
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearButton.Location = new System.Drawing.Point(3, 4);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 2;
            this.clearButton.Text = "Wy&czyść";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // searchOptionsPanel
            // 
            this.searchOptionsPanel.Controls.Add(this.searchGroupBox);
            this.searchOptionsPanel.Controls.Add(this.printGroupBox);
            this.searchOptionsPanel.Controls.Add(this.dayGroupBox);
            this.searchOptionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchOptionsPanel.Location = new System.Drawing.Point(3, 3);
            this.searchOptionsPanel.Name = "searchOptionsPanel";
            this.searchOptionsPanel.Size = new System.Drawing.Size(385, 417);
            this.searchOptionsPanel.TabIndex = 0;
            // 
            // searchGroupBox
            // 
            this.searchGroupBox.Controls.Add(this.searchProgressBar);
            this.searchGroupBox.Controls.Add(this.searchRichTextBox);
            this.searchGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchGroupBox.Location = new System.Drawing.Point(0, 260);
            this.searchGroupBox.Name = "searchGroupBox";
            this.searchGroupBox.Size = new System.Drawing.Size(385, 157);
            this.searchGroupBox.TabIndex = 2;
            this.searchGroupBox.TabStop = false;
            this.searchGroupBox.Text = "Wyszukiwanie";
            // 
            // searchProgressBar
            // 
            this.searchProgressBar.Location = new System.Drawing.Point(3, 128);
            this.searchProgressBar.Name = "searchProgressBar";
            this.searchProgressBar.Size = new System.Drawing.Size(340, 23);
            this.searchProgressBar.TabIndex = 1;
            // 
            // searchRichTextBox
            // 
            this.searchRichTextBox.BackColor = System.Drawing.Color.White;
            this.searchRichTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchRichTextBox.Location = new System.Drawing.Point(3, 16);
            this.searchRichTextBox.Name = "searchRichTextBox";
            this.searchRichTextBox.ReadOnly = true;
            this.searchRichTextBox.Size = new System.Drawing.Size(379, 106);
            this.searchRichTextBox.TabIndex = 0;
            this.searchRichTextBox.TabStop = false;
            this.searchRichTextBox.Text = "";
            // 
            // dayNumberErrorProvider
            // 
            this.dayNumberErrorProvider.ContainerControl = this;
            // 
            // printNumberErrorProvider
            // 
            this.printNumberErrorProvider.ContainerControl = this;
            // 
            // printDateErrorProvider
            // 
            this.printDateErrorProvider.ContainerControl = this;
            // 
            // searchBackgroundWorker
            // 
            this.searchBackgroundWorker.WorkerReportsProgress = true;
            this.searchBackgroundWorker.WorkerSupportsCancellation = true;
            this.searchBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.searchBackgroundWorker_DoWork);
            this.searchBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.searchBackgroundWorker_ProgressChanged);
            this.searchBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.searchBackgroundWorker_RunWorkerCompleted);
            // 
            // SearchDialogForm
            // 
            this.AcceptButton = this.searchButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(391, 453);
            this.Controls.Add(this.searchOptionsPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialogForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wyszukiwanie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchDialogForm_FormClosing);
            this.Load += new System.EventHandler(this.SearchDialogForm_Load);
            this.Shown += new System.EventHandler(this.SearchDialogForm_Shown);
            this.printGroupBox.ResumeLayout(false);
            this.vatPanel.ResumeLayout(false);
            this.vatPanel.PerformLayout();
            this.namePanel.ResumeLayout(false);
            this.namePanel.PerformLayout();
            this.datePanel.ResumeLayout(false);
            this.datePanel.PerformLayout();
            this.printNumberPanel.ResumeLayout(false);
            this.printNumberPanel.PerformLayout();
            this.printTypePanel.ResumeLayout(false);
            this.printTypePanel.PerformLayout();
            this.dayGroupBox.ResumeLayout(false);
            this.dayNumberSearchPanel.ResumeLayout(false);
            this.dayNumberSearchPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.searchOptionsPanel.ResumeLayout(false);
            this.searchGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dayNumberErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printNumberErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printDateErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox printGroupBox;
        private System.Windows.Forms.Label printNumberLabel;
        private EjViewer.Controls.NumericTextBox toPrintNumberTextBox;
        private EjViewer.Controls.NumericTextBox fromPrintNumberTextBox;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.Label vatRateLabel;
        private EjViewer.Controls.TextBoxEx itemNameTextBox;
        private System.Windows.Forms.Label itemNameLabel;
        private System.Windows.Forms.RadioButton receiptRadioButton;
        private System.Windows.Forms.RadioButton printRadioButton;
        private System.Windows.Forms.CheckBox ARateCheckBox;
        private System.Windows.Forms.GroupBox dayGroupBox;
        private System.Windows.Forms.Panel dayNumberSearchPanel;
        private System.Windows.Forms.Label dayNumberLabel;
        private EjViewer.Controls.NumericTextBox toDayNumberTextBox;
        private EjViewer.Controls.NumericTextBox fromDayNumberTextBox;
        private System.Windows.Forms.CheckBox FRateCheckBox;
        private System.Windows.Forms.CheckBox ERateCheckBox;
        private System.Windows.Forms.CheckBox DRateCheckBox;
        private System.Windows.Forms.CheckBox GRateCheckBox;
        private System.Windows.Forms.CheckBox CRateCheckBox;
        private System.Windows.Forms.CheckBox BRateCheckBox;
        private System.Windows.Forms.CheckBox fromDateCheckBox;
        private System.Windows.Forms.CheckBox toDateCheckBox;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel searchOptionsPanel;
        private System.Windows.Forms.Panel printTypePanel;
        private System.Windows.Forms.Panel printNumberPanel;
        private System.Windows.Forms.Panel datePanel;
        private System.Windows.Forms.Panel vatPanel;
        private System.Windows.Forms.Panel namePanel;
        private System.Windows.Forms.CheckBox toPrintNumberCheckBox;
        private System.Windows.Forms.CheckBox toDayNumberCheckBox;
        private System.Windows.Forms.ErrorProvider dayNumberErrorProvider;
        private System.Windows.Forms.ErrorProvider printNumberErrorProvider;
        private System.Windows.Forms.ErrorProvider printDateErrorProvider;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.GroupBox searchGroupBox;
        private System.Windows.Forms.ProgressBar searchProgressBar;
        private System.Windows.Forms.RichTextBox searchRichTextBox;
        private System.ComponentModel.BackgroundWorker searchBackgroundWorker;
        private System.Windows.Forms.RadioButton dayReportsRadioButton;
        private System.Windows.Forms.RadioButton receiptCanceledradioButton;
        private System.Windows.Forms.CheckBox RRateCheckBox;
        private System.Windows.Forms.CheckBox FRRateCheckBox;
        private System.Windows.Forms.CheckBox ERRateCheckBox;
        private System.Windows.Forms.CheckBox ARRateCheckBox;
        private System.Windows.Forms.CheckBox BRRateCheckBox;
        private System.Windows.Forms.CheckBox DRRateCheckBox;
        private System.Windows.Forms.CheckBox CRRateCheckBox;
        private System.Windows.Forms.CheckBox GRRateCheckBox;
    }
}
