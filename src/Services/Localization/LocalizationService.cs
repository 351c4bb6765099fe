/*
 * Fetches localized strings through ClientPool.GetSabit and caches them.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Localization
{
    public class LocalizationService : ServiceBase<LocalizationService>
    {
        private const string Api = "api/v1/localization";
        private List<LocalString> _list;

        public List<LocalString> GetList()
        {
            // An empty cached list counts as missing, so it is fetched again on the next call.
            if (_list != null && _list.Any())
            {
                return _list;
            }

            try
            {
                _list = ClientPool.GetSabit().Get<List<LocalString>>(Api);
            }
            catch
            {
                // Any failure returns a new empty list and leaves the cache as it was.
                return new List<LocalString>();
            }               

            return _list;
        }
    }
}
