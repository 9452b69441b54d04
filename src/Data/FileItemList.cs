using System;
using System.Collections.Generic;
using EjViewer.Data;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.FileItemList"/>]
    /// 
    /// This class builds generic list of FileItem objects.
    ///
    ///   PROJECT: EJViewer ver 1.0
    ///  
    ///   DESCRIPTION: It provides the methods used to filter the FileItem lists.
    ///
    /// </summary>
    public class FileItemList : List<FileItem>
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItemList.FileItemList()"/>]
        ///
        /// This is constructor of FileItemList. It creates an emty List
        /// of FileItem objects.
        /// </summary>
        public FileItemList()
        {

        }


        /// <summary>
        ///   [<see cref="EjViewer.Data.FileItemList.FileItemList(IEnumerable<FileItem> collection)"/>]
        ///
        /// This is constructor of FileItemList. The collection is
        /// copyed to the newly created FileItemList.
        /// </summary>
        public FileItemList(IEnumerable<FileItem> collection)
            : base(collection)
        {

        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemList.FindByDayNumber(int dayNumber)"/>]
        /// This method searches the list for a specific day and returns the
        /// first fitted file item.
        /// </summary>
        public FileItem FindByDayNumber(int dayNumber)
        {
            FileItemDayNumberFilter fileItemDayNrFilter =
                new FileItemDayNumberFilter(dayNumber);
            Predicate<FileItem> finder = fileItemDayNrFilter.FilterByDayNumber;

            // This returns null when no file has that day number, and the first file in list order
            // otherwise.
            return this.Find(finder);
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemList.FindAllByDayNumber(int fromDayNumber, int toDayNumber)"/>]
        /// This method searches the list for a range of days and returns all
        /// fitted file items.
        /// </summary>
        public FileItemList FindAllByDayNumber(int fromDayNumber, int toDayNumber)
        {
            FileItemDayNumberFilter fileItemDayNrFilter =
                new FileItemDayNumberFilter(fromDayNumber, toDayNumber);
            Predicate<FileItem> finder = fileItemDayNrFilter.FilterByDayNumberRange;

            // Passing zero or a negative value as toDayNumber makes the range open-ended.
            return new FileItemList(this.FindAll(finder));
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.FileItemList.FindAllByEndDate(DateTime fromEndDate, DateTime toEndDate)"/>]
        /// This method searches the list for a range of dates and returns all
        /// fitted file items.
        /// </summary>
        public FileItemList FindAllByEndDate(DateTime fromEndDate, DateTime toEndDate)
        {
            FileItemEndDateFilter endDateFilter = new FileItemEndDateFilter(fromEndDate, toEndDate);
            Predicate<FileItem> finder = endDateFilter.FilterByEndDateRange;

            // The result is a new list that shares the same FileItem instances with this one.
            return new FileItemList(this.FindAll(finder));
        }
    }
}
