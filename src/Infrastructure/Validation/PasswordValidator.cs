/*
 * Checks a password in two steps and stops at the first failure, so a result carries at most one
 * error. The length must be 4 to 16 characters. After that, every character must be a letter or
 * digit.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Infrastructure.Validation
{
    public class PasswordValidator: IValidator<string>
    {
        public IValidationResult Validate(string value)
        {
            var errors = new List<string>();

            if (string.IsNullOrEmpty(value) || value.Length < 4 || value.Length > 16)
            {
                errors.Add("Parola 4-16 karakter arasında olmalı");
                return new ValidationResult(false, errors);
            }

            // Unicode letters count too, so "şifre1" passes, while "abc-12" fails at the hyphen.
            foreach (var c in value)
            {
                if(char.IsLetterOrDigit(c))
                    continue;
                
                errors.Add("Parola sadece harf veya rakamdan oluşabilir");
                return new ValidationResult(false, errors);
            }

            return new ValidationResult(true, errors);
        }
    }
}
