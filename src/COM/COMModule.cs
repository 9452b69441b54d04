/*
 * Talks to a fiscal printer over a serial port: identifies it, reads its unique number, prints
 * stored documents and has it check SHA values. A request resets suspendWorker, zeroes
 * responseBufferIndex, writes a frame and waits up to comTimeOut; the escape and DF5E paths also
 * set currentSequence first. Bytes arrive in CheckResponse through DataReceived or a Mono polling
 * thread. CheckResponse appends them to responseBuffer and calls the checker for currentSequence,
 * which releases the semaphore once the reply looks complete. Flags set during Open choose DF5E,
 * STX or escape-byte framing, so CreateSerialPort and Open come first, and requests must not
 * overlap.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.ComponentModel;
using EjViewer.LogTools;
using EjViewer.Logic;
using EjViewer.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Management;

namespace EjViewer.COM
{

    /// <summary>
    /// Klasa odpowiedzialna za komunikację z drukarką. 
    /// Wysyła sekwencje sterujące do urządzenia i odczytuje jego odpowiedzi.
    /// </summary>
    static class COMModule
    {
        #region Fields and Constants

        /// <summary>
        /// Wait limit in milliseconds for every WaitOne on suspendWorker. It is read from the
        /// configuration in the static constructor and is lowered to 500 for the duration of the
        /// STX probe in IdentifyDevice.
        /// </summary>
        private static int comTimeOut = 3000;

        private static int bufferSize = 256;

        /// <summary>
        /// Shared receive buffer. CheckResponse appends at responseBufferIndex, and the request
        /// methods parse it after their wait. Senders zero the index before each request, and some
        /// also clear the contents so that unfilled positions read as zero.
        /// </summary>
        private static byte[] responseBuffer = new byte[bufferSize];
        private static int responseBufferIndex = 0;
        private static SerialPort port = null;
        /// <summary>
        /// Selects which completeness checker CheckResponse calls and, in the worker, which
        /// verification runs and which completion event is raised.
        /// </summary>
        private static ControlSequence currentSequence;
        /// <summary>
        /// Background worker whose DoWork runs VerifySHA or VerifyDaySHA according to
        /// currentSequence. IsBusy reports its state, and its completion is turned into the
        /// matching event.
        /// </summary>
        private static BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Handshake between the receiving thread and the requester. A checker calls Release when a
        /// reply is complete, which makes the requester's WaitOne(comTimeOut) return true; a false
        /// return is treated as a timeout, mostly reported as 0x02.
        /// </summary>
        private static Semaphore suspendWorker = null;
        /// <summary>
        /// Numeric device code from identification. VerifySHA and VerifyDaySHA switch to the
        /// fiscal-printer variants for codes 128, 129 and 130.
        /// </summary>
        private static int device = 0;
        private static string deviceModel = String.Empty;
        /// <summary>
        /// Marks a device that takes STX frames. It is set from the device code or model name in
        /// Open, or when an escape-protocol reply carries an unknown code, and it routes later
        /// requests to the STX protocol.
        /// </summary>
        private static bool newPrinter = false;

        private static string uniqueNumber = String.Empty;
        private static byte version = 0;
        private static byte letter = 0;
        /// <summary>
        /// Set by a checker when the first reply of a two-step exchange does not start with the
        /// expected stx or ack, so the requester returns that byte and skips the second step.
        /// </summary>
        private static bool stopSending = false;
        /// <summary>
        /// Step of the current two-step exchange (1 or 2). CheckResponseForVerifySHA sets
        /// stopSending only during step 1.
        /// </summary>
        private static int instructionNumber = 0;
        /// <summary>
        /// DF5E protocol flag. IdentifyDevice and GetDeviceUnique test it before any other
        /// protocol, while the verify methods test the STX flags first.
        /// </summary>
        private static bool bDF5E = false;
        /// <summary>
        /// STX protocol flag behind mobileCR. It is set by Open's argument and by identification,
        /// and cleared by Close, by a failed Open and by an STX unique-number request that finds no
        /// number.
        /// </summary>
        private static bool cK10 = false;
        /// <summary>
        /// Command number written into the header of every STX frame. It is incremented before each
        /// send, and receiveSTX requires the reply header to echo it.
        /// </summary>
        private static long commandNo = 1;
        /// <summary>
        /// Produces the four checksum bytes of STX frames; the same helper builds outgoing frames
        /// and checks replies in receiveSTX.
        /// </summary>
        private static Crc16 crc=new Crc16();
        /// <summary>
        /// Device codes that make Open set NewPrinter, so later requests to such a device use STX
        /// frames.
        /// </summary>
        public const byte d10 = 149;
        public const byte zeta = 150;
        /// <summary>
        /// Set by IdentifyDevice when DF5E firmware reports version 3 or higher. It selects the
        /// unique-number command, the reply layout and the completion length in the checkers.
        /// </summary>
        private static bool df5NewVersion = false;
        #endregion

        #region Events

        /// <summary>
        /// Zdarzenie obsługi zakończenia weryfikacji pliku Ewidencji
        /// </summary>
        public static event VerifySHACompletedEventHandler VerifySHACompleted;
        /// <summary>
        /// Raised when a worker run of VerifyDaySHA completes without error or cancellation. Its
        /// argument carries the same event data type as VerifySHACompleted.
        /// </summary>
        public static event VerifyDaySHACompletedEventHandler VerifyDaySHACompleted;

        /// <summary>
        /// Zdarzenie obsługi zmiany statusu portu COM
        /// </summary>
        public static event COMModuleStatusChangedEventHandler COMModuleStatusChanged;

        #endregion

        #region Public Properties
        /// <summary>
        /// Lists serial ports for selection. Names from SerialPort.GetPortNames are cleaned first,
        /// then every port WMI reports is relabelled by its DeviceId with an optional prefix. Each
        /// read builds a new list.
        /// </summary>
        public static List<string> PortNames
        {
            get
            {
                List<string> names = new List<string>();
                string[] portNames = SerialPort.GetPortNames();

                names.Clear();
                foreach (string portName in portNames)
                {
                    String cleanName, shortName;

                    // Upper-cases the name and keeps only letters, digits and '/'.
                    cleanName = Regex.Replace(portName.ToUpper(), "[^0-9A-Z/]", "");
                    shortName = "";
                    bool digitFound = false;
                    // Keeps characters up to the end of the first run of digits. Example: "com12x"
                    // becomes "COM12X" after cleaning, then the loop stops at 'X' after the
                    // digits, giving "COM12".
                    for (int i = 0; i < cleanName.Length; i++)
                    {
                        if (digitFound && !Char.IsDigit(cleanName[i])) break;
                        shortName += cleanName[i];
                        if (Char.IsDigit(cleanName[i])) digitFound = true;
                    }
                    names.Add(shortName);
                }
                try {
                    // WMI enumeration of serial devices. If it throws, the catch below logs the
                    // error and the names collected so far are returned unsorted, possibly already
                    // partly relabelled.
                    ManagementObjectSearcher searcher =
                        new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort");

                    foreach (ManagementObject queryObj in
                    searcher.Get())
                    {
                        String pnpDeviceId, deviceName, deviceId;

                        pnpDeviceId = queryObj["PNPDeviceID"].ToString().ToUpper();
                        deviceName = queryObj["Name"].ToString().ToUpper();
                        deviceId = queryObj["DeviceId"].ToString().ToUpper();
                        // The plain name is removed before the labelled one is added, so a port
                        // does not appear twice; a DeviceId that GetPortNames missed is simply
                        // added.
                        if (names.Contains(deviceId)) names.Remove(deviceId);
                        // A USB device whose PNP id matches either vendor-id pattern is listed as
                        // "USB/COMn", and a device whose name contains "bluetooth" as "BT/COMn";
                        // any other keeps its bare DeviceId.
                        if (Regex.Match(pnpDeviceId, @"USB.*VID.0483").Success ||
                            Regex.Match(pnpDeviceId, @"USB.*VID.0525").Success)
                            names.Add("USB/" + deviceId);
                        else if (deviceName.ToLower().IndexOf("bluetooth") >= 0)
                            names.Add("BT/" + deviceId);
                        else
                            names.Add(deviceId);
                    }
                    // Sorting happens only when the WMI pass completes.
                    names.Sort();
                    return names;
                } catch (Exception ex) {
                    LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                         LogType.Error,
                                                         ex.Message,
                                                         LogTarget.COM));
                }
                // If the WMI query fails, the list built from GetPortNames is returned.
                return names;
            }
        }

        /// <summary>
        /// Pobiera informację czy na porcie COMx znajduje się drukarka fiskalna obsługująca protokół DF5E.
        /// </summary>
        public static bool FuelPrinter
        {
            get { return bDF5E; }
            set { bDF5E = value; }
        }
        /// <summary>
        /// Exposes the STX-protocol flag. IdentifyDevice and GetDeviceUnique still give FuelPrinter
        /// precedence over it; VerifySHA and VerifyDaySHA do not.
        /// </summary>
        public static bool mobileCR
        {
            get { return cK10; }
            set { cK10 = value; }
        }
        /// <summary>
        /// Last command number sent in an STX frame. It starts at 0 after the static constructor.
        /// </summary>
        public static long commandID
        {
            get { return commandNo; }
            set { commandNo = value; }
        }
        /// <summary>
        /// Pobiera model urządzenia podpiętego do portu COM.
        /// </summary>
        public static string DeviceModel
        {
            get
            {
                // Model and unique number read as empty while the port is closed, though the
                // stored values stay until the next identification.
                return IsOpen ? deviceModel : String.Empty;
            }
        }
        public static bool NewPrinter
        {
            // Reads false whenever the port is closed; the setter changes the stored flag
            // regardless.
            get { return IsOpen && newPrinter; }
            set { newPrinter = value; }
        }

        /// <summary>
        /// Pobiera niepowtarzalny numer urządzenia.
        /// </summary>
        public static string UniqueNumber
        {
            get
            {
                return IsOpen ? uniqueNumber : String.Empty;
            }
        }

        /// <summary>
        /// Pobiera wersję roboczą urządzenia.
        /// </summary>
        public static byte Version
        {
            // Unlike DeviceModel and UniqueNumber, Version and Letter are returned even while the
            // port is closed.
            get
            {
                return version;
            }
        }

        /// <summary>
        /// Pobiera literę wersji roboczej urządzenia.
        /// </summary>
        public static byte Letter
        {
            get
            {
                return letter;
            }
        }

        /// <summary>
        /// Pobiera wartość określającą czy połączenie za pomocą protokołu COM do drukarki fiskalnej jest otwarte.
        /// </summary>
        public static bool IsOpen
        {
            get
            {
                if (port != null && port.IsOpen)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Pobiera wartość określającą czy wykonywana jest jakakolwiek sekwencja.
        /// </summary>
        public static bool IsBusy
        {
            get
            {
                return worker.IsBusy;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        static COMModule()
        {
            // odczyt z pliku konfiguracyjnego ile czasu oczekiwania na odpowiedź
            string timeout = EjConfiguration.ReadAppSetting(EjConfiguration.TIMEOUT_KEY);

            // A configured value that is not an integer leaves the 3000 ms default in memory and
            // does not rewrite the setting. Only a missing or empty setting makes the default get
            // saved.
            if (!String.IsNullOrEmpty(timeout))
            {
                int i = 0;

                if (int.TryParse(timeout, out i))
                {
                    comTimeOut = i;
                }
            }
            else
            {
                // ustawienie czasu domyślnego, czyli 3 sekundy
                EjConfiguration.SaveAppSetting(EjConfiguration.TIMEOUT_KEY, comTimeOut.ToString());
            }

            // Wiring happens once here because the worker is a single static instance.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            // Replaces the field's initial value of 1, so the first STX frame, which increments
            // before sending, carries command number 1.
            commandID = 0;
        }
        #endregion


        #region Methods

        /// <summary>
        /// Obsługa zdarzenia DoWork
        /// </summary>
        private static void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args;

            // e.Argument must be an object[]. For VerifySHA it holds a VerifyType followed by the
            // computed and read SHA strings; for VerifyDaySHA it holds the day number followed by
            // the computed SHA. Any other currentSequence throws, which surfaces as e.Error.
            switch (currentSequence)
            {
                case ControlSequence.VerifySHA:
                    args = (object[])e.Argument;
                    e.Result = VerifySHA(
                        (VerifyType)args[0],
                        (string)args[1],
                        (string)args[2]);
                    break;
                case ControlSequence.VerifyDaySHA:
                    args = (object[])e.Argument;
                    e.Result = VerifyDaySHA(
                        (int)args[0],
                        (string)args[1]);
                    break;
                default:
                    throw new Exception(Texts.TEXT_NIEZNANA_SEKWENCJA);
            }
        }

        /// <summary>
        /// Obsługa zdarzenia RunWorkerCompleted
        /// </summary>
        private static void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a run with no error and no cancellation raises an event, chosen again by
            // currentSequence, so that field must not change between DoWork and completion.
            if (e.Error == null && !e.Cancelled)
            {
                switch (currentSequence)
                {
                    case ControlSequence.VerifySHA:
                        GenerateResponseForVerifySHA(e.Result);
                        break;
                    case ControlSequence.VerifyDaySHA:
                        GenerateResponseForVerifyDaySHA(e.Result);
                        break;
                    default:
                        throw new Exception(Texts.TEXT_NIEZNANA_SEKWENCJA);
                }
            }
        }

        /// <summary>
        /// Tworzy nowy semafor
        /// </summary>
        private static void ResetWorkerSemaphore()
        {
            // Each request gets a fresh semaphore with count 0 and maximum 1, so a Release left
            // over from an earlier reply does not satisfy the next WaitOne. The old handle is
            // closed first.
            if (suspendWorker != null)
            {
                suspendWorker.Close();
            }

            // ustawiamy 0 wymagane semafory i 1 maksymalny semafor
            suspendWorker = new Semaphore(0, 1);
        }

        /// <summary>
        /// Wyzwala zdarzenie COMModuleStatusChanged
        /// </summary>
        private static void OnCOMModuleStatusChanged(object sender, EventArgs e)
        {
            if (COMModuleStatusChanged != null)
                COMModuleStatusChanged(sender, e);
        }
        /// <summary>
        /// Replaces the current port. Any open port is closed and unhooked first, then a new,
        /// unopened port is built with 8 data bits and one stop bit. An empty name does nothing,
        /// and a construction failure is only logged, leaving the closed old port object in the
        /// field.
        /// </summary>
        public static void CreateSerialPort(string portName, int baudRate, Parity parity)
        {
            if (!String.IsNullOrEmpty(portName))
            {
                try
                {
                    // Closing first also detaches the handlers from the old port object before the
                    // field is replaced.
                    Close();
                    port = new SerialPort(portName,
                                          baudRate,
                                          parity
                                          );
                    port.DataBits = 8;
                    port.StopBits = StopBits.One;
                }
                catch (Exception ex)
                {
                    LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                         LogType.Error,
                                                         ex.Message,
                                                         LogTarget.COM));
                }
            }
        }

        /// <summary>
        /// Konfiguruje i otwiera komunikację za pomocą portu COM
        /// </summary>
        public static byte Open(bool protocolSTX)
        {
            // Opens the port, identifies the device and reads its unique number, returning the
            // last protocol result. The port stays open only when both steps end in ack.
            // protocolSTX selects the STX protocol for identification, unless FuelPrinter is set,
            // which IdentifyDevice checks first.
            mobileCR = protocolSTX;

            // Returned unchanged when port is null or already open, because nothing is attempted
            // then.
            byte error = 2;

            try
            {
                if (port!=null && !port.IsOpen)
                {
                    // otwieramy port szeregowy
                    port.Open();

                    // tworzymy zdarzenie otrzymania danych
                    port.DataReceived += new SerialDataReceivedEventHandler(connectionPort_DataReceived);
                    // Handlers are attached on every Open and removed by Close, so an Open/Close
                    // pair leaves no extra copy behind.
                    port.ErrorReceived += new SerialErrorReceivedEventHandler(connectionPort_ErrorReceived);

                    // Mono never raises DataReceived, so there a thread reads the replies while
                    // this port stays open.
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        // The loop captures this port object, so it ends when this port closes
                        // even if CreateSerialPort later replaces the field.
                        SerialPort openedPort = port;
                        Thread reader = new Thread(() => { while (openedPort.IsOpen) { CheckResponse(); Thread.Sleep(5); } });
                        reader.IsBackground = true;
                        reader.Start();
                    }

                    DeviceInfo deviceInfo;
                    // IdentifyDevice sets the buffer, currentSequence and flags itself; deviceInfo
                    // is null on timeout or failure.
                    error = IdentifyDevice(out deviceInfo);
                    // An escape-protocol reply with an unknown device code sets newPrinter, which
                    // triggers one more identification over STX. newPrinter is cleared before that
                    // attempt so the attempt's own result decides it.
                    if (deviceInfo != null && deviceInfo.Model == COMProtocol.UNKNOWN_DEVICE && newPrinter == true)
                    {
                        mobileCR = true;
                        newPrinter = false;
                        error = IdentifyDevice(out deviceInfo);
                    }
                    if (error == COMProtocol.ack)
                    {
                        if (deviceInfo != null)
                        {
                            device = deviceInfo.Device;
                            deviceModel = deviceInfo.Model;

                            // zapisanie wersji roboczej
                            letter = deviceInfo.Letter;
                            version = deviceInfo.Version;
                        }
                        // The STX routing flag comes from the device code (d10 or zeta) or from
                        // two substrings of the model name compared in lower case. It later sends
                        // unique-number, print and verify requests over STX frames.
                        if (device == d10 || device == zeta || deviceModel.ToLower().Contains("sigma") || deviceModel.ToLower().Contains("mera+"))
                            NewPrinter = true;
                        else
                            NewPrinter = false;
                        // The unique-number result overwrites error, so Open succeeds only if this
                        // request also returns ack.
                        error = GetDeviceUnique(out uniqueNumber);
                        // The parity that worked is stored as a text setting. Parities other than
                        // even and none are not stored.
                        if (port.Parity==Parity.Even)
                            EjConfiguration.SaveAppSetting(EjConfiguration.PARITY_KEY, Texts.TEXT_PARZYSTE);
                        if (port.Parity == Parity.None)
                            EjConfiguration.SaveAppSetting(EjConfiguration.PARITY_KEY, Texts.TEXT_BRAK);
                    }

                    // On failure the port is closed again, which also raises the status event and
                    // unhooks the handlers.
                    if (error == COMProtocol.ack)
                    {
                        // port COM został otwarty, wyzwalamy zdarzenie
                        if (port != null && port.IsOpen)
                        OnCOMModuleStatusChanged(null, EventArgs.Empty);
                    }
                    else
                    {
                        if (port != null && port.IsOpen)
                            Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during opening or identification clears the STX flag and closes
                // the port, and error keeps whatever value it had when the exception occurred.
                mobileCR = false;
                port.Close();
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
            return error;
        }

        /// <summary>
        /// Zamyka komunikację za pomocą portu COM
        /// </summary>
        public static void Close()
        {
            // Discards both serial buffers before closing, clears the STX flag and waits a second
            // before raising COMModuleStatusChanged. For a port that is already closed, only the
            // handlers are unhooked.
            try
            {
                if (port != null)
                {

                    if (port.IsOpen)
                    {
                        mobileCR = false;
                        port.DiscardInBuffer();
                        port.DiscardOutBuffer();
                        port.Close();
                        Thread.Sleep(1000);
                        OnCOMModuleStatusChanged(null, EventArgs.Empty);
                    }

                    // usuwamy tworzenie zdarzenia otrzymania danych
                    port.DataReceived -= new SerialDataReceivedEventHandler(connectionPort_DataReceived);
                    // Removing with a fresh delegate works because delegates to the same static
                    // method compare equal. Both handlers come off even when the port was already
                    // closed, so the next Open attaches a single copy.
                    port.ErrorReceived -= new SerialErrorReceivedEventHandler(connectionPort_ErrorReceived);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
        }

        /// <summary>
        /// Wysyła sekwencję sterującą DF5E do portu COM drukarki fiskalnej
        /// </summary>
        public static void SendSequenceDF5E(byte[] sequence)
        {
            // Frames a DF5E payload as stx, payload, etx and two ASCII hex digits of an XOR check.
            // A null or empty payload sends nothing, each part is written only while the port is
            // open, and write errors are logged.
            try
            {
                if (null == sequence || 0 == sequence.Length)
                {
                    return;
                }

                if (port != null && port.IsOpen)
                {
                    byte[] start = { COMProtocol.stx };
                    port.Write(start, 0, start.Length);
                }

                // The check starts at 0xFF and XORs every payload byte. For payload {0x01, 0x02}:
                // 0xFF^0x01 = 0xFE, and 0xFE^0x02 = 0xFC, which is sent as the characters 'F' and
                // 'C'.
                byte lrc = 0xFF;

                for (byte i = 0; i < sequence.Length; i++)
                {
                    lrc ^= sequence[i];
                }

                string hexLrc = lrc.ToString("X2");

                if (port != null && port.IsOpen)
                {
                    port.Write(sequence, 0, sequence.Length);
                }
                if (port != null && port.IsOpen)
                {
                    byte[] end = { COMProtocol.etx };
                    port.Write(end, 0, end.Length);
                }
                if (port != null && port.IsOpen)
                {
                    // Format "X2" always yields exactly two upper-case characters, so indexes 0
                    // and 1 both exist.
                    byte[] crc = { (byte)hexLrc[0], (byte)hexLrc[1] };
                    port.Write(crc, 0, crc.Length);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
        }

        /// <summary>
        /// Wysyła sekwencję sterującą do portu COM
        /// </summary>
        public static void SendSequence(byte[] sequence)
        {
            // Writes raw bytes unchanged; the escape-byte commands use it. Null or empty input and
            // a closed port send nothing, and write errors are logged.
            try
            {
                if (null == sequence || 0 == sequence.Length)
                {
                    return;
                }

                if (port != null && port.IsOpen)
                {
                    port.Write(sequence, 0, sequence.Length);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
        }

        /// <summary>
        /// Wysyła sekwencję sterującą do portu COM
        /// </summary>
        public static void SendSequenceEStx(string[] headerFields, string[] dataFields)
        {
            try
            {
                // Builds one STX frame: header fields and data fields, each group joined by 0x1D,
                // the two groups separated by 0x1C, followed by four checksum bytes and etx.
                // Nothing is sent when headerFields is null or empty or dataFields is null. Field
                // text is taken as ASCII, one byte per character.
                if (null == headerFields || 0 == headerFields.Length || null == dataFields)
                {
                    return;
                }
                int count=0;
                foreach (string s in headerFields)
                {
                    count += s.Length;
                }
                // The header size is the sum of the field lengths plus one separator between each
                // pair. Example: {"12","A"} gives 2+1+1 = 4 bytes: '1', '2', 0x1D, 'A'.
                byte[] headerBytes=new byte[count+headerFields.Length-1];
                int i=0;
                for (int k = 0; k < headerFields.Length;k++ )
                {
                    string s=headerFields[k];
                    byte[] ss=System.Text.ASCIIEncoding.ASCII.GetBytes(s);
                    Array.Copy(ss,  0,headerBytes, i, ss.Length);
                    i += ss.Length;
                    if (k != headerFields.Length - 1)
                        headerBytes[i++] = 0x1D;
                }
                count = 0;
                foreach (string s in dataFields)
                {
                    count += s.Length;
                }
                i=0;
                // Data fields are sized the same way. dataFields needs at least one entry; with
                // none the size works out to -1, and the resulting exception ends in the catch
                // below.
                byte[] dataBytes =new byte[count+dataFields.Length-1];
                for (int k = 0; k < dataFields.Length; k++)
                {
                    string s = dataFields[k];
                    byte[] ss=System.Text.ASCIIEncoding.ASCII.GetBytes(s);
                    Array.Copy(ss, 0, dataBytes, i, ss.Length);
                    i += ss.Length;
                    if (k != dataFields.Length - 1)
                        dataBytes[i++] = 0x1D;
                }

                // The frame holds seven bytes beyond the two groups: stx, 0x1C, four checksum
                // bytes and etx. Example: header {"5"} and data {"XTR"} give 1+3+7 = 11 bytes,
                // laid out as stx, '5', 0x1C, 'X', 'T', 'R', c0, c1, c2, c3, etx.
                byte[] frame = new byte[headerBytes.Length + dataBytes.Length+1+2+4];
                frame[0] = COMProtocol.stx;
                i = 1;
                Array.Copy(headerBytes, 0, frame, i, headerBytes.Length);
                i += headerBytes.Length;
                frame[i++] = 0x1C;
                Array.Copy(dataBytes, 0, frame, i, dataBytes.Length);
                // The checksum covers everything between stx and the checksum bytes, that is
                // header, 0x1C and data: frame.Length-6 bytes, 5 in the example.
                // ComputeChecksumBytes must return at least four bytes.
                byte[] crcBytes=new byte[frame.Length-6];
                Array.Copy(frame, 1, crcBytes, 0, crcBytes.Length);
                byte[] checksum=crc.ComputeChecksumBytes(crcBytes);
                frame[frame.Length - 5] =checksum[0];
                frame[frame.Length - 4] = checksum[1];
                frame[frame.Length - 3] = checksum[2];
                frame[frame.Length - 2] = checksum[3];
                frame[frame.Length - 1] = COMProtocol.etx;
                if (port != null && port.IsOpen)
                {
                    port.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
        }

        /// <summary>
        /// Sprawdza odpowiedź otrzymaną z portu COM
        /// </summary>
        public static void CheckResponse()
        {
            // Called for each DataReceived event or by the Mono polling loop. It appends whatever
            // is waiting to responseBuffer and lets the checker for currentSequence decide whether
            // the reply is complete.
            try
            {
                if (port != null && port.IsOpen)
                {
                    if (port.BytesToRead > 0)
                    {
                        // Gives the rest of a reply 50 ms to arrive so it is more likely to be
                        // read in one piece. A reply split across reads still accumulates, because
                        // every read starts at responseBufferIndex.
                        Thread.Sleep(50);
                        // Reads at most the space left in the 256-byte buffer. The index is reset
                        // only by the request methods before they send.
                        int m = port.BaseStream.Read(responseBuffer, responseBufferIndex, bufferSize - responseBufferIndex);
                        responseBufferIndex += m;

                        // The chosen checker may release suspendWorker. An unknown sequence throws
                        // here and is only logged, so the requester runs into its timeout.
                        switch (currentSequence)
                        {
                            case ControlSequence.IdentifyDevice:
                                CheckResponseForIdentifyDevice();
                                break;
                            case ControlSequence.GetUniqueNumber:
                                CheckResponseForGetDeviceUnique();
                                break;
                            case ControlSequence.VerifySHA:
                            case ControlSequence.VerifyDaySHA:
                                CheckResponseForVerifySHA();
                                break;
                            case ControlSequence.PrintoutFromSDCard:
                                CheckResponseForPrintout();
                                break;
                            case ControlSequence.DF5Version:
                                CheckResponseForDF5Version();
                                break;
                            default:
                                throw new Exception(Texts.TEXT_NIEZNANA_SEKWENCJA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
        }

        /// <summary>
        /// Identyfikuje urządzenie podłączone do portu COM
        /// </summary>
        private static byte IdentifyDevice(out DeviceInfo deviceInfo)
        {
            byte identifyResult;

            // For DF5E devices, identification is two exchanges: a version query whose reply sets
            // df5NewVersion, then the unique-number request. The second reply is judged only by
            // its length when DeviceInfo is built.
            if (bDF5E)
            {
                ResetWorkerSemaphore();

                Array.Clear(responseBuffer, 0, responseBuffer.Length);
                currentSequence = ControlSequence.DF5Version;
                responseBufferIndex = 0;
                // Both frames are written back to back before waiting. The DF5Version checker
                // releases only on a reply of exactly 23 bytes that starts with stx.
                SendSequenceDF5E(new byte[] { 69, 83 });
                SendSequenceDF5E(new byte[] { 87 });

                // A timeout on the version query returns 0x72 and no device info; a timeout on the
                // unique-number request below returns 0x02 instead.
                if (!suspendWorker.WaitOne(comTimeOut))
                {
                    byte error = 0x72;
                    deviceInfo = null;
                    return error;
                }
                else
                {
                    // The firmware version comes from the three ASCII digits at offsets 17 to 19
                    // of a 23-byte reply whose bytes 1 and 2 match fixed values. Example: the
                    // digits '0','0','4' parse to 4, which is at least 3, so the newer command and
                    // layout are used. Non-digit bytes there make int.Parse throw into Open's
                    // catch.
                    if (73 == responseBuffer[1] &&
 							 49 == responseBuffer[2] && 
 							 23 == responseBufferIndex)
 						{
 							if (3 <= int.Parse("" + (char)responseBuffer[17] + (char)responseBuffer[18] + (char)responseBuffer[19]))
 							{
 								df5NewVersion = true;
 							}
 						}
                }

                // Switching to GetUniqueNumber makes CheckResponseForGetDeviceUnique judge the
                // next reply. The semaphore is not recreated here, because the previous wait
                // consumed its release.
                currentSequence = ControlSequence.GetUniqueNumber;

                byte[] sequence;

                if (!df5NewVersion)
                {
				    sequence = new byte[]{66, 53};
				} 
                else 
                {
				    sequence = new byte[]{80, 73};
				}

                // The buffer contents are not cleared, so bytes of the version reply remain past
                // whatever the new reply overwrites.
                responseBufferIndex = 0;
                SendSequenceDF5E(sequence);

                // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                if (suspendWorker.WaitOne(comTimeOut))
                {
                    // The result depends on the reply length: 23 bytes or more yield device code
                    // 0xFF and result 0x06.
                    identifyResult = ReadResponseForIdentifyDeviceDF5(out deviceInfo);
                }
                else
                {
                    identifyResult = 0x02;
                    deviceInfo = null;
                }

                return identifyResult;
            }
            else if (mobileCR)
            {
                // STX identification. Stale input is dropped, the buffer is zeroed and an "XTR"
                // request is sent under a new command number. The reply is parsed only if
                // suspendWorker is released within comTimeOut; receiveSTX then waits briefly for
                // etx on its own.
                deviceModel = "";
                port.DiscardInBuffer();
                // ustawiamy semafory
                ResetWorkerSemaphore();
                responseBufferIndex = 0;
                Array.Clear(responseBuffer, 0, responseBuffer.Length);
                commandID++;
                string[] hfields = { commandID.ToString() };
                string[] dfields = { "XTR" };
                SendSequenceEStx(hfields, dfields);
                if (suspendWorker.WaitOne(comTimeOut))
                {
                    byte[] d;
                    identifyResult = receiveSTX(out d);
                    if (identifyResult != COMProtocol.ack)
                    {
                        deviceInfo = null;
                        return identifyResult;
                    }
                    // Each data field of the reply starts with a tag letter: 'B' carries the model
                    // name and 'C' the decimal device code. For example, field "C149" sets device
                    // to 149. Fields tagged D, E, F or anything else are ignored, and a
                    // non-numeric 'C' value throws from int.Parse.
                    string[] x = split(d);
                    for (int i = 0; i < x.Length; ++i)
                    {
                        if (x[i].Length > 0)
                        {
                            switch (x[i][0])
                            {
                                case 'D':
                                    break;
                                case 'E':
                                    break;
                                case 'F':
                                    break;
                                case 'B':
                                    deviceModel = x[i].Substring(1); // nazwa modelu
                                    break;
                                case 'C':
                                    device = int.Parse(x[i].Substring(1));
                                    break;
                            }
                        }
                    }
                    // Without a 'B' field the device counts as unidentified and 0x72 is returned.
                    // deviceModel was emptied before sending, so a name from an earlier
                    // identification cannot pass this check.
                    if (deviceModel == "")
                    {
                        deviceInfo = null;
                        return 0x72;
                    }
                    mobileCR = true;
                    NewPrinter = true;
                    identifyResult = 0x06;
                    // Letter and version are fixed at 1 and 65 for STX devices rather than read
                    // from the reply.
                    deviceInfo = new DeviceInfo(device,
                                                deviceModel,
                                                1,
                                                65);
                }
                else
                {
                            identifyResult = 0x02;
                    deviceInfo = null;
                }
            }
            else // stare drukarki fiskalne
            {
                // ustawiamy semafory
                ResetWorkerSemaphore();



                // Escape-protocol identification. The checker releases when the first byte is not
                // ack or when exactly 4 bytes have arrived, and ReadResponseForIdentifyDevice
                // decodes those 4 bytes.
                byte[] sequence = { 0x1B, 0xFE };

                responseBufferIndex = 0;
                currentSequence = ControlSequence.IdentifyDevice;
                SendSequence(sequence);

                // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                if (suspendWorker.WaitOne(comTimeOut))
                {
                    identifyResult = ReadResponseForIdentifyDevice(out deviceInfo);
                    // For these four device codes the device is probed again over STX, and the
                    // probe's answer replaces the escape-protocol info only when it returns ack.
                    if (identifyResult == COMProtocol.ack && (deviceInfo.Device == 160 || deviceInfo.Device == 124 || deviceInfo.Device == 129 || deviceInfo.Device ==130))
                    {
                        bool oldMobileCR=mobileCR;
                        mobileCR = true;
                        DeviceInfo di = new DeviceInfo(0, "", 0, 0);
                        int to = port.ReadTimeout;
                        int oldto = comTimeOut;
                        // Both the port read timeout and comTimeOut drop to 500 ms for the probe,
                        // so a device that ignores STX frames costs about half a second. Both
                        // values are restored afterwards whatever the result.
                        port.ReadTimeout = comTimeOut = 500;
                        // With bDF5E false and mobileCR now true, the recursive call takes the STX
                        // branch above. If the probe fails, mobileCR returns to its earlier value.
                        if (IdentifyDevice(out di) == COMProtocol.ack)
                        {
                            deviceInfo = di;
                            identifyResult = COMProtocol.ack;
                        }
                        else
                            mobileCR = oldMobileCR;
                        port.ReadTimeout = to;
                        comTimeOut = oldto;
                    }
                }
                else
                {
                    identifyResult = 0x02;
                    deviceInfo = null;
                }
            }
            return identifyResult;
        }

        /// <summary>
        /// Extracts header and data from an STX reply in responseBuffer and validates it. It polls
        /// up to ten rounds of about 20 ms for an etx byte, then checks the echoed command number
        /// and the four checksum characters. It returns ETXMissing, CannotExecute, 0x99 or 0x6, and
        /// dane receives the bytes between stx and the checksum.
        /// </summary>
        private static byte receiveSTX(out byte[] dane)
        {
            int k = 0, i = 0;
            for (k = 0; k < 10; ++k)
            {
                for (i = 0; i < responseBuffer.Length; ++i)
                    if (responseBuffer[i] == COMProtocol.etx)
                        break;
                if (i != responseBuffer.Length)
                    break;
                Thread.Sleep(10);
                ResetWorkerSemaphore();
                suspendWorker.WaitOne(10);
            }
            // etx comes right after the four checksum bytes, so its index minus 5 is the payload
            // length. Example: etx at index 10 gives 5 payload bytes copied from offset 1, with
            // the checksum in bytes 6 to 9.
            i -= 5;
            dane = new byte[i];
            Array.Copy(responseBuffer, 1, dane, 0, i);
            if (k == 10)
                return (byte)ResponseCodes.ETXMissing;
            // The reply header must echo the current commandID; a reply to any other command
            // number is rejected as CannotExecute.
            if (getCommandID(dane)!=commandID.ToString())
                return (byte)ResponseCodes.CannotExecute;
            byte[] x = crc.ComputeChecksumBytes(dane);
            // Each received checksum character is folded to lower case before it is compared with
            // the bytes computed over the payload.
            if (x[0]!=malaLitera(responseBuffer[i+1])||
                x[1]!=malaLitera(responseBuffer[i+2])||
                x[2]!=malaLitera(responseBuffer[i+3])||
                x[3]!=malaLitera(responseBuffer[i+4]))
                return 0x99;

            return 0x6;
        }
        /// <summary>
        /// Maps ASCII letters 'A' to 'Z' to lower case by adding 32 ('a' - 'A') and leaves every
        /// other byte unchanged.
        /// </summary>
        private static byte malaLitera(byte x)
        {
            if (x >= 'A' && x <= 'Z')
                return (byte)(x + ('a' - 'A'));
            return x;
        }
        /// <summary>
        /// Drops the header by cutting after the first 0x1C, then splits the rest on 0x1D. Example:
        /// the bytes "7", 0x1C, "Bname", 0x1D, "C5" give {"Bname","C5"}. Without any 0x1C, IndexOf
        /// returns -1 and the whole text is split.
        /// </summary>
        private static string[] split(byte[]buffer)
        {
            string s=System.Text.Encoding.ASCII.GetString(buffer);
            s = s.Substring(s.IndexOf((char)0x1C)+1);
            return s.Split((char)0x1D);
        }
        /// <summary>
        /// Reads the leading header up to the first control byte (below 32), which in an STX
        /// payload is the 0x1C or 0x1D separator. Example: "12", 0x1C, ... yields "12".
        /// </summary>
        private static string getCommandID(byte[] dane)
        {
            string str = "";
            for(int i = 0; i < dane.Length; ++i)
            {
                if (dane[i] < 32)
                    break;
                str += (char)dane[i];
            }
            return str;
        }
        /// <summary>
        /// Odczytuje informacje o urządzeniu
        /// </summary>
        private static byte ReadResponseForIdentifyDevice(out DeviceInfo deviceInfo)
        {
		    // Decodes the 4-byte escape-protocol reply: ack, device code, letter, version. Any
		    // other first byte or any other length yields null info and returns that first byte.
		    byte error = responseBuffer[0];

			if (error == COMProtocol.ack && responseBufferIndex == 4)
		    {
                string deviceModel;
                // Codes missing from COMProtocol.models become UNKNOWN_DEVICE and set newPrinter,
                // which Open takes as the cue to retry over STX.
                if (COMProtocol.models.ContainsKey(responseBuffer[1]))
                {
                    deviceModel=COMProtocol.models[responseBuffer[1]];

                }
                else
                {
				    deviceModel = COMProtocol.UNKNOWN_DEVICE;
                    newPrinter = true;
                }
				if (deviceModel != COMProtocol.UNKNOWN_DEVICE)
				{
                    byte letter = responseBuffer[2];
                    byte version = responseBuffer[3];
                    // A device whose model name matches the entry for code 128 or 129 gets a
                    // different fixed model name when its letter byte is 2 or more.
                    if (deviceModel == COMProtocol.models[128] || deviceModel == COMProtocol.models[129]) 
                    {
                        if (letter >= 2) 
                        {
                            deviceModel = "Mera TE";
                        }
                    }

				    deviceInfo = new DeviceInfo(responseBuffer[1],
						                        deviceModel,
						                        responseBuffer[2],
						                        responseBuffer[3]);
				    return error;
				}
				else
				{
                    // Known and unknown codes build the same DeviceInfo from bytes 1 to 3; only
                    // the model text differs.
                    byte letter = responseBuffer[2];
                    byte version = responseBuffer[3];
                    
                    deviceInfo = new DeviceInfo(responseBuffer[1],
											 deviceModel,
											 letter,
											 version);
				    return error;
				}
			}
			else
			{
				deviceInfo = null;
				return error;
		    }
        }
		/// <summary>
		/// Turns the DF5E unique-number reply into a DeviceInfo. The reply must start with stx and
		/// hold at least 6 bytes, and only a reply of 23 bytes or more produces info (device code
		/// 0xFF, letter 1, version 0x41) with result 0x06. Otherwise the first reply byte is
		/// returned and info stays null.
		/// </summary>
		private static byte ReadResponseForIdentifyDeviceDF5(out DeviceInfo deviceInfo)
		{
		    byte error = responseBuffer[0];

		    deviceInfo = null;

		    if (error == COMProtocol.stx && responseBufferIndex >= 6)
		    {
				int index = 1;
				byte crc = 0xFF;

				// Walks from offset 1 to the first etx, XORing every byte into a value seeded with
				// 0xFF, the same check that SendSequenceDF5E computes. An etx must be present in
				// the buffer for the walk to stop.
				while (COMProtocol.etx != responseBuffer[index])
				{
					crc ^= responseBuffer[index];
					index++;
				}

				string etxLrc = responseBuffer[index].ToString("X1") + responseBuffer[index + 1].ToString("X1");
				bool crcOk = ((etxLrc != crc.ToString("X2")) ? false : true);
				byte[] instr = { responseBuffer[1], responseBuffer[2], 0 };
				string instruction = System.Text.Encoding.ASCII.GetString(instr);
				bool instrOk = ("I1" == instruction);

			    if (23 <= responseBufferIndex)
			    {
				    string deviceModel;

                    // The model text comes from the models table entry for 0xFF when there is one.
                    if (COMProtocol.models.ContainsKey(0xFF))
                    {
                        deviceModel=COMProtocol.models[0xFF];
                    }
                    else
                    {
                        deviceModel = COMProtocol.UNKNOWN_DEVICE;
                    }

					byte letter = 1;
					byte version = 0x41;

				    deviceInfo = new DeviceInfo(0xFF,
											 deviceModel,
											 letter,
											 version);

				    error = 0x06;
			    }
		    }
		    else
		    {
			    deviceInfo = null;
		    }

		    return error;
		}
		/// <summary>
		/// Reads the DF5E unique number from a reply that starts with stx and holds at least 6
		/// bytes, using the layout selected by df5NewVersion. Unique stays null and the first reply
		/// byte is returned when the frame is not accepted.
		/// </summary>
		private static byte ReadResponseForUniqueDF5(out string Unique)
		{
		    byte error = responseBuffer[0];
		    Unique = null;

		    if (error == COMProtocol.stx && responseBufferIndex >= 6)
		    {
				int index = 1;
				byte crc = 0xFF;

				while (COMProtocol.etx != responseBuffer[index])
				{
					crc ^= responseBuffer[index];
					index++;
				}

				string etxLrc = responseBuffer[index].ToString("X1") + responseBuffer[index + 1].ToString("X1");
				bool crcOk = ((etxLrc != crc.ToString("X2")) ? false : true);
				byte[] instr = { responseBuffer[1], responseBuffer[2], 0 };
				string instruction = System.Text.Encoding.ASCII.GetString(instr);
				bool instrOk = ("I1" == instruction);

				// Older DF5E firmware returns the number as the 12 characters from offset 7 up to
				// byte 19. Newer firmware returns 14 characters from offset 7, and no minimum
				// length is checked beyond the 6 bytes above.
				if (!df5NewVersion)
				{
					if (23 <= responseBufferIndex)
					{
						Unique = "";
						// Byte 19 is zeroed in the buffer; the 12 characters read below end at
						// offset 18.
						responseBuffer[19] = 0;
						Unique = System.Text.Encoding.ASCII.GetString(responseBuffer, 7, 12);

					    error = 0x06;
					}
				} else {
					Unique = System.Text.Encoding.ASCII.GetString(responseBuffer, 7, 14);

					error = 0x06;
				}
		    }
		    else
		    {
				Unique = null;
		    }

		    return error;
		}
        /// <summary>
        /// Releases only when the version reply starts with stx and the accumulated count is
        /// exactly 23. A reply whose reads jump past 23 never releases, and IdentifyDevice then
        /// times out with 0x72.
        /// </summary>
        private static void CheckResponseForDF5Version()
        {
            if (COMProtocol.stx == responseBuffer[0] && 23 == responseBufferIndex)
            {
                suspendWorker.Release();
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Sprawdza czy zakończony został proces identyfikacji urządzenia
        /// </summary>
        private static void CheckResponseForIdentifyDevice()
		{
		    // Completeness rule for identification replies. Under DF5E, a reply that does not
		    // start with stx releases at once; otherwise the checker waits for exactly 30 bytes
		    // (newer firmware) or 44 (older). Escape-protocol replies release on a non-ack first
		    // byte or at exactly 4 bytes.
		    if(responseBufferIndex>0)
			{
			    if (bDF5E)
				{
					if (df5NewVersion)
					{
						if (COMProtocol.stx != responseBuffer[0] || responseBufferIndex == 30)
						{
							suspendWorker.Release();
					    }
					}
					else
					{
						if (COMProtocol.stx != responseBuffer[0] || responseBufferIndex == 44)
					    {
						    suspendWorker.Release();
					    }
				    }
			    }
				else
				{
                    if (COMProtocol.ack != responseBuffer[0] || responseBufferIndex == 4)
                    {
					    suspendWorker.Release();
				    }
			    }
			}
        }

        /// <summary>
        /// Pobiera niepowtarzalny numer urządzenia
        /// </summary>
        private static byte GetDeviceUnique(out string uniqueNumber)
        {
            // Reads the unique number by the protocol in force: a DF5E command chosen by
            // df5NewVersion, an "FNR" STX request, or escape commands with a fallback. It returns
            // the protocol result, and uniqueNumber is null or empty when nothing usable came
            // back.
            currentSequence = ControlSequence.GetUniqueNumber;
            if (bDF5E)
			{
                // ustawiamy semafory
                ResetWorkerSemaphore();
                byte[] sequence;

                // Newer DF5E firmware takes a different two-byte command, and
                // ReadResponseForUniqueDF5 then reads 14 characters instead of 12.
                if (!df5NewVersion)
                {
				    sequence = new byte[]{66, 53};
				} 
                else 
                {
				    sequence = new byte[]{80, 73};
				}
                responseBufferIndex = 0;
                SendSequenceDF5E(sequence);
				byte uniqueResult;
				// oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
				if (suspendWorker.WaitOne(comTimeOut))
				{
					uniqueResult = ReadResponseForUniqueDF5(out uniqueNumber);
				}
				else
				{
					uniqueResult = 0x02;
					uniqueNumber = null;
				}
				return uniqueResult;
		    }
            else
            {
                // STX path for devices flagged mobileCR or newPrinter. The 'B' data field of the
                // reply carries the number; for example, "B1234" gives "1234".
                if ((mobileCR || newPrinter))
                {
                    byte uniqueResult = 0x02;
                    uniqueNumber = null;
                    // ustawiamy semafory
                    ResetWorkerSemaphore();
                    responseBufferIndex = 0;
                    Array.Clear(responseBuffer, 0, responseBuffer.Length);
                    port.DiscardInBuffer();
                    commandID++;
                    string[] hfields = { "" + commandID };
                    string[] dfields = { "FNR" };
                    SendSequenceEStx(hfields, dfields);


                    if (suspendWorker.WaitOne(comTimeOut))
                    {
                        byte[] d;
                        uniqueResult = receiveSTX(out d);
                        if (uniqueResult != COMProtocol.ack)
                            return uniqueResult;
                        string[] x = split(d);
                        for (int i = 0; i < x.Length; ++i)
                        {
                            if (x[i].Length > 0)
                            {
                                switch (x[i][0])
                                {
                                    case 'B':
                                        uniqueNumber = x[i].Substring(1);
                                        break;
                                }
                            }
                        }
                    }
                    // A timeout or a valid reply without a 'B' field leaves uniqueNumber null,
                    // which clears mobileCR and returns CannotExecute rather than 0x02.
                    if (uniqueNumber == null)
                    {
                        mobileCR = false;
                        return (byte)ResponseCodes.CannotExecute;
                    }
                    return 0x6;
                }
                // ustawiamy semafory
                ResetWorkerSemaphore();

                // Escape path. The reply is read once the GetUniqueNumber checker sees a non-ack
                // first byte or at least 12 bytes.
                byte[] sequence = { 0x1B, 0x65 };

                responseBufferIndex = 0;
                // Zeroing matters here: ReadResponseForGetDeviceUnique scans the fixed offsets 1
                // to 15 and skips zero bytes, so positions the reply did not fill add nothing.
                Array.Clear(responseBuffer, 0, responseBuffer.Length);
                currentSequence = ControlSequence.GetUniqueNumber;
                SendSequence(sequence);

                byte response;

                // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                if (suspendWorker.WaitOne(comTimeOut))
                {
                    response = ReadResponseForGetDeviceUnique(out uniqueNumber);

                    // Urządzenie nieznane.
                    // Czy jest drukarka fiskalna w trybie F F ?
                    // Sekwencja: ESC q lub inaczej: ESC 0x71
                    if (response == 0x15)
                    {
                        ResetWorkerSemaphore();
                        byte[] sequence1 = { 0x1B, 0x71 };
                        responseBufferIndex = 0;
                        Array.Clear(responseBuffer, 0, responseBuffer.Length);
                        SendSequence(sequence1);

                        if (suspendWorker.WaitOne(comTimeOut))
                        {
                            response = ReadResponseForGetDeviceUnique(out uniqueNumber);
                        }
                        else
                        {
                            response = 0x02;
                            uniqueNumber = null;
                        }
                    }
                }
                else
                {
                    response = 0x02;
                    uniqueNumber = null;
                }
                return response;
            }
        }

        /// <summary>
        /// Sprawdza czy proces pobierania niepowtarzalnego numeru zakoczony
        /// </summary>
        public static void CheckResponseForGetDeviceUnique()
        {
            // DF5E replies use the same 30/44-byte rule as identification. Escape replies release
            // on a non-ack first byte or once 12 bytes are in.
            if (bDF5E)
			{
			    if(responseBufferIndex>0)
			    {
					if (df5NewVersion)
					{
						if (COMProtocol.stx != responseBuffer[0] || responseBufferIndex == 30)
						{
							suspendWorker.Release();
					    }
					}
					else
					{
						if (COMProtocol.stx != responseBuffer[0] || responseBufferIndex == 44)
					    {
						    suspendWorker.Release();
					    }
				    }
			    }
			}
			else
			{
                if (responseBufferIndex > 0)
                {
                    if (COMProtocol.ack != responseBuffer[0] || responseBufferIndex >= 12)
                    {
					    suspendWorker.Release();
				    }
			    }
			}
        }

        /// <summary>
        /// Odczytuje niepowtarzalny numer z odpowiedzi
        /// </summary>
        private static byte ReadResponseForGetDeviceUnique(out string uniqueNumber)
        {
            // ack
            byte response = responseBuffer[0];

            // znak ack
            if (responseBuffer[0] == COMProtocol.ack)
            {
                // Concatenates the non-zero bytes at offsets 1 to 15, so a number padded with
                // zeros comes back without them. A non-ack reply gives an empty string and returns
                // its first byte.
                uniqueNumber = "";

                for (int i = 1; i < 16; i++)
                {
                    if (responseBuffer[i] != 0)
                    {
                        uniqueNumber += (char)responseBuffer[i];
                    }
                }
            }
            else
            {
                uniqueNumber = String.Empty;
            }
            return response;
        }

        /// <summary>
        /// Wysyła sekwencję sterującą drukarką do rozpoczęcia drukowania
        /// z pamięci SD Card
        /// </summary>
        public static byte PrintFromSDCard(PrintoutType pt,
            int daynumber,
            int receiptinvoicenumber1,
            int receiptinvoicenumber2)
        {
            // Asks the printer to print documents stored on its memory card: all printouts, a
            // daily report, a receipt or an invoice for the given day and numbers. The route
            // depends on FuelPrinter, then NewPrinter, and otherwise uses escape commands. The
            // result is 0x02 on timeout and a protocol code otherwise.
            byte response = 0x02;
			if (FuelPrinter) 
			{
				int i = 1;

				try
				{
					// The loop runs once, because i starts at 1 and is decremented at the top, so
					// a timeout is not retried.
					while (0 < i)
					{
						--i;
						// ustawiamy semafory
						ResetWorkerSemaphore();
						stopSending = false;
						// sprawdzenie statusu elektronicznego WE
						byte[] bb = { 0x45, 0x45 };
						responseBufferIndex = 0;
						currentSequence = ControlSequence.PrintoutFromSDCard;
						instructionNumber = 1;
						SendSequenceDF5E(bb);

						// oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
						if (suspendWorker.WaitOne(comTimeOut))
						{
							// If the status reply did not start with stx, CheckResponseForPrintout
							// has set stopSending, and this first byte becomes the result without
							// the print request being sent.
							response = responseBuffer[0];

							if (!stopSending)
							{
								responseBufferIndex = 0;
								instructionNumber = 2;

								// wydruk danego raportu
								string daynumberasstring=daynumber.ToString("D4");
								string receiptinvoicenumber1asstring=receiptinvoicenumber1.ToString("D4");
								// The 14-byte payload holds a type letter, the day as four digits,
								// the first document number as four digits, and 'x' filler.
								// Example: day 7 and document 23 give the letter,
								// '0','0','0','7','0','0','2','3', then five 'x'. Only the first
								// four characters of each padded number are used, and
								// receiptinvoicenumber2 is not in this payload.
								bb = new byte[14];
								for (int q = 0; q < bb.Length; q++)
								{
									bb[q] = (byte)'x';
								}
								// Invoice has no case here, so its payload keeps 'x' as the type
								// byte.
								switch (pt)
								{
									case PrintoutType.AllPrintouts:
										bb[0] = (byte)'A';
										break;
									case PrintoutType.DailyReport:
										bb[0] = (byte)'B';
										break;
									case PrintoutType.Receipt:
										bb[0] = (byte)'C';
										break;
								}
								for (int q = 0; q < 4; q++)
								{
									bb[q + 1] = (byte)daynumberasstring[q];
								}
								for (int q = 0; q < 4; q++)
								{
									bb[q + 5] = (byte)receiptinvoicenumber1asstring[q];
								}
								SendSequenceDF5E(bb);

								if (!suspendWorker.WaitOne(comTimeOut))
								{
									response = 0x02;
								}
								else
								{
									// Byte 7 of the reply decides the result: the character '1'
									// gives 0x00, anything else gives 0x87.
									response = responseBuffer[7];
									if ('1' == response)
									{
										response = 0x00;
									} else {
										response = 0x87;
									}
								}
							}
						}
						else
						{
							response = 0x02;
						}

						if (response != 0x02)
						{
							break;
						}
					}
				}
				catch (Exception ex)
				{
					LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
														 LogType.Error,
														 ex.Message,
														 LogTarget.COM));
				}
				return response;
			}
			else
			{
                // STX route. The fields are a "DPC" command field, a "YC" field naming the day
                // twice around the separator 0x1E, and a third field by type: "ZA" for daily
                // reports, a "ZF" range for receipts and invoices, and none for all printouts.
                if (NewPrinter)
                {
                    int i = 1;
                    try
                    {
                        while (0 < i)
                        {
                            --i;
                            // ustawiamy semafory
                            ResetWorkerSemaphore();
                            response = 0x2;
                            stopSending = false;
                            responseBufferIndex = 0;
                            Array.Clear(responseBuffer, 0, responseBuffer.Length);
                            commandID++;
                            string[] hfields = { commandID.ToString() };
                            string[] dfields;
                            switch (pt)
                            {
                                case PrintoutType.AllPrintouts:
                                    {
                                        // Day 12 gives the field "YC12", 0x1E, "D12"; the numbers
                                        // are written in decimal without padding.
                                        string[] xx = { "DPC", "YC" + daynumber + (char)0x1E + 'D' + daynumber };
                                        dfields = xx;
                                        break;
                                    }
                                case PrintoutType.DailyReport:
                                    {
                                        string[] xx = { "DPC", "YC" + daynumber + (char)0x1E + 'D' + daynumber, "ZA" };
                                        dfields = xx;
                                        break;
                                    }
                                default:
                                    {
                                        // Receipts, invoices and any other type share this default
                                        // case. Documents 5 to 9 add the field "ZF5", 0x1E, "G9".
                                        string[] xx = { "DPC", "YC" + daynumber + (char)0x1E + 'D' + daynumber, "ZF" + receiptinvoicenumber1 + (char)0x1E + 'G' + receiptinvoicenumber2 };
                                        dfields = xx;
                                        break;
                                    }
                            }
                            SendSequenceEStx(hfields, dfields);


                            // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                            if (suspendWorker.WaitOne(comTimeOut))
                            {
                                byte[] d;
                                byte result = receiveSTX(out d);
                                // A valid STX reply to a print request is not inspected further:
                                // it ends the single attempt as the response. Any other
                                // receiveSTX result is returned as it is.
                                response = result;
                                if (result == COMProtocol.ack)
                                        continue;
                                else 
                                    return result;
                            }
                            else
                            {
                                response = 0x02;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                             LogType.Error,
                                                             ex.Message,
                                                             LogTarget.COM));
                    }
                    return response;
                }
                else
                {
                    try
                    {
                        // ustawiamy semafory
                        ResetWorkerSemaphore();
                        stopSending = false;

                        // The reply to {0x1B, 0xCE} must start with ack for the binary request to
                        // follow. Otherwise stopSending ends the exchange, and that first byte
                        // becomes the result.
                        byte[] sequence = { 0x1B, 0xCE };

                        responseBufferIndex = 0;
                        currentSequence = ControlSequence.PrintoutFromSDCard;
                        SendSequence(sequence);

                        // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                        if (suspendWorker.WaitOne(comTimeOut))
                        {
                            response = responseBuffer[0];

                            if (!stopSending)
                            {
                                responseBufferIndex = 0;

                                // wydruk danego raportu
                                switch (pt)
                                {
                                    case PrintoutType.AllPrintouts:
                                        sequence = new byte[3];
                                        sequence[0] = 0x05;
                                        // Numbers are sent as 16-bit little-endian pairs, and any
                                        // higher bits are dropped. Example: day 300 (0x012C) is
                                        // sent as 0x2C, 0x01.
                                        sequence[1] = (byte)(daynumber & 0xFF);
                                        sequence[2] = (byte)((daynumber >> 8) & 0xFF);
                                        break;
                                    case PrintoutType.DailyReport:
                                        sequence = new byte[3];
                                        sequence[0] = 0x04;
                                        sequence[1] = (byte)(daynumber & 0xFF);
                                        sequence[2] = (byte)((daynumber >> 8) & 0xFF);
                                        break;
                                    case PrintoutType.Receipt:
                                        sequence = new byte[7];
                                        sequence[0] = 0x02;
                                        sequence[1] = (byte)(daynumber & 0xFF);
                                        sequence[2] = (byte)((daynumber >> 8) & 0xFF);
                                        // Receipts and invoices also carry the first and last
                                        // document numbers in the same two-byte form; the two
                                        // requests differ only in their leading code byte.
                                        sequence[3] = (byte)(receiptinvoicenumber1 & 0xFF);
                                        sequence[4] = (byte)((receiptinvoicenumber1 >> 8) & 0xFF);
                                        sequence[5] = (byte)(receiptinvoicenumber2 & 0xFF);
                                        sequence[6] = (byte)((receiptinvoicenumber2 >> 8) & 0xFF);
                                        break;
                                    case PrintoutType.Invoice:
                                        sequence = new byte[7];
                                        sequence[0] = 0x03;
                                        sequence[1] = (byte)(daynumber & 0xFF);
                                        sequence[2] = (byte)((daynumber >> 8) & 0xFF);
                                        sequence[3] = (byte)(receiptinvoicenumber1 & 0xFF);
                                        sequence[4] = (byte)((receiptinvoicenumber1 >> 8) & 0xFF);
                                        sequence[5] = (byte)(receiptinvoicenumber2 & 0xFF);
                                        sequence[6] = (byte)((receiptinvoicenumber2 >> 8) & 0xFF);
                                        break;
                                }
                                SendSequence(sequence);

                                if (!suspendWorker.WaitOne(comTimeOut))
                                {
                                    response = 0x02;
                                }
                                else
                                {
                                    // The result is the first byte of the reply to the print
                                    // request.
                                    response = responseBuffer[0];
                                }
                            }
                        }
                        else
                        {
                            response = 0x02;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                             LogType.Error,
                                                             ex.Message,
                                                             LogTarget.COM));
                    }
                    return response;
                }
            }
        }

        /// <summary>
        /// Rozpoczyna sekwencję sterującą weryfikacji sumy kontrolnej pliku Ewidencji.
        /// </summary>
        public static byte VerifySHA(
            VerifyType verifyType,
            String countedSha,
            String readSha)
        {
            // Has the printer compare a computed SHA (countedSha) with one read from a record
            // (readSha) and returns 0 when it reports a match. STX devices are asked first, then
            // DF5E, then escape devices, and three fiscal device codes go to
            // VerifySHAForFiscalPrinter. Both strings must be non-null, and the fixed-layout paths
            // send only their first 40 characters.
            if (mobileCR || newPrinter)
            {
                byte verifyResult = 0x02;

                // ustawiamy semafory
                ResetWorkerSemaphore();
                stopSending = false;
                responseBufferIndex = 0;
                Array.Clear(responseBuffer, 0, responseBuffer.Length);
                commandID++;
                string[] hfields = { "" + commandID };
                // VerifyType picks the field "C1" or "C4", followed by "D" plus the computed SHA
                // and "E" plus the read SHA.
                string[] dfields = { "FMC", verifyType == VerifyType.DatSHA ? "C1" : "C4", "D" + countedSha, "E" + readSha };
                SendSequenceEStx(hfields, dfields);

                if (suspendWorker.WaitOne(comTimeOut))
                {
                    byte[] d;
                    verifyResult = receiveSTX(out d);
                    if (verifyResult != COMProtocol.ack)
                        return verifyResult;
                    string[] x = split(d);
                    // A match is reported as an empty first data field followed by "F1". Any other
                    // valid reply maps to SHAVerifyError, a timeout returns 0x02, and a framing or
                    // checksum problem returns the receiveSTX code.
                    if (x.Length > 1 && x[0] == "" && x[1] == "F1")
                        return 0;
                    return (byte)ResponseCodes.SHAVerifyError;
                }
                return verifyResult;
            }
            if (bDF5E)
            {
                byte response = 0x02;
                // Up to two attempts: the loop repeats only while the result is still 0x02,
                // meaning a wait timed out.
                int i = 2;

                try
                {
                    while (0 < i)
                    {
                        --i;
                        // ustawiamy semafory
                        ResetWorkerSemaphore();
                        stopSending = false;
                        // sprawdzenie statusu elektronicznego WE
                        byte[] bb = { 0x45, 0x4B };
                        responseBufferIndex = 0;
                        currentSequence = ControlSequence.VerifySHA;
                        instructionNumber = 1;
                        SendSequenceDF5E(bb);

                        // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                        if (suspendWorker.WaitOne(comTimeOut))
                        {
                            response = responseBuffer[0];

                            if (!stopSending)
                            {
                                responseBufferIndex = 0;
                                instructionNumber = 2;

                                // wyliczona i odczytana suma kontrolna
                                bb = new byte[80];
                                // The 80-byte payload holds the computed SHA in bytes 0 to 39 and
                                // the read SHA in bytes 40 to 79; shorter strings leave zero
                                // bytes.
                                for (int p = 0; p < 40 && p < countedSha.Length; p++)
                                {
                                    bb[p] = (byte)countedSha[p];
                                }
                                for (int p = 0; p < 40 && p < readSha.Length; p++)
                                {
                                    bb[p + 40] = (byte)readSha[p];
                                }
                                responseBufferIndex = 0;
                                currentSequence = ControlSequence.VerifySHA;
                                SendSequenceDF5E(bb);

                                // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                                if (!suspendWorker.WaitOne(comTimeOut))
                                {
                                    response = 0x02;
                                }
                                else
                                {
                                    // As in PrintFromSDCard, the character at offset 7 of the
                                    // reply maps '1' to 0x00 and anything else to 0x87.
                                    response = responseBuffer[7];
                                    if ('1' == response)
                                    {
                                        response = 0x00;
                                    } else {
                                        response = 0x87;
                                    }
                                }
                            }
                        }
                        else
                        {
                            response = 0x02;
                        }

                        if (response != 0x02)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                         LogType.Error,
                                                         ex.Message,
                                                         LogTarget.COM));
                }

                return response;
            }
            else
            {
                byte response = 0x02;
                int i = 2;

                // These three device codes use the fiscal-printer variant, which sends the SHAs as
                // text lines.
                if (device == 128 || device == 129 || device == 130)
                {
                    return VerifySHAForFiscalPrinter(verifyType, countedSha, readSha);
                }

                try
                {
                    while (0 < i)
                    {
                        --i;
                        // ustawiamy semafory
                        ResetWorkerSemaphore();
                        stopSending = false;

                        byte[] sequence = { 0x1B, 0xF5 };

                        responseBufferIndex = 0;
                        currentSequence = ControlSequence.VerifySHA;
                        instructionNumber = 1;
                        SendSequence(sequence);

                        // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                        if (suspendWorker.WaitOne(comTimeOut))
                        {
                            response = responseBuffer[0];

                            if (!stopSending)
                            {
                                responseBufferIndex = 0;
                                instructionNumber = 2;

                                // sprawdzanie sumy
                                sequence = new byte[81];
                                // The 81-byte request holds the VerifyType value as a raw byte,
                                // the computed SHA in bytes 1 to 40 and the read SHA in bytes 41
                                // to 80.
                                sequence[0] = (byte)verifyType;
                                for (int j = 0; j < 40 && j < countedSha.Length; j++)
                                {
                                    sequence[j + 1] = (byte)countedSha[j];
                                }
                                for (int j = 0; j < 40 && j < readSha.Length; j++)
                                {
                                    sequence[j + 41] = (byte)readSha[j];
                                }
                                responseBufferIndex = 0;
                                currentSequence = ControlSequence.VerifySHA;
                                SendSequence(sequence);

                                // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                                if (!suspendWorker.WaitOne(comTimeOut))
                                {
                                    response = 0x02;
                                }
                                else
                                {
                                    // The first byte of the second reply is returned unchanged.
                                    response = responseBuffer[0];
                                }
                            }
                        }
                        else
                        {
                            response = 0x02;
                        }

                        if (response != 0x02)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                         LogType.Error,
                                                         ex.Message,
                                                         LogTarget.COM));
                }
                return response;
            }
        }

        /// <summary>
        /// Weryfikacja sumy kontrolnej pliku Ewidencji dla drukarek fiskalnych
        /// </summary>
        public static byte VerifySHAForFiscalPrinter(
            VerifyType verifyType,
            String countedSha,
            String readSha)
        {
            // Sends a three-byte opening command and then, without waiting for its reply, an
            // 85-byte text block. A first reply byte of 0x06 gives 0x00 and 0x15 gives 0x87; any
            // other byte keeps 0x02, so the second attempt runs.
            byte response = 0x02;
            int i = 2;

            try
            {
                while (0 < i)
                {
                    --i;
                    // ustawiamy semafory
                    ResetWorkerSemaphore();
                    stopSending = false;

                    byte[] sequence = { 0x1B, 0xB0, 0x6C };

                    responseBufferIndex = 0;
                    currentSequence = ControlSequence.VerifySHA;
                    instructionNumber = 1;
                    SendSequence(sequence);

                    responseBufferIndex = 0;
                    instructionNumber = 2;

                    // odczytana i wyliczona suma kontrolna
                    sequence = new byte[85];
                    // Layout: the type as an ASCII digit (value 1 becomes 0x31), 0x0A, the read
                    // SHA in bytes 2 to 41, 0x0A, the computed SHA in bytes 43 to 82, then 0x1B,
                    // 0xB3. Here the read SHA comes first, unlike on the other paths.
                    sequence[0] = (byte)((byte)verifyType + 0x30);
                    sequence[1] = 0x0A;
                    for (int j = 0; j < 40 && j < readSha.Length; j++)
                    {
                        sequence[j + 2] = (byte)readSha[j];
                    }
                    sequence[42] = 0x0A;
                    for (int j = 0; j < 40 && j < countedSha.Length; j++)
                    {
                        sequence[j + 43] = (byte)countedSha[j];
                    }
                    sequence[83] = 0x1B;
                    sequence[84] = 0xB3;
                    responseBufferIndex = 0;
                    currentSequence = ControlSequence.VerifySHA;
                    SendSequence(sequence);

                    // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                    if (!suspendWorker.WaitOne(comTimeOut))
                    {
                        response = 0x02;
                    }
                    else if (responseBuffer[0] == 0x06)
                    {
                        response = 0x00;
                    }
                    else if (responseBuffer[0] == 0x15)
                    {
                        response = 0x87;
                    }

                    if (response != 0x02)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
            return response;
        }

        /// <summary>
        /// Weryfikacja sumy kontrolnej podsumowania dobowego dla drukarek fiskalnych
        /// </summary>
        public static byte VerifyDaySHAForFiscalPrinter(
            int DayNumber,
            String countedSha)
        {
            // Day-summary form of the fiscal-printer check: a four-byte opening command, then the
            // day in decimal text, 0x0A, the computed SHA, and 0x1B, 0xB3. It uses the same result
            // mapping and the same two attempts.
            byte response = 0x02;
            int i = 2;

            try
            {
                while (0 < i)
                {
                    --i;
                    // ustawiamy semafory
                    ResetWorkerSemaphore();
                    stopSending = false;

                    byte[] sequence = { 0x1B, 0xB0, 0x6C, 0x73 };

                    responseBufferIndex = 0;
                    currentSequence = ControlSequence.VerifySHA;
                    instructionNumber = 1;
                    SendSequence(sequence);

                    responseBufferIndex = 0;
                    instructionNumber = 2;

                    // numer dnia i wyliczona suma kontrolna
                    string dayNumberAsString = DayNumber.ToString();
                    // The length is the day's digit count plus 43. Example: day 45 gives 45 bytes,
                    // with '4','5' at 0 and 1, 0x0A at 2, the SHA at 3 to 42, 0x1B at 43 and 0xB3
                    // at 44.
                    sequence = new byte[43 + dayNumberAsString.Length];
                    for (int j = 0; j < dayNumberAsString.Length; j++)
                    {
                        sequence[j] = (byte)dayNumberAsString[j];
                    }
                    sequence[dayNumberAsString.Length] = 0x0A;
                    for (int j = 0; j < 40 && j < countedSha.Length; j++)
                    {
                        sequence[j + 1 + dayNumberAsString.Length] = (byte)countedSha[j];
                    }
                    sequence[41 + dayNumberAsString.Length] = 0x1B;
                    sequence[42 + dayNumberAsString.Length] = 0xB3;
                    responseBufferIndex = 0;
                    currentSequence = ControlSequence.VerifySHA;
                    SendSequence(sequence);

                    // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                    if (!suspendWorker.WaitOne(comTimeOut))
                    {
                        response = 0x02;
                    }
                    else if (responseBuffer[0] == 0x06)
                    {
                        response = 0x00;
                    }
                    else if (responseBuffer[0] == 0x15)
                    {
                        response = 0x87;
                    }

                    if (response != 0x02)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                     LogType.Error,
                                                     ex.Message,
                                                     LogTarget.COM));
            }
            return response;
        }

        /// <summary>
        /// Sprawdza czy zakończony został etap weryfikacji sumy kontrolnej
        /// </summary>
        private static void CheckResponseForVerifySHA()
        {
            // Completeness rule for verification replies: DF5E waits for more than 5 bytes, the
            // others for any byte. During step 1, a reply that does not start with stx (DF5E) or
            // ack (others) sets stopSending, so the caller skips step 2.
            if (bDF5E)
            {
                if (responseBufferIndex > 5)
                {
                    if (instructionNumber == 1 && responseBuffer[0] != COMProtocol.stx)
                    {
                        stopSending = true;
                    }
                    // The release happens on every call past the threshold, so a reply read in
                    // several chunks releases more than once. A release beyond the maximum of 1
                    // throws SemaphoreFullException, which CheckResponse logs.
                    suspendWorker.Release();
                }
            }
            else
            {
                if (responseBufferIndex > 0)
                {
                    if (instructionNumber == 1 && responseBuffer[0] != COMProtocol.ack)
                    {
                        stopSending = true;
                    }
                    suspendWorker.Release();
                }
            }
        }

        /// <summary>
        /// Sprawdza czy zakończony został etap wydruku z pamięci
        /// </summary>
        private static void CheckResponseForPrintout()
        {
            // Printout replies must start with stx on a FuelPrinter and with ack otherwise; any
            // other first byte sets stopSending. Any received byte releases the wait.
            if (FuelPrinter)
            {
                if (responseBufferIndex > 0)
                {
                    if (responseBuffer[0] != COMProtocol.stx)
                    {
                        stopSending = true;
                    }
                    suspendWorker.Release();
                }
            }
            else
            {
                if (responseBufferIndex > 0)
                {
                    if (responseBuffer[0] != COMProtocol.ack)
                    {
                        stopSending = true;
                    }
                    suspendWorker.Release();
                }
            }
        }

        /// <summary>
        /// Wyzwala zdarzenie VerifySHACompleted wysyłające wynik weryfikacji
        /// </summary>
        private static void GenerateResponseForVerifySHA(object result)
        {
            // e.Result is unboxed to byte, so DoWork must have produced one; the verify methods it
            // calls return byte.
            VerifySHACompletedEventArgs e = new VerifySHACompletedEventArgs((byte)result,null,false,null);

            OnVerifySHACompleted(null, e);
        }

        /// <summary>
        /// Wyzwala zdarzenie VerifySHACompleted
        /// </summary>
        private static void OnVerifySHACompleted(object sender, VerifySHACompletedEventArgs e)
        {
            if (VerifySHACompleted != null)
                VerifySHACompleted(sender, e);
        }
        /// <summary>
        /// Rozpoczyna sekwencję sterującą weryfikacji sumy kontrolnej
        /// podsumowań dobowych pliku Ewidencji.
        /// </summary>
        public static byte VerifyDaySHA(
            int dayNumber,
            String countedSha)
        {
            // Has the printer check the SHA of one day's summary (dayNumber) against countedSha,
            // using the same protocol order and result codes as VerifySHA.
            if (mobileCR || newPrinter)
            {
                byte identifyResult = 0x02;

                // ustawiamy semafory
                ResetWorkerSemaphore();
                responseBufferIndex = 0;
                Array.Clear(responseBuffer, 0, responseBuffer.Length);
                commandID++;
                string[] hfields = { "" + commandID };
                // The fields are "FDC", "D" plus the computed SHA, and "G" plus the day in
                // decimal; for example, day 45 gives "G45".
                string[] dfields = { "FDC", "D" + countedSha, "G" + dayNumber };
                SendSequenceEStx(hfields, dfields);


                if (suspendWorker.WaitOne(comTimeOut))
                {
                    byte[] d;
                    identifyResult = receiveSTX(out d);
                    if (identifyResult != COMProtocol.ack)
                        return identifyResult;
                    string[] x = split(d);
                    // Same match rule as VerifySHA: an empty first data field followed by "F1"
                    // returns 0.
                    if (x.Length > 1 && x[0] == "" && x[1] == "F1")
                        return 0;
                    return (byte)ResponseCodes.SHAVerifyError;
                }
                return identifyResult;

            }
            if (bDF5E)
            {
			    byte response = 0x02;
			    int i = 2;

			    try
			    {
				    while (0 < i)
				    {
					    --i;
					    // ustawiamy semafory
					    ResetWorkerSemaphore();
					    stopSending = false;
					    // sprawdzenie statusu elektronicznego WE
					    byte[] bb = { 0x45, 0x4C };
					    responseBufferIndex = 0;
					    currentSequence = ControlSequence.VerifySHA;
					    instructionNumber = 1;
					    SendSequenceDF5E(bb);

					    // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
					    if (suspendWorker.WaitOne(comTimeOut))
					    {
						    response = responseBuffer[0];

						    if (!stopSending)
						    {
							    responseBufferIndex = 0;
							    instructionNumber = 2;

							    // wrzucenie SHA Dla WE
							    bb = new byte[44];
							    // The 44-byte payload holds the computed SHA in bytes 0 to 39 and
							    // the day as four digits in bytes 40 to 43; day 45 gives
							    // '0','0','4','5'. With more than four characters, only the first
							    // four are sent.
							    for (int p = 0; p < 40 && p < countedSha.Length; p++)
							    {
								    bb[p] = (byte)countedSha[p];
							    }
							    string dayNumberAsString=dayNumber.ToString("D4");
							    for (int p = 0; p < 4 && p < dayNumberAsString.Length; p++)
							    {
								    bb[p + 40] = (byte)dayNumberAsString[p];
							    }
							    responseBufferIndex = 0;
							    currentSequence = ControlSequence.VerifySHA;
							    SendSequenceDF5E(bb);

							    // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
							    if (!suspendWorker.WaitOne(comTimeOut))
							    {
								    response = 0x02;
							    }
							    else
							    {
								    response = responseBuffer[7];
								    if ('1' == response)
								    {
									    response = 0x00;
								    } else {
									    response = 0x87;
								    }
							    }
						    }
					    }
					    else
					    {
						    response = 0x02;
					    }

					    if (response != 0x02)
					    {
						    break;
					    }
				    }
			    }
			    catch (Exception ex)
			    {
				    LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
													         LogType.Error,
													         ex.Message,
													         LogTarget.COM));
			    }

			    return response;
		    }
            else
            {
                byte response = 0x02;
                int i = 2;

                // Same three fiscal device codes as in VerifySHA.
                if (device == 128 || device == 129 || device == 130)
                {
                    return VerifyDaySHAForFiscalPrinter(dayNumber, countedSha);
                }

                try
                {
                    while (0 < i)
                    {
                        --i;
                        // ustawiamy semafory
                        ResetWorkerSemaphore();

                        // In CheckResponse, currentSequence VerifyDaySHA still routes replies to
                        // CheckResponseForVerifySHA.
                        byte[] sequence = { 0x1B, 0xF6 };

                        responseBufferIndex = 0;
                        stopSending = false;
                        currentSequence = ControlSequence.VerifyDaySHA;
                        instructionNumber = 1;
                        SendSequence(sequence);

                        // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                        if (suspendWorker.WaitOne(comTimeOut))
                        {
                            response = responseBuffer[0];

                            if (!stopSending)
                            {
                                responseBufferIndex = 0;
                                instructionNumber = 2;

                                // sprawdzanie sumy
                                sequence = new byte[42];
                                // The 42-byte request holds the day as a 16-bit little-endian
                                // value (day 300 gives 0x2C, 0x01), then the computed SHA in bytes
                                // 2 to 41.
                                sequence[0] = (byte)(dayNumber & 0xFF);
                                sequence[1] = (byte)((dayNumber >> 8) & 0xFF);
                                for (int j = 0; j < 40 && j < countedSha.Length; j++)
                                {
                                    sequence[j + 2] = (byte)countedSha[j];
                                }
                                currentSequence = ControlSequence.VerifyDaySHA;
                                SendSequence(sequence);

                                // oczekujemy wiadomosci zakonczenia przetwarzania lub przekroczenia czasu
                                if (!suspendWorker.WaitOne(comTimeOut))
                                {
                                    response = 0x02;
                                }
                                else
                                {
                                    response = responseBuffer[0];
                                }
                            }
                        }
                        else
                        {
                            response = 0x02;
                        }

                        if (response != 0x02)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                         LogType.Error,
                                                         ex.Message,
                                                         LogTarget.COM));
                }
                return response;
            }
        }
        private static void GenerateResponseForVerifyDaySHA(object result)
        {
            // Day results reuse VerifySHACompletedEventArgs but go to the separate
            // VerifyDaySHACompleted event.
            VerifySHACompletedEventArgs e = new VerifySHACompletedEventArgs((byte)result, null, false, null);

            OnVerifyDaySHACompleted(null, e);
        }
        private static void OnVerifyDaySHACompleted(object sender, VerifySHACompletedEventArgs e)
        {
            if (VerifyDaySHACompleted != null)
                VerifyDaySHACompleted(sender, e);
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Callback wywoływany kiedy na porcie szeregowym
        /// pojawiają się dane
        /// </summary>
        private static void connectionPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises DataReceived on a secondary thread, so CheckResponse and the
            // checkers run there while the requesting thread blocks in WaitOne.
            CheckResponse();
        }

        /// <summary>
        /// Callback wywoływany kiedy pojawi się błąd dla portu szeregowego
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void connectionPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Serial errors are only logged by their event type; a pending request is not released
            // and ends by timeout.
            LogUtil.AddLogMessage(new LogMessage(LogArea.COM,
                                                 LogType.Error,
                                                 e.EventType.ToString(),
                                                 LogTarget.COM));            
        }
        #endregion
    }
}
