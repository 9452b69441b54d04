using System;
using System.Collections.Generic;
using EjViewer.Data;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.CarrierList"/>]
    /// 
    /// This class builds generic list of Carrier objects.
    ///
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the methods used to filter the carrier list.
    ///
    /// </summary>
    public class CarrierList : List<Carrier>
    {
        /// <summary>
        /// [<see cref="EjViewer.Data.CarrierList.CarrierList()"/>]
        ///
        /// This is constructor of CarrierList. It creates an emty List
        /// of Carrier objects.
        /// </summary>
        public CarrierList()
        {

        }

        /// <summary>
        /// [<see cref="EjViewer.Data.CarrierList.CarrierList()"/>]
        ///
        /// This is constructor of CarrierList. the collection is
        /// copyed to the newly created CarrierList.
        /// </summary>
        public CarrierList(IEnumerable<Carrier> collection)
            :base(collection)
        {

        }       

        /// <summary>
        ///  [<see cref="EjViewer.Data.CarrierList.FindByLabel(string label)"/>]
        ///  This method searches the list for carrier matching the label and 
        ///  returns the first fitted carrier.
        /// </summary>
        public Carrier FindByLabel(string label)
        {
            CarrierLabelFilter carrierLabelFilter = new
                                               CarrierLabelFilter(label);
            Predicate<Carrier> finder = carrierLabelFilter.FilterByLabel;

            // This returns null when no carrier matches, and the first match in list order when
            // several do.
            return this.Find(finder);
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.CarrierList.FindAllByLabel(string label)"/>]
        /// This method searches the list for carrier matching the label and 
        /// returns all carriers with this label.
        /// </summary>
        public CarrierList FindAllByLabel(string label)
        {
            CarrierLabelFilter carrierLabelFilter = new
                                               CarrierLabelFilter(label);
            Predicate<Carrier> finder = carrierLabelFilter.FilterByLabel;

            // The result is a new list holding the same Carrier instances, so changes to those
            // carriers show in both lists.
            return new CarrierList(this.FindAll(finder));
        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.CarrierList.FindBySerial(string serial)"/>]
        ///  This method searches the list for carrier matching the serial number 
        ///  and returns the first fitted carrier.
        /// </summary>
        public Carrier FindBySerial(string serial)
        {
            CarrierSerialFilter carrierSerialFilter = new
                                               CarrierSerialFilter(serial);
            Predicate<Carrier> finder = carrierSerialFilter.FilterBySerial;

            // This returns null when nothing matches; a carrier with a null serial anywhere before
            // the match makes the search throw.
            return this.Find(finder);
        }

        /// <summary>
        /// [<see cref="EjViewer.Data.CarrierList.FindAllBySerial(string serial)"/>]
        /// This method searches the list for carrier matching the serial number 
        /// and returns all carriers with this serial number.
        /// </summary>
        public CarrierList FindAllBySerial(string serial)
        {
            CarrierSerialFilter carrierSerialFilter = new
                                               CarrierSerialFilter(serial);
            Predicate<Carrier> finder = carrierSerialFilter.FilterBySerial;

            return new CarrierList(this.FindAll(finder));
        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.TotalFileItems()"/>]
        ///  This method sums all file items for all carriers.
        /// </summary>
        public int TotalFileItems()
        {
            int totalFileItems = 0;

            foreach (Carrier carrier in this)
            {
                // Each carrier must have a non-null FileItems list; a carrier built with the
                // parameterless constructor has none until it is set.
                totalFileItems += carrier.FileItems.Count;
            }

            return totalFileItems;
        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.ContainsCarrierWithLabel(string carrierLabel)"/>]
        ///  This method checks if the list contains a carrier with the given label.
        /// </summary>

        public bool ContainsCarrierWithLabel(string carrierLabel)
        {
            bool illegalCarrier = false;
            // This is true for any carrier whose label matches exactly, including one with an
            // empty label when an empty string is passed.
            if (FindByLabel(carrierLabel) != null)
            {
                illegalCarrier = true;
            }

            return illegalCarrier;
        }


        /// <summary>
        ///  [<see cref="EjViewer.Data.ContainsCarrierWithSerial(string carrierSerial)"/>]
        ///  This method checks if the list contains a carrier with the given serial number.
        /// </summary>

        public bool ContainsCarrierWithSerial(string carrierSerial)
        {
            bool illegalCarrier = false;
            // This is true only when a serial matches exactly, with case counted.
            if (FindBySerial(carrierSerial) != null)
            {
                illegalCarrier = true;
            }

            return illegalCarrier;
        }
    }
}
