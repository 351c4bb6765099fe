/*
 * Checks two small rules of the client: the password validator's length and character checks, and
 * how ToResult turns an HTTP status and body into a success flag, a system-error flag and a
 * message.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure.Validation;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Three characters is one short of the 4-16 range and seventeen is one over it; the hyphen
        /// breaks the letter-or-digit rule, while a Turkish letter counts as a letter.
        /// </summary>
        [Theory]
        [InlineData("abc", false, "Parola 4-16 karakter arasında olmalı")]
        [InlineData("abcdefghijklmnopq", false, "Parola 4-16 karakter arasında olmalı")]
        [InlineData("abc-1", false, "Parola sadece harf veya rakamdan oluşabilir")]
        [InlineData("Şifre12", true, null)]
        public void PasswordValidatorReportsTheFirstRuleThatFails(string password, bool succeeded, string error)
        {
            var result = new PasswordValidator().Validate(password);
            Assert.Equal(succeeded, result.Succeeded);
            // SingleOrDefault also proves that at most one error is reported, and none (null) on
            // success.
            Assert.Equal(error, result.Errors.SingleOrDefault());
        }

        /// <summary>
        /// A JSON string body is unquoted, a null body falls back to SuccessMessage and any other
        /// success body is kept raw; failures read the error field, and only the 500 case is
        /// flagged as a system error.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.OK, "\"Kaydedildi\"", true, false, "Kaydedildi")]
        [InlineData(HttpStatusCode.OK, "null", true, false, "SuccessMessage")]
        [InlineData(HttpStatusCode.OK, "{\"id\":1}", true, false, "{\"id\":1}")]
        [InlineData(HttpStatusCode.BadRequest, "{\"error\":\"NotFound\"}", false, false, "NotFound")]
        [InlineData(HttpStatusCode.InternalServerError, "{\"error\":\"Arıza\"}", false, true, "Arıza")]
        public void ToResultReadsTheMessageOfEachAnswer(HttpStatusCode status, string body, bool success, bool systemError, string message)
        {
            var result = new HttpResponseMessage(status) { Content = new StringContent(body) }.ToResult();
            Assert.Equal(new object[] { success, systemError, message }, new object[] { result.IsSuccess, result.SystemError, result.Message });
        }
    }
}
