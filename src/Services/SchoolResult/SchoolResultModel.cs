/*
 * Holds one school's result for one exam. It carries location ids and names, classroom and student
 * counts, average and success figures, and the school's rank within its district, its city and
 * overall. The per-lesson sections are summed into a total net.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroNia.WinClient.Services.SchoolResult
{
    public class SchoolResultModel
    {
        public Guid Id { get; set; }
        public int ExamId { get; set; }
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public int DistrictId { get; set; }
        public string DistrictName { get; set; }
        public int ClassroomCount { get; set; }
        public int StudentCount { get; set; }
        public float ScoreAverage { get; set; }
        public float SuccessPercent { get; set; }
        public int DistrictOrder { get; set; }
        public int CityOrder { get; set; }
        public int GeneralOrder { get; set; }
        public DateTime CreatedOnUtc { get; set; }
        public List<SchoolResultSection> Sections { get; set; }
        /// <summary>
        /// Sums Net over Sections each time it is read, so Sections must not be null; an empty list
        /// gives 0.
        /// </summary>
        public float TotalNet => Sections.Sum(s => s.Net);
    }
}
