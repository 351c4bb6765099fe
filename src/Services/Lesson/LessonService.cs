/*
 * Loads lessons from the web API, keeps those suited to the supported school levels, caches them,
 * and sends create, rename and delete requests that each clear the cache first.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Lesson
{
    public class LessonService : ServiceBase<LessonService>
    {
        private const string Api = "api/v1/lessons";
        private List<LessonModel> _list;
        /// <summary>
        /// Names of shared lessons kept when the context supports primary school; matching is exact
        /// and case-sensitive.
        /// </summary>
        private static readonly List<string> PrimarySchoolLessons = new List<string>
        {
            "Türkçe",
            "Matematik",
            "Sosyal Bilgiler",
            "Din Kültürü ve Ahlak Bilgisi",
            "Fen Bilimleri",
            "Hayat Bilgisi",
            "İngilizce"
        };

        /// <summary>
        /// Counterpart for high school; some names appear in both lists.
        /// </summary>
        private static readonly List<string> HighSchoolLessons = new List<string>
        {
            "Türkçe",
            "Türk Dili",
            "Matematik",
            "Felsefe",
            "Tarih",
            "Kimya",
            "Biyoloji",
            "Fizik",
            "Coğrafya",
            "Geometri",
            "İngilizce",
            "Din Kültürü ve Ahlak Bilgisi"
        };

        public List<LessonModel> GetList()
        {
            if (_list != null)
            {
                return _list;
            }
            
            _list = ClientPool.GetWebApi().Get<List<LessonModel>>(Api);

            _list = _list.Where(l =>
            {
                // Non-shared lessons always stay; a shared one stays only if its name is in the
                // list of a supported level, e.g. shared Felsefe is dropped when only primary
                // school is supported.
                return l.Shared && Context.SupportsHighSchool && HighSchoolLessons.Contains(l.Name) ||
                       l.Shared && Context.SupportsPrimarySchool && PrimarySchoolLessons.Contains(l.Name) ||
                       l.Shared == false;
            }).ToList();

            // When filtering removes everything, a second request loads the unfiltered list.
            if (!_list.Any())
            {
                _list = ClientPool.GetWebApi().Get<List<LessonModel>>(Api);
            }
                

            return _list;
        }

        public Result Create(CreateLessonCommand command)
        {
            _list = null;
            return ClientPool.GetWebApi().Post(Api,command);
        }

        public Result Edit(EditLessonCommand command)
        {
            _list = null;
            return ClientPool.GetWebApi().Put(Api, command);
        }

        public Result Delete(int id)
        {
            _list = null;
            return ClientPool.GetWebApi().Delete($"{Api}/{id}");
        }
    }
}
