/*
 * Email, captcha id and captcha code that UserService posts through the public client, which needs
 * no login.
 */
using System;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.User
{
    public class SendResetPasswordLinkCommand : Command
    {
        public string Email { get; set; }
        public Guid CaptchaId { get; set; }
        public string CaptchaCode { get; set; }
    }
}
