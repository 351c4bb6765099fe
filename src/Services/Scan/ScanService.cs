/*
 * Sends scan-session start and end requests to the web API on background tasks, without waiting
 * for them or reading their results.
 */
using System;
using System.Threading.Tasks;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Scan
{
    public class ScanService : ServiceBase<ScanService>
    {
        private const string Api = "api/v1/scan-sessions";

        public void End(Guid id, int scannedStudentCount)
        {
            // End uses PUT on the same path that Start sends a POST to.
            Task.Run(() => ClientPool.GetWebApi().Put(Api, new EndScanSessionCommand(id, scannedStudentCount)));
        }

        public void Start(StartScanSessionCommand command)
        {
            Task.Run(() => ClientPool.GetWebApi().Post(Api, command));
        }
    }
}
