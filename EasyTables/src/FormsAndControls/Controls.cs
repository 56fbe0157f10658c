#region NAMESPACES

using System.Windows.Forms;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// Settings shared by the controls of the program.
    /// </summary>
    public static class Controls
    {
        /// <summary>
        /// Gives a tooltip the program's settings.
        /// </summary>
        public static void SetStandardTooltip(ref ToolTip tooltip)
        {
            // A tooltip stays 5 s and appears after 0.5 s, or after 0.2 s when moving between
            // controls. ShowAlways shows it even while the form is inactive.
            tooltip.AutoPopDelay = 5000;
            tooltip.InitialDelay = 500;
            tooltip.ReshowDelay = 200;
            tooltip.ShowAlways = true;
        }
    }
}
