/*
 * A city and its districts for the report filters; CityService puts an Id 0 entry meaning all at
 * the head of each list.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.City
{
    public class CityModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<DistrictModel> Districts { get; set; }
    }

    public class DistrictModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
