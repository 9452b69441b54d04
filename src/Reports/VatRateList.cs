/*
 * A list of VatRate objects. It sums receipt totals and VAT, fills itself from '/'-separated rate
 * text, and combines with another list position by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EjViewer.Reports
{
    class VatRateList : List<VatRate>
    {
        public Double RcptTotSum()
        {
            Double sum = 0.0;

            foreach (VatRate vatRate in this)
            {
                sum += vatRate.RcptTot;
            }

            return sum;
        }

        public Double RcptVatSum()
        {
            Double sum = 0.0;

            foreach (VatRate vatRate in this)
            {
                sum += vatRate.RcptVat;
            }

            return sum;
        }

        public void GetVatRates(String vatRatesText, Boolean PrinterWithInvoices)
        {
            Clear();

            // Empty pieces from leading, trailing or doubled slashes are skipped, so
            // "A23,00/B08,00/" gives two rates.
            String[] vatRates = vatRatesText.Split('/');

            foreach (String vatRateText in vatRates)
            {
                if (!String.IsNullOrEmpty(vatRateText))
                {
                    Add(new VatRate(vatRateText, PrinterWithInvoices));
                }
            }
        }

        /// <summary>
        /// An empty list copies the other list, marking entries whose ZW.PTU flag differs from zw
        /// as undefined. A list of equal length merges position by position. A list of any other
        /// length is left unchanged.
        /// </summary>
        public void MergeVatRates(VatRateList vatRates, Boolean zw)
        {
            if (this.Count == 0)
            {
                foreach (VatRate vatRate in vatRates)
                {
                    VatRate item = new VatRate(vatRate);

                    if (zw != vatRate.IsZWPTU)
                        item.IsDefined = false;

                    Add(new VatRate(item));
                }
            }
            else if (this.Count == vatRates.Count)
            {
                for (int index = 0; index < this.Count; index++)
                {
                    this[index].Merge(vatRates[index], zw);
                }
            }
        }

        public void UpdateForExistingItems(VatRateList vatRates, Boolean zw)
        {
            // Totals are added only when both lists have the same length, pairing entries by
            // position.
            if (vatRates.Count == this.Count)
            {
                for (int index = 0; index < this.Count; index++)
                {
                    this[index].Update(vatRates[index], zw);
                }
            }
        }
    }
}
