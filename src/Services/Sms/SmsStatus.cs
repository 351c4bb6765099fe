/*
 * The delivery states of a message; Waiting, the first, is 0.
 */
namespace PelroNia.WinClient.Services.Sms
{
    public enum SmsStatus
    {
        Waiting,
        Sent,
        Failed
    }
}
