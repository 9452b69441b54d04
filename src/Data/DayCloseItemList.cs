using System;
using System.Collections.Generic;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.DayCloseItemList"/>]
    /// 
    /// This class builds generic list of DayCloseItem objects.
    ///
    ///  PROJECT: EJViewer ver 1.0
    ///  
    ///  DESCRIPTION: It provides the methods used to filter the day close list.
    ///
    /// </summary>
    public class DayCloseItemList : List<DayCloseItem>
    {
        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.historyDeviceInfo"/>]
        /// This field contains device infomation from fiscal memory when
        /// downloading EJ from fiscal device
        /// </summary>
        private HistoryDeviceInfo historyDeviceInfo = null;

        /// <summary>
        ///   [<see cref="EjViewer.Data.DayCloseItemList.HistoryDeviceInfo"/>]
        /// This property gets and sets the historyDeviceInfo variable.
        /// </summary>
        public HistoryDeviceInfo HistoryDeviceInfo
        {
            // This holds null until a caller assigns it, and the list filters never read it.
            get { return historyDeviceInfo; }
            set { historyDeviceInfo = value; }
        }
        
        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.DayCloseItemList()"/>]
        ///
        /// This is constructor of DayCloseItemList. It creates an emty List
        /// of DayCloseItem objects.
        /// </summary>
        public DayCloseItemList()
        {
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.DayCloseItemList()"/>]
        ///
        /// This is constructor of DayCloseItemList. The collection is
        /// copyed to the newly created FileItemList.
        /// </summary>
        public DayCloseItemList(IEnumerable<DayCloseItem> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.FindByDayNr(int dayNumber)"/>]
        /// This method searches the list for a specific Day and returns the
        /// first fitted daycloseitem.
        /// </summary>
        public DayCloseItem FindByDayNr(int dayNr)
        {
            DayCloseDayNrFilter dayCloseDayNrFilter =
                new DayCloseDayNrFilter(dayNr);
            Predicate<DayCloseItem> finder = dayCloseDayNrFilter.FilterByDayNr;

            // This returns null when no item has that day number; the first of any duplicates
            // wins.
            return this.Find(finder);
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.FindAllByDayNr(int dayNr)"/>]
        /// This method searches the list for a specific Day Nr and returns all
        /// fitted daycloseitems.
        /// </summary>
        public DayCloseItemList FindAllByDayNr(int dayNr)
        {
            DayCloseDayNrFilter dayCloseDayNrFilter =
                new DayCloseDayNrFilter(dayNr);
            Predicate<DayCloseItem> finder = dayCloseDayNrFilter.FilterByDayNr;

            // Filtered lists start with a null HistoryDeviceInfo, because only the items are
            // copied across.
            return new DayCloseItemList(this.FindAll(finder));
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.FindByDayNr(int fromDayNr , int toDayNr)"/>]
        /// This method searches the list for a range of Day Nrss and returns the
        /// first fitted daycloseitem.
        /// </summary>
        public DayCloseItem FindByDayNr(int fromDayNr, int toDayNr)
        {
            DayCloseDayNrFilter dayCloseDayNrFilter =
                new DayCloseDayNrFilter(fromDayNr, toDayNr);
            Predicate<DayCloseItem> finder = dayCloseDayNrFilter.FilterByDayNrRange;

            // This returns the first item in list order within the inclusive range, which is not
            // necessarily the one with the lowest day number.
            return this.Find(finder);
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.FindAllByDayNr(int fromDayNr, int toDayNr)"/>]
        /// This method searches the list for a range of Day Nrs and returns all
        /// fitted daycloseitems.
        /// </summary>
        public DayCloseItemList FindAllByDayNr(int fromDayNr, int toDayNr)
        {
            DayCloseDayNrFilter dayCloseDayNrFilter =
                new DayCloseDayNrFilter(fromDayNr, toDayNr);
            Predicate<DayCloseItem> finder = dayCloseDayNrFilter.FilterByDayNrRange;

            return new DayCloseItemList(this.FindAll(finder));
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.DayCloseItemList.FindAllByEndDate(DateTime fromEndDate, DateTime toEndDate)"/>]
        /// This method searches the list for a range of days and returns all
        /// fitted daycloseitems.
        /// </summary>
        public DayCloseItemList FindAllByEndDate(DateTime fromEndDate, DateTime toEndDate)
        {
            DayCloseItemEndDateFilter endDateFilter = new DayCloseItemEndDateFilter(fromEndDate, toEndDate);
            Predicate<DayCloseItem> finder = endDateFilter.FilterByEndDateRange;

            // The same date rules as DayCloseItemEndDateFilter apply here: the from bound is
            // compared by its date part only.
            return new DayCloseItemList(this.FindAll(finder));
        }

    }
}
