using System;
using System.Windows.Forms;

namespace EjViewer.Controls
{
    /// <summary>
    /// Rozszerza możliwości TextBox.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// Metoda obsługuje zdarzenie wejścia do kontrolki.
        /// </summary>
        /// <param name="e">Parametry zdarzenia Enter</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Selection is deferred until after Enter finishes, because a mouse click that gives
            // focus would otherwise reset the caret and clear the selection.
            this.BeginInvoke(new MethodInvoker(SelectText));
        }

        /// <summary>
        /// Zaznacza wszystkie znaki w polu tekstowym
        /// </summary>
        protected void SelectText()
        {
            SelectionStart = 0;
            SelectionLength = this.Text.Length;
        }
    }
}
