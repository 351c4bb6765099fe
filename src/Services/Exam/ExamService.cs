/*
 * Caches exams from the web API, keeping only those whose exam type ExamTypeService lists, and
 * sends create, edit and delete requests. Every write clears the cache before its request, so the
 * next GetList fetches again even if the write fails.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Exam
{
    public class ExamService : ServiceBase<ExamService>
    {
        private const string Api = "api/v1/exams";
        private List<ExamModel> _list;

        public List<ExamModel> GetList()
        {
            if (_list != null)
            {
                return _list;
            }
            
            // Exams whose ExamTypeId is not among the loaded exam types are dropped; this call
            // also loads and caches the exam type list.
            var examTypeIds = Singleton<ExamTypeService>.Instance.GetList().Select(e => e.Id);
            _list = ClientPool.GetWebApi().Get<List<ExamModel>>(Api).Where(e => examTypeIds.Contains(e.ExamTypeId)).ToList();

            return _list;
        }

        public List<ExamModel> GetListWithFirstItemEmpty()
        {
            // Copies the cached list so inserting the empty placeholder at index 0 leaves the
            // cache unchanged.
            var list = new List<ExamModel>(GetList());
            list.Insert(0, ExamModel.Empty);
            
            return list;
        }

        public Result Edit(EditExamCommand command)
        {
            _list = null;
            foreach (var form in command.AnswerKeyOpticalForms)
            {
                // Each answer key form takes the current user: UserId gets SubjectId and SchoolId
                // gets Id.
                form.UserId = Context.User.SubjectId;
                form.SchoolId = Context.User.Id;
            }

            return ClientPool.GetWebApi().Put(Api, command);
        }

        public Result Create(CreateExamCommand command)
        {
            _list = null;
            foreach (var form in command.AnswerKeyOpticalForms)
            {
                form.UserId = Context.User.SubjectId;
                form.SchoolId = Context.User.Id;
            }

            return ClientPool.GetWebApi().Post(Api, command);
        }

        public Result Delete(int id, bool shared)
        {
            _list = null;
            // For id 7, shared gives api/v1/exams/shared/7, otherwise api/v1/exams/7.
            var path = shared ? $"{Api}/shared/{id}" : $"{Api}/{id}";
            return ClientPool.GetWebApi().Delete(path);
        }
    }
}
