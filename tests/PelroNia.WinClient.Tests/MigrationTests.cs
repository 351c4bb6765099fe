/*
 * Tests importing a local backup through `MigrationService`. The first test writes a SQLite file
 * at the backup path with class, student and contact tables, checks `Exists`, runs `Migrate`,
 * deletes the file in `finally`, and then checks the classes, students and phones on the server.
 * The second test checks that without the file nothing is found and `Migrate` only warns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Migration;
using PelroNia.WinClient.Services.Student;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    [Collection("server")]
    public class MigrationTests
    {
        // Under Mono the backup's Windows path names a file in the current directory.
        private const string Backup = @"C:\PelroNia-Yedek\PelroNia.sdf";
        private readonly StandInServer _server;
        /// <summary>
        /// Shorthand for the migration service singleton.
        /// </summary>
        private static MigrationService Migration => Singleton<MigrationService>.Instance;

        public MigrationTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void TheBackupsClassesStudentsAndPhonesAreImportedPastAFailingRow()
        {
            // A new school starts with no classes or students, so the lists read afterwards hold
            // only the imported rows.
            _server.SignInAsNewSchool();
            using (var connection = new SqliteConnection($"Data Source={Backup}"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // Student 4's number "10A" is not a number, which makes it the failing row; its
                // contact must not be imported either.
                command.CommandText = @"
                    CREATE TABLE Classes (No INTEGER, ClassLevel INTEGER, Branch TEXT, Name TEXT);
                    CREATE TABLE Students (No INTEGER, ClassNo INTEGER, FirstName TEXT, SurName TEXT, Note TEXT, StudentNumber TEXT);
                    CREATE TABLE Contacts (StudentNo INTEGER, PhoneNumber TEXT);
                    INSERT INTO Classes VALUES (1, 5, 'A', '5/A'), (2, 6, 'B', '6/B');
                    INSERT INTO Students VALUES (1, 1, 'Ali', 'Yılmaz', 'Not', '101'), (2, 1, 'Ayşe', 'Kaya', NULL, '102'),
                        (3, 2, 'Can', 'Demir', NULL, '103'), (4, 2, 'Bozuk', 'Kayıt', NULL, '10A');
                    INSERT INTO Contacts VALUES (1, '5321112233'), (1, '5324445566'), (3, '5327778899'), (4, '5320000000');";
                command.ExecuteNonQuery();
            }

            try
            {
                Assert.True(Migration.Exists());
                Migration.Migrate();
            }
            finally
            {
                // Deleted in `finally`, because a leftover file would make the second test's
                // `Exists` return true.
                File.Delete(Backup);
            }

            // Both classes are imported under their names.
            Assert.Equal(new[] { "5/A", "6/B" }, Singleton<ClassroomService>.Instance.GetList().Select(c => c.FullName));
            var students = Singleton<StudentService>.Instance.GetList().OrderBy(s => s.StudentNumber).ToList();
            // Students 1 to 3 are imported and student 4 is skipped; a null note becomes empty.
            Assert.Equal(new[] { "101 Ali Yılmaz 5/A Not", "102 Ayşe Kaya 5/A ", "103 Can Demir 6/B " },
                students.Select(s => $"{s.StudentNumber} {s.FullName} {s.Classroom} {s.Notes}"));
            // A student's first phone gets contact type 1 and the second phone type 2. Every
            // imported phone is marked for SMS, and student 4's phone is absent.
            Assert.Equal(new[] { "1 5321112233 True", "2 5324445566 True", "1 5327778899 True" },
                students.SelectMany(s => s.Contacts).Select(c => $"{c.ContactType} {c.Phone} {c.UseForSms}"));
        }

        [Fact]
        public void WithoutABackupNothingIsOfferedAndMigrateWarns()
        {
            _server.SignIn();
            var warnings = new List<string>();
            using (StandInServer.CloseMessageBoxes(warnings))
            {
                // With no file, `Exists` is false, and `Migrate` still runs and shows a warning.
                Assert.False(Migration.Exists());
                Migration.Migrate();
            }

            // The last box names the backup path followed by " bulunamadi.".
            Assert.Equal(Backup + " bulunamadi.", warnings.Last());
        }
    }
}
