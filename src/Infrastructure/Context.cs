/*
 * Holds the signed-in user's session as process-wide static state. Login calls Set(token, user),
 * which decodes the access token and copies its license, scan and role claims into read-only
 * properties. The license-type checks and IsDemo are computed from that state on every read. Later
 * calls replace the user or edit its fields in place, so they rely on a user having been set
 * first.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using PelroNia.WinClient.Services.User;

namespace PelroNia.WinClient.Infrastructure
{
    public static class Context
    {
        public static UserModel User { get; private set; }
        public static string AccessToken { get; private set; }
        public static string Subject { get; private set; }
        public static int LicenseTypeId { get; private set; }
        public static string LicenseTypeName { get; private set; }
        public static int MaxAllowedStudentCount { get; private set; }
        public static bool CanScan { get; private set; }
        public static DateTime StartDateTimeUtc { get; private set; }
        public static DateTime ExpiryDateUtc { get; private set; }
        public static bool InAdminRole { get; private set; }
        /// <summary>
        /// Computed from LicenseTypeId on each read: type 5 makes both the high-school and
        /// primary-school checks true and IndividualLicense false, while type 1 gives
        /// primary-school and individual only.
        /// </summary>
        public static bool SupportsHighSchool => LicenseTypeId == 3 || LicenseTypeId == 4 || LicenseTypeId == 5;   // Lise
        public static bool SupportsPrimarySchool => LicenseTypeId == 1 || LicenseTypeId == 2 || LicenseTypeId == 5;   // Ilkokul
        public static bool IndividualLicense => LicenseTypeId == 1 || LicenseTypeId == 3;
        /// <summary>
        /// Freely settable, and neither Set overload touches it.
        /// </summary>
        public static int CurrentExamId { get; set; }

        /// <summary>
        /// False while User is null, because the null-conditional yields null.
        /// </summary>
        public static bool IsDemo => User?.Email == "demo@examhub.example";

        /// <summary>
        /// Replaces only the user; the token and all claim-derived values stay as they were.
        /// </summary>
        public static void Set(UserModel user)
        {
            User = user;
        }

        /// <summary>
        /// The token is stored before it is decoded, so if a claim is missing (First throws) or a
        /// value fails to parse, AccessToken is already replaced while User and the later claim
        /// values keep their old values.
        /// </summary>
        public static void Set(string token, UserModel user)
        {
            AccessToken = token;

            var handler = new JwtSecurityTokenHandler();
            var jsonToken = handler.ReadToken(token);
            var jwtToken = jsonToken as JwtSecurityToken;

            Subject = jwtToken.Claims.First(c => c.Type == "sub").Value;
            LicenseTypeId = int.Parse(jwtToken.Claims.First(c => c.Type == "license_type_id").Value);
            MaxAllowedStudentCount = int.Parse(jwtToken.Claims.First(c => c.Type == "max_allowed_student_count").Value);
            CanScan = bool.Parse(jwtToken.Claims.First(c => c.Type == "can_scan").Value);
            // The dates are read with en-US rules, so a numeric date is taken month first.
            var provider = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            StartDateTimeUtc = DateTime.Parse(jwtToken.Claims.First(c => c.Type == "start_datetime").Value, provider);
            ExpiryDateUtc = DateTime.Parse(jwtToken.Claims.First(c => c.Type == "expiry_date").Value, provider);
            // Ordinal, case-sensitive comparison: only the exact value "admin" sets the flag.
            InAdminRole = jwtToken.Claims.First(c => c.Type == "role").Value.Equals("admin");

            User = user;
        }

        public static void SetLicenseTypeName(string name)
        {
            LicenseTypeName = name;
        }

        /// <summary>
        /// Requires a set User; with none, this and Update throw NullReferenceException.
        /// </summary>
        public static void SetSmsCredit(int value)
        {
            User.SmsBalance = value;
        }

        public static void Update(int cityId, int districtId, string schoolName, string phone, string cityName, string districtName)
        {
            User.CityId = cityId;
            User.DistrictId = districtId;
            User.SchoolName = schoolName;
            User.Phone = phone;
            User.CityName = cityName;
            User.DistrictName = districtName;
        }
    }
}
