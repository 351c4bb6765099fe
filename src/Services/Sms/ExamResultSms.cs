/*
 * Builds one recipient row from a student's optical form and one of that student's contacts,
 * pairing the form id with the contact phone.
 */
using PelroNia.Optic.Form;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Services.Sms
{
    public class ExamResultSms
    {
        public ExamResultSms(StudentOpticalForm form, Student.Contact model)
        {
            StudentNumber = form.StudentNumber;
            StudentFirstName = form.StudentFirstName;
            StudentLastName = form.StudentLastName;
            Phone = model.Phone;
            // ContactType holds localized display text through MB, while ContactTypeId keeps the
            // raw id for matching.
            ContactType = MB.GetValue(model.ContactTypeName);
            ContactTypeId = model.ContactType;
            FormId = form.Id;
            // New rows start selected.
            Select = true;
        }

        public string FormId { get; set; }
        public bool Select { get; set; }
        public int StudentNumber { get; set; }
        public string StudentFirstName { get; set; }
        public string StudentLastName { get; set; }
        public string Phone { get; set; }
        public string ContactType { get; set; }
        public int ContactTypeId { get; set; }
    }
}
