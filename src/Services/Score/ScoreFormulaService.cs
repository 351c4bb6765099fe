/*
 * Caches the score formula list from the web API, filtered to the school levels that Context
 * supports. Edit and Delete clear that cache, so the next GetList call fetches the list again.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Score
{
    public class ScoreFormulaService : ServiceBase<ScoreFormulaService>
    {
        private const string Api = "api/v1/score-formulas";

        private List<ScoreFormulaModel> _list;

        public List<ScoreFormulaModel> GetList()
        {
            if (_list != null)
                return _list;

            _list = ClientPool.GetWebApi().Get<List<ScoreFormulaModel>>(Api);

            if (!Context.SupportsHighSchool) // lise yoksa cache i düzelt
                _list = _list.Where(s => s.Grade < 9).ToList();

            if (!Context.SupportsPrimarySchool) // ilkokul yoksa cache i düzelt
                _list = _list.Where(s => s.Grade > 8).ToList();

            // If filtering leaves nothing, for example when neither level is supported, the
            // unfiltered list is fetched again and cached as it comes.
            if (!_list.Any()) // hiç bir şey yoksa tekrar getir
                _list = ClientPool.GetWebApi().Get<List<ScoreFormulaModel>>(Api);

            return _list;
        }

        public Result Edit(BulkEditScoreFormulaCommand command)
        {
            // The cache is cleared before the request, so it is dropped even if the request fails.
            _list = null; // force refetch

            return ClientPool.GetWebApi().Put(Api, command);
        }

        public Result Delete()
        {
            _list = null; // force refetch

            return ClientPool.GetWebApi().Delete(Api);
        }
    }
}
