/*
 * Command data for starting a scan session: exam id, camera or file input flags, and a source
 * string.
 */
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Scan
{
    public class StartScanSessionCommand : Command
    {
        public int ExamId { get; set; }

        public bool ByCamera { get; set; }

        public bool ByFile { get; set; }

        public string Source { get; set; }
    }
}
