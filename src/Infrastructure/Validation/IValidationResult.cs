/*
 * Outcome of a validation: a success flag and the error messages.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Infrastructure.Validation
{
    public interface IValidationResult
    {
        bool Succeeded { get; }
        IEnumerable<string> Errors { get; }
    }
}
