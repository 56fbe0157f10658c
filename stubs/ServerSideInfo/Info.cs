// Stand-in for the maker's company-information server, which can't be had:
// the company and the address of the crash reports come from the program's
// settings (appSettings ReportCompany and ReportAddress in EasyTables.exe.config).

using System.Configuration;

namespace ServerSideInfo
{
    /// <summary>The maker's company information.</summary>
    public static class Info
    {
        /// <summary>Gets the company that receives the crash reports, and its address.</summary>
        public static void GetCompanyInfo(ref string company, ref string address)
        {
            company = ConfigurationManager.AppSettings["ReportCompany"] ?? string.Empty;
            address = ConfigurationManager.AppSettings["ReportAddress"] ?? string.Empty;
        }
    }
}
