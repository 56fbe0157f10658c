#region NAMESPACES

using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// A rich text box that prints its text page by page.
    /// </summary>
    public class RichTextBoxPrint : RichTextBox
    {
        /// <summary>
        /// Draws the text from index <paramref name="from"/> inside the page's margins.
        /// </summary>
        /// <returns>The index of the first character that did not fit</returns>
        public int Print(int from, int to, PrintPageEventArgs e)
        {
            // The text runs from from up to, but not including, to.
            string text = Text.Substring(from, to - from);
            int charactersFitted;
            int linesFilled;
            // Measuring and drawing use the same format, so the fitted count matches what is
            // drawn.
            e.Graphics.MeasureString(text, Font, e.MarginBounds.Size, StringFormat.GenericTypographic,
                                     out charactersFitted, out linesFilled);
            // When nothing fits, returning to ends the caller's page loop instead of repeating the
            // same index forever.
            if (charactersFitted == 0)
            {
                return to;
            }
            e.Graphics.DrawString(text.Substring(0, charactersFitted), Font, Brushes.Black,
                                  e.MarginBounds, StringFormat.GenericTypographic);
            // Example: from 100 with 250 characters fitted, the next page starts at 350.
            return from + charactersFitted;
        }
    }
}
