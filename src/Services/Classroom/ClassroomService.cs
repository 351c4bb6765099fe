using System.Collections.Generic;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Classroom
{
    /// <summary>
    /// Classroom operations, with the classroom list cached until a new classroom clears it.
    /// </summary>
    public class ClassroomService : ServiceBase<ClassroomService>
    {
        private const string Api = "api/v1/classrooms";

        private List<ClassroomModel> _list;

        public List<ClassroomModel> GetList()
        {
            return _list ?? (_list = ClientPool.GetWebApi().Get<List<ClassroomModel>>(Api));
        }

        public Result Create(CreateClassroomCommand command)
        {
            _list = null;
            return ClientPool.GetWebApi().Post(Api, command);
        }
    }
}
