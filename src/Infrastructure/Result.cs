/*
 * Immutable outcome of an operation: whether it succeeded, whether a system-level error occurred,
 * and a message, all fixed by the constructor.
 */
namespace PelroNia.WinClient.Infrastructure
{
    public class Result
    {
        public Result(bool isSuccess, bool systemError, string message)
        {
            SystemError = systemError;
            IsSuccess = isSuccess;
            Message = message;
        }
        
        public bool SystemError { get; }
        public bool IsSuccess { get; }
        public string Message { get; }
    }
}
