/*
 * Reads the catalog of optical form types from the public API client and keeps it on the instance,
 * and downloads files through a separate HttpClient whose base address is Env.Current.WebApiUrl.
 * OpticalFormTypeModel describes one form type: its Name gets a school-type tag when the context
 * supports both high and primary schools, and ValidOptions picks the answer letters from the code
 * and school type. OpticalFormTextLocation holds a Location for each text field printed on a form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.OpticalForm
{
    public class OpticalFormTypeService : ServiceBase<OpticalFormTypeService>
    {
        private const string Path = "api/v1/optical-forms";
        private readonly HttpClient _client;
        
        /// <summary>
        /// Cached catalog, where null or empty means it must be fetched again.
        /// </summary>
        private List<OpticalFormTypeModel> _list;

        public OpticalFormTypeService()
        {
            // Each service instance creates its own HttpClient, so downloads use WebApiUrl rather
            // than the ClientPool clients.
            _client = new HttpClient { BaseAddress = new Uri(Env.Current.WebApiUrl) };
        }

        public List<OpticalFormTypeModel> GetList()
        {
            // An empty result is never served from the cache, so if the API returns nothing, every
            // call requests the list again.
            if (_list != null && _list.Any())
            {
                return _list;
            }
            
            _list = ClientPool.GetPublic().Get<List<OpticalFormTypeModel>>(Path);
            return _list;
        }
        
        /// <summary>
        /// Passes the path to the project's DownloadAsync extension on the dedicated client and
        /// returns its task.
        /// </summary>
        public Task DownloadFile(string path)
        {
            return _client.DownloadAsync(path);
        }
    }
    
    public class OpticalFormTextLocation
    {
        public Location Name { get; set; }
        public Location Surname { get; set; }
        public Location Class { get; set; }
        public Location StudentNo { get; set; }
        public Location ExamName { get; set; }
        public Location StudentNoFillingPart { get; set; }
        public Location Title1 { get; set; }
        public Location Title2 { get; set; }
        public Location CourseName { get; set; }
        public Location CitizenshipIdentity { get; set; }
        public Location Lesson1 { get; set; }
        public Location Lesson2 { get; set; }
        public Location Lesson3 { get; set; }
        public Location Lesson4 { get; set; }
        public Location Lesson5 { get; set; }
        public Location Date { get; set; }
        public Location Footer1 { get; set; }
        public Location Footer2 { get; set; }
        public Location Footer3 { get; set; }
        public Location Footer4 { get; set; }
        public Location Header1 { get; set; }
        public Location Header2 { get; set; }
        public Location Header3 { get; set; }
    }

    public class OpticalFormTypeModel
    {
        /// <summary>
        /// Holds the raw name, and only the getter adds the tag, so reading Name back after setting
        /// it can give a longer string.
        /// </summary>
        private string _name;

        public int Id { get; set; }

        public string Name
        {
            get
            {
                var name = _name;

                // With both school kinds supported, a type named "X" reads back as "X (tag)",
                // where the tag comes from SchoolType.GetTag().
                if (Context.SupportsHighSchool &&
                    Context.SupportsPrimarySchool)
                {
                    name = $"{name} ({SchoolType.GetTag()})";
                }
                
                return name;
            }
            set => _name = value;
        }

        public IEnumerable<string> ValidOptions
        {
            get
            {
                // These two codes are checked first, so they get three letters whatever their
                // SchoolType.
                if (Code == "Frm30ABC" || Code == "Frm3rdGradeTrial")
                {
                    return new[] { "A", "B", "C" };
                }
                
                // PrimaryAndSecondary types get four letters, and every other school type gets
                // five, A to E.
                if (SchoolType == SchoolType.PrimaryAndSecondary)
                {
                    return new[] { "A", "B", "C", "D" };
                }

                return new[] { "A", "B", "C", "D", "E" };
            }
        }

        public string Code { get; set; }
        public string Configuration { get; set; }
        public string ConfigurationFile { get; set; }
        public int MaxQuestionCount { get; set; }
        public SchoolType SchoolType { get; set; }
        /// <summary>
        /// True when there are no lesson sections, whether the list is null or empty.
        /// </summary>
        public bool SingleLesson =>
            FormLessonSections == null ||
            !FormLessonSections.Any();

        public List<OpticalFormDefinition> OpticalFormDefinitions { get; set; }
        public List<FormLessonSectionReadModel> FormLessonSections { get; set; }
    }
}
