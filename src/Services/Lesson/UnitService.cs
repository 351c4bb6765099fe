/*
 * Loads units with their subjects from the web API, caching the list, and sends requests that add,
 * rename or delete units and subjects; every write clears the cache before its request so the next
 * GetList reloads.
 */
using System.Collections.Generic;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Lesson
{
    public class UnitService : ServiceBase<UnitService>
    {
        private const string Api = "api/v1/units";
        private List<UnitModel> _list;

        public List<UnitModel> GetList()
        {
            if (_list != null)
            {
                return _list;
            }

            _list = ClientPool.GetWebApi().Get<List<UnitModel>>(Api);

            // Copies each unit's Name into its subjects' UnitName, so a subject still carries its
            // unit name when taken out of the unit.
            foreach (var unitModel in _list)
            {
                foreach (var unitSubjectModel in unitModel.Subjects)
                {
                    unitSubjectModel.UnitName = unitModel.Name;
                }
            }

            return _list;
        }

        public Result AddSubject(AddSubjectCommand command)
        {
            _list = null;
            // The route uses the command's unit id, e.g. UnitId 5 posts to
            // api/v1/units/5/subjects.
            return ClientPool.GetWebApi().Post($"{Api}/{command.UnitId}/subjects", command);
        }

        public Result EditSubject(EditSubjectCommand command)
        {
            _list = null;
            return ClientPool.GetWebApi().Put($"{Api}/{command.UnitId}/subjects", command);
        }

        public Result Create(CreateUnitCommand command)
        {
             _list = null;
             return ClientPool.GetWebApi().Post(Api, command);
        }

        public Result Edit(EditUnitCommand command)
        {
            _list = null;
            return ClientPool.GetWebApi().Put(Api, command);
        }

        public Result DeleteSubject(int unitId, int id)
        {
             _list = null;
            // For unit 5 and subject 9 the route is api/v1/units/5/subjects/9.
            return ClientPool.GetWebApi().Delete($"{Api}/{unitId}/subjects/{id}");
        }

        public Result Delete(int id)
        {
            _list = null;
            return ClientPool.GetWebApi().Delete($"{Api}/{id}");
        }
    }
}
