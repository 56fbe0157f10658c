#region NAMESPACES

using System.Globalization;
using System.IO;

using Easy.IO;

#endregion

namespace EasyTables.Properties
{
    /// <summary>
    /// The user's settings of the program, kept in UserSettings.xml beside the program's other files.
    /// </summary>
    public sealed class Settings
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private const string propSection = "Settings";
        /// <summary>
        /// There is one shared instance, and every property reads and writes the same Xml.
        /// </summary>
        private static Settings propDefault = new Settings();
        private Xml propXml = new Xml(Path.Combine(Container.GetFolder(), "UserSettings.xml"));

        #endregion

        #region Properties

        /// <summary>The settings of the program.</summary>
        public static Settings Default
        {
            get { return propDefault; }
        }

        /// <summary>The delimiter of the CSV files.</summary>
        public string Delimiter
        {
            get { return Get("Delimiter", ";"); }
            set { Set("Delimiter", value); }
        }

        /// <summary>How the delimiter is chosen (<see cref="global::DelimiterMode"/>).</summary>
        public int DelimiterMode
        {
            // Numbers are stored in the invariant culture so the file reads the same under every
            // locale. A value that is not a whole number makes int.Parse throw FormatException.
            get { return int.Parse(Get("DelimiterMode", "0"), CultureInfo.InvariantCulture); }
            set { Set("DelimiterMode", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>The form letters use the filtered rows.</summary>
        public bool UseFilteredTable
        {
            // bool.ToString writes "True" or "False", which bool.Parse reads back in any letter
            // case. Other text throws FormatException.
            get { return bool.Parse(Get("UseFilteredTable", "False")); }
            set { Set("UseFilteredTable", value.ToString()); }
        }

        /// <summary>The SMTP server of the e-mails.</summary>
        public string EmailServer
        {
            get { return Get("EmailServer", "localhost"); }
            set { Set("EmailServer", value); }
        }

        /// <summary>The port of the SMTP server.</summary>
        public int EmailPort
        {
            // This follows the same rule as DelimiterMode, with 25 as the default.
            get { return int.Parse(Get("EmailPort", "25"), CultureInfo.InvariantCulture); }
            set { Set("EmailPort", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>The sender's address.</summary>
        public string EmailFrom
        {
            get { return Get("EmailFrom", "easytables@localhost"); }
            set { Set("EmailFrom", value); }
        }

        /// <summary>The subject of the form letters' e-mails.</summary>
        public string EmailSubject
        {
            get { return Get("EmailSubject", string.Empty); }
            set { Set("EmailSubject", value); }
        }

        /// <summary>The column that holds each row's address.</summary>
        public string EmailAddressColumn
        {
            get { return Get("EmailAddressColumn", "Email"); }
            set { Set("EmailAddressColumn", value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the settings into their file.
        /// </summary>
        public void Save()
        {
            propXml.Save();
        }

        private string Get(string key, string defaultValue)
        {
            // The default is what is returned when GetValue leaves the ref value as it is.
            string value = defaultValue;
            propXml.GetValue(propSection, key, ref value);
            return value;
        }

        private void Set(string key, string value)
        {
            propXml.SetValue(propSection, key, value);
        }

        #endregion
    }
}
