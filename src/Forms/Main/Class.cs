namespace PelroNia.WinClient.Forms.Main
{
    /// <summary>
    /// A row of the old local backup's Classes table; Name is the full name, as "9/A".
    /// </summary>
    public class Class
    {
        public int No { get; set; }
        public int ClassLevel { get; set; }
        public string Branch { get; set; }
        public string Name { get; set; }
    }
}
