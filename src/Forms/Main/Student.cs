namespace PelroNia.WinClient.Forms.Main
{
    /// <summary>
    /// A row of the old local backup's Students table; ClassNo is the No of its Class.
    /// </summary>
    public class Student
    {
        public int No { get; set; }
        public int ClassNo { get; set; }
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public string Note { get; set; }
        public string StudentNumber { get; set; }
    }
}
