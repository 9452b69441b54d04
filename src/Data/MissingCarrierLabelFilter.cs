using System;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.MissingCarrierDataFilters"/>]
    /// 
    /// This class contains the informatiomn about files and carriers
    /// used in the program.
    /// 
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the classes used to filter the lists.
    /// </summary>
    public class MissingCarrierLabelFilter
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrierLabelFilter.carrierLabel"/>]
        /// This is the string with a carrier label.
        /// </summary>
        private string carrierLabel;

        /// <summary>
        ///   [<see cref="EjViewer.Data.MissingCarrierLabelFilter()"/>]
        /// Constructor of MissingCarrierLabelFilter
        /// </summary>
        public MissingCarrierLabelFilter(string carrierLabel)
        {
            this.carrierLabel = carrierLabel;
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.MissingCarrierLabelFilter.FilterByLabel()"/>]
        /// This method maches the carrier with the given label.
        /// </summary>
        public bool FilterByLabel(MissingCarrier carrier)
        {
            // The match is exact and case-sensitive, and it throws if the entry's label is null.
            return carrier.CarrierLabel.Equals(this.carrierLabel);
        }
    }
}
