using System;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.DayCloseData"/>]
    ///  
    /// This class contains the information about the daily report stored on the
    /// carrier.
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the data structures used by the main program 
    ///              (EJViewer.cs).
    ///
    /// </summary>
    public class DayCloseItem
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.dayNr"/>]
        /// A number of the day reported.
        /// </summary>
        private int dayNr;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.endDate"/>]
        /// Date and time of the end of the reporting day.
        /// </summary>
        private DateTime endDate;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.sales"/>]
        /// Total sales for the reporting day.
        /// </summary>
        private double sales;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.printout"/>]
        /// A string containing text of the report as printed by the cash
        /// register.
        /// </summary>
        private string printout;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.ejStatus"/>]
        /// Used for matching the EJ core with scale (MERA) or CBM
        /// </summary>
        private string ejStatus;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.toEj_Label"/>]
        /// Used for matching the EJ core with scale (MERA) or CBM
        /// </summary>
        private string ejLabel;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.DayNr"/>]
        /// This property sets and gets the dayNr variable.
        /// </summary>
        public int DayNr
        {
            // This is the number of the reported day, which the day-number filters compare as an
            // inclusive bound.
            get { return dayNr; }
            set { dayNr = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.EndDate"/>]
        /// This property sets and gets the endDate variable.
        /// </summary>
        public DateTime EndDate
        {
            // Date filters compare only the date part of this value, so the time of day never
            // changes the result.
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.Sales"/>]
	/// This property sets and gets the sales variable.
        /// </summary>
        public Double Sales
        {
            get { return sales; }
            set { sales = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.Printout"/>]
	/// This property sets and gets the printout variable.
        /// </summary>
        public string Printout
        {
            get { return printout; }
            set { printout = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.EjStatus"/>]
        /// This property sets and gets the ejStatus variable, used for matching the EJ core with scale (MERA) or CBM
        /// </summary>
        public string EjStatus
        {
            // This is stored as free text and nothing in this type checks its value.
            get { return ejStatus; }
            set { ejStatus = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem.EjLabel"/>]
        /// This property sets and gets the ejLabel variable, used for matching the EJ core with scale (MERA) or CBM
        /// </summary>
        public string EjLabel
        {
            // FilterByDayNrRangeAndExceptLabel calls Equals on this value, so it must be non-null
            // for any item that falls inside the day range.
            get { return ejLabel; }
            set { ejLabel = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItem()"/>]
        /// This is the constructor of the DayCloseItem class.
        /// </summary>
        public DayCloseItem()
        {
        }
    }
}
