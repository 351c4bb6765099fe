/*
 * Counts SMS credits: one per message plus one more for each full 160 characters of its length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroNia.WinClient.Services.Sms
{
    public class SmsCreditCalculator
    {
        private static readonly decimal CharacterCountPerSms = 160;

        public int Calculate(string message)
        {
            // Decimal division keeps the fraction for Floor: 159 characters gives 1, 160 gives 2,
            // 320 gives 3, and an empty body still gives 1.
            return 1 + (int)Math.Floor(message.Length / CharacterCountPerSms);
        }

        public int Calculate(IEnumerable<string> messages)
        {
            return messages.Sum(Calculate);
        }
    }
}
