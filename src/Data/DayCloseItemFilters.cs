using System;
using EjViewer.Data;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.DayCloseItemFilters"/>]
    /// 
    /// This class contains the informatiomn about files and carriers
    /// used in the program.
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the classes used to filter the 
    ///              DayCloseItemList list.
    ///
    /// </summary>
    public class DayCloseDayNrFilter
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseDayNrFilter.fromDayNr"/>]
        /// This is the day number starting the range.
        /// </summary>
        private int fromDayNr;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseDayNrFilter.toDayNr"/>]
        /// This is the day number ending the range.
        /// </summary>
        private int toDayNr;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseDayNrFilter.toEj_Label"/>]
        /// This is the toEj_Label. Used for matching the EJ core with scale (MERA) or CBM
        /// </summary>
        private string ejLabel;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseDayNrFilter()"/>]
        /// This is the constructor of the DayCloseFilter class. It sets 
        /// the value of the fromDayNr variable.
        /// </summary>
        public DayCloseDayNrFilter(int dayNr)
        {
            // The upper bound stays at zero here, so only FilterByDayNr is meaningful with this
            // constructor.
            fromDayNr = dayNr;
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseDayNrFilter()"/>]
        /// This is the constructor of the DayCloseFilter class. It sets 
        /// the value of the fromDayNr and the toDayNr variables.
        /// </summary>
        public DayCloseDayNrFilter(int fromDayNr, int toDayNr)
        {
            // Both bounds are inclusive and no wildcard applies: if fromDayNr is greater than
            // toDayNr, nothing matches.
            this.fromDayNr = fromDayNr;
            this.toDayNr = toDayNr;
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseDayNrFilter()"/>]
        /// This is the constructor of the DayCloseFilter class. It sets 
        /// the value of the fromDayNr, the toDayNr and the toEj_Label variables.
        /// </summary> 
        public DayCloseDayNrFilter(int fromDayNr, int toDayNr, string ejLabel)
        {
            this.fromDayNr = fromDayNr;
            this.toDayNr = toDayNr;
            this.ejLabel = ejLabel;
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseDayNrFilter.FilterByDayNr()"/>]
        /// This method filters for a single day number.
        /// </summary>
        public bool FilterByDayNr(DayCloseItem dayCloseItem)
        {
            // This compares only fromDayNr, so the ejLabel and toDayNr fields are ignored.
            return (fromDayNr == dayCloseItem.DayNr);
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseDayNrFilter.FilterByDayNrRange()"/>]
        /// This method filters for a range of day numbers.
        /// </summary>
        public bool FilterByDayNrRange(DayCloseItem dayCloseItem)
        {
            // Both ends are inclusive. For example, the range 5 to 7 accepts days 5, 6 and 7.
            return ((dayCloseItem.DayNr >= fromDayNr) &&
                    (dayCloseItem.DayNr <= toDayNr));
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseDayNrFilter.FilterByDayNrRangeAndExceptLabel()"/>]
        /// This method filters for a range of day numbers and excepts the toEj_Label.
        /// </summary>
        public bool FilterByDayNrRangeAndExceptLabel(DayCloseItem dayCloseItem)
        {
            // This keeps items in the day range whose label differs from the given one; the label
            // comparison is exact and case-sensitive.
            return ((dayCloseItem.DayNr >= fromDayNr) &&
                    (dayCloseItem.DayNr <= toDayNr) &&
                    !dayCloseItem.EjLabel.Equals(this.ejLabel));
        }
    }

    /// <summary>
    /// [<see cref="EjViewer.Data.DayCloseItemEndDateFilter"/>]
    /// This class filters day close files by end date.
    /// </summary>
    public class DayCloseItemEndDateFilter
    {
        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemEndDateFilter.fromEndDate"/>]
        /// Variable contains the date to filter from.
        /// </summary>
        private DateTime fromEndDate;

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemEndDateFilter.toEndDate"/>]
        /// Variable contains the date to filter to.
        /// </summary>
        private DateTime toEndDate;

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemEndDateFilter(DateTime fromEndDate, DateTime toEndDate)"/>]
        /// Constructor of a DayCloseItemEndDateFilter class.
        /// This constructor sets the date to filter from and to.
        /// </summary>
        public DayCloseItemEndDateFilter(DateTime fromEndDate, DateTime toEndDate)
        {
            this.fromEndDate = fromEndDate;
            this.toEndDate = toEndDate;
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemEndDateFilter.FilterByEndDate(DayCloseItem dayCloseItem)()"/>]
        /// This method filters day close files by end date range.
        /// </summary>
        /// <param name="dayCloseItem"></param>
        /// <returns></returns>
        public bool FilterByEndDateRange(DayCloseItem dayCloseItem)
        {
            bool conditionFirst;
            bool conditionSecond;

            // Only the date parts are compared, so a bound that carries a time of day still
            // includes its own day.
            if (dayCloseItem.EndDate.Date >= fromEndDate.Date)
            {
                conditionFirst = true;
            }
            else
            {
                conditionFirst = false;
            }

            // The upper bound is inclusive for the whole day only when toEndDate is at midnight or
            // later on that day.
            if (dayCloseItem.EndDate.Date <= toEndDate)
            {
                conditionSecond = true;
            }
            else
            {
                conditionSecond = false;
            }

            return conditionFirst && conditionSecond;
        }
    }
}
