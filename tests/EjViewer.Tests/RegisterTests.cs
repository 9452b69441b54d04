/*
 * Drives the serial link to a cash register. A bash script from stubs/register listens on the pty
 * path Port and answers from a copy of card2 in Journal. RegisterFixture starts it once for the
 * test class, waits for "register ready", and gathers every output line into Output, which tests
 * poll through Printed. COMModule stays open between tests, so each test connects only when it is
 * closed. Verification calls VerifyDialogForm's private members by reflection. The main window
 * tests select a day and a printout, then look for the printed text in the register's output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EjViewer.COM;
using EjViewer.Data;
using EjViewer.Forms;
using EjViewer.Logic;
using EjViewer.Text;
using Xunit;

namespace EjViewer.Tests
{
    /// <summary>
    /// The register stand-in of stubs/register, answering from a copy of card2 on a pty pair.
    /// </summary>
    public class RegisterFixture : IDisposable
    {
        /// <summary>
        /// Both paths are fixed names in the temp directory and are passed to the script as its
        /// arguments.
        /// </summary>
        public readonly string Journal = Path.Combine(Path.GetTempPath(), "ej-register-journal");
        public readonly string Port = Path.Combine(Path.GetTempPath(), "ej-register-tty");
        /// <summary>
        /// The process's reader thread appends to this builder, so every access locks on it.
        /// </summary>
        public readonly StringBuilder Output = new StringBuilder();
        private readonly Process register = new Process();

        public RegisterFixture()
        {
            MainWindowTests.CopyCard(DataAccessTests.CardPath("card2"), Journal);
            // Five levels above the test binaries is taken as the folder that holds
            // stubs/register.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            // Each argument is quoted so paths containing spaces reach the script whole.
            register.StartInfo = new ProcessStartInfo("bash", string.Format("\"{0}/stubs/register/start.sh\" \"{1}\" \"{2}\"", root, Port, Journal));
            register.StartInfo.UseShellExecute = false;
            register.StartInfo.RedirectStandardOutput = true;
            // LD_PRELOAD is dropped from the child's environment, so nothing the test host
            // preloads is loaded into bash and the script.
            register.StartInfo.EnvironmentVariables.Remove("LD_PRELOAD");
            register.OutputDataReceived += (sender, e) => { lock (Output) Output.AppendLine(e.Data); };
            register.Start();
            register.BeginOutputReadLine();
            // Polls every 100 ms, up to 1200 times (about two minutes). If the ready line never
            // appears, the constructor returns anyway.
            for (int i = 0; i < 1200 && !Printed("register ready"); i++)
                Thread.Sleep(100);
        }

        /// <summary>
        /// Searches all output gathered since the fixture started, so text printed during an
        /// earlier test still counts.
        /// </summary>
        public bool Printed(string text)
        {
            lock (Output)
                return Output.ToString().Contains(text);
        }

        public void Dispose()
        {
            // Closes the shared port before the process behind it is killed.
            COMModule.Close();
            Process.Start("kill", register.Id.ToString()).WaitForExit();
        }
    }

    public class RegisterTests : IClassFixture<RegisterFixture>
    {
        private readonly RegisterFixture register;

        public RegisterTests(RegisterFixture register)
        {
            this.register = register;
        }

        /// <summary>
        /// Stores the port name in the setting the dialog reads. The dialog's message comes back:
        /// null when connected, or text starting with TEXT_NIE_UDALO_SIE_POLACZYC.
        /// </summary>
        private string Connect(string port)
        {
            EjConfiguration.SaveAppSetting(EjConfiguration.PORT_NAME_KEY, port);
            using (ConnectDialogForm dlg = new ConnectDialogForm())
                return dlg.Connect();
        }

        /// <summary>
        /// Runs the dialog's verification and returns what its closing message lists.
        /// </summary>
        private List<string> Verify(CarrierList carriers, bool perModel, bool cardSignature = false)
        {
            if (!COMModule.IsOpen)
                Connect(register.Port);
            using (VerifyDialogForm dlg = new VerifyDialogForm())
            {
                dlg.Carriers = carriers;
                dlg.VerifyCarrierSignature = cardSignature;
                ((RadioButton)dlg.Controls.Find("specimenRadioButton", true)[0]).Checked = !perModel;
                // Runs the private VerifyCarriers directly and then reads the private list by
                // name. Renaming either member makes these reflection calls return null.
                typeof(VerifyDialogForm).GetMethod("VerifyCarriers", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
                return (List<string>)typeof(VerifyDialogForm).GetField("listaDobNiezweryfikowanych", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
            }
        }

        [Fact]
        public void Connect_WithoutADeviceSaysItCouldNotConnect()
        {
            Assert.StartsWith(Texts.TEXT_NIE_UDALO_SIE_POLACZYC, Connect("/dev/ttyNONE"));
            Assert.False(COMModule.IsOpen);
        }

        [Fact]
        public void Connect_IdentifiesTheRegister()
        {
            Assert.Null(Connect(register.Port));

            // Both values are read from the register when connecting. The unique number is the
            // prefix of card2's carrier labels.
            Assert.Equal("Jota E 4095 PLU", COMModule.DeviceModel);
            Assert.Equal("ABC12345678", COMModule.UniqueNumber);
        }

        [Fact]
        public void VerifyPerModel_FindsTheChangedDayInvalid()
        {
            string changed = Path.Combine(Path.GetTempPath(), "ej-changed-card");
            MainWindowTests.CopyCard(DataAccessTests.CardPath("card"), changed);
            byte[] dat = File.ReadAllBytes(Path.Combine(changed, "00000002.dat"));
            // Flips the lowest bit of one byte in the second day's data file, leaving the other
            // days untouched.
            dat[100] ^= 1;
            File.WriteAllBytes(Path.Combine(changed, "00000002.dat"), dat);
            CarrierList carriers = new CarrierList();
            carriers.Add(EjLogic.GetCarrier(DataAccessTests.CardPath("card")));
            carriers.Add(EjLogic.GetCarrier(changed));

            Verify(carriers, true);

            Assert.All(carriers[0].FileItems, day => Assert.Equal(VerifiedStatus.Valid, day.VerifiedPerModel));
            // Only the altered day of the copied card turns Invalid; the days before and after it
            // stay Valid.
            Assert.Equal(new[] { VerifiedStatus.Valid, VerifiedStatus.Invalid, VerifiedStatus.Valid }, carriers[1].FileItems.ConvertAll(day => day.VerifiedPerModel).ToArray());
        }

        [Fact]
        public void VerifyPerModel_ListsTheCardWhoseSignatureIsWrong()
        {
            string changed = Path.Combine(Path.GetTempPath(), "ej-changed-signature");
            MainWindowTests.CopyCard(DataAccessTests.CardPath("card"), changed);
            string signatures = Path.Combine(changed, "signatures.xml");
            // Alters one hex run in signatures.xml. The card signature check then lists that file,
            // while every day still verifies Valid.
            File.WriteAllText(signatures, File.ReadAllText(signatures).Replace("152DCB", "152DCC"));
            CarrierList carriers = new CarrierList();
            carriers.Add(EjLogic.GetCarrier(DataAccessTests.CardPath("card")));
            carriers.Add(EjLogic.GetCarrier(changed));

            Assert.Equal(new[] { "signatures.xml" }, Verify(carriers, true, true).ToArray());
            Assert.All(carriers[1].FileItems, day => Assert.Equal(VerifiedStatus.Valid, day.VerifiedPerModel));
        }

        [Fact]
        public void VerifyPerSpecimen_ChecksTheDaysWithTheRegistersJournal()
        {
            CarrierList carriers = new CarrierList();
            carriers.Add(EjLogic.GetCarrier(DataAccessTests.CardPath("card2")));
            // card2 matches the journal the register answers from, and card does not. So every day
            // of the first carrier is Valid and every day of the second is Invalid.
            carriers.Add(EjLogic.GetCarrier(DataAccessTests.CardPath("card")));

            Verify(carriers, false);

            Assert.All(carriers[0].FileItems, day => Assert.Equal(VerifiedStatus.Valid, day.VerifiedPerSpecimen));
            Assert.All(carriers[1].FileItems, day => Assert.Equal(VerifiedStatus.Invalid, day.VerifiedPerSpecimen));
        }

        [Fact]
        public void MainWindow_VerifiesAPrintoutAndPrintsItFromTheRegistersCard()
        {
            if (!COMModule.IsOpen)
                Connect(register.Port);
            using (EjViewerForm form = new EjViewerForm())
            {
                form.Show();
                form.OpenCarrier(DataAccessTests.CardPath("card2"));
                TreeView tree = MainWindowTests.Find<TreeView>(form, "carriersTreeView");
                ListView prints = MainWindowTests.Find<ListView>(form, "printsListView");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // Picks the fourth printout of the first day. VerifyPrint checks it with the
                // register and stores the result on the item's PrintItem tag.
                prints.Items[3].Selected = true;

                Assert.Equal(Texts.TEXT_PODPIS_POPRAWNY, form.VerifyPrint());
                Assert.Equal(VerifiedStatus.Valid, ((PrintItem)prints.Items[3].Tag).Verified);

                // Null means the print request was sent. The register prints asynchronously, so
                // the test waits up to five seconds for the sum line.
                Assert.Null(form.PrintFromSDCard());
                for (int i = 0; i < 50 && !register.Printed("SUMA PLN                           20,35"); i++)
                    Thread.Sleep(100);
                Assert.True(register.Printed("Paragon nr 2   Kasa 1              12:27"));
                // The text "13,48" must not appear anywhere in the register's output gathered so
                // far.
                Assert.False(register.Printed("13,48"));
            }
        }

        [Fact]
        public void MainWindow_PrintsTheDayReportOrTheWholeDayFromTheRegistersCard()
        {
            if (!COMModule.IsOpen)
                Connect(register.Port);
            using (EjViewerForm form = new EjViewerForm())
            {
                form.Show();
                form.OpenCarrier(DataAccessTests.CardPath("card2"));
                TreeView tree = MainWindowTests.Find<TreeView>(form, "carriersTreeView");
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // Picks the fifth printout of the second day, which is expected to print as
                // printout 0038.
                MainWindowTests.Find<ListView>(form, "printsListView").Items[4].Selected = true;

                Assert.Null(form.PrintFromSDCard());
                for (int i = 0; i < 50 && !register.Printed("nr wydr. 0038"); i++)
                    Thread.Sleep(100);
                Assert.True(register.Printed("RAPORT DOBOWY FISKALNY"));
                // Printout 0037 must not have been printed, so only the selected printout went
                // out.
                Assert.False(register.Printed("nr wydr. 0037"));

                // Selecting the day again leaves no printout selected.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // Switching to the other day and back clears the printout selection, so
                // PrintFromSDCard sends the whole day. Seeing 0037 and 0034 shows earlier
                // printouts of that day were printed too.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.Null(form.PrintFromSDCard());
                for (int i = 0; i < 50 && !register.Printed("nr wydr. 0037"); i++)
                    Thread.Sleep(100);
                Assert.True(register.Printed("nr wydr. 0034"));
            }
        }
    }
}
