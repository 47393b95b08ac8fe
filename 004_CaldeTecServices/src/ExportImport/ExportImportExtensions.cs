/*
 * Turns a bool into display text: true gives "EVET", false "HAYIR".
 */
namespace CaldeTec.Services.ExportImport
{
    public static class ExportImportExtensions
    {
        public static string BooleanToText(this bool value)
        {
            return value ? "EVET" : "HAYIR";
        }
    }
}
