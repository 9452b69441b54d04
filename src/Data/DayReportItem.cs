/*
 * Holds one day's report values as a plain data object: each public property reads and writes its
 * own private field, with no checks, conversion or links between the values, so the code that
 * fills it decides what each text value looks like.
 */
using System;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.DayReportData"/>]
    ///  
    /// This class contains the data for the extended daily report for the
    /// MERA model
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the data structures used by the main program 
    ///              (EJViewer.cs).
    /// </summary>
    public class DayReportItem

    {
        /// <summary>
        /// These string fields have no initializer, so they read null until set, unlike the string
        /// fields of FileItem that start as string.Empty; code that formats them must allow for
        /// null.
        /// </summary>
        private string rcptTot;
        private string rcptVat;
        private string invTot;
        private string invVat;
        private string rcptTotCanc;
        /// <summary>
        /// The int fields default to zero, so an unset count cannot be told apart from a real zero.
        /// </summary>
        private int evalNumber;
        private string phTot;
        private int rcptClos;
        private int rcptCanc;
        private int invClos;
        private int evalCanc;
        private string vat;
        private string tot;

	/// <summary>
        /// [<see cref="EjViewer.Data.DayReportItem.model"/>]
        /// </summary>
        private string model;

        /// <summary>
        /// Model is stored as given; nothing here compares it with FileItem.Model or checks its
        /// value.
        /// </summary>
        public String Model
        {
            get { return model; }
            set { model = value; }
        }

        public String RcptTot
        {
            get { return rcptTot; }
            set { rcptTot = value; }
        }

        public String InvTot
        {
            get { return invTot; }
            set { invTot = value; }
        }

        public String RcptVat
        {
            get { return rcptVat; }
            set { rcptVat = value; }
        }

        public String InvVat
        {
            get { return invVat; }
            set { invVat = value; }
        }

        public String RcptTotCanc
        {
            get { return rcptTotCanc; }
            set { rcptTotCanc = value; }
        }

        public String PhTot
        {
            get { return phTot; }
            set { phTot = value; }
        }

        public int EvalNumber
        {
            get { return evalNumber; }
            set { evalNumber = value; }
        }

        public int RcptClos
        {
            get { return rcptClos; }
            set { rcptClos = value; }
        }

        public int RcptCanc
        {
            get { return rcptCanc; }
            set { rcptCanc = value; }
        }

        public int InvClos
        {
            get { return invClos; }
            set { invClos = value; }
        }

        public int EvalCanc
        {
            get { return evalCanc; }
            set { evalCanc = value; }
        }

        public String Vat
        {
            get { return vat; }
            set { vat = value; }
        }

        public String Tot
        {
            get { return tot; }
            set { tot = value; }
        }

        /// <summary>
        /// Sets nothing, so a new object has every string property null and every int property 0
        /// until assigned.
        /// </summary>
        public DayReportItem()
        {
        }
    }
}
