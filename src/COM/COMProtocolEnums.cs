namespace EjViewer.COM
{
    /// <summary>
    /// Commands defined by Telnelix RS232 protocol.
    /// </summary>
    public enum Commands : byte
    {
        Identify = 0xFE,
        ESC = 0x1B,
        UniqueNumber = 0x71,
        UniqueNumberLong = 0x65,
        VerifySHA = 0xF5,
        VerifyDaySHA = 0xF6,
        VerifySHAFiscalPrinterUpos = 0x6C,
        PrintoutFromSDCard = 0xCE
    }

    /// <summary>
    /// Supported STX protocol symbols.
    /// </summary>
    public enum TelnelixSTXProtocol : byte {
        STX = 0x02,
        ETX = 0x03,
        FS = 0x1C,
        GS = 0x1D,
        RS = 0x1E,
        SP = 0x20,
        DP = 0x2C
    }

    /// <summary>
    /// Expected response length.
    /// </summary>
    public enum ExpectedResponseLength
    {
        Init = 4,
        /// <summary>
        /// Lengths are byte counts of the device reply.
        /// </summary>
        GetUniqueNumber = 12,
        /// <summary>
        /// The verification reply is a single ResponseCodes byte.
        /// </summary>
        SHAVerification = 1,
        InitDF5E = 44,
        GetUniqueNumberDF5E = 44,
        GetUniqueNumberDF5E_2 = 30
    }

    /// <summary>
    /// Supported Telnelix RS232 response codes.
    /// </summary>
    public enum ResponseCodes : byte
    {
        SHACorrect = 0x00,
        DeletedCMOS = 0x01,
        COMTimeOut = 0x02,
        ACK = 0x06,
        NAK = 0x15,
        ParNOutOfRange = 0x6C,
        CannotExecute = 0x72,
        SHAVerifyError = 0x87,
        CRCError = 0x99,
        ETXMissing = 0xA0
    }

    /// <summary>
    /// Supported types of verification for Telnelix RS232 protocol.
    /// </summary>
    public enum VerifyType : byte
    {
        DatSHA = 0x01,
        IndexSHA = 0x02,
        CarrierSHA = 0x03,
        PrintSHA = 0x04
    }

    /// <summary>
    /// Internal communication state
    /// </summary>
    enum ControlSequence
    {
        /// <summary>
        /// Later members take implicit values 1 to 5, so inserting a member shifts every value
        /// after it.
        /// </summary>
        IdentifyDevice = 0,
        GetUniqueNumber,
        VerifySHA,
        VerifyDaySHA,
        PrintoutFromSDCard,
        DF5Version
    }

    /// <summary>
    /// Printout type for PrintoutFromSDCard command.
    /// </summary>
    enum PrintoutType
    {
        /// <summary>
        /// Values 0 to 3 are implicit, so reordering changes what each printout type stands for.
        /// </summary>
        AllPrintouts = 0,
        DailyReport,
        Receipt,
        Invoice
    }
}
