/*
 * Bundles edits to several score formulas into one command, each edit with a new base point and
 * coefficients keyed by int.
 */
using System.Collections.Generic;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Score
{
    public class BulkEditScoreFormulaCommand : Command
    {
        public BulkEditScoreFormulaCommand()
        {
            // Starts with an empty list so callers can add edits directly.
            Commands = new List<EditScoreFormulaCommand>();
        }

        public List<EditScoreFormulaCommand> Commands { get; set; }
    }

    public class EditScoreFormulaCommand
    {
        public int ScoreFormulaId { get; set; }
        public float BasePoint { get; set; }
        public Dictionary<int, float> Coefficients { get; set; }
    }
}
