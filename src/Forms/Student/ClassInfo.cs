/*
 * Splits a class label such as "Grade 10 / A (Science)" into grade, branch and department, and
 * rebuilds a compact key from those parts.
 */
using System;

namespace PelroNia.WinClient.Forms.Student
{
    public class ClassInfo
    {
        public ClassInfo(string grade, string branch, string department)
        {
            Grade = grade;
            Branch = branch;
            Department = department;
        }

        public string Grade { get; }
        public string Branch { get; }
        public string Department { get; }
        /// <summary>
        /// Grade "10", Branch "A", Department "Science" gives "10/A (Science)"; an empty department
        /// drops the bracket part.
        /// </summary>
        public string Key
        {
            get
            {
                var key = Grade + "/" + Branch;
                if (!string.IsNullOrEmpty(Department))
                    return key + " (" + Department + ")";

                return key;
            }
        }

        public string PelroNiaClassName { get; set; }

        public static ClassInfo Parse(string input)
        {
            input = input.Trim();
            var department = string.Empty;
            var grade = string.Empty;

            if (input.EndsWith(")"))
            {
                var lastIndexOfBracket = input.LastIndexOf("(");
                department = input.Substring(lastIndexOfBracket + 1, input.Length - lastIndexOfBracket - 2).Trim();
                // A "-" in the brackets means no department.
                department = department == "-" ? string.Empty : department;
                // Cuts at the bracket and also drops the one character before it, so a space there
                // is removed.
                input = input.Substring(0, lastIndexOfBracket - 1);
            }

            var lastIndexOfSlash = input.LastIndexOf("/");
            var branch = input.Substring(lastIndexOfSlash + 1).Trim();
            // Same cut for the slash: "Grade 10 / A" yields branch "A" and leaves "Grade 10".
            input = input.Substring(0, lastIndexOfSlash - 1);

            for (var i = 0; i < input.Length; i++)
            {
                // Grade runs from the first digit to the end, so "Grade 10" gives "10"; with no
                // digit it stays empty.
                if (char.IsDigit(input[i]))
                {
                    grade = input.Substring(i, input.Length - i).Trim();
                    break;
                }
            }

            return new ClassInfo(grade, branch, department);
        }
    }
}
