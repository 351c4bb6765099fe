/*
 * Imports classes, students and their contacts from a SQL Server Compact file at a fixed path,
 * read with Dapper, into the classroom and student services. Classrooms are created first and the
 * classroom list is read afterwards, because each student is matched to a classroom by name. A
 * failure on one class or student is logged and skipped, so the import goes on with the rest.
 */
using System;
using System.IO;
using System.Linq;
using Dapper;
using Serilog;
using PelroNia.WinClient.Forms.Main;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Services.Migration
{
    public class MigrationService : ServiceBase<MigrationService>
    {
        private const string Path = @"C:\PelroNia-Yedek\PelroNia.sdf";

        public bool Exists()
        {
            return File.Exists(Path);
        }

        public void Migrate()
        {
            // With no file the method returns before opening any connection.
            if (!File.Exists(Path))
            {
                MB.Warn($"{Path} bulunamadi.");
                return;
            }
            
            using (var connection = new System.Data.SqlServerCe.SqlCeConnection($@"Data Source={Path}; Max Database Size=4091;Persist Security Info = False; "))
            {
                var classes = connection.Query<Class>("SELECT *FROM Classes");
                var students = connection.Query<Forms.Main.Student>("SELECT *FROM Students");
                var contacts = connection.Query<LContact>("SELECT *FROM Contacts");

                foreach (var lClass in classes)
                {
                    try
                    {
                        Singleton<ClassroomService>.Instance.Create(new CreateClassroomCommand
                        {
                            Grade = lClass.ClassLevel,
                            Name = lClass.Branch
                        });
                    }
                    catch (Exception exception)
                    {
                        Log.Error(exception, "Migrate");
                    }
                }

                // Read only after the class loop, since student matching below needs the created
                // classrooms.
                var classList = Singleton<ClassroomService>.Instance.GetList();
                
                foreach (var student in students)
                {
                    try
                    {
                        // Counter for ContactType; it starts again at 1 for every student.
                        var i = 1;

                        // The classroom is the one whose FullName equals the Name of the local
                        // class whose No equals the student's ClassNo; a missing match, or a
                        // StudentNumber that int.Parse rejects, throws and the student is skipped.
                        Singleton<StudentService>.Instance.Create(new CreateStudentCommand()
                        {
                            ClassroomId = classList.First(c => c.FullName == classes.First(lc => lc.No == student.ClassNo).Name).Id,
                            FirstName = student.FirstName,
                            LastName = student.SurName,
                            Notes = student.Note,
                            StudentNumber = int.Parse(student.StudentNumber),
                            Source = SourceTypes.Migration,
                            Contacts = contacts.Where(c => c.StudentNo == student.No).Select(c =>
                            {
                                // Each contact takes the student's names and its ContactType from
                                // the counter, so a student's contacts get 1, 2, 3 in read order;
                                // ToList runs this right away.
                                return new PelroNia.WinClient.Services.Student.Contact
                                {
                                    Phone = c.PhoneNumber,
                                    FirstName = student.FirstName,
                                    LastName = student.SurName,
                                    ContactType = i++,
                                    UseForSms = true
                                };

                            }).ToList()
                        });
                    }
                    catch (Exception exception)
                    {
                        Log.Error(exception, "Migrate");
                    }
                }
            }
        }
    }
}
