using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Contact
{
    /// <summary>
    /// The contacts of all students, cached until a change to them or to the students clears it.
    /// </summary>
    public class ContactService : ServiceBase<ContactService>
    {
        private const string Api = "api/v1/contacts";

        private List<ContactModel> _list;

        public List<ContactModel> GetList()
        {
            return _list ?? (_list = ClientPool.GetWebApi().Get<List<ContactModel>>(Api));
        }

        /// <summary>
        /// Every SMS group named in the contacts' labels, once each.
        /// </summary>
        public IEnumerable<string> GetLabels()
        {
            return GetList()
                .SelectMany(c => (c.Labels ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                .Select(l => l.Trim())
                .Where(l => l.Length > 0)
                .Distinct()
                .OrderBy(l => l)
                .ToList();
        }

        public Result Edit(BulkEditContactsCommand command)
        {
            ClearCache();
            return ClientPool.GetWebApi().Put(Api, command);
        }

        public void ClearCache()
        {
            _list = null;
        }
    }
}
