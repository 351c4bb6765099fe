// Stands in for the mark reader library's read result (see OpticalMarkReader).
using System;
using System.Collections.Generic;

namespace PelroNia.Omr
{
    public class FormReadEventArgs : EventArgs
    {
        public FormReadEventArgs(bool invalidStudentNumber, char booklet, int studentNumber, int part, IEnumerable<char> marks)
        {
            InvalidStudentNumber = invalidStudentNumber;
            Booklet = booklet;
            StudentNumber = studentNumber;
            Part = part;
            Marks = marks;
        }

        /// <summary>
        /// True when the sheet has no student number or one that is not a number.
        /// </summary>
        public bool InvalidStudentNumber { get; }

        /// <summary>
        /// The booklet letter in upper case; ' ' when none is marked.
        /// </summary>
        public char Booklet { get; }

        public int StudentNumber { get; }

        public int Part { get; }

        /// <summary>
        /// One character per question in form order; ' ' for an empty bubble.
        /// </summary>
        public IEnumerable<char> Marks { get; }
    }
}
