/*
 * Wraps each string of an array in a non-bold ReportLine, keeping the array's order.
 */
using System;
using System.Collections.Generic;

namespace EjViewer.Printing
{
    class ReportLineList : List<ReportLine>
    {
        public ReportLineList(String[] lines)
            : base(lines.Length)
        {
            foreach (String line in lines)
            {
                this.Add(new ReportLine(line));
            }
        }
    }
}
