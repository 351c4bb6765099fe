/*
 * String constants for student source types; as const fields, each use compiles to the literal.
 */
namespace PelroNia.WinClient.Services.Student
{
    public class SourceTypes
    {
        public const string Single = "Single";
        public const string ESchool = "ESchool";
        public const string Bulk = "Bulk";
        public const string Migration = "Migration";
    }
}
