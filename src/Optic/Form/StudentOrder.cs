namespace PelroNia.Optic.Form
{
    /// <summary>
    /// A student's ranks by one criterion: "NET" or a score name.
    /// </summary>
    public class StudentOrder
    {
        public string Name { get; set; }

        public int ClassroomOrder { get; set; }

        public int SchoolOrder { get; set; }

        public int DistrictOrder { get; set; }

        public int CityOrder { get; set; }

        public int GeneralOrder { get; set; }
    }
}
