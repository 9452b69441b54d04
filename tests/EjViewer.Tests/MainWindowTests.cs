/*
 * Exercises the main window directly through OpenCarrier, GetCurrentFileItem and controls found by
 * their names. OpenCarrier returns null when a card is accepted and otherwise the message to show;
 * the tests check both outcomes. Each test gets a new form, and Dispose releases it. CopyCard
 * builds edited card copies in the temp folder for this class and for DataAccessTests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EjViewer.Data;
using EjViewer.Forms;
using EjViewer.Text;
using Xunit;

namespace EjViewer.Tests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so no tree state is shared between
        /// tests.
        /// </summary>
        private readonly EjViewerForm form = new EjViewerForm();

        public void Dispose()
        {
            form.Dispose();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; if no control has the name, indexing [0] throws, and a
            // control of another type makes the cast throw.
            return (T)form.Controls.Find(name, true)[0];
        }

        private TreeView Tree
        {
            get { return Find<TreeView>(form, "carriersTreeView"); }
        }

        private string Preview
        {
            get { return Find<RichTextBox>(form, "previewRichTextBox").Text; }
        }

        [Fact]
        public void OpenCarrier_JoinsCardsOfOneRegisterSortedWithTheirDays()
        {
            // card2 is opened first, yet the assertions below expect the -01 card first, so the
            // tree must be sorted by label and not by opening order.
            Assert.Null(form.OpenCarrier(DataAccessTests.CardPath("card2")));
            Assert.Null(form.OpenCarrier(DataAccessTests.CardPath("card")));

            Assert.Equal(2, Tree.Nodes.Count);
            Assert.Equal(Texts.TEXT_KARTA + "ABC12345678-01", Tree.Nodes[0].Text);
            Assert.Equal(Texts.TEXT_KARTA + "ABC12345678-03", Tree.Nodes[1].Text);
            // The two cards hold five days between them, and the -03 card's first day is day 5.
            Assert.Equal(5, Tree.Nodes[0].Nodes.Count + Tree.Nodes[1].Nodes.Count);
            Assert.StartsWith("Doba nr: 5,", Tree.Nodes[1].Nodes[0].Text);
        }

        [Fact]
        public void OpenCarrier_RefusesAMissingCardALoadedCardAndAnotherRegistersCard()
        {
            string other = Path.Combine(Path.GetTempPath(), "ej-other-register");
            CopyCard(DataAccessTests.CardPath("card"), other);
            // Changing the serial in index.xml and the label in metryka.txt yields a card with the
            // same days from another register.
            File.WriteAllText(Path.Combine(other, "index.xml"), File.ReadAllText(Path.Combine(other, "index.xml")).Replace("ABC12345678", "XYZ98765432"));
            File.WriteAllText(Path.Combine(other, "metryka.txt"), File.ReadAllText(Path.Combine(other, "metryka.txt")).Replace("ABC12345678-01", "XYZ98765432-01"));

            // A subfolder that does not exist gives the not-found text.
            Assert.Equal(Texts.TEXT_NIE_ZNALEZIONO_KARTY, form.OpenCarrier(Path.Combine(other, "none")));
            Assert.Null(form.OpenCarrier(DataAccessTests.CardPath("card")));
            // Opening the same folder a second time is refused with a different message than a
            // missing card.
            Assert.Equal(Texts.TEXT_DANE_Z_WSKAZ_KARTY, form.OpenCarrier(DataAccessTests.CardPath("card")));
            string message = form.OpenCarrier(other);

            // The refusal names both registers: the serial on the new card and the serial of the
            // data already loaded.
            Assert.StartsWith(Texts.TEXT_NIE_MOZNA_PRACOWAC_ROWNO, message);
            Assert.Contains(Texts.TEXT_DANE_Z_KARTY_WYGENER + "XYZ98765432", message);
            Assert.Contains(Texts.TEXT_AKTUALNE_DANE_WYGENER + "ABC12345678", message);
            // The refused card adds no node.
            Assert.Single(Tree.Nodes);
        }

        [Fact]
        public void SelectingACardADayAndAPrintoutShowsMetricsDayFileAndPrintoutText()
        {
            form.OpenCarrier(DataAccessTests.CardPath("card"));
            ListView prints = Find<ListView>(form, "printsListView");
            // Shown before any selection, so the controls are created when the selections below
            // are made.
            form.Show();

            Tree.SelectedNode = Tree.Nodes[0];
            Assert.Contains("etykieta: ABC12345678-01", Preview);
            // A card node has no current day; only a day node sets one.
            Assert.Null(form.GetCurrentFileItem());

            Tree.SelectedNode = Tree.Nodes[0].Nodes[0];
            Assert.Equal(1, form.GetCurrentFileItem().DayNumber);
            Assert.Equal(7, prints.Items.Count);
            Assert.Equal("N", prints.Items[1].SubItems[2].Text);
            // The second printout's time column is formatted as day.month.year with a 24-hour
            // clock.
            Assert.Equal("04.03.2024 08:12:40", prints.Items[1].SubItems[1].Text);
            Assert.Contains("nr wydr. 0007", Preview);

            prints.Items[1].Selected = true;
            // The preview drops every ESC byte and expands a repeat into a 40-dash line.
            Assert.DoesNotContain("\x1b", Preview);
            Assert.Contains("\n" + new string('-', 40) + "\n", Preview);
            Assert.Contains("\nSUMA PLN                           17,06\n", Preview);
            Assert.Contains("            PARAGON FISKALNY\n", Preview);
            Assert.Contains("Sklep Spożywczy", Preview);
        }

        internal static void CopyCard(string from, string to)
        {
            // File.Copy needs the target folders to exist, so only the root and historia are
            // created; copies overwrite, so the same temp folder can be reused.
            Directory.CreateDirectory(Path.Combine(to, "historia"));
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, to + file.Substring(from.Length), true);
        }
    }
}
