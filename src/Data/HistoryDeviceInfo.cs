using System;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.HistoryDeviceInfo"/>]
    ///
    /// This class builds HistoryDeviceInfo objects.
    ///
    ///  PROJECT: EJViewer ver 1.0
    ///  
    ///  DESCRIPTION: It provides the methods used to get the HistoryDeviceInfo.
    ///
    /// </summary>
    public class HistoryDeviceInfo
    {
        /// <summary>
        /// [<see cref="EjViewer.Data.HistoryDeviceInfo.fiscal"/>]
        /// Fiscal memory
        /// </summary>
        private string fiscal;

        /// <summary>
        /// [<see cref="EjViewer.Data.HistoryDeviceInfo.fiscalDate"/>]
        /// Fiscal memory date
        /// </summary>
        DateTime fiscalDate;

        /// <summary>
        /// [<see cref="EjViewer.Data.HistoryDeviceInfo.serial"/>]
        /// Cash register serial number
        /// </summary>
        string serial;

        /// <summary>
        ///   [<see cref="EjViewer.Data.HistoryDeviceInfo.Fiscal"/>]
        /// This property sets and gets the fiscal variable.
        /// </summary>        
        public string Fiscal		
        {
            get { return fiscal; }
            set { fiscal = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.HistoryDeviceInfo.FiscalDate"/>]
        /// This property sets and gets the fiscal date variable.
        /// </summary>        
        public DateTime FiscalDate		
        {
            get { return fiscalDate; }
            set { fiscalDate = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.HistoryDeviceInfo.Serial"/>]
        /// This property sets and gets the serial variable.
        /// </summary>        
        public string Serial		
        {
            get { return serial; }
            set { serial = value; }
        }

        /// <summary>
        /// All fields stay null or default until set.
        /// </summary>
        public HistoryDeviceInfo()
        {
        }
    }
}
