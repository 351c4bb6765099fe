/*
 * Manages students through the web API and keeps the fetched list in memory until a write clears
 * it. Create and BulkCreate first check the licensed student limit against that cached list. Every
 * write clears this cache together with the contact service cache before sending. Student number
 * checks search the same list within one school level.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Student
{
    public class StudentService : ServiceBase<StudentService>
    {
        private const string Api = "api/v1/students";

        private List<StudentModel> _list;

        public List<StudentModel> GetList()
        {
            // Any non-null list, even an empty one, is served from cache until ClearCache runs.
            if (_list != null)
            {
                return _list;
            }

            _list = ClientPool.GetWebApi().Get<List<StudentModel>>(Api);
            return _list;
        }

        public bool CheckIfMaxAllowedStudentCountReached(int addCount)
        {
            // True when the stored count plus the new ones reaches or passes the limit: with a
            // limit of 100, 98 stored plus 2 to add gives 100, so it returns true.
            return GetList().Count + addCount >= Context.MaxAllowedStudentCount;
        }

        public Result Create(CreateStudentCommand command)
        {
            if (CheckIfMaxAllowedStudentCountReached(1))
            {
                return new Result(false, false,
                    $"En fazla {Context.MaxAllowedStudentCount} adet ogrenci kaydedebilirsiniz ve bu sinira ulastiniz." +
                    $"Daha fazla ogrenci kaydedebilmek icin lisans yukseltmeniz gerekmektedir.");
            }

            // The cache is cleared before the post, so the next GetList refetches whether or not
            // the post succeeds.
            ClearCache();
            return ClientPool.GetWebApi().Post(Api, command);
        }

        public Result BulkCreate(BulkCreateStudentCommand command)
        {
            if (CheckIfMaxAllowedStudentCountReached(command.Commands.Count()))
            {
                return new Result(false, false,
                    $"En fazla {Context.MaxAllowedStudentCount} adet ogrenci kaydedebilirsiniz ve bu sinira ulastiniz." +
                    $"Daha fazla ogrenci kaydedebilmek icin lisans yukseltmeniz gerekmektedir.");
            }

            ClearCache();
            return ClientPool.GetWebApi().Post($"{Api}/bulk", command);
        }

        public Result Edit(EditStudentCommand command)
        {
            ClearCache();
            return ClientPool.GetWebApi().Put(Api, command);
        }

        public Result Delete(int id)
        {
            ClearCache();
            return ClientPool.GetWebApi().Delete($"{Api}/{id}");
        }

        public void ClearCache()
        {
            _list = null;
            Singleton<Services.Contact.ContactService>.Instance.ClearCache();
        }

        public bool CheckIfStudentNoExists(string studentNo, int? existingId, Classroom.ClassroomModel model)
        {
            // int.Parse throws on text that is not a whole number.
            return CheckIfStudentNoExists(int.Parse(studentNo), existingId, model.Grade);
        }

        public bool CheckIfStudentNoExists(int studentNo, int? existingId, int grade)
        {
            // A number may repeat across school levels but not within one; existingId skips the
            // record being edited, and null skips none. Example: number 15 held in grade 10
            // clashes for grade 11 but not for grade 7.
            var student = GetList()
                .FirstOrDefault(s => s.StudentNumber == studentNo && s.Id != existingId &&
                                     ((s.HighSchool && grade > 8) || (s.SecondarySchool && grade < 9)));

            if (student == null)
            {
                return false;
            }

            return (student.HighSchool && grade > 8) || (student.SecondarySchool && grade < 9);
        }
    }
}
