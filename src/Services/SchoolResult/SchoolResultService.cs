/*
 * Fetches the school results for an exam from the report API, not the web API that the other
 * services use.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.SchoolResult
{
    public class SchoolResultService : ServiceBase<SchoolResultService>
    {
        const string Path = "api/v1/school-results";

        public List<SchoolResultModel> GetByExamId(int examId)
        {
            // An exam id of 0 returns an empty list without calling the API.
            if(examId == 0)
                return new List<SchoolResultModel>();

            return ClientPool.GetReportApi().Get<List<SchoolResultModel>>($"{Path}/{examId}").ToList();
        }
    }
}
