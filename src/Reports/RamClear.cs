/*
 * Holds the date, time, number, letter and star flag of one record and formats them into two
 * fixed-width lines. The string overload of setRam parses two-digit parts at offsets 0, 3 and 6 of
 * data and 0 and 3 of czas, so any single separator between parts is skipped. The integer overload
 * leaves litera unchanged.
 */
using System;

namespace EjViewer.Reports
{
    class RamClear
    {
        #region Constans

        private const string RAM_CLEAR_LINE1 = "Zerowanie RAM{0}{1}              dn.{2:00}r{3:00}.{4:00}";
        private const string RAM_CLEAR_LINE2 = "nr {0:0000}                          g.{1:00}:{2:00}";

        #endregion

        #region Fields

        private int year;
        private int month;
        private int day;
        private int hour;
        private int minute;
        private int number;
        private char litera;
        private bool star;

        #endregion

        public void setRam(int y, int m, int d, int h, int min, int num, bool s)
        {
            year = y;
            month = m;
            day = d;
            hour = h;
            minute = min;
            number = num;
            star = s;
        }

        public void setRam(String data, String czas, int num, char lit, bool s)
        {
            year = int.Parse(data.Substring(0, 2));
            month = int.Parse(data.Substring(3, 2));
            day = int.Parse(data.Substring(6, 2));
            hour = int.Parse(czas.Substring(0, 2));
            minute = int.Parse(czas.Substring(3, 2));
            number = num;
            litera = lit;
            star = s;
        }

        public String getRAMClearLine1()
        {
            // The star flag becomes "*" or a space; year, month and day are printed with at least
            // two digits.
            return String.Format(RAM_CLEAR_LINE1, star ? "*" : " ", litera, year, month, day);
        }

        public String getRAMClearLine2()
        {
            return String.Format(RAM_CLEAR_LINE2, number, hour, minute);
        }
    }
}
