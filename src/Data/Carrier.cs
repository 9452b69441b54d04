using System;
using System.Collections.Generic;

namespace EjViewer.Data
{
    /// <summary>
    ///[<see cref="EjViewer.Data.Carriers"/>]
    ///
    /// This class contains the informatiomn about the EJ core of a single model.
    ///
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the information about the EJ used by the main
    ///              program (EJViewer.cs).
    ///  </summary>
    public class Carrier : IComparable<Carrier>
    {
        /// <summary>
        /// [<see cref="EjViewer.Data.Carriers.extendedReport"/>] 
        /// This variable indicates if the report will be extended to include
        /// additional sales data. This option is available only for the
        /// FX-890 model of the cash register.    
        /// </summary>
        public static bool extendedReport = false;

        /// <summary>
        /// [<see cref="EjViewer.Data.Carriers.extendedReportMeraPlus"/>] 
        /// This variable indicates if the report will be extended to include
        /// additional sales data. This option is available only for the
        /// FX-890 model of the cash register.    
        /// </summary>
        public static bool extendedReportMeraPlus = false;

        /// <summary>
        /// [<see cref="EjViewer.Data.Carriers.extendedReport"/>] 
        /// This variable indicates if the report will be extended to include
        /// additional sales data. This option is available only for the
        /// AP-5e model of the cash register.    
        /// </summary>
        public static bool extendedReportFormatDF5e = false;

        /// <summary>
        /// [<see cref="EjViewer.Data.Carriers.printReportPeriod"/>] 
        /// This variable indicates if the report will be printed with a 
        /// reporting Date.    
        /// </summary>
        public static bool printReportPeriod = false;                  

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.carrierLabel"/>]
        ///  Label of a carrier.
        /// </summary>
        private string carrierLabel;

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.deviceSerial"/>]
        ///  Serial number of a device that was used to create EJ files in a
        ///  given carrier.
        /// </summary>
        private string deviceSerial;

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.carrierFolderPath"/>]
        ///  Path to a folder containing all the EJ files on the carrier.
        /// </summary>
        private string carrierFolderPath;

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.fileItems"/>]
        ///  List with items representing EJ files on the given carrier.
        /// </summary>
        private FileItemList fileItems;

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.dayCloseItems"/>]
        ///  List with items representing daily reports for a given carrier.
        /// </summary>
        private DayCloseItemList dayCloseItems;

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.indexSignature"/>]
        /// String containing signature of the index file.
        /// </summary>
        private string indexSignature;

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.carrierSignature"/>]
        /// String containing signature of the carrier.
        /// </summary>
        private string carrierSignature;

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carriers.CarrierLabel"/>]
        /// This property gets and sets carrierLabel variable.
        /// </summary>
        public string CarrierLabel
        {
            get { return carrierLabel; }
            set { carrierLabel = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carriers.DeviceSerial"/>]
        /// This property gets deviceSerial variable.
        /// </summary>
        public string DeviceSerial
        {
            get { return deviceSerial; }
        }


        /// <summary>
        ///   [<see cref="EjViewer.Data.Carriers.CarrierFolderPath"/>]
        /// This property gets and sets carrierFolderPath variable.
        /// </summary>
        public string CarrierFolderPath
        {
            get { return carrierFolderPath; }
            set { carrierFolderPath = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carriers.FileItems"/>]
        /// This property gets and sets fileItems variable.
        /// </summary>
        public FileItemList FileItems
        {
            get { return fileItems; }
            set { fileItems = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carriers.DayCloseItems"/>]
        /// This property gets and sets dayCloseItems variable.
        /// </summary>
        public DayCloseItemList DayCloseItems
        {
            get { return dayCloseItems; }
            set { dayCloseItems = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carriers.IndexSignature"/>]
        /// This property gets and sets indexSignature variable.
        /// </summary>
        public string IndexSignature
        {
            get { return indexSignature; }
            set { indexSignature = value; }
        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.Carriers.CarrierSignature"/>]
        /// This property gets and sets carrierSignature variable. Two first letters
        /// should contain the number of the encryption algorithm used to encrypt
        /// the message.
        /// </summary>
        public string CarrierSignature
        {
            get
            {
                // A null or one-character signature reads back as an empty string; anything longer
                // is returned without its first character, so the getter never returns null.
                if (carrierSignature != null &&
                    carrierSignature.Length > 1)
                {
                    return carrierSignature.Substring(1);
                }
                return string.Empty;
            }
            // The value is stored as given, with its leading character kept, so the getter and
            // setter do not round-trip.
            set { carrierSignature = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carrier()"/>]
        /// This is constructor of Carrier
        /// </summary>
        public Carrier()
        {

        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carrier(string carrierFolderPath)"/>]
        /// This is constructor of Carrier. It sets values of carrierFolderPath
        /// variable.
        /// </summary>
        /// <param name="carrierFolderPath"></param>
        public Carrier(string carrierFolderPath)
        {
            // This constructor sets the label to empty rather than null, so CompareTo and the
            // label filters can run on it; the device serial stays null.
            this.carrierLabel = string.Empty;
            this.carrierFolderPath = carrierFolderPath;

            // Both lists start empty and are never null here, which lets
            // CarrierList.TotalFileItems read FileItems.Count directly.
            this.fileItems = new FileItemList();
            this.dayCloseItems = new DayCloseItemList();
        }


        /// <summary>
        /// [<see cref="EjViewer.Data.Carriers( string carrierLabel, 
        ///                                     string deviceSerial, 
        ///                                     string carrierPath )"/>]
        ///
        /// This is constructor of Carrier. It sets values of carrierLabel,
        /// deviceSerial and carrierFolderPath variables.
        /// </summary>
        public Carrier(string carrierLabel,
                       string deviceSerial,
                       string carrierFolderPath)
        {
            this.carrierLabel = carrierLabel;
            this.deviceSerial = deviceSerial;
            this.carrierFolderPath = carrierFolderPath;

            this.fileItems = new FileItemList();
            this.dayCloseItems = new DayCloseItemList();
        }

	/// <summary>
        ///[<see cref="EjViewer.Data.Carriers(Carriers carriers)"/>]
        ///
        /// This is copy constructor of Carriers. It can be used to initialize
        /// one Carriers variable to another one.
        /// </summary>
        public Carrier(Carrier carrier)
        {
            // Only the scalar fields come from the source carrier; the file and day-close lists
            // start empty, so the copy shares no list with the original.
            this.carrierLabel = carrier.carrierLabel;
            this.deviceSerial = carrier.deviceSerial;
            this.carrierFolderPath = carrier.carrierFolderPath;
            this.carrierSignature = carrier.carrierSignature;
            this.indexSignature = carrier.indexSignature;

            this.fileItems = new FileItemList();
            this.dayCloseItems = new DayCloseItemList();
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.Carrier.CompareTo()"/>]
        /// Implementaion of IComparable interface. Sorting based on carrier
        /// label.
        /// </summary>
	public int CompareTo(Carrier other)
	{
            // This uses culture-sensitive ordinal rules of string.CompareTo and throws if this
            // carrier's label is null; a null label on the other carrier sorts first.
            return carrierLabel.CompareTo(other.carrierLabel);
	}
    }
}
