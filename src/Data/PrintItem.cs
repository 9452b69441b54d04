/*
 * Models one printout: its name, description, Canceled text, byte range in a data file, hash text,
 * counters, date and verification status. A filter class and a List subclass select printouts by
 * exact name. The canceled search also drops items whose Canceled text contains "N". Items compare
 * by DayNPrintouts alone.
 */
using System;
using System.Collections.Generic;

namespace EjViewer.Data
{
    public class PrintItem : IComparable<PrintItem>
    {
        private string canceled;
        private string printoutName;
        private string printoutDescription;
        private long beginPosition;
        private long endPosition;
        private string printSha;
        private int dayNPrintouts;
        private int grnNPrintouts;
        private int dayNRcptClose;
        private int dayNRcptCanc;
        private DateTime printDate;
        private VerifiedStatus verified;
        
        public string PrintoutName
        {
            get { return printoutName; }
            set { printoutName = value; }
        }

        public string Canceled
        {
            get { return canceled; }
            set { canceled = value; }
        }

        public string PrintoutDescription
        {
            get { return printoutDescription; }
            set { printoutDescription = value; }
        }

        public long BeginPosition
        {
            get { return beginPosition; }
            set { beginPosition = value; }
        }

        public long EndPosition
        {
            get { return endPosition; }
            set { endPosition = value; }
        }

        public string PrintSha
        {
            get
            {
                // The first character of the stored value is dropped on read, so a value set as
                // "Xab12" reads back as "ab12". Null or a one-character value reads as an empty
                // string. Because the setter stores the text unchanged, reading after writing does
                // not return what was written.
                if (printSha != null && printSha.Length > 1)
                    return printSha.Substring(1);
                else
                    return string.Empty;
            }
            set { printSha = value; }
        }

        public int DayNPrintouts
        {
            get { return dayNPrintouts; }
            set { dayNPrintouts = value; }
        }

        public int GrnNPrintouts
        {
            get { return grnNPrintouts; }
            set { grnNPrintouts = value; }
        }

        public int DayNRcptCanc
        {
            get { return dayNRcptCanc; }
            set { dayNRcptCanc = value; }
        }

        /// <summary>
        /// Computed on each read, not stored: the sum of DayNPrintouts and GrnNPrintouts, so 3 and
        /// 4 give 7.
        /// </summary>
        public int NPrintouts
        {
            get { return dayNPrintouts + grnNPrintouts; }
        }
        
        public int DayNRcptClose
        {
            get { return dayNRcptClose; }
            set { dayNRcptClose = value; }
        }

        public VerifiedStatus Verified
        {
            get { return verified; }
            set { verified = value; }
        }

        public DateTime PrintDate
        {
            get { return printDate; }
            set { printDate = value; }
        }

        /// <summary>
        /// Name, description and Canceled start as empty strings rather than null. This lets
        /// PrintDescription's lookup and the Contains call in FindAllCanceledByName work on items
        /// whose setters were never called. Verified starts as Unknown.
        /// </summary>
        public PrintItem()
        {
            verified = VerifiedStatus.Unknown;
            printoutName = string.Empty;
            printoutDescription = string.Empty;
            canceled = string.Empty;
        }

        /// <summary>
        /// Orders by DayNPrintouts only, so items with equal counts compare as 0 whatever their
        /// other fields, and List.Sort does not keep their original order. other must not be null,
        /// because its property is read directly.
        /// </summary>
        public int CompareTo(PrintItem other)
        {
            if (dayNPrintouts == other.DayNPrintouts)
                return 0;
            else if (dayNPrintouts < other.DayNPrintouts)
                return -1;
            else
                return 1;
        }
    }

    public class PrintItemNameFilter
    {
        private string printoutName;

        public PrintItemNameFilter(string printoutName)
        {
            this.printoutName = printoutName;
        }

        public bool FilterByName(PrintItem printItem)
        {
            // Ordinal, case-sensitive match of the whole name; the filter's own name must not be
            // null.
            return printoutName.Equals(printItem.PrintoutName);
        }
    }

    public class PrintItemList : List<PrintItem>
    {
        public PrintItemList()
            : base()
        {
        }

        public PrintItemList(IEnumerable<PrintItem> collection)
            : base(collection)
        {
        }

        public PrintItemList FindAllByName(string name)
        {
            PrintItemNameFilter filter = new PrintItemNameFilter(name);
            List<PrintItem> list = base.FindAll(filter.FilterByName);
            var printList = new PrintItemList(list);

            return printList;
        }

        /// <summary>
        /// Returns the items with the given name whose Canceled text does not contain "N",
        /// including items whose Canceled is empty. Removal runs against a second copy, because
        /// removing from the list being enumerated would throw.
        /// </summary>
        public PrintItemList FindAllCanceledByName(string name)
        {
            PrintItemNameFilter filter = new PrintItemNameFilter(name);
            List<PrintItem> list = base.FindAll(filter.FilterByName);
            var printList = new PrintItemList(list);
            var printListFiltered = new PrintItemList(printList);

            foreach (PrintItem pi in printList)
            {
                if (pi.Canceled.Contains("N"))
                    printListFiltered.Remove(pi);
            }
            return printListFiltered;
        }
    }
}
