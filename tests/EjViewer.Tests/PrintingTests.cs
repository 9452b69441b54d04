/*
 * Checks how EjPrintDocument pages printouts and reports. Pages are counted by running the
 * document through a preview controller, so no printer is needed. One test prints a receipt chosen
 * in the main window. The others build documents directly: Printout pairs each ReportLine with the
 * X10Line it came from, and the history test sets the static printingReport flag. Because that
 * flag is static, the history test resets it in finally so later tests are not affected.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using EjViewer.Data;
using EjViewer.Forms;
using EjViewer.Logic;
using EjViewer.Printing;
using EjViewer.Reports;
using Xunit;

namespace EjViewer.Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// Print renders every page into memory through PreviewPrintController, so the length of
        /// GetPreviewPageInfo is the number of pages the layout produced.
        /// </summary>
        private static int Pages(EjPrintDocument document)
        {
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            return controller.GetPreviewPageInfo().Length;
        }

        [Fact]
        public void PrintedReceipt_KeepsItsSumaLineInTheLargeFontAndComesOutOnOnePage()
        {
            using (EjViewerForm form = new EjViewerForm())
            {
                form.Show();
                form.OpenCarrier(DataAccessTests.CardPath("card"));
                TreeView tree = MainWindowTests.Find<TreeView>(form, "carriersTreeView");
                // Selecting the first day of the first carrier fills the printouts list, and
                // selecting its second item picks the receipt that CreatePrintDocument builds.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                MainWindowTests.Find<ListView>(form, "printsListView").Items[1].Selected = true;

                EjPrintDocument document = form.CreatePrintDocument();

                // Each report line has a matching X10 line, so an index found in X10Lines names
                // the same line in ReportLines.
                Assert.Equal(document.ReportLines.Count, document.X10Lines.Count);
                // Collects the indices of lines that hold any chunk with generator 33. Exactly one
                // is expected, and it must be the SUMA PLN line.
                List<int> large = Enumerable.Range(0, document.X10Lines.Count).Where(i => document.X10Lines[i].printLine.Any(c => c.generator == 33)).ToList();
                Assert.Single(large);
                Assert.StartsWith("SUMA PLN", document.ReportLines[large[0]].Line);
                // The line after the SUMA line starts again with generator 0, so its generator
                // does not carry over to the next line.
                Assert.Equal(0, document.X10Lines[large[0] + 1].printLine[0].generator);
                Assert.False(EjViewerForm.bardzoSzerokiWydruk);
                Assert.False(InterimReport.interimreport);
                Assert.Equal(1, Pages(document));
            }
        }

        /// <summary>
        /// A printout of the same line count times, as EjViewerForm.CreatePrintDocument builds it.
        /// </summary>
        private static EjPrintDocument Printout(int count, params string[] chunks)
        {
            EjPrintDocument document = new EjPrintDocument();
            document.ReportLines = new List<ReportLine>();
            document.X10Lines = new List<X10Line>();
            for (int i = 0; i < count; i++)
            {
                X10Line line = new X10Line();
                for (int c = 0; c < chunks.Length; c += 2)
                    line.addLine(chunks[c], byte.Parse(chunks[c + 1]));
                // The report text is the chunk texts joined, so ("SUMA PLN …17,06", "33", "  ",
                // "0") gives the sum text followed by two spaces.
                document.ReportLines.Add(new ReportLine(string.Concat(line.printLine.Select(chunk => chunk.txt))));
                document.X10Lines.Add(line);
            }
            return document;
        }

        [Fact]
        public void PrintedSumaLine_FollowedByPaddingInTheNormalFontIsPrinted()
        {
            // A large-font sum line followed by a padding chunk in generator 0 must still be
            // printed, on exactly one page.
            Assert.Equal(1, Pages(Printout(1, "SUMA PLN                           17,06", "33", "  ", "0")));
        }

        [Fact]
        public void PrintedPrintout_TakesOneRowForALineThatAReportWouldSplit()
        {
            // A letter before the first digit splits a report's line into two rows.
            Assert.Equal(Pages(Printout(150, "Kasa 1   Paragon nr 2", "0")), Pages(Printout(150, "Kasa1   Paragon nr 2", "0")));
        }

        [Fact]
        public void PrintedHistoryReport_TakesAsManyPagesAsItsLinesNeed()
        {
            HistoryReport history = new HistoryReport(EjLogic.GetCarrier(DataAccessTests.CardPath("card2")));
            history.GenerateReport();
            Assert.Contains(history.ReportLines, l => l.Line.Contains("ABC12345678-02"));

            // The static flag makes the document lay out ReportLines without X10Lines. It is
            // cleared in finally even when an assertion fails.
            EjPrintDocument.printingReport = true;
            try
            {
                EjPrintDocument document = new EjPrintDocument();
                document.ReportLines = history.ReportLines;
                Assert.Equal(1, Pages(document));

                // document.ReportLines is the history's own list. Each pass appends the list to
                // itself, so six passes give 64 copies of the original lines.
                for (int i = 0; i < 6; i++)
                    document.ReportLines.AddRange(document.ReportLines);
                Assert.True(Pages(document) > 1);
            }
            finally
            {
                EjPrintDocument.printingReport = false;
            }
        }
    }
}
