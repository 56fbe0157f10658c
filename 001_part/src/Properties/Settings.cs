#region NAMESPACES

using System.Configuration;

#endregion

namespace EasyTables.Properties
{
    /// <summary>
    /// The user's settings of the program.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private static Settings propDefault = (Settings)Synchronized(new Settings());

        #endregion

        #region Properties

        /// <summary>The settings of the program.</summary>
        public static Settings Default
        {
            get { return propDefault; }
        }

        /// <summary>The delimiter of the CSV files.</summary>
        [UserScopedSetting, DefaultSettingValue(";")]
        public string Delimiter
        {
            get { return (string)this["Delimiter"]; }
            set { this["Delimiter"] = value; }
        }

        /// <summary>How the delimiter is chosen (<see cref="DelimiterMode2"/>).</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int DelimiterMode
        {
            get { return (int)this["DelimiterMode"]; }
            set { this["DelimiterMode"] = value; }
        }

        /// <summary>The form letters use the filtered rows.</summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseFilteredTable
        {
            get { return (bool)this["UseFilteredTable"]; }
            set { this["UseFilteredTable"] = value; }
        }

        /// <summary>The SMTP server of the e-mails.</summary>
        [UserScopedSetting, DefaultSettingValue("localhost")]
        public string EmailServer
        {
            get { return (string)this["EmailServer"]; }
            set { this["EmailServer"] = value; }
        }

        /// <summary>The port of the SMTP server.</summary>
        [UserScopedSetting, DefaultSettingValue("25")]
        public int EmailPort
        {
            get { return (int)this["EmailPort"]; }
            set { this["EmailPort"] = value; }
        }

        /// <summary>The sender's address.</summary>
        [UserScopedSetting, DefaultSettingValue("easytables@localhost")]
        public string EmailFrom
        {
            get { return (string)this["EmailFrom"]; }
            set { this["EmailFrom"] = value; }
        }

        /// <summary>The subject of the form letters' e-mails.</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string EmailSubject
        {
            get { return (string)this["EmailSubject"]; }
            set { this["EmailSubject"] = value; }
        }

        /// <summary>The column that holds each row's address.</summary>
        [UserScopedSetting, DefaultSettingValue("Email")]
        public string EmailAddressColumn
        {
            get { return (string)this["EmailAddressColumn"]; }
            set { this["EmailAddressColumn"] = value; }
        }

        #endregion
    }
}
