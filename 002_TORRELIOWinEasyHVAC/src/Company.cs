using System.Drawing;
using TORRELIO.WinEasyHVAC.Properties;

namespace TORRELIO.WinEasyHVAC
{
    /// <summary>
    /// The company that publishes the program, as shown on the toolbar and in the reports.
    /// </summary>
    internal class Company
    {
        internal string Name
        {
            get { return "Bravavia"; }
        }

        internal string Web
        {
            get { return "www.bravavia.example"; }
        }

        internal string InfoMail
        {
            get { return "info@bravavia.example"; }
        }

        internal string SoftwareName
        {
            get { return Program.GetAppName(); }
        }

        internal Image LogoReport
        {
            get { return Resources.Logo_BRAVAVIA_1005x211; }
        }
    }
}
