/*
 * Defines the placeholders an SMS template may contain. Each one is paired with a description and
 * a function that reads its value from a student's optical form. TemplateService.Apply walks All
 * and replaces each token in a template with the value its selector returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Extensions;

namespace PelroNia.WinClient.Services.Sms
{
    public class SmsVariable
    {
        public SmsVariable( string variable, string description, Func<StudentOpticalForm, string> selector)
        {
            Variable = variable;
            Description = description;
            Selector = selector;
        }

        /// <summary>
        /// The literal token, braces included, that Apply searches for in a template.
        /// </summary>
        public string Variable { get; }
        public string Description { get; }
        /// <summary>
        /// May return null: the lesson-net selectors do this when the form has no section with the
        /// matching lesson name.
        /// </summary>
        public Func<StudentOpticalForm, string> Selector { get; }
        

        /// <summary>
        /// Apply reads the entries in this order. Because tokens include both braces, {SOS} never
        /// matches inside {SOS2} and {FEN} never matches inside {FEN2}. Lesson-net selectors take
        /// the first section whose LessonName matches exactly, so these names must equal the
        /// section names and TemplateService's dictionary keys. {ING} accepts either of two lesson
        /// names. The formats "#0.#" and "#0.##" keep at least one integer digit, so 87.256 becomes
        /// 87.26 under "#0.##". "#.##" drops a zero integer part, so 0.5 shows as .5. Decimal
        /// separators follow the current culture.
        /// </summary>
        public static IEnumerable<SmsVariable> All = new List<SmsVariable>
        {
            new SmsVariable("{AD}",        "Ogrenci Adi"               , x=>x.StudentFirstName),
            new SmsVariable("{SOYAD}",    "Ogrenci Soyadi"             , x=>x.StudentLastName),

            new SmsVariable("{TARİH}",     "Sinav Tarihi"              , x=>x.ExamDate.ToDefaultDateFormat()),
            new SmsVariable("{SINAV}",     "Sinav Adi"                 , x=>x.ExamName),

            new SmsVariable("{SORUSAYISI}","Sinav soru sayisi"         , x=>x.QuestionCount.ToString()),
            new SmsVariable("{DOĞRU}",     "Toplam dogru sayisi"       , x=>x.CorrectCount.ToString()),

            new SmsVariable("{BASARI}",    "Basari yuzdesi"            , x=>x.SuccessPercent.ToString("#0.#")),
            new SmsVariable("{PUAN}",    "Ogrencinin Sinavdaki Puani"  , x=>x.Score.ToString("#0.#")),
            new SmsVariable("{SIRA}",      "Ogrenci basari siralamasi" , x=>x.GetGeneralOrder().ToString()),

            new SmsVariable("{SÖZ}",     "AYT Sozel Puani"                 , x=>x.Scores.GetValueOrDefault("AYT-SÖZ").ToString("#.##")),
            new SmsVariable("{SAY}",     "AYT Sayisal Puani"               , x=>x.Scores.GetValueOrDefault("AYT-SAY").ToString("#.##")),
            new SmsVariable("{EA}",      "AYT Esit Agirlik Puani"          , x=>x.Scores.GetValueOrDefault("AYT-EA").ToString("#.##")),

            new SmsVariable("{TRK}",      "Türkçe Net"                  , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Türkçe")?.Net.ToString("#0.##")),
            new SmsVariable("{HB}",       "Hayat Bilgisi Net"           , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Hayat Bilgisi")?.Net.ToString("#0.##")),
            new SmsVariable("{MAT}",      "Matematik Net"               , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Matematik")?.Net.ToString("#0.##")),
            new SmsVariable("{TMAT}",     "Temel Matematik Net"         , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Temel Matematik")?.Net.ToString("#0.##")),
            new SmsVariable("{FEN}",      "Fen Bilimleri Net"           , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Fen Bilimleri")?.Net.ToString("#0.##")),
            new SmsVariable("{FEN2}",     "Fen Bilimleri Net"           , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Fen Bilimler 2")?.Net.ToString("#0.##")),
            new SmsVariable("{ING}",      "Ingilizce/Yabancı Dil Net"   , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Yabancı Dil" || s.LessonName == "İngilizce")?.Net.ToString("#0.##")),
            new SmsVariable("{DIN}",      "Din Kültürü ve Ahlak Bilgisi Net", x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Din Kültürü ve Ahlak Bilgisi")?.Net.ToString("#0.##")),
            new SmsVariable("{SOS}",      "Sosyal Bilgiler Net"         , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Sosyal Bilgiler")?.Net.ToString("#0.##")),

            new SmsVariable("{EDS}",      "AYT T.Dili ve Edebiyati/Sos Bil.1 Net"     , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "T.Dili ve Edebiyati/Sos Bil.1")?.Net.ToString("#0.##")),
            new SmsVariable("{SOS2}",     "AYT Sosyal Bilimler.2 Net"   , x=>x.Sections.FirstOrDefault(s=>s.LessonName == "Sosyal Bilimler.2")?.Net.ToString("#0.##")),
            
            new SmsVariable("{NET}",      "Toplam Net"                  , x=>x.Net.ToString("#0.##")),
        };
    }
}
