/*
 * Holds a carrier index, a file item index and a day number, and orders items by day number alone.
 * CompareTo returns -1, 0 or +1 from dayNumber, so items with equal day numbers compare as equal
 * whatever their indexes. List.Sort does not keep the order of such items.
 */
using System;

namespace EjViewer.Reports
{
    class ReportItem : IComparable<ReportItem>
    {
        private int carrierIndex;
        private int fileItemIndex;
        private int dayNumber;

        public int CarrierIndex
        {
            get { return carrierIndex; }
            set { carrierIndex = value; }
        }

        public int FileItemIndex
        {
            get { return fileItemIndex; }
            set { fileItemIndex = value; }
        }

        public int DayNumber
        {
            get { return dayNumber; }
            set { dayNumber = value; }
        }

        public ReportItem(int carrierIndex, int fileItemIndex, int dayNumber)
        {
            this.carrierIndex = carrierIndex;
            this.fileItemIndex = fileItemIndex;
            this.dayNumber = dayNumber;
        }

        #region IComparable<ReportItem> Members

        public int CompareTo(ReportItem other)
        {
            if (dayNumber < other.DayNumber)
                return -1;
            else if (dayNumber > other.DayNumber)
                return +1;
            return 0;
        }

        #endregion
    }
}
