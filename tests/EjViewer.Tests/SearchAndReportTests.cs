/*
 * Tests SearchHelper's searches over carriers read from test cards, the dialogs that feed it, and
 * the interim report built from its results. Helper loads the named cards into SearchCarriers and
 * sets up an empty FoundCarriers. Criteria are set either on the helper directly or through
 * SearchDialogForm's private methods, called by reflection, and then Search fills FoundCarriers.
 * Found flattens the result into printout numbers in carrier, day and printout order, and every
 * expected list follows that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EjViewer.Data;
using EjViewer.Forms;
using EjViewer.Logic;
using EjViewer.Printing;
using EjViewer.Reports;
using Xunit;

namespace EjViewer.Tests
{
    public class SearchAndReportTests
    {
        /// <summary>
        /// A helper as the main window and the interim report dialog set it up.
        /// </summary>
        private static SearchHelper Helper(params string[] cards)
        {
            SearchHelper searchHelper = new SearchHelper();
            searchHelper.SearchCarriers = new CarrierList();
            foreach (string card in cards)
                searchHelper.SearchCarriers.Add(EjLogic.GetCarrier(DataAccessTests.CardPath(card)));
            searchHelper.FoundCarriers = new CarrierList();
            return searchHelper;
        }

        private static SearchHelper DaySearch(int from, int to, params string[] cards)
        {
            SearchHelper searchHelper = Helper(cards);
            searchHelper.SearchByDays = true;
            searchHelper.FromDayNumber = from;
            searchHelper.ToDayNumber = to;
            searchHelper.Search();
            return searchHelper;
        }

        private static List<int> Found(SearchHelper searchHelper)
        {
            // Flattens carriers into days and days into print items, keeping each NPrintouts.
            return searchHelper.FoundCarriers.SelectMany(c => c.FileItems).SelectMany(f => f.PrintItems).Select(p => p.NPrintouts).ToList();
        }

        /// <summary>
        /// What the search dialog's button does: checks the criteria, hands them to the helper and
        /// runs its search.
        /// </summary>
        private static void Search(SearchDialogForm dlg, SearchHelper searchHelper)
        {
            // The checking method runs before the configuration method, matching the order of the
            // array. Both are private and looked up by name.
            foreach (string method in new[] { "CheckSearchSettings", "SetSearchHelperConfiguration" })
                typeof(SearchDialogForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
            searchHelper.Search();
        }

        [Fact]
        public void PrintoutSearch_FindsReceiptsWithTheItemOnBothCardsAndDropsTheNameForAllPrintouts()
        {
            SearchHelper searchHelper = Helper("card", "card2");
            using (SearchDialogForm dlg = new SearchDialogForm(searchHelper))
            {
                MainWindowTests.Find<RadioButton>(dlg, "receiptRadioButton").Checked = true;
                MainWindowTests.Find<TextBox>(dlg, "itemNameTextBox").Text = "piwo";
                Search(dlg, searchHelper);
                // The only receipts containing "piwo" are printout 17 and printout 36.
                Assert.Equal(new List<int> { 17, 36 }, Found(searchHelper));

                MainWindowTests.Find<RadioButton>(dlg, "printRadioButton").Checked = true;
                MainWindowTests.Find<TextBox>(dlg, "fromPrintNumberTextBox").Text = "20";
                // With printouts selected and numbering starting at 20, only printout 20 is found.
                // The item name still in the text box no longer filters.
                Search(dlg, searchHelper);
                Assert.Equal(new List<int> { 20 }, Found(searchHelper));
            }

            // The found days keep what the verification and the printing read.
            FileItem found = searchHelper.FoundCarriers[0].FileItems[0];
            FileItem day = searchHelper.SearchCarriers[0].FileItems.Find(f => f.DayNumber == found.DayNumber);
            Assert.Equal(day.DatFileSign, found.DatFileSign);
            Assert.Equal(day.CarrierPath, found.CarrierPath);
        }

        [Fact]
        public void PrintoutSearch_ByNumberAndVatRateKeepsOnlyMatchingPrintouts()
        {
            SearchHelper searchHelper = Helper("card", "card2");
            searchHelper.SearchByPrints = true;
            searchHelper.SearchByPrintNumber = true;
            searchHelper.FromPrintNumber = 20;
            searchHelper.ToPrintNumber = 22;
            searchHelper.Search();
            // Numbers 20 to 22 across both cards yield printouts 20 and 21.
            Assert.Equal(new List<int> { 20, 21 }, Found(searchHelper));

            searchHelper.SearchByPrintNumber = false;
            // Turns off the number filter and keeps only receipts with VAT rate E, which gives
            // printouts 5, 13, 18 and 36.
            searchHelper.SearchReceipts = true;
            searchHelper.SearchByVatRates = true;
            searchHelper.VatRates = new List<string> { "E" };
            searchHelper.Search();
            Assert.Equal(new List<int> { 5, 13, 18, 36 }, Found(searchHelper));
        }

        [Fact]
        public void DateSearch_KeepsTheFirstDayOfARangeThatStartsAtATimeOfDay()
        {
            SearchHelper searchHelper = Helper("card");
            searchHelper.SearchByDaysDate = true;
            // The range starts at 10:00 on 4 March. Day 1 must still be found, together with day
            // 2.
            searchHelper.FromDayDate = new DateTime(2024, 3, 4, 10, 0, 0);
            searchHelper.ToDayDate = new DateTime(2024, 3, 5);

            searchHelper.Search();

            Assert.Equal(new[] { 1, 2 }, searchHelper.FoundCarriers.SelectMany(c => c.FileItems).Select(f => f.DayNumber).ToArray());
        }

        [Fact]
        public void DaySearch_ReportsTheMissingCardsAndTheDialogLoadsOne()
        {
            // Searches days 1 to 6 with only card2 loaded, so two carrier labels are reported
            // missing.
            SearchHelper searchHelper = DaySearch(1, 6, "card2");

            Assert.Equal(new[] { "ABC12345678-01", "ABC12345678-02" }, searchHelper.MissingCarriers.Select(m => m.CarrierLabel).ToArray());
            // The second missing carrier is reported as starting at day 4 and closing on 7 March.
            Assert.Equal(4, searchHelper.MissingCarriers[1].FromDayNumber);
            Assert.Equal(new DateTime(2024, 3, 7), searchHelper.MissingCarriers[1].ToCloseDate.Date);

            using (MissingCarriersDialogForm dlg = new MissingCarriersDialogForm(searchHelper))
                Assert.Null(dlg.LoadCarrier(DataAccessTests.CardPath("card")));

            Assert.Equal("ABC12345678-02", searchHelper.MissingCarriers.Single().CarrierLabel);
            Assert.Equal(5, searchHelper.FoundCarriers.Sum(c => c.FileItems.Count));
        }

        [Fact]
        public void InterimReport_SumsTheDaysOfTheRange()
        {
            InterimReport report = new InterimReport();
            report.Carriers = DaySearch(1, 3, "card").FoundCarriers;

            report.GenerateReport();

            // Lines are joined without separators, so each expected label and amount is matched as
            // a substring of one text.
            string text = string.Join("", report.ReportLines.Select(l => l.Line));
            Assert.Contains("Łączna kwota PTU                   16,82", text);
            Assert.Contains("Łączna należność                  208,66", text);
            Assert.Contains("Ilość paragonów                       10", text);
            Assert.Contains("Anulowane paragony                     3", text);
            // Generating the report leaves the static InterimReport.interimreport flag set
            // afterwards.
            Assert.True(InterimReport.interimreport);
        }

        [Fact]
        public void VatRate_ReadsALumpSumRateAfterItsLetter()
        {
            // The letter R comes first and the number after it is read as a percentage: "R8.00"
            // gives 8.00 / 100 = 0.08, compared to six decimal places.
            Assert.Equal(0.08, new VatRate("R8.00", false).VatRateValue, 6);
        }
    }
}
