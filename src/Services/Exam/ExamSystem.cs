/*
 * Describes exam types and loads the ones matching the school levels the current context supports,
 * caching the result for later calls.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Services.Exam
{
    
    public class ExamTypeModel
    {
        /// <summary>
        /// True only for the exact names AYT and AYT-Dil; comparison is case-sensitive.
        /// </summary>
        public bool AytExam => Name == "AYT" || Name == "AYT-Dil";

        public int Id { get; set; }
        public string Name { get; set; }
        public bool AvailableForPrimarySchool { get; set; }
        public bool AvailableForHighSchool { get; set; }
        public int DefaultIncorrectEliminationRate { get;  set; }
        /// <summary>
        /// Reads the last optical form type; a null list gives false, while an empty list makes
        /// Last throw.
        /// </summary>
        public bool SingleLesson => OpticalFormTypes?.Last()?.SingleLesson ?? false;
        public List<OpticalFormTypeModel> OpticalFormTypes { get; set; }
    }
    
    public class ExamTypeService : ServiceBase<ExamTypeService>
    {
        private const string Api = "api/v1/exam-types";
        
        private List<ExamTypeModel> _list;

        public List<ExamTypeModel> GetList()
        {
            if (_list != null)
            {
                return _list;
            }

            _list = ClientPool.GetWebApi().Get<List<ExamTypeModel>>(Api).Where(x =>
            {
                return x.AvailableForHighSchool && Context.SupportsHighSchool ||
                       x.AvailableForPrimarySchool && Context.SupportsPrimarySchool;
            }).ToList();

            // If no type matches the supported school levels, the whole unfiltered list is fetched
            // again and cached instead.
            if (!_list.Any())
            {
                _list = ClientPool.GetWebApi().Get<List<ExamTypeModel>>(Api);
            }
            
            return _list;
        }
    }
}
