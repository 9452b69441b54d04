using System;
using System.Collections.Generic;

namespace EjViewer.Data
{
    /// <summary>
    ///  [<see cref="EjViewer.Data.FileItem"/>]
    /// 
    /// This class contains the informatiomn about files used in the program.
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the file structures used by the main program 
    ///              (EJViewer.cs).
    /// </summary>
    public class FileItem
    {
        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.fileName"/>]
        ///  The name of a given file _(doesn't contain the path)_.
        /// </summary>
        private string fileName = string.Empty ;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.beginDate"/>]
        ///  The file begin date.
        /// </summary>
        private DateTime beginDate;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.carrierPath"/>]
        ///  Path to the carrier folder. 
        /// </summary>
        private string carrierPath = string.Empty;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.vatRates"/>]
        ///  VAT rates.
        /// </summary>
        private string vatRates = string.Empty;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.serial"/>]
        ///  Cash register serial number.
        /// </summary>
        private string serial = string.Empty;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.nip"/>]
        ///  NIP number.
        /// </summary>
        private string nip = string.Empty;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.model"/>]
        ///  Cash register model type.
        /// </summary>
        private string model = string.Empty;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.version"/>]
        ///  Cash register software version.
        /// </summary>
        private string version = string.Empty;

        /// <summary>
        ///  [<see cref="EjViewer.Data.FileItem.currency"/>]
        ///  Currency presently in use.
        /// </summary>
        private string currency = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.dayNumber"/>]
        ///  Day number.
        /// </summary>
        private int dayNumber;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.fiscalmode"/>]
        ///  Information if the day is opened in fiscal mode.
        /// </summary>
        private string fiscalmode = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.endDate"/>]
        ///  Date when given file had ended. For the very last file from a given
        ///  day it will be date of daily report.
        /// </summary>
        private DateTime endDate;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.reportDate"/>]
        ///  Date of the report.
        /// </summary>
        private DateTime reportDate;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.codepage"/>]
        /// Code page used in the cash register software.
        /// </summary>
        private string codepage;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.dataSign"/>]
        /// String containing the signature of a given file.
        /// </summary>
        private string dataSign = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.indexSign"/>]
        /// String containing the index of a given file.
        /// </summary>
        private string indexSign = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.datFileSign"/>]
        /// String containing datfile signature
        /// </summary>
        private string datFileSign = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.firstReceipt"/>]
        /// String containing number of first receipt on EJ file
        /// </summary>
        private string firstReceipt = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.lastReceipt"/>]
        /// String containing number of last receipt on EJ file
        /// </summary>
        private string lastReceipt = string.Empty;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.verifiedPerModel"/>]
        /// This variable contains if a given file was verified using a model
        /// certificate.
        /// </summary>
        private VerifiedStatus verifiedPerModel = VerifiedStatus.Unknown;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.verifiedXMLFile"/>]
        /// This variable contains if a given file was verified using a
        /// XMLFile certificate.
        /// </summary>
        private VerifiedStatus verifiedXMLFile = VerifiedStatus.Unknown;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.verifiedPerSpecimen"/>]
        /// This variable contains if a given file was verified using a specimen
        /// certificate.
        /// </summary>
        private VerifiedStatus verifiedPerSpecimen = VerifiedStatus.Unknown;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.corruptedFile"/>]
        /// Value indicating if the file is corrupted.
        /// </summary>
        private bool corruptedFile = false;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.printItems"/>]
        /// List with items representing the PrintItems that were detected in a
        /// given EJ file.
        /// </summary>
        private PrintItemList printItems;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.dayReportItem"/>]
        /// Report (optional) for all the day
        /// </summary>
        private DayReportItem dayReportItem;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.meraPlus"/>]
        /// Characterisctics of the model (MERA+ or not)
        /// </summary>
        private bool meraPlus = false;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.pharmacy"/>]
        /// Characterisctics of the receipt (pharmacy or not)
        /// </summary>
        private bool pharmacy = false;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.invoice"/>]
        /// Characterisctics of the receipt (invoice or not)
        /// </summary>
        private bool invoice = false;


        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.FileName"/>]
        /// This property returns the name of a given file without path.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.CarrierPath"/>]
        /// This property gets and sets the path to the EJ with a given file.
        /// </summary>
        public string CarrierPath
        {
            get { return carrierPath; }
            set { carrierPath = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.DatFileName"/>]
        /// This property returns the name of a given datfile without path.
        /// </summary>
        public string DatFileName
        {
            get
            {
                // This replaces every occurrence of "xml" in the name, case-sensitively. For
                // example, "xmlday.xml" becomes "datday.dat", and an uppercase ".XML" name is left
                // unchanged.
                return fileName.Replace("xml","dat");
            }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.BeginDate"/>]
        /// This property gets and sets the beginDate variable.
        /// </summary>
        public DateTime BeginDate
        {
            get { return beginDate; }
            set { beginDate = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.VatRates"/>]
        /// Thsi property gets and sets the vatRates variable.
        /// </summary>
        public string VatRates
        {
            get { return vatRates; }
            set { vatRates = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.FirstReceipt"/>]
        /// Thsi property gets and sets the firstReceipt variable.
        /// </summary>
        public string FirstReceipt
        {
            get { return firstReceipt; }
            set { firstReceipt = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.LastReceipt"/>]
        /// Thsi property gets and sets the lastReceipt variable.
        /// </summary>
        public string LastReceipt
        {
            get { return lastReceipt; }
            set { lastReceipt = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Serial"/>]
        /// This property gets and sets the serial variable.
        /// </summary>
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Nip"/>]
	/// This property gets and sets the nip variable.
        /// </summary>
        public string Nip
        {
            get { return nip; }
            set { nip = value; }
        }


        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Model"/>]
        /// This property gets and sets the model variable.
        /// </summary>
        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Version"/>]
	/// This property gets and sets the version variable.
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Currency"/>]
	/// This property gets and sets the currency variable.
        /// </summary>
        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.DayNumber"/>]
        /// This property gets and sets the dayNumber variable.
        /// </summary>
        public int DayNumber
        {
            get { return dayNumber; }
            set { dayNumber = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Fiscalmode"/>]
        /// This property gets and sets the fiscalMode variable.
        /// </summary>
        public string Fiscalmode
        {
            get { return fiscalmode; }
            set { fiscalmode = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.EndDate"/>]
        /// This property gets and sets the endDate variable.
        /// </summary>
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.Codepage"/>]
        /// This property gets and sets the codepage variable.
        /// </summary>
        public string Codepage
        {
            // This is the only string field here with no empty-string default, so it is null until
            // set.
            get { return codepage; }
            set { codepage = value; }
        }


        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.DataSign"/>]
        ///
        /// This property gets and sets the dataSign variable. Two first letters
        /// should contain the number of the encryption algorithm used to encrypt
        /// the message.
        /// </summary>
        public string DataSign
        {
            get
            {
                // The three signature getters share one rule: a null or one-character value gives
                // an empty string, and anything longer loses its first character.
                if (dataSign != null && dataSign.Length > 1)
                {
                    return dataSign.Substring(1);
                }
                return string.Empty;
            }
            // Values are stored as given, so a caller that reads a signature and then sets it back
            // drops one more leading character.
            set { dataSign = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.DatFileSign"/>]
        ///
        /// This property gets and sets the datFileSign variable. Two first letters
        /// should contain the number of the encryption algorithm used to encrypt
        /// the message.
        /// </summary>
        public string DatFileSign
        {
            get
            {
                if (datFileSign != null && datFileSign.Length > 1)
                {
                    return datFileSign.Substring(1);
                }
                return string.Empty;
            }
            set { datFileSign = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.IndexSign"/>]
        ///
        /// This property gets and sets the indexSign variable. Two first letters
        /// should contain the number of the encryption algorithm used to encrypt
        /// the message.
        /// </summary>
        public string IndexSign
        {
            get
            {
                if (indexSign != null && indexSign.Length > 1)
                {
                    return indexSign.Substring(1);
                }
                return string.Empty;
            }
            set { indexSign = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.VerifiedPerModel"/>]
        /// This property gets and sets the verifiedPerModel variable.
        /// </summary>
        public VerifiedStatus VerifiedPerModel

        {
            // This starts as VerifiedStatus.Unknown until a check sets it.
            get { return verifiedPerModel; }
            set { verifiedPerModel = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.VerifiedXMLFile"/>]
        /// This property gets and sets the verifiedXMLFile variable.
        /// </summary>
        public VerifiedStatus VerifiedXMLFile
        {
            get { return verifiedXMLFile; }
            set { verifiedXMLFile = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.VerifiedPerSpecimen"/>]
        /// This property gets and sets the verifiedPerSpecimen variable.
        /// </summary>        
        public VerifiedStatus VerifiedPerSpecimen		
        {
            get { return verifiedPerSpecimen; }
            set { verifiedPerSpecimen = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.CorruptedFile"/>]
        /// This property gets and sets the corruptedFile variable.
        /// </summary>
        public bool CorruptedFile
        {
            get { return corruptedFile; }
            set { corruptedFile = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItem.PrintItems"/>]
        /// This property gets and sets the printItems variable.
        /// </summary>
        public PrintItemList PrintItems
        {
            // This is null until it is set; no constructor creates the list.
            get { return printItems; }
            set { printItems = value; }
        }

        public DayReportItem DayReportItem
        {
            // This is null for files without an extended daily report.
            get { return dayReportItem; }
            set { dayReportItem = value; }
        }

        public bool MeraPlus
        {
            get { return meraPlus; }
            set { meraPlus = value; }
        }

        public bool Pharmacy
        {
            get { return pharmacy; }
            set { pharmacy = value; }
        }

        public bool Invoice
        {
            get{ return invoice; }
            set { invoice = value; }
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItem.FileItem()"/>]
        /// Default constructor for FileItem class.
        /// </summary>
        public FileItem()
        {

        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItem.FileItem(FileItem fileItem)"/>]
        /// Copy constructor for FileItem class.
        /// </summary>
        /// <param name="fileItem"></param>
        public FileItem(FileItem fileItem)
        {            
            // This constructor copies scalar values and status fields only; printItems and
            // dayReportItem are left to the caller.
            this.fileName = fileItem.fileName;
            this.carrierPath = fileItem.carrierPath;
            this.beginDate = fileItem.beginDate;
            this.vatRates = fileItem.vatRates;
            this.serial = fileItem.serial;
            this.nip = fileItem.nip;
            this.model = fileItem.model;
            this.version = fileItem.version;
            this.currency = fileItem.currency;
            this.dayNumber = fileItem.dayNumber;
            this.fiscalmode = fileItem.fiscalmode;
            this.endDate = fileItem.endDate;
            this.codepage = fileItem.codepage;
            this.dataSign = fileItem.dataSign;
            this.indexSign = fileItem.indexSign;
            this.verifiedPerModel = fileItem.verifiedPerModel;
            this.verifiedPerSpecimen = fileItem.verifiedPerSpecimen;
            this.corruptedFile = fileItem.corruptedFile;
            this.invoice = fileItem.invoice;
            this.pharmacy = fileItem.pharmacy;
            this.datFileSign = fileItem.datFileSign;
            this.firstReceipt = fileItem.firstReceipt;
            this.lastReceipt = fileItem.lastReceipt;
            this.meraPlus = fileItem.meraPlus;
            this.reportDate = fileItem.reportDate;
            this.verifiedXMLFile = fileItem.verifiedXMLFile;
        }
    }
}
