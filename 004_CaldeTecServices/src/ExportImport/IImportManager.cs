using System.IO;

namespace CaldeTec.Services.ExportImport
{
    /// <summary>
    /// Import manager interface
    /// </summary>
    public interface IImportManager
    {

        /// <summary>
        /// Import transport vehicles from XLSX file
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="companyId">CompanyId</param>
        /// <returns>Import result</returns>
        string ImportTransportVehiclesFromXlsx(Stream stream, int companyId);

        /// <summary>
        /// Unlike the vehicle import, this takes no company id. Like the other imports, it reports
        /// its outcome as a string.
        /// </summary>
        string ImportTransportVehicleWageFromXlsx(Stream stream);


        /// <summary>
        /// Import customer rate cards from XLSX file
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <returns>Import result</returns>
        string ImportCustomerRateCardFromXlsx(Stream stream);


        /// <summary>
        /// Import transport order standart expense from XLSX file
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <returns>Import result</returns>
        string ImportStandartExpenseFromXlsx(Stream stream);

        /// <summary>
        /// Import bonus from XLSX file
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <returns>Import result (bonus)</returns>
        string ImportBonusFromXlsx(Stream stream);
    }
}
