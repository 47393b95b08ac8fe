namespace ReportTMS.Models
{
    /// <summary>
    /// The model the generated view imports page (008 Views__ViewImports) names; no view reads a
    /// member of it.
    /// </summary>
    public class ViewBaseModel
    {
    }
}
