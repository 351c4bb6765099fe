using System.Collections.Generic;
using System.Linq;

namespace PelroNia.WinClient.Services.Classroom
{
    public static class ClassroomModelExtensions
    {
        /// <summary>
        /// A copy of the list with one "Tüm Şubeler" item per grade after it, standing for every
        /// classroom of that grade.
        /// </summary>
        public static List<ClassroomModel> AppendRepresentAllBranchesItems(this List<ClassroomModel> classrooms)
        {
            return classrooms.Concat(classrooms.Select(c => c.Grade).Distinct().OrderBy(g => g)
                .Select(g => new ClassroomModel { Grade = g, Name = "Tüm Şubeler" })).ToList();
        }
    }
}
