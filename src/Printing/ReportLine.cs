/*
 * Holds one printable text line and a bold flag; the flag stays false unless the two-argument
 * constructor sets it.
 */
using System;

namespace EjViewer.Printing
{
    public class ReportLine
    {
        private String line;
        private Boolean bold;

        public String Line
        {
            get { return line; }
        }

        public Boolean Bold
        {
            get { return bold; }
        }

        public ReportLine(String line)
        {
            this.line = line;
            this.bold = false;
        }

        public ReportLine(String line, Boolean bold)
        {
            this.line = line;
            this.bold = bold;
        }
    }
}
