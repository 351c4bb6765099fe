/*
 * Posts error reports and files through ClientPool.GetSabit, setting each report's ReporterUserId
 * to the current user's id.
 */
using System.IO;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Error
{
    public class ErrorService : ServiceBase<ErrorService>
    {
        private const string Api = "api/v1/error";

        public Result Post(ErrorModel model)
        {
            model.ReporterUserId = Context.User.Id;
            
            return ClientPool.GetSabit().Post(Api, model);
        }
        
        public Result UploadImage(string localPath)
        {
            // A null, empty or nonexistent path returns null without sending anything, so callers
            // must check for null.
            if (string.IsNullOrEmpty(localPath) || !File.Exists(localPath))
            {
                return null;
            }
            
            return ClientPool.GetSabit().PostFile("api/v1/error/upload", localPath);
        }
    }
}
