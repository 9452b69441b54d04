/*
 * Parses one rate token such as "A23,00" into a name, a numeric rate, value text and flags, and
 * holds receipt totals for that rate. The constructor builds the name from the leading character
 * or characters. It then classifies the token as undefined ("????"), ZW.PTU ("====") or numeric;
 * numeric text has dots turned into commas before parsing. VatRateList creates one VatRate per
 * token. It then combines lists position by position, using Update to add totals and Merge to fold
 * rate definitions together.
 */
using System;
using System.Linq;
using EjViewer.Text;

namespace EjViewer.Reports
{
    class VatRate
    {
        #region consts

        private const string UNDEFINED = "????";
        private const string ZWPTU = "====";
        private const string ZWPTU_VAT_RATE = "ZW.PTU";
        private const string LITERA_R = "R";

        #endregion

        # region fields

        private string vatRateText;
        private string vatRateName;
        private string vatRateValueText;
        private double vatRateValue;

        private double rcptTot;
        private double rcptVat;
        private double grnVat;

        private bool isDefined;
        private bool isZWPTU;
        private bool isRyczalt;

        #endregion

        #region properties

        public String VatRateText
        {
            get { return vatRateText; }
        }

        public String VatRateName
        {
            get { return vatRateName; }
        }

        public String VatRateValueText
        {
            get { return vatRateValueText; }
        }

        public Double VatRateValue
        {
            get { return vatRateValue; }
        }

        public Double RcptTot
        {
            get { return rcptTot; }
            set { rcptTot = value; }
        }

        public Double RcptVat
        {
            get { return rcptVat; }
            set { rcptVat = value; }
        }

        public Double GrnVat
        {
            get { return grnVat; }
            set { grnVat = value; }
        }

        public Boolean IsDefined
        {
            get { return isDefined; }
            set { isDefined = value; }
        }

        public Boolean IsRyczalt
        {
            get { return isRyczalt; }
            set { isRyczalt = value; }
        }

        public Boolean IsZWPTU
        {
            get { return isZWPTU; }
        }

        #endregion

        public VatRate(String vatRateText, Boolean PrinterWithInvoices)
        {
            this.vatRateText = vatRateText;

            // With invoices the name is the first character plus "FV", and no R check is made, so
            // isRyczalt stays false.
            if (PrinterWithInvoices)
            {
                // vatRateName starts as null, and string += treats null as empty. So "A23,00"
                // gives "AFV".
                vatRateName += vatRateText[0];
                vatRateName += "FV";
            }
            else
            {
                // For a token containing R: one that also contains "====" gets the name "R" and
                // the ryczalt PTU text. One starting with R gets "R". Any other gets its first two
                // characters, so "AR8,00" gives "AR".
                if (vatRateText.Contains(LITERA_R))
                {
                    isRyczalt = true;

                    if (vatRateText.Contains(ZWPTU))
                    {
                        vatRateValueText = Texts.TEXT_RYCZALT_PTU;
                        vatRateName = LITERA_R;
                    }
                    else if (vatRateText.StartsWith(LITERA_R))
                    {
                        vatRateName += vatRateText.Substring(0, 1);
                    }
                    else
                        vatRateName += vatRateText.Substring(0, 2);
                }
                else
                    vatRateName += vatRateText[0];
            }

            this.vatRateValue = 0.0;

            // The checks run in this order, so "????" takes precedence over "====" when both
            // appear.
            if (vatRateText.Contains(UNDEFINED))
            {
                isRyczalt = false;
                isDefined = false;
                isZWPTU = false;
                vatRateValueText = vatRateValue.ToString("0.00");
            }
            else if (vatRateText.Contains(ZWPTU))
            {
                isDefined = true;
                isZWPTU = true;

                // Keeps the ryczalt text set above instead of replacing it with ZW.PTU.
                if (vatRateValueText != Texts.TEXT_RYCZALT_PTU)
                    vatRateValueText = ZWPTU_VAT_RATE;
            }
            else
            {
                isDefined = true;
                isZWPTU = false;

                if (vatRateText.Contains("."))
                {
                    // TryParse uses the current culture, so turning dots into commas makes
                    // "A23.00" parse like "A23,00" where the comma is the decimal separator.
                    vatRateText = vatRateText.Replace(".", ",");
                }

                // A one-character token leaves the rate at 0.0. TryParse also writes 0 when
                // parsing fails, so an unparsable number gives 0.00 as well.
                if (vatRateText.Length > 1)
                {
                    // With R the number starts after the R ("AR8,00" or "R8,00"), otherwise at
                    // index 1. Example: "A23,00" gives 23.00 / 100 = 0.23.
                    if (vatRateText.Contains(LITERA_R))
                    {
                        if (double.TryParse(vatRateText.Substring(vatRateText.IndexOf(LITERA_R) + 1), out vatRateValue))
                        {
                            vatRateValue = vatRateValue / 100.0;
                        }
                    }
                    else if (double.TryParse(vatRateText.Substring(1), out vatRateValue))
                    {
                        vatRateValue = vatRateValue / 100.0;
                    }
                }

                vatRateValueText = vatRateValue.ToString("0.00");
            }

            rcptTot = 0.0;
            rcptVat = 0.0;
            grnVat = 0.0;
        }

        /// <summary>
        /// Copies every field, including the accumulated totals.
        /// </summary>
        public VatRate(VatRate vatRate)
        {
            vatRateText = vatRate.vatRateText;
            vatRateName = vatRate.vatRateName;
            vatRateValueText = vatRate.vatRateValueText;
            vatRateValue = vatRate.vatRateValue;
            rcptTot = vatRate.rcptTot;
            rcptVat = vatRate.rcptVat;
            grnVat = vatRate.grnVat;
            isDefined = vatRate.isDefined;
            isZWPTU = vatRate.isZWPTU;
            isRyczalt = vatRate.isRyczalt;
        }

        /// <summary>
        /// Turns dots into commas and parses the text with the current culture; text that cannot be
        /// parsed sets the total to 0. SetRcptVat and SetGrnVat do the same for their totals.
        /// </summary>
        public void SetRcptTot(String textValue)
        {
            if (textValue.Contains("."))
            {
                textValue = textValue.Replace(".", ",");
            }

            double.TryParse(textValue, out rcptTot);
        }

        public void SetRcptVat(String textValue)
        {
            if (textValue.Contains("."))
            {
                textValue = textValue.Replace(".", ",");
            }

            double.TryParse(textValue, out rcptVat);
        }

        public void SetGrnVat(String textValue)
        {
            if (textValue.Contains("."))
            {
                textValue = textValue.Replace(".", ",");
            }

            double.TryParse(textValue, out grnVat);
        }

        /// <summary>
        /// Adds the other rate's three totals only when its ZW.PTU flag equals zw; otherwise this
        /// rate is left as it is.
        /// </summary>
        public void Update(VatRate vatRate, Boolean zw)
        {
            if (vatRate.isZWPTU == zw)
            {
                rcptTot += vatRate.RcptTot;
                rcptVat += vatRate.RcptVat;
                grnVat += vatRate.GrnVat;
            }
        }

        /// <summary>
        /// Applies only when the other rate is defined and its ZW.PTU flag equals zw. If both rates
        /// are defined with different values, the name gets a single "+" and the higher value is
        /// kept: merging 0.08 with 0.23 keeps 0.23 and turns "A" into "A+". If this rate was
        /// undefined, it takes the other's value and ryczalt flag but keeps its own name. Totals
        /// are never changed here.
        /// </summary>
        public void Merge(VatRate vatRate, Boolean zw)
        {
            if (vatRate.IsDefined && vatRate.isZWPTU == zw)
            {
                isZWPTU = zw;

                if (isDefined)
                {
                    if (vatRateValue != vatRate.vatRateValue)
                    {
                        if (vatRateName.IndexOf('+') < 0)
                        {
                            vatRateName += "+";
                        }

                        if (vatRateValue < vatRate.vatRateValue)
                            vatRateValue = vatRate.vatRateValue;
                    }
                }
                else
                {
                    isDefined = vatRate.IsDefined;
                    vatRateValue = vatRate.vatRateValue;
                    isRyczalt = vatRate.isRyczalt;
                }
            }
        }
    }
}
