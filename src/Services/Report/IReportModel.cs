/*
 * Report-model settings: an Html flag and a font size percent, which ReportModelBase defaults to
 * 100.
 */
namespace PelroNia.WinClient.Services.Report
{
    public interface IReportModel
    {
        bool Html { get; set; }

        int FontSizePercent { get; set; }
    }

    public abstract class ReportModelBase : IReportModel
    {
        public bool Html { get; set; }

        public int FontSizePercent { get; set; } = 100;
    }
}
