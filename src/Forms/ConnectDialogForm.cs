/*
 * Lets the user pick a serial port, speed and parity, then opens or closes the register connection
 * held in COMModule's static state. The constructor fills the three combo boxes and preselects the
 * saved values. The connect button either closes an open connection or calls Connect, which builds
 * and opens the port and returns a failure as text. After each open or close, UpdateDeviceInfo
 * copies the model, unique number and open state from COMModule into the labels and the button.
 * Port and speed are written back only after a successful open.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using EjViewer.COM;
using EjViewer.Logic;
using EjViewer.Text;

#endregion


namespace EjViewer.Forms
{
  /// <summary>
  /// Opens and closes the connection with the cash register. The port, its speed and parity come
  /// from the saved settings; a port that identified the device is saved back.
  /// </summary>
  public class ConnectDialogForm : Form
  {

    #region Fields

    private static readonly int[] baudRates = { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

    /// <summary>
    /// In the order of the parity texts in the combo box.
    /// </summary>
    private static readonly Parity[] parities = { Parity.None, Parity.Odd, Parity.Even, Parity.Mark, Parity.Space };

    private IContainer components = null;
    private GroupBox deviceGroupBox;
    private Label portLabel;
    private ComboBox portComboBox;
    private Label baudRateLabel;
    private ComboBox baudRateComboBox;
    private Label parityLabel;
    private ComboBox parityComboBox;
    private Label modelLabel;
    private Label modelValueLabel;
    private Label uniqueNumberLabel;
    private Label uniqueNumberValueLabel;
    private Button connectButton;
    private Button okButton;

    #endregion


    #region Constructor

    public ConnectDialogForm()
    {
      InitializeComponent();

      portComboBox.Items.AddRange(COMModule.PortNames.ToArray());
      portComboBox.Text = EjConfiguration.ReadAppSetting(EjConfiguration.PORT_NAME_KEY);

      foreach (int baudRate in baudRates)
        baudRateComboBox.Items.Add(baudRate.ToString());
      baudRateComboBox.Text = EjConfiguration.ReadAppSetting(EjConfiguration.BAUD_RATE_KEY);

      // The saved parity is matched whatever its case: Open itself saves "brak" or "Parzyste".
      string parity = EjConfiguration.ReadAppSetting(EjConfiguration.PARITY_KEY);
      parityComboBox.Items.AddRange(new object[] { Texts.TEXT_BRAK2, Texts.TEXT_NIEPARZYSTE, Texts.TEXT_PARZYSTE, Texts.TEXT_ZNACZNIK, Texts.TEXT_SPACJA });
      // Index 0 stays selected when no item matches the saved text, so Connect's lookup into
      // parities gets a valid position.
      parityComboBox.SelectedIndex = 0;
      for (int i = 0; i < parityComboBox.Items.Count; i++)
        if (string.Equals((string)parityComboBox.Items[i], parity, StringComparison.OrdinalIgnoreCase))
          parityComboBox.SelectedIndex = i;

      // Hiding the parity controls does not reset them, so Connect still uses the parity
      // preselected from the settings.
      parityLabel.Visible = parityComboBox.Visible = EjConfiguration.ReadAppSetting(EjConfiguration.PARITY_VISIBLE_KEY).ToLower().Equals("true");

      // This runs once here so that a connection left open from an earlier use of the dialog shows
      // its device and the disconnect text.
      UpdateDeviceInfo();
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Connects with the chosen port; returns null when the device answered, otherwise the text
    /// to show.
    /// </summary>
    internal string Connect()
    {
      // A speed that does not parse, such as an empty box, falls back to 9600, and that value is
      // what gets saved on success.
      int baudRate;
      if (!int.TryParse(baudRateComboBox.Text, out baudRate))
        baudRate = 9600;

      // WMI names USB and Bluetooth ports with a prefix that is not part of the port name.
      string portName = portComboBox.Text.Trim();
      // For example, "USB/COM5" opens "COM5", while the text as typed, prefix included, is what
      // gets saved as the port name.
      if (portName.StartsWith("USB/") || portName.StartsWith("BT/"))
        portName = portName.Substring(portName.IndexOf('/') + 1);

      COMModule.FuelPrinter = EjConfiguration.ReadAppSetting(EjConfiguration.FUEL_PRINTER_KEY).ToLower().Equals("true");
      // parities is indexed by combo box position, so its order must match the item list built in
      // the constructor.
      COMModule.CreateSerialPort(portName, baudRate, parities[parityComboBox.SelectedIndex]);
      byte response = COMModule.Open(EjConfiguration.ReadAppSetting(EjConfiguration.STX_RS).ToLower().Equals("true"));

      // The labels are refreshed before the result is checked, so they and the button match
      // whatever state Open left, including after a failure.
      UpdateDeviceInfo();
      // Only 0x06 counts as success. Any other byte yields the general failure text, extended with
      // COMProtocol's description when the byte has one.
      if (response != 0x06)
      {
        string message = Texts.TEXT_NIE_UDALO_SIE_POLACZYC;
        if (COMProtocol.Response.ContainsKey(response))
          message += "\n" + COMProtocol.Response[response];
        return message;
      }

      EjConfiguration.SaveAppSetting(EjConfiguration.PORT_NAME_KEY, portComboBox.Text.Trim());
      EjConfiguration.SaveAppSetting(EjConfiguration.BAUD_RATE_KEY, baudRate.ToString());
      return null;
    }

    private void UpdateDeviceInfo()
    {
      modelValueLabel.Text = COMModule.DeviceModel;
      uniqueNumberValueLabel.Text = COMModule.UniqueNumber;
      connectButton.Text = COMModule.IsOpen ? Texts.TEXT_ROZLACZ : Texts.TEXT_POLACZ;
    }

    #endregion


    #region Events

    private void connectButton_Click(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      string message = null;
      // An open connection is closed and the labels are refreshed here; otherwise Connect
      // refreshes them itself. The message box appears only after the cursor is restored.
      if (COMModule.IsOpen)
      {
        COMModule.Close();
        UpdateDeviceInfo();
      }
      else
        message = Connect();
      Cursor = Cursors.Default;

      if (message != null)
        MessageBox.Show(message, Texts.TEXT_POLACZ_Z_KASA, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectDialogForm));
      this.deviceGroupBox = new GroupBox();
      this.portLabel = new Label();
      this.portComboBox = new ComboBox();
      this.baudRateLabel = new Label();
      this.baudRateComboBox = new ComboBox();
      this.parityLabel = new Label();
      this.parityComboBox = new ComboBox();
      this.modelLabel = new Label();
      this.modelValueLabel = new Label();
      this.uniqueNumberLabel = new Label();
      this.uniqueNumberValueLabel = new Label();
      this.connectButton = new Button();
      this.okButton = new Button();
      this.deviceGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // deviceGroupBox
      // 
      this.deviceGroupBox.Controls.Add(this.portLabel);
      this.deviceGroupBox.Controls.Add(this.portComboBox);
      this.deviceGroupBox.Controls.Add(this.baudRateLabel);
      this.deviceGroupBox.Controls.Add(this.baudRateComboBox);
      this.deviceGroupBox.Controls.Add(this.parityLabel);
      this.deviceGroupBox.Controls.Add(this.parityComboBox);
      this.deviceGroupBox.Controls.Add(this.modelLabel);
      this.deviceGroupBox.Controls.Add(this.modelValueLabel);
      this.deviceGroupBox.Controls.Add(this.uniqueNumberLabel);
      this.deviceGroupBox.Controls.Add(this.uniqueNumberValueLabel);
      this.deviceGroupBox.Location = new Point(6, 6);
      this.deviceGroupBox.Name = "deviceGroupBox";
      this.deviceGroupBox.Size = new Size(300, 158);
      this.deviceGroupBox.TabIndex = 0;
      this.deviceGroupBox.TabStop = false;
      this.deviceGroupBox.Text = Texts.TEXT_URZADZENIE;
      // 
      // portLabel
      // 
      this.portLabel.AutoSize = true;
      this.portLabel.Location = new Point(9, 22);
      this.portLabel.Name = "portLabel";
      this.portLabel.Text = Texts.TEXT_PORT;
      // 
      // portComboBox
      // 
      this.portComboBox.Location = new Point(110, 19);
      this.portComboBox.Name = "portComboBox";
      this.portComboBox.Size = new Size(180, 21);
      this.portComboBox.TabIndex = 0;
      // 
      // baudRateLabel
      // 
      this.baudRateLabel.AutoSize = true;
      this.baudRateLabel.Location = new Point(9, 49);
      this.baudRateLabel.Name = "baudRateLabel";
      this.baudRateLabel.Text = Texts.TEXT_PREDKOSC;
      // 
      // baudRateComboBox
      // 
      this.baudRateComboBox.Location = new Point(110, 46);
      this.baudRateComboBox.Name = "baudRateComboBox";
      this.baudRateComboBox.Size = new Size(180, 21);
      this.baudRateComboBox.TabIndex = 1;
      // 
      // parityLabel
      // 
      this.parityLabel.AutoSize = true;
      this.parityLabel.Location = new Point(9, 76);
      this.parityLabel.Name = "parityLabel";
      this.parityLabel.Text = Texts.TEXT_PARZYSTOSC;
      // 
      // parityComboBox
      // 
      this.parityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.parityComboBox.Location = new Point(110, 73);
      this.parityComboBox.Name = "parityComboBox";
      this.parityComboBox.Size = new Size(180, 21);
      this.parityComboBox.TabIndex = 2;
      // 
      // modelLabel
      // 
      this.modelLabel.AutoSize = true;
      this.modelLabel.Location = new Point(9, 106);
      this.modelLabel.Name = "modelLabel";
      this.modelLabel.Text = Texts.TEXT_MODEL;
      // 
      // modelValueLabel
      // 
      this.modelValueLabel.AutoSize = true;
      this.modelValueLabel.Location = new Point(110, 106);
      this.modelValueLabel.Name = "modelValueLabel";
      // 
      // uniqueNumberLabel
      // 
      this.uniqueNumberLabel.AutoSize = true;
      this.uniqueNumberLabel.Location = new Point(9, 130);
      this.uniqueNumberLabel.Name = "uniqueNumberLabel";
      this.uniqueNumberLabel.Text = Texts.TEXT_NUMER_UNIKATOWY;
      // 
      // uniqueNumberValueLabel
      // 
      this.uniqueNumberValueLabel.AutoSize = true;
      this.uniqueNumberValueLabel.Location = new Point(110, 130);
      this.uniqueNumberValueLabel.Name = "uniqueNumberValueLabel";
      // 
      // connectButton
      // 
      this.connectButton.Location = new Point(150, 172);
      this.connectButton.Name = "connectButton";
      this.connectButton.Size = new Size(75, 23);
      this.connectButton.TabIndex = 1;
      this.connectButton.Text = Texts.TEXT_POLACZ;
      this.connectButton.UseVisualStyleBackColor = true;
      this.connectButton.Click += new EventHandler(this.connectButton_Click);
      // 
      // okButton
      // 
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Location = new Point(231, 172);
      this.okButton.Name = "okButton";
      this.okButton.Size = new Size(75, 23);
      this.okButton.TabIndex = 2;
      this.okButton.Text = Texts.TEXT_OK;
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // ConnectDialogForm
      // 
      this.AcceptButton = this.connectButton;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.okButton;
      this.ClientSize = new Size(312, 201);
      this.Controls.Add(this.deviceGroupBox);
      this.Controls.Add(this.connectButton);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ConnectDialogForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = Texts.TEXT_POLACZ_Z_KASA;
      this.deviceGroupBox.ResumeLayout(false);
      this.deviceGroupBox.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

  }
}
