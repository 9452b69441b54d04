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
    /// </summary>
    public class CarrierLabelFilter
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.CarrierLabelFilter.carrierLabel"/>]
        /// This is the string with a carrier label.
        /// </summary>
        private string carrierLabel;

        /// <summary>
        ///   [<see cref="EjViewer.Data.CarrierLabelFilter()(string carrierLabel)"/>]
        /// Constructor of CarrierLabelFilter
        /// </summary>
        public CarrierLabelFilter(string carrierLabel)
        {
            this.carrierLabel = carrierLabel;
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.CarrierLabelFilter.FilterByLabel()"/>]
        /// This method maches the carrier with the given label.
        /// </summary>
        public bool FilterByLabel(Carrier carrier)
        {
            // The match is exact and case-sensitive, and it throws if the carrier's label is null;
            // a null filter label matches nothing.
            return carrier.CarrierLabel.Equals(this.carrierLabel);
        }
    }
}
