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
    public class CarrierSerialFilter
    {
        /// <summary>
        ///   [<see cref="EjViewer.Data.CarrierSerialFilter.serial"/>]
        /// This is the string with a serial number.
        /// </summary>
        private string serial;

        /// <summary>
        ///   [<see cref="EjViewer.Data.CarrierSerialFilter()"/>]
        /// Constructor of CarrierSerialFilter
        /// </summary>
        public CarrierSerialFilter(string serial)
        {
            this.serial = serial;
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.CarrierSerialFilter.FilterBySerial()"/>]
        /// This method maches the carrier with the given serial number.
        /// </summary>
        public bool FilterBySerial(Carrier carrier)
        {
            // The carrier's DeviceSerial must be non-null, which the label-only and folder-only
            // constructors do not ensure; otherwise this throws.
            return carrier.DeviceSerial.Equals(this.serial);
        }
    }
}
