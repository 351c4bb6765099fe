/*
 * Wraps several CreateStudentCommand items for the bulk endpoint; StudentService.BulkCreate counts
 * them against the student limit before posting.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Services.Student
{
    public class BulkCreateStudentCommand
    {
        public BulkCreateStudentCommand()
        {
        }

        public BulkCreateStudentCommand(IEnumerable<CreateStudentCommand> commands)
        {
            Commands = commands;
        }

        public IEnumerable<CreateStudentCommand> Commands { get; set; }
    }
}
