/*
 * Carries the id of a scan session, passed to the Command base, along with how many students were
 * scanned when the session ends.
 */
using System;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Scan
{
    public class EndScanSessionCommand : Command
    {
        public EndScanSessionCommand(Guid id, int scannedStudentCount) :base(id)
        {
            ScannedStudentCount = scannedStudentCount;
        }

        public int ScannedStudentCount { get; set; }
    }
}
