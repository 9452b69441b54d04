/*
 * Prints a list of text lines onto pages in side-by-side columns, with a two-line footer on each
 * page. OnBeginPrint creates the fonts and resets the line cursor. OnPrintPage fills columns until
 * the page is full and sets HasMorePages. OnEndPrint disposes the fonts, so they are valid only
 * between the begin and end events. The static printingReport flag chooses the drawing mode. In
 * report mode each ReportLines entry is drawn as plain text, and some are split over two rows.
 * Otherwise PrintLine draws the X10Lines entry at the same index chunk by chunk, choosing each
 * chunk's font by its generator byte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Reflection;
using EjViewer.Reports;
using EjViewer.Forms;
using EjViewer.Text;
using EjViewer.Data;

namespace EjViewer.Printing
{
    class EjPrintDocument : PrintDocument
    {
        #region Consts

        private const int HeaderLinesCount = 0;
        /// <summary>
        /// Rows reserved below the body for the footer: the rule with the generation text, then the
        /// page counter.
        /// </summary>
        private const int FooterLinesCount = 2;
        /// <summary>
        /// Its 45 characters set the column width when measured. Its prefixes are measured to
        /// advance by a fixed number of characters per chunk, and its length caps that prefix
        /// measurement in PrintLine's default case.
        /// </summary>
        private const string sampleLine = "123456789012345678901234567890123456789012345";

        #endregion

        #region Fields

        private float lineHeight;
        private int currentPageNumber;
        private int totalPagesNumber;
        private int maxColumnsCount;
        private float columnWidth;
        private Font normalFont;
        private Font boldFont;
        private Font boldLowFont;
        private Font bold24Font;

        /// <summary>
        /// Index of the next line to print in reportLines, which PrintLine also uses to index
        /// x10Lines. It carries over from page to page and is reset only in OnBeginPrint.
        /// </summary>
        private int printeLineNumber;

        List<ReportLine> reportLines;
        List<X10Line> x10Lines;
        /// <summary>
        /// Static, so one value is shared by all instances. True selects report drawing; false
        /// selects chunked drawing from X10Lines.
        /// </summary>
        public static bool printingReport;

        #endregion

        #region Properties

        public List<ReportLine> ReportLines
        {
            get { return reportLines; }
            set { reportLines = value; }
        }

        public List<X10Line> X10Lines
        {
            get { return x10Lines; }
            set { x10Lines = value; }
        }

        #endregion

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            normalFont = new Font("Courier New", 8, FontStyle.Regular);
            boldFont = new Font(normalFont.FontFamily, 12, FontStyle.Bold);
            boldLowFont = new Font(normalFont.FontFamily, 12, FontStyle.Bold);
            bold24Font = new Font(normalFont.FontFamily, 14, FontStyle.Bold);
            printeLineNumber = 0;
            currentPageNumber = 0;
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            normalFont.Dispose();
            boldFont.Dispose();
            bold24Font.Dispose();
            boldLowFont.Dispose();
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            Graphics graphics = e.Graphics;

            this.currentPageNumber++;

            int currentLineNumber = 0;
            int columnNumber = 0;

            lineHeight = normalFont.GetHeight(graphics);
            columnWidth = graphics.MeasureString(sampleLine, normalFont).Width;
            // Columns per page is the margin width divided by the sample width, truncated. For
            // example, a 650-unit margin width with 260-unit columns gives (int)2.5 = 2 columns.
            maxColumnsCount = (int)((e.MarginBounds.Right - e.MarginBounds.Left) / columnWidth);

            // When EjViewerForm.bardzoSzerokiWydruk is set and a report is not being printed, a
            // single column is forced.
            if (EjViewerForm.bardzoSzerokiWydruk && !printingReport)
                maxColumnsCount = 1;

            // Body rows per column are the margin height in lines minus the header and footer
            // rows. For example, 1000 / 12.5 = 80 lines gives 78 rows.
            int maxPageLines = (int)(((e.MarginBounds.Bottom - e.MarginBounds.Top) / lineHeight) - HeaderLinesCount - FooterLinesCount);

            // Recomputed on every page as the number of source lines over rows per page, rounded
            // up. For example, 200 lines with 2 columns of 78 rows gives 200 / 156 = 1, plus 1 for
            // the remainder, so 2 pages.
            this.totalPagesNumber = this.reportLines.Count / (maxColumnsCount * maxPageLines);

            if (this.reportLines.Count % (maxColumnsCount * maxPageLines) > 0)
                this.totalPagesNumber++;

            float xPos = e.MarginBounds.Left;
            float yPos = e.MarginBounds.Top + HeaderLinesCount * lineHeight;
            // The footer starts one row below the last body row, which leaves one empty row
            // between them.
            float yPosFooter = e.MarginBounds.Top + (maxPageLines + 1) * lineHeight;

            while (printeLineNumber < this.reportLines.Count)
            {
                String line = this.reportLines[printeLineNumber].Line;

                Boolean addLine = false;

                int plusPos;

                // Finds the first digit. If a letter precedes it and the line contains a space or
                // dot and is not an NIP line, a report line is split into text then the
                // right-aligned number, using two print rows. A printout's line is drawn from its
                // chunks as one row.
                for (plusPos = 0; plusPos < line.Length; plusPos++)
                {
                    if (Char.IsDigit(line[plusPos]))
                    {
                        if (printingReport && plusPos > 0 && Char.IsLetter(line[plusPos - 1])
                            && !line.Trim().ToUpper().StartsWith("NIP")
                            && (line.IndexOf(' ') > 0 || line.IndexOf('.') > 0))
                        {
                            addLine = true;
                        }
                        break;
                    }
                }

                if (!addLine)
                {
                     PrintLine(graphics, xPos + columnNumber * columnWidth, yPos, line);
                     yPos += lineHeight;
                    currentLineNumber++;
                }
                else
                {
                    // For "ABC12 3,40" the first digit is at index 3. "ABC" goes on one row, and
                    // "12 3,40", padded on the left to 41 characters, goes on the next row, which
                    // right-aligns the number.
                    String linePart = line.Substring(0, plusPos);
                    PrintLine(graphics, xPos + columnNumber * columnWidth, yPos, linePart);
                    yPos += lineHeight;

                     linePart = line.Substring(plusPos).PadLeft(41);
                    PrintLine(graphics, xPos + columnNumber * columnWidth, yPos, linePart);
                    yPos += lineHeight;
                    currentLineNumber +=2;
                }

                // A full column moves drawing to the top of the next column. When the last column
                // is full, the index is advanced here before the break, because the break skips
                // the increment at the end of the loop; the next page then resumes at the
                // following line.
                if (currentLineNumber >= maxPageLines)
                {
                    columnNumber++;

                    if (columnNumber < maxColumnsCount)
                    {
                        currentLineNumber = 0;
                        yPos = e.MarginBounds.Top + HeaderLinesCount * lineHeight;
                    }
                    else
                    {
                        printeLineNumber++;
                        e.HasMorePages = true;
                        break;
                    }
                }

                printeLineNumber++;
            }

            PrintFooter(graphics, e.MarginBounds.Left, yPosFooter, e.MarginBounds.Right);
        }

        /// <summary>
        /// Draws a rule across the margin width, then the generation text with the program version
        /// and current time, then the page counter. The suffix Texts.TEXT_WYDRUK_NIE_ZWERYFIKOWANY
        /// is added unless an interim report is printing, or the current file item is uncorrupted
        /// and has Valid status per model or per specimen.
        /// </summary>
        private void PrintFooter(Graphics graphics, float xPos, float yPos, float lineLength)
        {
            String en;

            Boolean notVerified = false;
            if (Program.MainForm != null && Program.MainForm.GetCurrentFileItem() != null
                && !Program.MainForm.GetCurrentFileItem().CorruptedFile)
            {
                if (Program.MainForm.GetCurrentFileItem().VerifiedPerModel == VerifiedStatus.Valid || Program.MainForm.GetCurrentFileItem().VerifiedPerSpecimen == VerifiedStatus.Valid)
                    notVerified = true;
            }
            if (Reports.InterimReport.interimreport)
                notVerified = true;
            

            graphics.DrawLine(Pens.Black, xPos, yPos, lineLength, yPos);
            
            String programVersion = Assembly.GetCallingAssembly().GetName().Version.ToString();

            if (notVerified)
                en = Texts.TEXT_wWYGENEROWANO_W_PROG + programVersion;
            else
                en = Texts.TEXT_wWYGENEROWANO_W_PROG + programVersion + Texts.TEXT_WYDRUK_NIE_ZWERYFIKOWANY;
            
            
            // The chosen text is used as a format string, with the current time as its {0}
            // argument.
            graphics.DrawString(string.Format(en, DateTime.Now.ToString()), normalFont, Brushes.Black, xPos, yPos);
            graphics.DrawString(string.Format(Texts.TEXT_STRONA, this.currentPageNumber, this.totalPagesNumber), normalFont, Brushes.Black, xPos, yPos + lineHeight);
        }

        /// <summary>
        /// In report mode str is drawn as it is. Otherwise str is not used: the X10Lines entry at
        /// printeLineNumber is drawn, so the entry shown is the one at the same index as the report
        /// line.
        /// </summary>
        private void PrintLine(Graphics graphics, float xPos, float yPos, String str)
        {

            if (printingReport)
            {
                graphics.DrawString(str, normalFont, Brushes.Black, xPos, yPos);
                return;
            }
            
            // jak byl mniej line to return
            if (printeLineNumber >= x10Lines.Count)
                return;

            X10Line xLine = x10Lines[printeLineNumber];

            // A two-chunk line whose chunks have different generators gets an empty middle chunk,
            // so it matches the three-chunk case below. This inserts into the stored X10Line, so a
            // later reprint sees three chunks.
            if (xLine.printLine.Count == 2 && xLine.printLine[0].generator != xLine.printLine[1].generator)
            {
                X10Line.lineChunk lc;
                lc = new X10Line.lineChunk();
                lc.txt = "";
                xLine.printLine.Insert(1, lc);
            }
            
            // The left chunk is drawn at xPos. The right chunk is right-aligned to the width of 42
            // sample characters, at xPos plus that width minus the chunk's own width.
            if (xLine.printLine.Count == 3 && xLine.printLine[0].txt.Trim() != "" && 
                xLine.printLine[1].txt.Trim() == "" && xLine.printLine[2].txt.Trim() != "")
            {
                Font f0 = EjViewerForm.getFont(xLine.printLine[0].generator);
                Font f2 = EjViewerForm.getFont(xLine.printLine[2].generator);
                graphics.DrawString(xLine.printLine[0].txt, f0, Brushes.Black, xPos, yPos);
                float len2c = graphics.MeasureString(xLine.printLine[2].txt, f2).Width;
                float totalWidth = graphics.MeasureString(sampleLine.Substring(0, 42), normalFont).Width;
                graphics.DrawString(xLine.printLine[2].txt, f2, Brushes.Black, xPos + totalWidth - len2c, yPos);
                return;
            }

            foreach (X10Line.lineChunk chunk in xLine.printLine)
            {
                byte gen = chunk.generator;
                String text = chunk.txt;
                // Each chunk moves xPos by the width of as many sample characters as the chunk
                // has, measured in the chunk's font. Generators 35, 40 and 41 use boldLowFont, 33
                // uses bold24Font drawn 5 units higher, and all others use normalFont.
                switch (gen)
                {
                    case 40:
                        graphics.DrawString(text, boldLowFont, Brushes.Black, xPos, yPos);
                        xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), boldLowFont).Width;
                        break;
                    case 33:
                        // A line starting with Texts.TEXT_SUMA is split: the text before the first
                        // space goes on the left, and the text from the last space onward is
                        // right-aligned to the 42-character width.
                        if (text.StartsWith(Texts.TEXT_SUMA))
                        {
                            int ls = text.LastIndexOf(' ');
                            String amount = text.Substring(ls);
                            float pos1 = graphics.MeasureString(amount, bold24Font).Width;
                            float total = graphics.MeasureString(sampleLine.Substring(0, 42), normalFont).Width;
                            graphics.DrawString(text.Substring(0, text.IndexOf(' ')), bold24Font, Brushes.Black, xPos, yPos - 5);
                            graphics.DrawString(amount, bold24Font, Brushes.Black, xPos + total-pos1, yPos - 5);
                        }
                        else
                        {
                            graphics.DrawString(text, bold24Font, Brushes.Black, xPos, yPos - 5);
                        }

                        xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), bold24Font).Width;
                        break;
                    case 35:
                    case 41:
                        graphics.DrawString(text, boldLowFont, Brushes.Black, xPos, yPos);
                        xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), boldLowFont).Width;
                        break;
                    default:
                        graphics.DrawString(text, normalFont, Brushes.Black, xPos, yPos);
                        int i = text.Length;
                        // Text longer than the sample is measured directly, because Substring
                        // cannot take more than 45 characters.
                        if ( i <= sampleLine.Length)
                            xPos += graphics.MeasureString(sampleLine.Substring(0, i), normalFont).Width;
                        else
                            xPos += graphics.MeasureString(text, normalFont).Width;
                        break;
                }
            }

        }
    }

}
