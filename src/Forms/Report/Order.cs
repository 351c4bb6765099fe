/*
 * Each Order pairs a display name and description with a sort key taken from a StudentOpticalForm
 * and a sort direction, and Apply sorts a sequence of forms by that key. The static instances are
 * shared presets, grouped into DefaultItems, TytItems and AytItems as the choices offered for each
 * kind of report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.Optic.Form;

namespace PelroNia.WinClient.Forms.Report
{
    public class Order
    {
        public Order(string name, string description, Func<StudentOpticalForm,IComparable> selector, bool descending)
        {
            Name = name;
            Description = description;
            Selector = selector;
            Descending = descending;
        }

        public string Name { get; }

        public string Description { get; }

        public bool Descending { get; }

        public Func<StudentOpticalForm, IComparable> Selector { get; }

        public static readonly Order Score = new Order("Score", "Puana Göre Sıralı",
            f => f.Score, true);

        public static readonly Order AytLang = new Order("AYT-DİL", "Ayt-DİL Puanina Göre Sıralı",
            f =>
            {
                // A form with no "AYT-DİL" entry in Scores gets a key of 0, so in this descending
                // order it sorts below any form with a positive score for that test.
                var hasIt = f.Scores.TryGetValue("AYT-DİL", out var val);
                return hasIt ? val : 0;
            }, true);

        public static readonly Order AytSay = new Order("AYT-SAY", "Ayt-SAY Puanina Göre Sıralı",
            f =>
            {
                var hasIt = f.Scores.TryGetValue("AYT-SAY", out var val);
                return hasIt ? val : 0;
            }, true);

        public static readonly Order AytEa = new Order("AYT-EA", "Ayt-EA Puanina Göre Sıralı",
            f =>
            {
                var hasIt = f.Scores.TryGetValue("AYT-EA", out var val);
                return hasIt ? val : 0;
            }, true);

        public static readonly Order AytSoz = new Order("AYT-SÖZ", "Ayt-SÖZ Puanina Göre Sıralı",
            f =>
            {
                var hasIt = f.Scores.TryGetValue("AYT-SÖZ", out var val);
                return hasIt ? val : 0;
            }, true);

        /// <summary>
        /// Uses the same key as Score (the form's Score property) and differs only in its name and
        /// description.
        /// </summary>
        public static readonly Order Tyt = new Order("TYT", "TYT Puanina Göre Sıralı",
            f => f.Score, true);

        public static readonly Order Net = new Order("NET", "Nete Göre Sıralı",
            f => f.Net, true);

        public static readonly Order StudentNumber = new Order("StudentNumber", "Öğrenci Numarasına Göre Sıralı",
            f => f.StudentNumber, false);

        /// <summary>
        /// Sorts by first name, then last name, as one string joined by a space, in ascending
        /// order.
        /// </summary>
        public static readonly Order NameSurname = new Order("NameSurname", "Ad Soyada Göre Sıralı",
            f => f.StudentFirstName + " " + f.StudentLastName, false);

        public static readonly Order[] DefaultItems = new[] { Score, Net, StudentNumber, NameSurname };

        public static readonly Order[] TytItems = new[] { Tyt, Net, StudentNumber, NameSurname };

        public static readonly Order[] AytItems = new[] { AytSay, AytEa, AytSoz, AytLang, Net, StudentNumber, NameSurname };
        
        public IEnumerable<StudentOpticalForm> Apply(IEnumerable<StudentOpticalForm> forms)
        {
            // LINQ ordering is deferred, so the sort runs only when the result is enumerated. It
            // is also stable, so forms with equal keys keep their input order.
            return !Descending ? forms.OrderBy(Selector) : forms.OrderByDescending(Selector);
        }
    }
}
