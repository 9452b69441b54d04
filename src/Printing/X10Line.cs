/*
 * Stores one printed line as an ordered list of text chunks, each tagged with a generator byte
 * that the print code maps to a font. Chunks are structs, so the copy constructor builds an
 * independent list of copied chunk values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace EjViewer.Printing
{
    public class X10Line
    {
        public struct lineChunk {
            public String txt;
            public byte generator;
        }

        public List<lineChunk> printLine;


        public X10Line() {
            printLine = new List<lineChunk>();
        }

        public X10Line(X10Line xl) {
            printLine = new List<lineChunk>();
            foreach (lineChunk q in xl.printLine){
                printLine.Add(q);
            }
        }
        public void addLine(string s, byte gen) {
            lineChunk lc;
            lc = new lineChunk();
            lc.txt = s;
            lc.generator = gen;
            printLine.Add(lc);
        }
    }
}
