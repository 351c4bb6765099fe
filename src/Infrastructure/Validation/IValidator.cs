/*
 * Contravariant: a validator for a base type can validate derived types.
 */
namespace PelroNia.WinClient.Infrastructure.Validation
{
    public interface IValidator<in T>
    {
        IValidationResult Validate(T value);
    }
}
