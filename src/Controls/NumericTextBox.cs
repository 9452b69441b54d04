using System.Windows.Forms;

namespace EjViewer.Controls
{
    /// <summary>
    /// Kontrolka rozszerzająca możliwości TextBox, która przyjmuje tylko wartości liczbowe.
    /// </summary>
    class NumericTextBox:TextBoxEx
    {
        /// <summary>
        /// Metoda obsługuje zdarzenie naciśnięcia klawisza. Obsługuje tylko liczby.
        /// </summary>
        /// <param name="e">Parametry zdarzenia KeyPress</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {

            // Base handlers run first, and the filter below then marks the key as handled.
            base.OnKeyPress(e);

            // Character 8 is Backspace, which is let through so digits can still be deleted.
            if ((!char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)8))
            {

                // Marking the key handled drops it. Pasted text does not pass through this
                // handler.
                e.Handled = true;

            }

        }
    }
}
