using System.Collections.Generic;

namespace PelroNia.WinClient.Services.OpticalForm
{
    /// <summary>
    /// How many wrong answers cancel one correct answer. Id is that rate (0: none) and also the
    /// item's index in All, since the exam form selects a stored rate by index.
    /// </summary>
    public class IncorrectEliminationRate
    {
        public static List<IncorrectEliminationRate> All { get; } = new List<IncorrectEliminationRate>
        {
            new IncorrectEliminationRate(0, "Yok"),
            new IncorrectEliminationRate(1, "1 Yanlış 1 Doğruyu Götürür"),
            new IncorrectEliminationRate(2, "2 Yanlış 1 Doğruyu Götürür"),
            new IncorrectEliminationRate(3, "3 Yanlış 1 Doğruyu Götürür"),
            new IncorrectEliminationRate(4, "4 Yanlış 1 Doğruyu Götürür")
        };

        private IncorrectEliminationRate(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }
    }
}
