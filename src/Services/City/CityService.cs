using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.SchoolResult;

namespace PelroNia.WinClient.Services.City
{
    public class CityService : ServiceBase<CityService>
    {
        /// <summary>
        /// The cities and districts of the schools in the results, each list led by "Hepsi" with
        /// Id 0, which the report filters read as every city or district.
        /// </summary>
        public List<CityModel> GetCitiesBySchoolResults(List<SchoolResultModel> schoolResults)
        {
            var cities = schoolResults
                .GroupBy(s => new { s.CityId, s.CityName })
                .OrderBy(c => c.Key.CityName)
                .Select(c => new CityModel
                {
                    Id = c.Key.CityId,
                    Name = c.Key.CityName,
                    Districts = new[] { All() }.Concat(c
                        .GroupBy(s => new { s.DistrictId, s.DistrictName })
                        .OrderBy(d => d.Key.DistrictName)
                        .Select(d => new DistrictModel { Id = d.Key.DistrictId, Name = d.Key.DistrictName })).ToList()
                }).ToList();

            cities.Insert(0, new CityModel { Id = 0, Name = "Hepsi", Districts = new List<DistrictModel> { All() } });
            return cities;
        }

        private static DistrictModel All() => new DistrictModel { Id = 0, Name = "Hepsi" };
    }
}
