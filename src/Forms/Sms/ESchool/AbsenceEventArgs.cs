using System.Collections.Generic;

namespace PelroNia.WinClient.Forms.Sms.ESchool
{
    /// <summary>
    /// The warning periods of the absence screen: the option's value as key, its text as value.
    /// </summary>
    public sealed class PeriodFetchedArgs : System.EventArgs
    {
        public List<KeyValuePair<int, string>> Periods { get; private set; }

        public PeriodFetchedArgs(List<KeyValuePair<int, string>> periods)
        {
            Periods = periods;
        }
    }

    public sealed class AbsenceRecordsFetchedEventArgs : System.EventArgs
    {
        public List<AbsenceRecord> Records { get; private set; }

        public AbsenceRecordsFetchedEventArgs(List<AbsenceRecord> records)
        {
            Records = records;
        }
    }
}
