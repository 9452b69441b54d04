using System;
using System.Collections.Generic;

namespace EjViewer.Data
{
    /// <summary>
    ///   [<see cref="EjViewer.Data.MissingCarrierList"/>]
    ///
    /// This class builds generic list of MissingCarrier objects.
    ///
    /// PROJECT: EJViewer ver 1.0
    ///  
    /// DESCRIPTION: It provides the information about the EJ used by the main
    ///              program (EJViewer.cs).
    /// </summary>
    
    public class MissingCarrierList : List<MissingCarrier>
    {
        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarrierList.MissingCarrierList()"/>]
        ///  A default constructor.
        /// </summary>
        public MissingCarrierList()
        {

        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarrierList.MissingCarrierList(IEnumerable<MissingCarrier> collection)"/>]
        ///
        /// This is constructor of MissingCarrierList. The collection is
        /// copyed to the newly created MissingCarrierList.
        /// </summary>
        public MissingCarrierList(IEnumerable<MissingCarrier> collection)
            : base(collection)
        {

        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarrierList.FindByLabel()"/>]
        ///  This method is used when searching for a specific label.
        /// </summary>
        public MissingCarrier FindByLabel(string label)
        {
            MissingCarrierLabelFilter carrierLabelFilter = new
                                               MissingCarrierLabelFilter(label);
            Predicate<MissingCarrier> finder = carrierLabelFilter.FilterByLabel;

            // This returns null when no missing entry carries the label.
            return this.Find(finder);
        }

        /// <summary>
        ///  [<see cref="EjViewer.Data.MissingCarrierList.FindAllByLabel()"/>]
        ///  This method is used when searching for all carriers with a specific label.
        /// </summary>
        public MissingCarrierList FindAllByLabel(string label)
        {
            MissingCarrierLabelFilter carrierLabelFilter = new
                                               MissingCarrierLabelFilter(label);
            Predicate<MissingCarrier> finder = carrierLabelFilter.FilterByLabel;

            // The result is a new list that shares the same MissingCarrier instances with this
            // one.
            return new MissingCarrierList(this.FindAll(finder));
        }
    }
}
