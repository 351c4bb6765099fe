/*
 * Saves a report request by stamping it with the signed-in user's email and id, then posting it to
 * the report API's report-requests endpoint.
 */
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Report
{
    public class ReportRequestService : ServiceBase<ReportRequestService>
    {
        private const string Path = "api/v1/report-requests";

        public Result Save(ReportRequest reportRequest)
        {
            // Overwrites any user values already set on the request.
            reportRequest.UserEmail = Context.User.Email;
            reportRequest.UserId = Context.User.Id.ToString();

            return ClientPool.GetReportApi().Post(Path, reportRequest);
        }
    }
}
