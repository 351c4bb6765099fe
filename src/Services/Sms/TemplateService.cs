/*
 * Builds parent SMS texts whose placeholders come from SmsVariable. A template is composed from an
 * exam's sections and exam type, then filled for each student from that student's optical form. A
 * template's placeholders can also be listed back to the user, and a fixed absence notice is
 * filled from an absence record.
 */
using System.Collections.Generic;
using System.Text;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Forms.Sms.ESchool;
using PelroNia.WinClient.Services.Exam;

namespace PelroNia.WinClient.Services.Sms
{
    public static class TemplateService
    {
        /// <summary>
        /// Maps a lesson name to a label and its net placeholder. Both foreign-language spellings
        /// share {ING}, and GetTemplate skips lessons not listed here.
        /// </summary>
        private static readonly Dictionary<string, string> LessonSmsTemplateDict = new Dictionary<string, string>
        { 
            {"Türkçe",          "TRK:{TRK}"}, 
            {"Hayat Bilgisi",   "HB:{HB}"}, 
            {"Matematik",       "MAT:{MAT}"}, 
            {"Temel Matematik", "T. MAT:{TMAT}"},
            {"Fen Bilimleri",   "FEN:{FEN}"}, 
            {"Yabancı Dil",     "İNG:{ING}"}, 
            {"İngilizce",       "İNG:{ING}"},
            {"Din Kültürü ve Ahlak Bilgisi", "DİN:{DIN}"},
            {"Sosyal Bilgiler", "SOS:{SOS}"},
            {"T.Dili ve Edebiyati/Sos Bil.1", "EDB-SOS:{EDS}"}, 
            {"Sosyal Bilimler.2", "SOS-2:{SOS2}"}, 
            {"Fen Bilimler 2", "FEN:{FEN2}"},
        };

        private static readonly string AbsenceSmsTemplate = "Sayin Veli,velisi oldugunuz {ADSOYAD} ogrencimizin  toplam {DEVAMSIZLIK} gun kadar devamsizligi bulunmaktadir.Bilginize";

        public static string GetAbsenceSmsTemplate(AbsenceRecord record)
        {
            // Uses its own two tokens rather than SmsVariable ones.
            return AbsenceSmsTemplate.Replace("{ADSOYAD}", record.FullName).Replace("{DEVAMSIZLIK}", record.AbsentDayCount);
        }

        public static string Apply(string template, StudentOpticalForm form)
        {
            var templateChanged = template;
            // Each replacement runs on the previous result, and every selector runs even if its
            // token is absent. String.Replace removes a token when the selector returns null.
            foreach (var variable in SmsVariable.All)
            {
                templateChanged = templateChanged.Replace(variable.Variable, variable.Selector(form));
            }

            return templateChanged;
        }

        public static string GenerateInfoMessage(string template)
        {
            var stringBuilder = new StringBuilder();

            // A template with no '}' leaves the builder empty, and the Remove below then throws
            // ArgumentOutOfRangeException.
            var start = 0;

            // A '{' records where a token starts and each '}' appends the text from there, so "x
            // {AD} {SOYAD}" yields "{AD}, {SOYAD}, ".
            for (int i = 0; i < template.Length; i++)
            {
                if (template[i] == '{')
                    start = i;

                if (template[i] == '}')
                {
                    var variableText = template.Substring(start, i - start + 1);
                    stringBuilder.Append(variableText + ", ");
                }
            }

            // sondaki virgülü temizle
            stringBuilder.Remove(stringBuilder.Length - 2, 1);

            // Only the last comma was removed, so its space separates the tokens from this
            // sentence.
            stringBuilder.Append("alanları dinamik alanlardır. Mesajınızı bu alanlara dokunmadan değiştirebilirsiniz.");

            return stringBuilder.ToString();
        }

        public static string GetTemplate(List<StudentOpticalFormSection> sections, ExamTypeModel examType)
        {
            var stringBuilder = new StringBuilder("Sayın Veli, öğrencimiz {AD} {SOYAD} {TARİH} tarihinde yapılan {SINAV} değerlendirmesinden ");

            // With several sections, the net placeholder of each known lesson is listed; a single
            // section reports question and correct counts instead.
            if (sections.Count > 1)
            {
                foreach (var section in sections)
                {
                    if(LessonSmsTemplateDict.TryGetValue(section.LessonName, out var template))
                    {
                        stringBuilder.Append(template);
                        stringBuilder.Append(", ");
                    }
                }

                stringBuilder.Append("NET yaparak ");
            }
            else
            {
                stringBuilder.Append("{SORUSAYISI} sorudan {DOĞRU} doğru yaparak ");
            }

            // Only an exam type named exactly "AYT" gets the three AYT scores.
            if (examType.Name == "AYT")
            {
                stringBuilder.Append(" SÖZ:{SÖZ}, SAY:{SAY}, EA:{EA} ");
            }
            else
            {
                stringBuilder.Append(" {PUAN}");
            }

            stringBuilder.Append(" puan %{BASARI} basari ile okulumuzda {SIRA}. olmuştur.");

            return stringBuilder.ToString();
        }
    }
}
