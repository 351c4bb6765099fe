/*
 * Wraps a student sequence for a report, numbers each student 1, 2, 3 by position in RowOrder, and
 * reads the classroom from the first student.
 */
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Services.Report
{
    public class StudentListModel : ReportModelBase
    {
        public IEnumerable<StudentModel> Students { get; set; }

        /// <summary>
        /// Null when Students is null or empty.
        /// </summary>
        public string Classroom => Students?.FirstOrDefault()?.Classroom;

        public StudentListModel(IEnumerable<StudentModel> students)
        {
            Students = students;

            for (var i = 0; i < Students.Count(); i++)
            {
                Students.ElementAt(i).RowOrder = i + 1;
            }
        }
    }
}
