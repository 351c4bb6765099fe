using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Error;
using PelroNia.WinClient.Services.Localization;
using PelroNia.WinClient.Services.Update;
using PelroNia.WinClient.Services.User;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    [Collection("server")]
    public class UserTests
    {
        private readonly StandInServer _server;

        public UserTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndReadsTheLicenceFromTheToken()
        {
            // A refused login throws with the server's error code as its message, and the caches
            // are not cleared.
            var error = Assert.Throws<InvalidOperationException>(() => _server.SignIn("admin@okul.example", "wrong"));
            Assert.Equal("InvalidUsernameOrPassword", error.Message);

            _server.SignIn();
            Assert.Equal("Atatürk Anadolu Lisesi", Context.User.SchoolName);
            Assert.Equal("Kurumsal İlkokul-Ortaokul-Lise", Context.LicenseTypeName);
            Assert.Equal(50, Context.MaxAllowedStudentCount);
            Assert.Equal(new DateTime(2027, 12, 31), Context.ExpiryDateUtc);
            Assert.True(Context.InAdminRole && Context.CanScan && Context.SupportsHighSchool && Context.SupportsPrimarySchool);

            // Context now holds the second account's licence, so every admin and level flag from
            // the first sign-in is replaced.
            _server.SignIn("okul@okul.example", "okul123");
            Assert.Equal("Cumhuriyet Ortaokulu", Singleton<UserService>.Instance.GetCurrentUserInfo().SchoolName);
            Assert.False(Context.InAdminRole || Context.SupportsHighSchool || Context.IndividualLicense);
        }

        [Fact]
        public void ANewerVersionFileIsReportedAndAnEqualOneIsNot()
        {
            // An equal version is not reported as newer.
            File.WriteAllText(_server.VersionFile, Application.ProductVersion);
            Assert.False(Singleton<UpdateService>.Instance.CheckIfNewVersionPublished());

            var parts = Application.ProductVersion.Split('.');
            // Only the last part is raised by one, e.g. 1.0.0 becomes 1.0.1, the smallest newer
            // version.
            parts[parts.Length - 1] = (int.Parse(parts.Last()) + 1).ToString();
            File.WriteAllText(_server.VersionFile, string.Join(".", parts));
            Assert.True(Singleton<UpdateService>.Instance.CheckIfNewVersionPublished());
        }

        [Fact]
        public void ARegisteredSchoolSignsInUpdatesItselfAndChangesItsPassword()
        {
            var email = Guid.NewGuid().ToString("N") + "@okul.example";
            var users = Singleton<UserService>.Instance;
            Assert.True(users.Register(new CreateUserCommand { Email = email, Password = "ilk123", SchoolName = "Yeni Okul", CityId = 6, DistrictId = 601 }).IsSuccess);
            // The duplicate address alone makes the server refuse, with no other fields set.
            Assert.Equal("EmailAlreadyRegistered", users.Register(new CreateUserCommand { Email = email, Password = "ilk123" }).Message);
            Assert.True(users.SendResetPasswordLink(new SendResetPasswordLinkCommand { Email = email }).IsSuccess);
            Assert.False(users.SendResetPasswordLink(new SendResetPasswordLinkCommand { Email = "yok@okul.example" }).IsSuccess);

            _server.SignIn(email, "ilk123");
            // The city name comes from the server, from the id given at registration.
            Assert.Equal("Ankara", Context.User.CityName);
            Assert.True(users.Update(new UpdateUserCommand { SchoolName = "Yeni Adlı Okul", Phone = "5554443322", CityId = 34, DistrictId = 3402 }).IsSuccess);
            var user = users.GetCurrentUserInfo();
            Assert.Equal(new[] { "Yeni Adlı Okul", "5554443322", "İstanbul", "Üsküdar" }, new[] { user.SchoolName, user.Phone, user.CityName, user.DistrictName });
            Assert.Equal(0, users.GetUserRecords().StudentCount);

            var refused = users.ChangePassword(new ChangeCustomerPasswordModel { CurrentPassword = "yanlis", NewPassword = "yeni123" });
            Assert.Equal("CurrentPasswordIsWrong", refused.Message);
            Assert.True(users.ChangePassword(new ChangeCustomerPasswordModel { CurrentPassword = "ilk123", NewPassword = "yeni123" }).IsSuccess);
            // A successful change also stores the new password in Config, and the sign-in below
            // shows the server took it too.
            Assert.Equal("yeni123", Config.Password);
            _server.SignIn(email, "yeni123");
        }

        [Fact]
        public void ErrorsAreReportedWithAnUploadedPicture()
        {
            _server.SignIn();
            // A file that does not exist gives null, not a failed result.
            Assert.Null(Singleton<ErrorService>.Instance.UploadImage(Path.Combine(Path.GetTempPath(), "yok.png")));
            var file = Path.GetTempFileName();
            var upload = Singleton<ErrorService>.Instance.UploadImage(file);
            // The upload has already sent the file, so it can be deleted before the result is
            // checked.
            File.Delete(file);
            Assert.True(upload.IsSuccess);
            // Message holds the stored name, which keeps the uploaded file's extension.
            Assert.EndsWith(".tmp", upload.Message);
            var model = new ErrorModel { Message = "Test", Image = upload.Message };
            Assert.True(Singleton<ErrorService>.Instance.Post(model).IsSuccess);
            // Post fills in the reporter on the model it was given, from the signed-in user.
            Assert.Equal(Context.User.Id, model.ReporterUserId);
        }

        [Fact]
        public void TheFixedListsComeFromTheSabitService()
        {
            Assert.Equal(5, Singleton<LicenseTypeService>.Instance.GetList().Count);
            Assert.Contains(Singleton<LocalizationService>.Instance.GetList(), s => s.Name == "Error" && s.Value == "Hata");
        }
    }
}
