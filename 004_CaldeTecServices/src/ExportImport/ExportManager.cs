/*
 * Builds export files for users and customer rate cards. Users go to an XLSX worksheet written
 * into a caller-supplied stream, or to an XML string; rate cards go to an in-memory XLSX returned
 * as a byte array. Each spreadsheet method puts a bold, light-blue header row in row 1, writes one
 * record per row from row 2, and then autosizes the columns. Every label and fallback text comes
 * from the localization service, so headers follow the current language. The injected services are
 * stored once in the constructor and are not changed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using CaldeTec.Services.Localization;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Accounting;
using System.Web.UI.WebControls;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Payments;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;

namespace CaldeTec.Services.ExportImport
{
    /// <summary>
    /// Export manager
    /// </summary>
    public partial class ExportManager : IExportManager
    {
        #region Fields

        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly IVehicleOwnershipService _vehicleOwnershipService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ITransportVehicleLicenseOwnerService _transportVehicleLicenseOwnerService;
        private readonly ITransportVehicleFuelTypeService _transportVehicleFuelTypeService;
        private readonly ITransportVehicleOwnershipTypeService _transportVehicleOwnershipTypeService;
        private readonly ITransportVehicleTollTypeService _transportVehicleTollTypeService;
        private readonly ITransportVehicleClassService _transportVehicleClassService;
        private readonly ITransportOrderStandartExpenseService _transportOrderStandartExpenseService;
        private readonly IExpenseTypeService _expenseTypeService;
        private readonly IBonusTypeService _bonusTypeService;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportVehicleService _transportVehicleService;
        /// <summary>
        /// Supplies every header label and placeholder text in the exports below; each GetResource
        /// call resolves a key in the current language at export time.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        #endregion

        #region Ctor

        public ExportManager(ITransportVehicleTypeService transportVehicleTypeService, IVehicleOwnershipService vehicleOwnershipService, ITransportVehicleCategoryService transportVehicleCategoryService, ITransportVehicleLicenseOwnerService transportVehicleLicenseOwnerService, ITransportVehicleFuelTypeService transportVehicleFuelTypeService, ITransportVehicleOwnershipTypeService transportVehicleOwnershipTypeService, ITransportVehicleTollTypeService transportVehicleTollTypeService, ITransportVehicleClassService transportVehicleClassService, ITransportOrderStandartExpenseService transportOrderStandartExpenseService, IExpenseTypeService expenseTypeService, IBonusTypeService bonusTypeService, ITransferTypeService transferTypeService, ITransportDestinationService transportDestinationService, ITransportVehicleService transportVehicleService, ILocalizationService localizationService)
        {
            _transportVehicleTypeService = transportVehicleTypeService;
            _vehicleOwnershipService = vehicleOwnershipService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _transportVehicleLicenseOwnerService = transportVehicleLicenseOwnerService;
            _transportVehicleFuelTypeService = transportVehicleFuelTypeService;
            _transportVehicleOwnershipTypeService = transportVehicleOwnershipTypeService;
            _transportVehicleTollTypeService = transportVehicleTollTypeService;
            _transportVehicleClassService = transportVehicleClassService;
            _transportOrderStandartExpenseService = transportOrderStandartExpenseService;
            _expenseTypeService = expenseTypeService;
            _bonusTypeService = bonusTypeService;
            _transferTypeService = transferTypeService;
            _transportDestinationService = transportDestinationService;
            _transportVehicleService = transportVehicleService;
            _localizationService = localizationService;
        }

        #endregion

        #region Utilities



        #endregion

        #region Methods              

        #region Users

        /// <summary>
        /// Export users list to XLSX
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="users">Users</param>
        public virtual void ExportUsersToXlsx(Stream stream, IList<User> users)
        {
            // Only the stream is checked; a null users list fails later, in the foreach.
            if (stream == null)
                throw new ArgumentNullException("stream");

            // The package is opened on the caller's stream, and the later Save call writes the
            // finished workbook into it.
            using (var retVal = new ExcelPackage(stream))
            {
                //create the worksheet
                var worksheet = retVal.Workbook.Worksheets.Add("Users");

                //Header
                var header = new[]
                {
                    "ID",
                    _localizationService.GetResource("web.login.email"),
                    _localizationService.GetResource("Web.Users.Fields.FullName"),
                    _localizationService.GetResource("web.staff.roles"),
                    _localizationService.GetResource("Web.Users.Fields.SearchPhone"),
                    _localizationService.GetResource("Web.Promotion.Fields.CreatedOn"),
                    _localizationService.GetResource("Web.Common.Fields.Active")
                };

                // Writes and styles the seven header cells in row 1, columns 1 to 7. Because the
                // header is always written, the worksheet has a non-empty Dimension even when
                // users is empty, so the AutoFitColumns call below has a range to work on.
                for (int i = 0; i < header.Length; i++)
                {
                    worksheet.Cells[1, i + 1].Value = header[i];
                    worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                }

                // Data starts under the header, so the nth user in the list lands on row n+1. For
                // example, three users fill rows 2 to 4.
                var row = 2;

                foreach (var user in users)
                {
                    // Each row restarts at column 1, and column++ moves one cell to the right
                    // after every write. The write order below must therefore match the header
                    // order exactly.
                    var column = 1;

                    worksheet.Cells[row, column++].Value = user.Id;
                    // A blank or whitespace-only email is replaced by the localized "no email"
                    // text in square brackets, so the cell is never left empty.
                    worksheet.Cells[row, column++].Value = (!String.IsNullOrWhiteSpace(user.Email)) ? user.Email : "[" + _localizationService.GetResource("web.no.email.entered") + "]";
                    worksheet.Cells[row, column++].Value = user.GetFullName();

                    worksheet.Cells[row, column++].Value = user.GetUserRolesNames(",");
                    worksheet.Cells[row, column++].Value = user.MobilePhone;
                    // The date is written as a string in the current culture's format, not as an
                    // Excel date value.
                    worksheet.Cells[row, column++].Value = user.UserAddedDate.ToString();
                    worksheet.Cells[row, column++].Value = ExportImportExtensions.BooleanToText(user.IsActive);

                    row++;
                }

                // Autosizes every used column, header included, once all rows are written.
                worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

                retVal.Save();
            }
        }

        /// <summary>
        /// Export users list to XML
        /// </summary>
        /// <param name="users">Users</param>
        /// <returns>Result in XML format</returns>
        public virtual string ExportUsersToXml(IList<User> users)
        {
            // The XML is built in memory. Because the writer sits on a StringWriter,
            // WriteStartDocument declares utf-16 encoding in the XML declaration.
            var sb = new StringBuilder();
            var stringWriter = new StringWriter(sb);
            var xmlWriter = new XmlTextWriter(stringWriter);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("Users");
            // Tags the root element with the running application version, so consumers of the XML
            // can tell which build produced it.
            xmlWriter.WriteAttributeString("Version", AppVersion.CurrentVersion);

            foreach (var user in users)
            {
                xmlWriter.WriteStartElement("User");

                // Unlike the XLSX export, the email is written as stored, with no placeholder for
                // blanks. Active is bool.ToString() ("True"/"False") rather than the localized
                // text used in the spreadsheet.
                xmlWriter.WriteElementString("UserId", null, user.Id.ToString());
                xmlWriter.WriteElementString("Email", null, user.Email);
                xmlWriter.WriteElementString("FullName", null, user.GetFullName());
                xmlWriter.WriteElementString("Roles", null, user.GetUserRolesNames(","));
                xmlWriter.WriteElementString("Phone", null, user.MobilePhone);
                xmlWriter.WriteElementString("CreatedOn", null, user.UserAddedDate.ToString());
                xmlWriter.WriteElementString("Active", null, user.IsActive.ToString());

                xmlWriter.WriteEndElement();
            }
            // Closes the Users root. The writer is then closed so all buffered output reaches the
            // StringWriter before its text is returned.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
            return stringWriter.ToString();
        }

        #endregion
        #region transportrequests

        /// <summary>
        /// Export customer rate cards to XLSX, one worksheet per source warehouse
        /// </summary>
        /// <param name="customerRateCards">Customer rate cards</param>
        /// <returns>Result in XLSX format</returns>
        public byte[] ExportCustomerRateCardsToXlsx(IList<CustomerRateCard> customerRateCards)
        {
            //Header
            var header = new[]
            {
                _localizationService.GetResource("Web.CustomerRateCard.Fields.Customer"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.StartDate"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.EndDate"),
                _localizationService.GetResource("web.warehouse.name"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"),
                _localizationService.GetResource("web.store.name"),
                _localizationService.GetResource("web.expedition.type"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Material"),
                _localizationService.GetResource("Web.Materials.Fields.MaterialGroup"),
                _localizationService.GetResource("web.transportrequestdestinationmaterial.fields.materialproductgroup"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice"),
                _localizationService.GetResource("web.km.range.lower.value"),
                _localizationService.GetResource("web.km.range.upper.value"),
                _localizationService.GetResource("web.date.of.registration")
            };
            // The workbook is built in a MemoryStream, and its bytes are read with ToArray after
            // the package block ends, once Save has written into the stream.
            using (var ms = new MemoryStream())
            {

                using (var retVal = new ExcelPackage(ms))
                {
                    // Collects each distinct source warehouse name, taken only from cards that
                    // have a parent destination, and each name becomes the title of one worksheet.
                    // For example, cards with parents A, A and B plus one card with no parent give
                    // two sheets, A and B. The card without a parent appears on no sheet.
                    var sourceWarehouses = customerRateCards.Where(a => a.ParentTransportDestinationId.HasValue).Select(x => x.ParentTransportDestination.DestinationName).Distinct().ToArray();

                    // Each warehouse gets its own worksheet with the same 16-column header.
                    for (int i = 0; i < sourceWarehouses.Length; i++)
                    {
                        string warehouse = sourceWarehouses[i];
                        var worksheet = retVal.Workbook.Worksheets.Add(warehouse);

                        for (int j = 0; j < header.Length; j++)
                        {
                            worksheet.Cells[1, j + 1].Value = header[j];
                            worksheet.Cells[1, j + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                            worksheet.Cells[1, j + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                            worksheet.Cells[1, j + 1].Style.Font.Bold = true;
                        }
                        // Re-filters the full list for each warehouse. The HasValue test comes
                        // first so the parent navigation is only read for cards that have one.
                        // Cards sharing a name from different parent records end up on the same
                        // sheet.
                        var warehouseRateCards = customerRateCards.Where(x => x.ParentTransportDestinationId.HasValue && x.ParentTransportDestination.DestinationName == warehouse);

                        // Row numbering restarts at 2 on every sheet.
                        int row = 2;
                        foreach (var rateCard in warehouseRateCards)
                        {
                            var column = 1;
                            // Customer, TransferType and ParentTransportDestination are read
                            // without guards, so they must be loaded for every exported card. The
                            // other lookups are read only when their matching Id has a value, and
                            // fall back to an empty string otherwise.
                            worksheet.Cells[row, column++].Value = rateCard.Customer.CustomerName;
                            // Dates are written as text in day.month.year hour:minute form, so the
                            // sheet shows the same format whatever Excel's locale is.
                            worksheet.Cells[row, column++].Value = rateCard.ValidityStartDate.ToString("dd.MM.yyyy HH:mm");
                            worksheet.Cells[row, column++].Value = rateCard.ValidityEndDate.ToString("dd.MM.yyyy HH:mm");
                            worksheet.Cells[row, column++].Value = rateCard.ParentTransportDestination.DestinationName;
                            worksheet.Cells[row, column++].Value = rateCard.TransportDestinationId.HasValue ? rateCard.TransportDestination.CustomerLocationCode : string.Empty;
                            worksheet.Cells[row, column++].Value = rateCard.TransportDestinationId.HasValue ? rateCard.TransportDestination.DestinationName : string.Empty;
                            worksheet.Cells[row, column++].Value = rateCard.TransferType.TransferTypeName;
                            worksheet.Cells[row, column++].Value = rateCard.TransportVehicleTypeId.HasValue ? rateCard.TransportVehicleType.VehicleTypeDescription : string.Empty;
                            worksheet.Cells[row, column++].Value = rateCard.TransportVehicleCategoryId.HasValue ? rateCard.TransportVehicleCategory.CategoryDescription : string.Empty;
                            worksheet.Cells[row, column++].Value = rateCard.MaterialId.HasValue ? rateCard.Material.MaterialDescription : string.Empty;
                            worksheet.Cells[row, column++].Value = rateCard.MaterialGroupId.HasValue ? rateCard.MaterialGroup.MaterialGroupDescription : string.Empty;
                            worksheet.Cells[row, column++].Value = rateCard.MaterialProductGroupId.HasValue ? rateCard.MaterialProductGroup.ProductGroupName : string.Empty;
                            // The price and km range bounds are written as raw values, so they
                            // stay numeric in Excel.
                            worksheet.Cells[row, column++].Value = rateCard.TransferPrice;
                            worksheet.Cells[row, column++].Value = rateCard.KmRangeFrom;
                            worksheet.Cells[row, column++].Value = rateCard.KmRangeTo;
                            // The registration column shows the last update time when there is
                            // one, otherwise the creation time. For example, a card created
                            // 01.02.2024 08:00 and never updated shows that creation time.
                            worksheet.Cells[row, column++].Value = rateCard.UpdatedOn.HasValue ? rateCard.UpdatedOn.Value.ToString("dd.MM.yyyy HH:mm") : rateCard.CreatedOn.ToString("dd.MM.yyyy HH:mm");
                            row++;
                        }

                        // Sizes the columns on this warehouse's sheet before moving to the next
                        // one.
                        worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    }
                    // When no card has a source warehouse, or the list is empty, the loop adds no
                    // sheet. A single sheet with a plain, unstyled header row is added instead, so
                    // the returned file always contains a worksheet.
                    if (retVal.Workbook.Worksheets.Count == 0)
                    {
                        var emptySheet = retVal.Workbook.Worksheets.Add("CustomerRateCard");
                        for (int j = 0; j < header.Length; j++)
                            emptySheet.Cells[1, j + 1].Value = header[j];
                    }
                    retVal.Save();
                }

                return ms.ToArray();
            }
        }
        /// <summary>
        /// Writes all rate cards to a single CustomerRateCard sheet in list order, using a
        /// different 16-column layout. Headers ending in an asterisk mark the fields that are read
        /// without null checks below.
        /// </summary>
        public byte[] ExportCustomerRateCardsToXlsxOLD(IList<CustomerRateCard> customerRateCards)
        {
            //Header
            var header = new[]
            {
                _localizationService.GetResource("Web.Customers.Fields.CustomerName")+" *",
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType")+" *",
                _localizationService.GetResource("web.price.start.date")+" *",
                _localizationService.GetResource("web.price.end.date")+" *",
                _localizationService.GetResource("web.location.name")+" *",
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory")+" *",
                _localizationService.GetResource("Web.CustomerRateCard.Fields.PriceType")+" *",
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("web.beginning.km"),
                _localizationService.GetResource("web.finish.KM"),
                _localizationService.GetResource("Web.Companies.CompanyCatories.Fields.IsLogisticsCarrier"),
                _localizationService.GetResource("Web.Users.Fields.Town"),
                _localizationService.GetResource("Web.Users.Fields.City"),
                _localizationService.GetResource("Web.Companies.Fields.Country"),
                _localizationService.GetResource("Web.TransportVehicleClearanceBalance.Fields.Currency")+" *"
            };            
            // Same in-memory pattern as above: the bytes are taken from the MemoryStream after the
            // package has saved into it.
            using (var ms = new MemoryStream())
            {

                using (var retVal = new ExcelPackage(ms))
                {
                    //create the worksheet
                    var worksheet = retVal.Workbook.Worksheets.Add("CustomerRateCard");

                    //Header
                    for (int i = 0; i < header.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = header[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // An indexed loop is used here, so the input is read through IList indexing.
                    // Row i+2 holds the card at index i.
                    var row = 2;
                    for (int i = 0; i < customerRateCards.Count; i++)
                    {
                        var column = 1;
                        var rateCard = customerRateCards[i];
                        // Customer, TransferType, TransportDestination, TransportVehicleCategory,
                        // PriceType and Currency are dereferenced directly and must be present on
                        // every card. Vehicle type, company, town, city and country are optional
                        // and become empty strings when their navigation object is null.
                        worksheet.Cells[row, column++].Value = rateCard.Customer.CustomerName;
                        worksheet.Cells[row, column++].Value = rateCard.TransferType.TransferTypeName;
                        // Validity dates are stored as DateTime cell values here, not as
                        // preformatted text as in the per-warehouse export.
                        worksheet.Cells[row, column++].Value = rateCard.ValidityStartDate;
                        worksheet.Cells[row, column++].Value = rateCard.ValidityEndDate;
                        worksheet.Cells[row, column++].Value = rateCard.TransportDestination.DestinationName;
                        // This layout uses the vehicle category code, while the per-warehouse
                        // export shows the category description.
                        worksheet.Cells[row, column++].Value = rateCard.TransportVehicleCategory.CategoryCode;
                        worksheet.Cells[row, column++].Value = rateCard.PriceType.PriceTypeName;
                        worksheet.Cells[row, column++].Value = rateCard.TransferPrice;
                        worksheet.Cells[row, column++].Value = rateCard.TransportVehicleType != null ? rateCard.TransportVehicleType.VehicleTypeDescription : string.Empty;
                        worksheet.Cells[row, column++].Value = rateCard.KmRangeFrom;
                        worksheet.Cells[row, column++].Value = rateCard.KmRangeTo;
                        worksheet.Cells[row, column++].Value = rateCard.Company != null ? rateCard.Company.CompanyName : string.Empty;
                        worksheet.Cells[row, column++].Value = rateCard.Town != null ? rateCard.Town.TownName : string.Empty;
                        worksheet.Cells[row, column++].Value = rateCard.City != null ? rateCard.City.CityName : string.Empty;
                        worksheet.Cells[row, column++].Value = rateCard.Country != null ? rateCard.Country.CountryName : string.Empty;
                        worksheet.Cells[row, column++].Value = rateCard.Currency.CurrencyCode;
                        row++;
                    }
                    // Runs after all rows are written. The header row guarantees a non-empty
                    // Dimension even when the list is empty.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    retVal.Save();
                }
                return ms.ToArray();
            }
        }

        #endregion

        
        #endregion
    }
}
