namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// The details printed on one student's sheet, each at its OpticalFormTextLocation.
    /// </summary>
    public class OpticalFormPrintInfo
    {
        public string Class { get; set; }
        public string ExamName { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string StudentNo { get; set; }
        public string CourseName { get; set; }
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string CitizenshipIdentity { get; set; }
    }
}
