// Stand-in for the cash register at the other end of EjViewer's serial line; not a register.
// It answers the legacy ESC commands that COM/COMModule.cs sends (identify, unique number,
// VerifySHA, VerifyDaySHA, PrintFromSDCard) from a copy of the register's journal folder, and
// writes the printouts it is asked to print to its standard output.
// Usage: mono Register.exe DEVICE JOURNAL  (DEVICE: the far end of a pty pair, see start.sh)
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Register
{
    static class Program
    {
        private static readonly Encoding iso = Encoding.GetEncoding("iso-8859-2");
        private static string journal;
        private static Stream input;
        private static Stream output;

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono Register.exe DEVICE JOURNAL");
                return 2;
            }
            journal = args[1];
            // One stream a direction: a read-write FileStream would write its read buffer back.
            input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Console.WriteLine("register ready: {0}, journal {1}", args[0], journal);

            while (true)
            {
                if (Read(1)[0] != 0x1B)
                    continue;
                byte[] data;
                switch (Read(1)[0])
                {
                    case 0xFE: // identify: model code 0x8F ("Jota E 4095 PLU"), letter, version
                        Write(0x06, 0x8F, 0x01, 0x41);
                        break;
                    case 0x65: // unique number
                        Write(0x06);
                        Write(Encoding.ASCII.GetBytes(Serial().PadRight(11).Substring(0, 11)));
                        break;
                    case 0xF5: // type, counted SHA, read signature
                        Write(0x06);
                        data = Read(81);
                        Write(Same(Encoding.ASCII.GetString(data, 1, 40), Encoding.ASCII.GetString(data, 41, 40)));
                        break;
                    case 0xF6: // day number, counted SHA of that day's dat file
                        Write(0x06);
                        data = Read(42);
                        Write(DaySha(data[0] | data[1] << 8, Encoding.ASCII.GetString(data, 2, 40)));
                        break;
                    case 0xCE: // 05 all printouts / 04 day report, day; 02 receipts / 03 invoices, day, from, to
                        Write(0x06);
                        byte type = Read(1)[0];
                        data = Read(type == 0x02 || type == 0x03 ? 6 : 2);
                        Print(type, data[0] | data[1] << 8, type == 0x02 || type == 0x03 ? data[2] | data[3] << 8 : 0, type == 0x02 || type == 0x03 ? data[4] | data[5] << 8 : 0);
                        Write(0x06);
                        break;
                }
            }
        }

        private static byte[] Read(int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = input.Read(data, read, count - read);
                if (n <= 0)
                    Environment.Exit(0);
                read += n;
            }
            return data;
        }

        private static void Write(params byte[] data)
        {
            output.Write(data, 0, data.Length);
            output.Flush();
        }

        private static byte Same(string counted, string read)
        {
            return string.Equals(counted, read, StringComparison.OrdinalIgnoreCase) ? (byte)0x00 : (byte)0x87;
        }

        private static XmlNode Day(int dayNumber)
        {
            XmlDocument index = new XmlDocument();
            index.Load(Path.Combine(journal, "index.xml"));
            return index.SelectSingleNode(string.Format("/Index/FileItem[@daynumber='{0}']", dayNumber));
        }

        private static string Serial()
        {
            XmlDocument index = new XmlDocument();
            index.Load(Path.Combine(journal, "index.xml"));
            return index.SelectSingleNode("/Index/FileItem/@serial").Value;
        }

        private static string Sha(byte[] data, int length)
        {
            using (SHA1 sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(data, 0, length)).Replace("-", "");
        }

        /// <summary>
        /// The day's dat file is taken whole, or cut after the last line that starts 30 bytes or
        /// more before its end, as the viewer cuts a file in extended mode.
        /// </summary>
        private static byte DaySha(int dayNumber, string sha)
        {
            XmlNode day = Day(dayNumber);
            if (day == null)
                return 0x87;
            byte[] dat = File.ReadAllBytes(Path.Combine(journal, Path.ChangeExtension(day.Attributes["FileName"].Value, "dat")));
            int cut = dat.Length;
            for (int i = dat.Length - 30; i >= 0; i--)
                if (dat[i] == 0x0A)
                {
                    cut = i + 1;
                    break;
                }
            return Same(sha, Sha(dat, dat.Length)) == 0 ? (byte)0x00 : Same(sha, Sha(dat, cut));
        }

        private static void Print(byte type, int dayNumber, int from, int to)
        {
            XmlNode day = Day(dayNumber);
            if (day == null)
                return;
            string xmlFile = Path.Combine(journal, day.Attributes["FileName"].Value);
            byte[] dat = File.ReadAllBytes(Path.ChangeExtension(xmlFile, "dat"));
            XmlDocument printouts = new XmlDocument();
            printouts.Load(xmlFile);
            foreach (XmlNode action in printouts.SelectNodes("/EJ/Action"))
            {
                string name = action.Attributes["PrintoutName"].Value;
                XmlNode receipt = action.SelectSingleNode("day_n.rcpt_clos");
                if ((type == 0x04 && name != "rep.day")
                    || (type == 0x02 && (name != "rcpt" || receipt == null || int.Parse(receipt.InnerText) < from || int.Parse(receipt.InnerText) > to))
                    || (type == 0x03 && name != "invoice"))
                    continue;
                int begin = int.Parse(action.Attributes["BeginPosition"].Value);
                int end = int.Parse(action.Attributes["EndPosition"].Value);
                Console.Write(Plain(iso.GetString(dat, begin, end - begin + 1)));
            }
            Console.Out.Flush();
        }

        /// <summary>
        /// The printout as paper shows it: font and spacing sequences dropped, repeats expanded.
        /// </summary>
        private static string Plain(string printout)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < printout.Length; i++)
            {
                if (printout[i] != '\x1b' || i + 1 >= printout.Length)
                    text.Append(printout[i]);
                else if (printout[++i] == '%' && i + 2 < printout.Length)
                {
                    text.Append(printout[i + 2] == '\u0163' ? '-' : printout[i + 2], printout[i + 1] - 32);
                    i += 2;
                }
                else
                    i += printout[i] == '!' ? 1 : printout[i] == '"' ? 2 : 0;
            }
            return text.ToString();
        }
    }
}
