/*
 * Fetches license types through the ClientPool.GetSabit client and keeps them in memory for later
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.User
{
    public class LicenseTypeService : ServiceBase<LicenseTypeService>
    {
        private const string Path = "api/v1/license-types";

        private List<LicenseTypeModel> _list;

        public List<LicenseTypeModel> GetList()
        {
            // An empty cached list does not count as cached, so the next call fetches again.
            if (_list != null && _list.Any())
            {
                return _list;
            }

            _list = ClientPool.GetSabit().Get<List<LicenseTypeModel>>(Path);
            return _list;
        }
    }
}
