/*
 * Holds the report choices; SummaryMode starts true and the other flags start false.
 */
namespace TORRELIO.WinEasyHVAC.Reporting
{
  internal class ReportOptions
  {
    internal bool UseWordFormat { get; set; }
    internal bool SummaryMode { get; set; }
    internal bool IncludePrices { get; set; }
    internal bool FactoryReport { get; set; }

    public ReportOptions()
    {
      SummaryMode = true;
    }
  }
}
