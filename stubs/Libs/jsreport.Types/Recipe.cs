// Stands in for the jsreport client library's Recipe enum: the ways the report renderer turns a
// template into a file. Only the recipes the client names are listed.
namespace jsreport.Types
{
    public enum Recipe
    {
        ChromePdf,
        Html,
        HtmlToXlsx,
        Text
    }
}
