/*
 * Immutable validation outcome: a success flag and its error messages. A null error list is stored
 * as an empty list, so Errors is never null.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Infrastructure.Validation
{
    public class ValidationResult: IValidationResult
    {
        public ValidationResult(bool succeeded, IEnumerable<string> errors)
        {
            Succeeded = succeeded;
            Errors = errors ?? new List<string>();
        }
        public bool Succeeded { get; }
        public IEnumerable<string> Errors { get; }
    }
}
