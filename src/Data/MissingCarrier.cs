using System;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.MissingCarriers"/>]
    /// 
    /// This class contains information about carriers, which are inaccessible for
    /// the program.
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the information about the missing carriers.
    ///
    /// </summary>
    public class MissingCarrier
    {

        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarriers.carrierLabel"/>]
        ///  string containg the label of a missing carrier.
        /// </summary>
        private string carrierLabel;



        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarriers.fromDayNumber"/>]
        ///  Missing day number range - number of the day starting the range.
        /// </summary>
        private int fromDayNumber;


        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarriers.toDayNumber"/>]
        ///  Missing day number range - number of the day ending the range.
        /// </summary>
        private int toDayNumber;


        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarriers.fromCloseDate"/>]
        ///  Missing day number range - date of the day starting the range.
        /// </summary>
        private DateTime fromCloseDate;


        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarriers.toCloseDate"/>]
        ///  Missing day number range - date of the day ending the range.
        /// </summary>
        private DateTime toCloseDate;

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrier.CarrierLabel"/>]
        /// This property gets and sets carrierLabel variable.
        /// </summary>
        public string CarrierLabel
        {
            get { return carrierLabel; }
            set { carrierLabel = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrier.FromDayNumber"/>]
        /// This property gets and sets fromDayNumber variable.
        /// </summary>
        public int FromDayNumber
        {
            get { return fromDayNumber; }
            set { fromDayNumber = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrier.ToDayNumber"/>]
        /// This property gets and sets toDayNumber variable.
        /// </summary>
        public int ToDayNumber
        {
            get { return toDayNumber; }
            set { toDayNumber = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrier.FromCloseDate"/>]
        /// This property gets and sets fromCloseDate variable.
        /// </summary>
        public DateTime FromCloseDate
        {
            get { return fromCloseDate; }
            set { fromCloseDate = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrier.ToCloseDate"/>]
        /// This property gets and sets toCloseDate variable.
        /// </summary>
        public DateTime ToCloseDate
        {
            get { return toCloseDate; }
            set { toCloseDate = value; }
        }

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrier.MissingCarriers"/>]
        /// This is construcor of MissingCarrier.
        /// </summary>
        public MissingCarrier(string carrierLabel,
                              int fromDayNumber,
                              DateTime fromCloseDate)
        {
            this.carrierLabel = carrierLabel;

            // A new entry covers a single day: both range ends start at the same day number and
            // date, and callers widen the range by setting ToDayNumber and ToCloseDate.
            this.toDayNumber = this.fromDayNumber = fromDayNumber;
            this.toCloseDate = this.fromCloseDate = fromCloseDate;
        }
    }
}
