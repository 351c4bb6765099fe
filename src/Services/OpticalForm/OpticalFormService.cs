/*
 * Posts and fetches optical form records through the report API client from ClientPool, with every
 * route built on one base path. Save fills in missing user and school ids from Context before
 * posting the whole batch. The read methods return lists by student or by exam. Answer keys are
 * fetched the same way, but a single returned record is replaced by the list its Expand call
 * produces.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.OpticalForm
{
    public class OpticalFormService : ServiceBase<OpticalFormService>
    {
        private const string Path = "api/v1/forms";

        public Result Save(IEnumerable<StudentOpticalForm> forms)
        {
            foreach (var form in forms)
            {
                // A null or empty UserId is taken from Context.Subject, and an existing value is
                // kept.
                if (string.IsNullOrEmpty(form.UserId))
                {
                    form.UserId = Context.Subject;
                }

                // A SchoolId of 0 counts as unset and is filled from Context.User.Id.
                if (form.SchoolId == 0)
                {
                    form.SchoolId = Context.User.Id;
                }
            }

            return ClientPool.GetReportApi().Post(Path, forms);
        }

        public Result Delete(string id)
        {
            return ClientPool.GetReportApi().Delete($"{Path}/{id}");
        }

        public List<StudentOpticalForm> GetStudentOpticalFormsByStudentId(int studentId)
        {
            return ClientPool.GetReportApi().Get<List<StudentOpticalForm>>($"{Path}/student/{studentId}").ToList();
        }

        public List<StudentOpticalForm> GetStudentOpticalFormsByExamId(int examId)
        {
            // An exam id of 0 returns an empty list without calling the API.
            if (examId == 0)
            {
                return new List<StudentOpticalForm>();
            }

            return ClientPool.GetReportApi().Get<List<StudentOpticalForm>>($"{Path}/exam/student/{examId}").ToList();
        }

        public List<AnswerKeyOpticalForm> GetAnswerKeyOpticalForms(int examId)
        {
            var url = $"{Path}/exam/answer/{examId}";
            var list = ClientPool.GetReportApi().Get<List<AnswerKeyOpticalForm>>(url).ToList();
            
            // Only a result of exactly one record is expanded, and lists of zero or several
            // records are returned unchanged.
            if (list.Count == 1)
            {
                list = list.First().Expand();
            }

            return list;
        }
    }
}
