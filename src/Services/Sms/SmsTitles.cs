/*
 * Lists the fixed set of SMS sender titles; ParentTitle is one of them.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Sms
{
    public static class SmsTitles
    {
        public static readonly string ParentTitle = "VELI BILGI";
        public static readonly IEnumerable<string> All = new[]
        {
            "PELRONIA",
            "SINAV BILGI",
            "SINAV SONUC",
            "OGRNCIBILGI",
            "VELI BILGI",
            "OKUL BILGI",
            "OKUL DUYURU"
        };
    }
}
