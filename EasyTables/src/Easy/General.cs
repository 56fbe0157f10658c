#region NAMESPACES

using System.Globalization;
using System.Threading;

#endregion

namespace Easy.General
{
    /// <summary>
    /// General settings of the program.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// Sets the culture of the program: numbers and dates are read and written the same on every machine.
        /// </summary>
        public static void SetCulture()
        {
            // This affects only the calling thread. Threads started elsewhere keep their own
            // culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }
    }
}
