/*
 * Checks card reading and signature logic against sample card folders placed under "data" beside
 * the test binaries. It covers the parsed carrier fields and the culture-independent reading of
 * the history. It also covers print item parsing, the agreement of recomputed and stored printout
 * signatures, and the checksum's text form. The compact XML case edits a copy of the card in the
 * temp folder, made with MainWindowTests.CopyCard.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using EjViewer.COM;
using EjViewer.Data;
using EjViewer.Logic;
using Xunit;

namespace EjViewer.Tests
{
    public class DataAccessTests
    {
        /// <summary>
        /// Resolved against the test assembly's base directory, so the sample folders must be
        /// copied to the build output.
        /// </summary>
        public static string CardPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        [Fact]
        public void GetCarrier_ReadsDaysLabelSerialHistoryAndSignatures()
        {
            Carrier carrier = EjLogic.GetCarrier(CardPath("card"));

            Assert.Equal("ABC12345678-01", carrier.CarrierLabel);
            Assert.Equal("ABC12345678", carrier.DeviceSerial);
            Assert.Equal(new[] { 1, 2, 3 }, carrier.FileItems.ConvertAll(f => f.DayNumber).ToArray());
            Assert.Equal(new DateTime(2024, 3, 4, 7, 58, 12), carrier.FileItems[0].BeginDate);
            Assert.Equal("00000001.dat", carrier.FileItems[0].DatFileName);
            Assert.Equal(3, carrier.DayCloseItems.Count);
            Assert.Equal("ABC12345678", carrier.DayCloseItems.HistoryDeviceInfo.Serial);
            // 40 characters is the hex length of a 20-byte SHA-1 value.
            Assert.Equal(40, carrier.CarrierSignature.Length);
            Assert.False(string.IsNullOrEmpty(carrier.IndexSignature));
        }

        [Fact]
        public void GetCarrier_ReadsTheHistorySalesUnderACultureWithADecimalPoint()
        {
            // The thread culture is saved and restored in finally, so other tests on the same
            // thread keep their culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            try
            {
                // The last argument compares the doubles to 6 decimal places.
                Assert.Equal(56.62, EjLogic.GetCarrier(CardPath("card")).DayCloseItems[0].Sales, 6);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetCarrier_ReturnsNullForAFolderWithoutACard()
        {
            // Expects the temp folder to hold no card files.
            Assert.Null(EjLogic.GetCarrier(Path.GetTempPath()));
        }

        [Fact]
        public void GetPrintSha_EqualsEveryPrintoutSignatureOfTheDay()
        {
            Carrier carrier = EjLogic.GetCarrier(CardPath("card"));
            FileItem day = carrier.FileItems[0];

            PrintItemList printItems = EjLogic.GetPrintItems(carrier.CarrierFolderPath, day);

            // Day 1 of the sample card has 7 printouts.
            Assert.Equal(7, printItems.Count);
            foreach (PrintItem printItem in printItems)
                Assert.Equal(printItem.PrintSha, EjLogic.GetPrintSha(carrier.CarrierFolderPath, day.DatFileName, printItem.BeginPosition, printItem.EndPosition));
        }

        [Fact]
        public void GetPrintItems_ReadsAnActionThatFollowsTheLastWithoutWhitespace()
        {
            string card = Path.Combine(Path.GetTempPath(), "ej-compact-day");
            MainWindowTests.CopyCard(CardPath("card"), card);
            string day = Path.Combine(card, "00000001.xml");
            // This joins actions only where the file separates them with a newline and two spaces;
            // otherwise the file stays unchanged.
            File.WriteAllText(day, File.ReadAllText(day).Replace("</Action>\n  <Action", "</Action><Action"));

            Assert.Equal(7, EjLogic.GetPrintItems(card, EjLogic.GetCarrier(card).FileItems[0]).Count);
        }

        [Fact]
        public void Crc16_GivesTheArcChecksumAsLowerCaseHex()
        {
            // "123456789" is the usual check input, and the expected value is written as four
            // lowercase hex digits.
            Assert.Equal("bb3d", Encoding.ASCII.GetString(new Crc16().ComputeChecksumBytes(Encoding.ASCII.GetBytes("123456789"))));
        }
    }
}
