using System;
using EjViewer.Data;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.CarrierDataFilters"/>]
    /// 
    /// This class contains the informatiomn about files and carriers
    /// used in the program.
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the classes used to filter the lists.
    ///
    /// </summary>
    public class FileItemDayNumberFilter
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItemDayNumberFilter.fromDayNumber"/>]
        /// This is the day number starting the range.
        /// </summary>
        private int fromDayNumber;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItemDayNumberFilter.toDayNumber"/>]
        /// This is the day number ending the range.
        /// </summary>
        private int toDayNumber;

        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItemDayNumberFilter()"/>]
        /// This is the constructor of the FileItemDayNumberFilter class.
        /// It sets the fromDayNumber and toDayNumber variables.
        /// </summary>
        public FileItemDayNumberFilter(int fromDayNumber)
        {
            // The upper bound stays at zero, so this instance is only meaningful with
            // FilterByDayNumber.
            this.fromDayNumber = fromDayNumber;
        }
        public FileItemDayNumberFilter(int fromDayNumber, int toDayNumber)
        {
            this.fromDayNumber = fromDayNumber;

            //  0 and -1 are the filter's WILDCARDS.
            //
            if (toDayNumber <= 0)
            {
                // A non-positive upper bound means "no upper limit". For example, a range of 3 and
                // 0 accepts every day from 3 upward.
                this.toDayNumber = Int32.MaxValue;
            }
            else
            {
                this.toDayNumber = toDayNumber;
            }
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemDayNumberFilter.FilterByDayNumber()"/>]
        /// This method filters for a single day number.
        /// </summary>
        public bool FilterByDayNumber(FileItem fileItem)
        {
            // This is an exact comparison with the lower bound only.
            return (fileItem.DayNumber == fromDayNumber);            
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemDayNumberFilter.FilterByDayNumberRange()"/>]
        /// This method filters for a range of day numbers.
        /// </summary>
        public bool FilterByDayNumberRange(FileItem fileItem)
        {
            // Both ends are inclusive; the lower bound has no wildcard, so a negative start
            // accepts every day up to the upper bound.
            return ((fileItem.DayNumber >= fromDayNumber) &&
                    (fileItem.DayNumber <= toDayNumber));
        }
    }

    /// <summary>
    /// [<see cref="EjViewer.Data.FileItemEndDateFilter"/>]
    /// This class filters file items by end date.
    /// </summary>
    public class FileItemEndDateFilter
    {
        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemEndDateFilter.fromEndDate"/>]
        /// Variable contains the date to filter from.
        /// </summary>
        private DateTime fromEndDate;

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemEndDateFilter.toEndDate"/>]
        /// Variable contains the date to filter to.
        /// </summary>
        private DateTime toEndDate;

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemEndDateFilter(DateTime fromEndDate, DateTime toEndDate)"/>]
        /// Constructor of a FileItemEndDateFilter class.
        /// This constructor sets the date to filter from and to.
        /// </summary>
        public FileItemEndDateFilter(DateTime fromEndDate, DateTime toEndDate)
        {
            this.fromEndDate = fromEndDate;
            this.toEndDate = toEndDate;
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemEndDateFilter.FilterByEndDate(FileItem fileItem)()"/>]
        /// This method filters file items by end date range.
        /// </summary>
        /// <param name="fileItem"></param>
        /// <returns></returns>
        public bool FilterByEndDateRange(FileItem fileItem)
        {
            bool conditionFirst;
            bool conditionSecond;

            // Only the date parts are compared, so a bound that carries a time of day still
            // includes its own day.
            if (fileItem.EndDate.Date >= fromEndDate.Date)
            {
                conditionFirst = true;
            }
            else
            {
                conditionFirst = false;
            }

            // The upper bound covers its whole day only when toEndDate is on that day at midnight
            // or later.
            if (fileItem.EndDate.Date <= toEndDate)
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
