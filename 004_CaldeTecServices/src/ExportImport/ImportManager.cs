/*
 * Imports Excel workbooks, read with EPPlus, into transport vehicles, vehicle wages, customer rate
 * cards with route distances, standard expenses and bonuses. Each method walks rows from row 2
 * until an end-of-data test fires. It resolves the names typed in cells to entity ids through the
 * injected services, then inserts a record or updates a matching one, stamping the current user
 * from the work context. Row problems are mostly collected as localized messages in a
 * StringBuilder that is returned. Any exception stops the walk and is rethrown carrying those
 * messages, after earlier rows have already gone to the services. Shared helpers map header labels
 * to column numbers, turn cells into text and parse prices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Web;
using OfficeOpenXml;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Cms;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Core.Domain.Topics;
using CaldeTec.Core.Domain.Vendors;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.Seo;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Stores;
using CaldeTec.Services.Customers;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Companies;
using CaldeTec.Core.Domain.Companies;
using System.Globalization;
using CaldeTec.Services.Users;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.Common;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Services.Regions;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Payments;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Vehicles;

namespace CaldeTec.Services.ExportImport
{
    /// <summary>
    /// Import manager
    /// </summary>
    public class ImportManager : IImportManager
    {
        #region Fields

        /// <summary>
        /// Gives the working language culture and the current user; the user's Id is written into
        /// the created-by, updated-by or assignment fields of the records every import method here
        /// saves.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IRegionService _regionService;
        private readonly IUserService _userService;
        private readonly IUserActivityService _userActivityService;
        /// <summary>
        /// Resolves the header labels whose array order fixes each sheet's column layout, and the
        /// message templates written to the result text; the vehicle import also compares the first
        /// sheet's name against one of its resources.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly ICompanyService _companyService;
        private readonly ICustomerService _customerService;
        private readonly ICustomerRateCardService _customerRateCardService;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IExpenseTypeService _expenseTypeService;
        private readonly ICurrencyService _currencyService;
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly IBonusTypeService _bonusTypeService;
        private readonly IBonusService _bonusService;
        private readonly IBonusDetailService _bonusDetailService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ITransportVehicleWageService _transportVehicleWageService;
        private readonly ITransportDestinationDistanceService _transportDestinationDistanceService;
        private readonly ITransportDestinationDistanceProviderService _transportDestinationDistanceProviderService;
        /// <summary>
        /// Looked up and written only by the standard expense import, which matches existing
        /// expenses by destination pair, vehicle type, category, expense type and exact validity
        /// window.
        /// </summary>
        private readonly ITransportOrderStandartExpenseService _standartExpenseService;
        private readonly IBonusAmountService _bonusAmountService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IVehicleOwnershipService _vehicleOwnershipService;
        private readonly ITransportVehicleLicenseOwnerService _transportVehicleLicenseOwnerService;
        private readonly ITransportVehicleFuelTypeService _transportVehicleFuelTypeService;
        private readonly ITransportVehicleOwnershipTypeService _transportVehicleOwnershipTypeService;
        private readonly ITransportVehicleTollTypeService _transportVehicleTollTypeService;
        private readonly ITransportVehicleClassService _transportVehicleClassService;
        private readonly ITransportVehicleStatusService _transportVehicleStatusService;
        private readonly ITransportVehicleDestinationService _transportVehicleDestinationService;
        /// <summary>
        /// Used only by the vehicle import, to link a new vehicle to a current account whose name
        /// matches the row's account column.
        /// </summary>
        private readonly ICurrentAccountService _currentAccountService;
        #endregion

        #region Ctor

        /// <summary>
        /// Stores each injected service as is; no argument is checked for null here, so a null
        /// dependency shows up only when an import method that uses it runs.
        /// </summary>
        public ImportManager(IWorkContext workContext,
            ITransportVehicleService transportVehicleService, 
            IRegionService regionService, 
            IUserService userService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            ICompanyService companyService,
            ICustomerService customerService,
            ICustomerRateCardService customerRateCardService,
            ITransferTypeService transferTypeService,
            ITransportDestinationService transportDestinationService,
            IExpenseTypeService expenseTypeService,
            ICurrencyService currencyService, ICountryService countryService, ICityTownService cityTownService, IBonusTypeService bonusTypeService,
            IBonusService bonusService,
            IBonusDetailService bonusDetailService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
            ITransportVehicleWageService transportVehicleWageService,
            ITransportDestinationDistanceService transportDestinationDistanceService,
            ITransportDestinationDistanceProviderService transportDestinationDistanceProviderService,
            ITransportOrderStandartExpenseService standartExpenseService,
            IBonusAmountService bonusAmountService,
            ITransportOrderService transportOrderService,
            IVehicleOwnershipService vehicleOwnershipService,
            ITransportVehicleLicenseOwnerService transportVehicleLicenseOwnerService,
            ITransportVehicleFuelTypeService transportVehicleFuelTypeService,
            ITransportVehicleOwnershipTypeService transportVehicleOwnershipTypeService,
            ITransportVehicleTollTypeService transportVehicleTollTypeService,
            ITransportVehicleClassService transportVehicleClassService,
            ITransportVehicleStatusService transportVehicleStatusService,
            ITransportVehicleDestinationService transportVehicleDestinationService,
            ICurrentAccountService currentAccountService
            ) 
        {
            this._workContext = workContext;
            this._transportVehicleService = transportVehicleService;
            this._regionService = regionService;
            this._userService = userService;
            this._userActivityService = userActivityService;
            _localizationService = localizationService;
            this._companyService = companyService;
            this._customerService = customerService;
            this._customerRateCardService = customerRateCardService;
            this._transferTypeService = transferTypeService;
            this._transportDestinationService = transportDestinationService;
            this._expenseTypeService = expenseTypeService;
            _currencyService = currencyService;
            _countryService = countryService;
            _cityTownService = cityTownService;
            _bonusTypeService = bonusTypeService;
            _bonusService = bonusService;
            _bonusDetailService = bonusDetailService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _transportVehicleWageService = transportVehicleWageService;
            _transportDestinationDistanceService = transportDestinationDistanceService;
            _transportDestinationDistanceProviderService = transportDestinationDistanceProviderService;
            _standartExpenseService = standartExpenseService;
            _bonusAmountService = bonusAmountService;
            this._transportOrderService = transportOrderService;
            _vehicleOwnershipService = vehicleOwnershipService;
            _transportVehicleLicenseOwnerService = transportVehicleLicenseOwnerService;
            _transportVehicleFuelTypeService = transportVehicleFuelTypeService;
            _transportVehicleOwnershipTypeService = transportVehicleOwnershipTypeService;
            _transportVehicleTollTypeService = transportVehicleTollTypeService;
            _transportVehicleClassService = transportVehicleClassService;
            _transportVehicleStatusService = transportVehicleStatusService;
            _transportVehicleDestinationService = transportVehicleDestinationService;
            _currentAccountService = currentAccountService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Returns the index of the column.
        /// </summary>
        /// <param name="properties">The properties of the current object.</param>
        /// <param name="columnName">The name of the column to be found.</param>
        /// <returns>
        /// 0 - Indicates the column has not been found.
        /// Any other number indicates the actual column number.
        /// </returns>
        protected virtual int GetColumnIndex(string[] properties, string columnName)
        {
            if (properties == null)
                throw new ArgumentNullException("properties");

            if (columnName == null)
                throw new ArgumentNullException("columnName");

            // Scans the labels in order and returns the first match, ignoring case, as a 1-based
            // column. Callers pass properties[n] from the same array, so the result is n+1:
            // properties[3] gives column 4. If two labels resolve to the same text ignoring case,
            // both lookups return the earlier column. The sheet's own header row is never read, so
            // columns must sit in the array's order.
            for (int i = 0; i < properties.Length; i++)
                if (properties[i].Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return i + 1; //excel indexes start from 1

            // Reached only when no label matches; the callers in this class look up an element of
            // the same array, so a match is found at or before that element.
            return 0;
        }

        /// <summary>
        /// Converts column to the appropriate string (according the the type of parameter columnValue)
        /// </summary>
        /// <param name="columnValue">The initial column value</param>
        /// <returns>The converted string</returns>
        protected virtual string ConvertColumnToString(object columnValue)
        {

            // Empty cells come back from EPPlus as null, and null is passed through rather than
            // turned into an empty string, so callers that chain ToLower must first ensure the
            // cell has a value.
            if (columnValue == null)
                return null;

            // Convert.ToString formats numbers and dates with the current thread culture, which is
            // the same culture the later Convert.ToDateTime, Convert.ToDecimal and TryParse calls
            // use to read the text back.
            return Convert.ToString(columnValue);

        }

        /// <summary>
        /// Looks the MIME type up from the file extension through System.Web's MimeMapping, which
        /// answers application/octet-stream for extensions it does not know.
        /// </summary>
        protected virtual string GetMimeTypeFromFilePath(string filePath)
        {
            // The replacement below turns every unknown-extension answer into image/jpeg, whatever
            // the file really is, so callers get an image type for any path that MimeMapping
            // cannot map.
            string mimeType = MimeMapping.GetMimeMapping(filePath);

            //little hack here because MimeMapping does not contain all mappings (e.g. PNG)
            if (mimeType == "application/octet-stream")
                mimeType = "image/jpeg";

            return mimeType;
        }

        /// <summary>
        /// Turns a price cell's text into a nullable decimal, giving null instead of throwing when
        /// the text is missing or does not parse.
        /// </summary>
        protected virtual decimal? GetRateCardPrice(string price)
        {
            decimal? result = null;

            decimal decimalResult;
            // decimal.TryParse reads the text with the current culture. Null or empty text and
            // text that does not parse, such as "abc", all give null; "150" gives 150. Callers
            // treat null as "no price", skipping the rate card in one import and rejecting the row
            // in another.
            if (!string.IsNullOrEmpty(price) && decimal.TryParse(price, out decimalResult))
            {
                result = decimalResult;
            }

            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Import transport vehicles from XLSX file
        /// </summary>
        /// <param name="stream">Stream</param>
        public virtual string ImportTransportVehiclesFromXlsx(Stream stream, int companyId)
        {
            // Gathers one line per outcome: a required-field warning, a rejection naming the
            // offending value, or a success naming the plate. Most lines end in <br/>, so the text
            // is meant for HTML display.
            StringBuilder sb = new StringBuilder();
            // The package reads the workbook from the stream; the using block disposes it on every
            // exit, including the rethrow in the catch further down.
            using (var excelPackage = new ExcelPackage(stream))
            {
                // get the first worksheet in the workbook
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.FirstOrDefault();

                // Only the first worksheet is read, and its name must equal the localized resource
                // text exactly. This check runs before the try block, so the AppException reaches
                // the caller unwrapped. The array below fixes the layout: entry n is column n+1,
                // and entries 0–17 carry " *" for the required columns 1–18; entries 18–39
                // (columns 19–40) are optional.
                if (worksheet == null || worksheet.Name != _localizationService.GetResource("web.transportorders.transportvehicles"))
                    throw new AppException("No worksheet found");

                //the columns
                string[] properties = new string[]
                {
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType") + " *", //0
                    _localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleBoxType") + " *", //1
                    _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleOwnershipId") + " *", //2                   
                    _localizationService.GetResource("web.transportvehicles.fields.vehicleplatenumber") + " *",//3
                    _localizationService.GetResource("Web.TransportVehicles.Fields.SelectedRegisteredWarehouseId") + " *", //4
                    _localizationService.GetResource("Web.Trailers.Fields.ModelYear") + " *", //5
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory") + " *", //6
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner") + " *", //7
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleFuelType") + " *", //8
                    _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleKm") + " *", //9
                    _localizationService.GetResource("Web.TransportVehicles.Fields.ChassisOwnershipType") + " *", //10
                    _localizationService.GetResource("Web.TransportVehicles.Fields.AirConOwnershipType") + " *", //11
                    _localizationService.GetResource("Web.TransportVehicles.Fields.LiftOwnershipType") + " *", //12
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TollType") + " *", //13
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClass") + " *", //14
                    _localizationService.GetResource("web.transportvehicles.fields.driveruser") + " *", //15
                    _localizationService.GetResource("web.Driver.ID.Number") + " *",//16
                    _localizationService.GetResource("Web.CurrentAccount.Fields.Name") + " *", //17
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeName"), //18
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeModel"), //19
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeYear"), //20
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeName"), //21
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeModel"), //22
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeYear"), //23
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeName"), //24
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeModel"), //25
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeYear"), //26
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TrafficInsuranceEndDate"), //27
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TrafficInsuranceCompanyName"), //28
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TrafficInsuranceLicenceOwnerName"), //29
                    _localizationService.GetResource("Web.TransportVehicles.Fields.InsuranceEndDate"), //30
                    _localizationService.GetResource("Web.TransportVehicles.Fields.InsuranceCompanyName"), //31
                    _localizationService.GetResource("Web.TransportVehicles.Fields.InsuranceLicenceOwnerName"), //32
                    _localizationService.GetResource("Web.TransportVehicles.Fields.CommodityEndDate"), //33
                    _localizationService.GetResource("Web.TransportVehicles.Fields.CommodityInsuranceCompanyName"), //34
                    _localizationService.GetResource("Web.TransportVehicles.Fields.CommodityLicenceOwnerName"), //35
                    _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleInspectionEndDate"), //36
                    _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleInspectionInsuranceCompanyName"), //37
                    _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleInspectionLicenceOwnerName"), //38
                    _localizationService.GetResource("Web.TransportVehicles.Fields.IsTachographUndertaking") //39

            };

                //find start row (skip heading rows)
                int iRow = 2;
                int _countSuccess = 0;
                // Any exception inside the row walk, such as a failed date or number conversion,
                // ends the whole import; rows inserted before it are not undone here.
                try
                {
                    // Row 1 holds the headers, so the walk starts at row 2 and advances once per
                    // row, either at the bottom of the loop or just before each continue.
                    while (true)
                    {
                        bool allColumnsAreEmpty = true;
                        // The end of data is the first row whose required columns 1–18 are all
                        // empty. Optional columns are not looked at, so a row holding only
                        // optional values also ends the import, and nothing below it is read.
                        for (var i = 1; i <= 18; i++)
                            if (worksheet.Cells[iRow, i].Value != null && !string.IsNullOrEmpty(worksheet.Cells[iRow, i].Value.ToString()))
                            {
                                allColumnsAreEmpty = false;
                                break;
                            }

                        if (allColumnsAreEmpty)
                            break;

                        bool hasAnyError = false;

                        // Any blank or whitespace-only required cell adds one warning and marks
                        // the row; that row then skips all processing and only iRow advances at
                        // the bottom of the loop.
                        for (int i = 1; i <= 18/*18 mecburi alanların sayısı*/; i++)
                        {
                            if (worksheet.Cells[iRow, i].Value == null || string.IsNullOrWhiteSpace(worksheet.Cells[iRow, i].Value.ToString()))
                            {
                                hasAnyError = true;
                                sb.AppendLine(string.Format(_localizationService.GetResource("web.import.insert.data.error"), iRow));
                                break;
                            }
                        }

                        if (!hasAnyError)
                        {
                            var culture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
                            TextInfo textInfo = culture.TextInfo;

                            // Each value is read at the column GetColumnIndex gives for the
                            // array's own entry, that is entry index plus one. These 18 values
                            // skip null checks because the required-field loop has just shown each
                            // cell non-blank. Lowercasing with the current culture lets the
                            // lookups below compare against lowercased reference names.
                            var _aracTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[0])].Value).ToLower();
                            var _aracKasaTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[1])].Value).ToLower();
                            var _aracSahiplikDurumu = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[2])].Value).ToLower();
                            // The plate drops all spaces and is uppercased, so "34 abc 123"
                            // becomes "34ABC123"; this normalized form is both checked for
                            // duplicates and stored on the vehicle.
                            var _plaka = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[3])].Value).Replace(" ", "").ToUpper();
                            var _cariDepo = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[4])].Value).ToLower();
                            var _arackKasaModel = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value).ToLower();
                            var _aracKategorisi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[6])].Value).ToLower();
                            var _lisansSahipligi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[7])].Value).ToLower();
                            var _yakitTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[8])].Value).ToLower();
                            var _aracKm = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[9])].Value).ToLower();
                            var _kasaSahipligi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[10])].Value).ToLower();
                            var _klimaSahipligi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[11])].Value).ToLower();
                            var _asansorSahipligi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[12])].Value).ToLower();
                            var _gecisCihazTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[13])].Value).ToLower();
                            var _aracSinifi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[14])].Value).ToLower();
                            var _suruculer = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[15])].Value).ToLower();
                            var _suruculerID = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[16])].Value).ToLower();
                            var _cariHesapAdi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[17])].Value).ToLower();

                            // Optional columns become null when the cell is empty; a
                            // whitespace-only cell becomes a whitespace string instead, which
                            // later IsNullOrEmpty tests treat as a value.
                            var _AracKasaMarkasi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[18])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[18])].Value).ToLower() : null;

                            var _AracKasaModel = worksheet.Cells[iRow, GetColumnIndex(properties, properties[19])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[19])].Value).ToLower() : null;

                            var _AracKasaYil = worksheet.Cells[iRow, GetColumnIndex(properties, properties[20])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[20])].Value).ToLower() : null;

                            var _AracKlimaMarkasi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[21])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[21])].Value).ToLower() : null;

                            var _AracKlimaModel = worksheet.Cells[iRow, GetColumnIndex(properties, properties[22])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[22])].Value).ToLower() : null;

                            var _AracKlimaYil = worksheet.Cells[iRow, GetColumnIndex(properties, properties[23])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[23])].Value).ToLower() : null;

                            var _AracAsansorMarkasi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[24])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[24])].Value).ToLower() : null;

                            var _AracAsansorModel = worksheet.Cells[iRow, GetColumnIndex(properties, properties[25])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[25])].Value).ToLower() : null;

                            var _AracAsansorYil = worksheet.Cells[iRow, GetColumnIndex(properties, properties[26])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[26])].Value).ToLower() : null;

                            var _TrafikSigortasiBitisTarihi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[27])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[27])].Value).ToLower() : null;

                            var _TrafikSigortasiYapilanFirma = worksheet.Cells[iRow, GetColumnIndex(properties, properties[28])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[28])].Value).ToLower() : null;

                            var _TrafikSigortasiSahipligi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[29])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[29])].Value).ToLower() : null;

                            var _KaskoBitisTarihi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[30])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[30])].Value).ToLower() : null;

                            var _KaskoYapilanFirma = worksheet.Cells[iRow, GetColumnIndex(properties, properties[31])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[31])].Value).ToLower() : null;

                            var _KaskoSahipligi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[32])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[32])].Value).ToLower() : null;

                            var _EmtiaBitisTarihi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[33])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[33])].Value).ToLower() : null;

                            var _EmtiaYapilanFirma = worksheet.Cells[iRow, GetColumnIndex(properties, properties[34])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[34])].Value).ToLower() : null;

                            var _EmtiaSahipligi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[35])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[35])].Value).ToLower() : null;

                            var _MuayeneBitisTarihi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[36])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[36])].Value).ToLower() : null;

                            var _MuayeneYapilanFirma = worksheet.Cells[iRow, GetColumnIndex(properties, properties[37])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[37])].Value).ToLower() : null;

                            var _MuayeneSahipligi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[38])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[38])].Value).ToLower() : null;

                            var _TakografYapiliyor = worksheet.Cells[iRow, GetColumnIndex(properties, properties[39])].Value != null ?
                                    ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[39])].Value).ToLower() : null;

                            #region Field Validation

                            // Each reference lookup fetches the whole list from its service on
                            // every row and takes the first entry whose lowercased text equals the
                            // cell value. On a miss the row is reported with the value uppercased
                            // and skipped; iRow is advanced here because continue bypasses the
                            // increment at the loop's bottom.
                            var aracTipi = _transportVehicleTypeService.GetAllTransportVehicleTypes().FirstOrDefault(x => x.VehicleTypeDescription.ToLower() == _aracTipi);
                            if (aracTipi == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.type") + "<br/>", iRow, _aracTipi.ToUpper()));
                                continue;
                            }

                            // Box types are searched only among those of the matched vehicle type,
                            // so a box type name that exists only for another vehicle type is
                            // rejected.
                            var aracKasaTipi = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(aracTipi.Id).FirstOrDefault(x => x.BoxType.ToLower() == _aracKasaTipi);
                            if (aracKasaTipi == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.body.type") + "<br/>", iRow, _aracKasaTipi.ToUpper()));
                                continue;
                            }

                            // The ownership status must match a vehicle ownership record by its
                            // lowercased type text; no default is applied when it is missing.
                            var aracSahiplikDurumu = _vehicleOwnershipService.GetVehicleOwnerships().FirstOrDefault(x => x.VehicleOwnershipType.ToLower() == _aracSahiplikDurumu);
                            if (aracSahiplikDurumu == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.ownership.status") + "<br/>", iRow, _aracSahiplikDurumu.ToUpper()));
                                continue;
                            }

                            // The normalized plate is checked against vehicles already recorded
                            // for this company only, so the same plate under another company does
                            // not block the row.
                            var plakayaAitBirKayitMevcut = _transportVehicleService.GetTransportVehicleByPlateNumber(_plaka, companyId);
                            if (plakayaAitBirKayitMevcut != null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.vehicle.license.plate.already.registered") + "<br/>", iRow, _plaka));
                                continue;
                            }

                            // Category, license owner and fuel type follow the same pattern: the
                            // full list each row, first lowercased match, otherwise the row is
                            // reported and skipped.
                            var aracKategorisi = _transportVehicleCategoryService.GetAllTranportVehicleCategories().FirstOrDefault(x => x.CategoryDescription.ToLower() == _aracKategorisi);
                            if (aracKategorisi == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.category") + "<br/>", iRow, _aracKategorisi.ToUpper()));
                                continue;
                            }

                            var lisanOwner = _transportVehicleLicenseOwnerService.GetTransportVehicleLicenseOwners().FirstOrDefault(x => x.LicenseOwnerName.ToLower() == _lisansSahipligi);
                            if (lisanOwner == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.license.ownership") + "<br/>", iRow, _lisansSahipligi.ToUpper()));
                                continue;
                            }

                            var yakit = _transportVehicleFuelTypeService.GetTransportVehicleFuelTypes().FirstOrDefault(x => x.FuelName.ToLower() == _yakitTipi);
                            if (yakit == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.fuel.type") + "<br/>", iRow, _yakitTipi.ToUpper()));
                                continue;
                            }

                            // Loaded once per row and shared by seven lookups: chassis, air-con
                            // and lift ownership, which are required, and the four insurance and
                            // inspection ownership fields, which are optional.
                            var ownershipTypes = _transportVehicleOwnershipTypeService.GetAllTransportVehicleOwnershipTypes(filter: null).ToList();

                            // Chassis, air-con and lift ownership must each match an ownership
                            // type name; a miss rejects the whole row even if every other column
                            // is valid.
                            var boxOwner = ownershipTypes.FirstOrDefault(x => x.OwnershipTypeName.ToLower() == _kasaSahipligi);
                            if (boxOwner == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.safe.ownership") + "<br/>", iRow, _kasaSahipligi.ToUpper()));
                                continue;
                            }

                            var climaOwner = ownershipTypes.FirstOrDefault(x => x.OwnershipTypeName.ToLower() == _klimaSahipligi);
                            if (climaOwner == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.air.conditioner.ownership") + "<br/>", iRow, _klimaSahipligi.ToUpper()));
                                continue;
                            }

                            var liftOwner = ownershipTypes.FirstOrDefault(x => x.OwnershipTypeName.ToLower() == _asansorSahipligi);
                            if (liftOwner == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.elevator.ownership") + "<br/>", iRow, _asansorSahipligi.ToUpper()));
                                continue;
                            }

                            // Toll device type and vehicle class close the required lookups; after
                            // these the row needs only a valid driver to be saved.
                            var _transportVehicleTollType = _transportVehicleTollTypeService.GetAllTransportVehicleTollTypes().FirstOrDefault(x => x.TollTypeName.ToLower() == _gecisCihazTipi);
                            if (_transportVehicleTollType == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.pass.through.device.type") + "<br/>", iRow, _gecisCihazTipi.ToUpper()));
                                continue;
                            }

                            var aracSinifi = _transportVehicleClassService.GetTransportVehicleClasses().FirstOrDefault(x => x.VehicleClassName.ToLower() == _aracSinifi);
                            if (aracSinifi == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.class") + "<br/>", iRow, _aracSinifi.ToUpper()));
                                continue;
                            }

                            // A numeric driver ID whose length is not 11, such as "1234", is
                            // reported and the row skipped before any user lookup is made.
                            if (_suruculerID.Length != 11 && long.TryParse(_suruculerID, out _))
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.in.the.line") + " : {1} " + _localizationService.GetResource("web.tr.ID.number.invalid") + "<br/>", iRow, _suruculerID));
                                continue;
                            }

                            // The driver is found by ID number and must belong to the company the
                            // vehicles are imported for; a user from another company is reported
                            // exactly as if not found.
                            var surucu = _userService.GetUserByIDNumber(_suruculerID);
                            if (surucu == null || surucu.CompanyId != companyId)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.in.the.line") + " : {1} " + _localizationService.GetResource("web.tr.driver.ID.not.found.in.system") + "<br/>", iRow, _suruculerID));
                                continue;
                            }

                            // Till, climate and lift brands are optional and searched only among
                            // active, non-deleted entries; an unknown brand name leaves the id
                            // null without any message, and the row is still saved.
                            int? _AracKasaMarkasiId = null;
                            if (!string.IsNullOrEmpty(_AracKasaMarkasi))
                            {
                                var kasaMarkasi = _transportVehicleService.GetTransportVehicleTillTypes(x => x.IsDeleted == false && x.IsActive)
                                    .FirstOrDefault(a => a.TillType.ToLower() == _AracKasaMarkasi);

                                if (kasaMarkasi != null)
                                {
                                    _AracKasaMarkasiId = kasaMarkasi.Id;
                                }
                            }

                            int? _AracKlimaMarkasiId = null;
                            if (!string.IsNullOrEmpty(_AracKlimaMarkasi))
                            {
                                var klimaMarkasi = _transportVehicleService.GetTransportVehicleClimateTypes(x => x.IsDeleted == false && x.IsActive)
                                    .FirstOrDefault(a => a.ClimateType.ToLower() == _AracKlimaMarkasi);

                                if (klimaMarkasi != null)
                                {
                                    _AracKlimaMarkasiId = klimaMarkasi.Id;
                                }
                            }

                            int? _AracAsansorMarkasiId = null;
                            if (!string.IsNullOrEmpty(_AracAsansorMarkasi))
                            {
                                var asansorMarkasi = _transportVehicleService.GetTransportVehicleLiftTypes(x => x.IsDeleted == false && x.IsActive)
                                    .FirstOrDefault(a => a.LiftType.ToLower() == _AracAsansorMarkasi);

                                if (asansorMarkasi != null)
                                {
                                    _AracAsansorMarkasiId = asansorMarkasi.Id;
                                }
                            }

                            // Convert.ToDateTime parses with the current culture; text that is not
                            // a date throws FormatException, which the outer catch turns into an
                            // abort of the whole import rather than a skipped row.
                            DateTime? _TrafikSigortasiBitisTarihiConverted = null;
                            if (!string.IsNullOrEmpty(_TrafikSigortasiBitisTarihi))
                            {
                                _TrafikSigortasiBitisTarihiConverted = Convert.ToDateTime(_TrafikSigortasiBitisTarihi);
                            }

                            // Fetched once per row and shared by the traffic, insurance, commodity
                            // and inspection company lookups; only active, non-deleted companies
                            // can match.
                            var insuranceCompanyList = _transportVehicleService.GetTransportVehicleInsuranceCompanies(x => x.IsDeleted == false && x.IsActive).ToList();

                            int? _TrafikSigortasiYapilanFirmaId = null;
                            if (!string.IsNullOrEmpty(_TrafikSigortasiYapilanFirma))
                            {
                                var trafficInsuranceCompany = insuranceCompanyList
                                    .FirstOrDefault(a => a.InsuranceCompanyName.ToLower() == _TrafikSigortasiYapilanFirma);

                                if (trafficInsuranceCompany != null)
                                {
                                    _TrafikSigortasiYapilanFirmaId = trafficInsuranceCompany.Id;
                                }
                            }

                            // Insurance ownership fields reuse the ownership type list loaded
                            // earlier for the row; an unmatched name leaves the id null without a
                            // message.
                            int? _TrafikSigortasiSahipligiId = null;
                            if (!string.IsNullOrEmpty(_TrafikSigortasiSahipligi))
                            {
                                var trafficInsuranceLicenceOwner = ownershipTypes
                                    .FirstOrDefault(a => a.OwnershipTypeName.ToLower() == _TrafikSigortasiSahipligi);

                                if (trafficInsuranceLicenceOwner != null)
                                {
                                    _TrafikSigortasiSahipligiId = trafficInsuranceLicenceOwner.Id;
                                }
                            }

                            DateTime? _KaskoBitisTarihiConverted = null;
                            if (!string.IsNullOrEmpty(_KaskoBitisTarihi))
                            {
                                _KaskoBitisTarihiConverted = Convert.ToDateTime(_KaskoBitisTarihi);
                            }

                            int? _KaskoYapilanFirmaId = null;
                            if (!string.IsNullOrEmpty(_KaskoYapilanFirma))
                            {
                                var insuranceCompanyOwner = insuranceCompanyList
                                    .FirstOrDefault(a => a.InsuranceCompanyName.ToLower() == _KaskoYapilanFirma);

                                if (insuranceCompanyOwner != null)
                                {
                                    _KaskoYapilanFirmaId = insuranceCompanyOwner.Id;
                                }
                            }

                            int? _KaskoSahipligiId = null;
                            if (!string.IsNullOrEmpty(_KaskoSahipligi))
                            {
                                var insuranceOwner = ownershipTypes
                                    .FirstOrDefault(a => a.OwnershipTypeName.ToLower() == _KaskoSahipligi);

                                if (insuranceOwner != null)
                                {
                                    _KaskoSahipligiId = insuranceOwner.Id;
                                }
                            }

                            DateTime? _EmtiaBitisTarihiConverted = null;
                            if (!string.IsNullOrEmpty(_EmtiaBitisTarihi))
                            {
                                _EmtiaBitisTarihiConverted = Convert.ToDateTime(_EmtiaBitisTarihi);
                            }

                            int? _EmtiaYapilanFirmaId = null;
                            if (!string.IsNullOrEmpty(_EmtiaYapilanFirma))
                            {
                                var commodityInsuranceCompanyOwner = insuranceCompanyList
                                    .FirstOrDefault(a => a.InsuranceCompanyName.ToLower() == _EmtiaYapilanFirma);

                                if (commodityInsuranceCompanyOwner != null)
                                {
                                    _EmtiaYapilanFirmaId = commodityInsuranceCompanyOwner.Id;
                                }
                            }

                            int? _EmtiaSahipligiId = null;
                            if (!string.IsNullOrEmpty(_EmtiaSahipligi))
                            {
                                var commodityInsuranceOwner = ownershipTypes
                                    .FirstOrDefault(a => a.OwnershipTypeName.ToLower() == _EmtiaSahipligi);

                                if (commodityInsuranceOwner != null)
                                {
                                    _EmtiaSahipligiId = commodityInsuranceOwner.Id;
                                }
                            }

                            DateTime? _MuayeneBitisTarihiConverted = null;
                            if (!string.IsNullOrEmpty(_MuayeneBitisTarihi))
                            {
                                _MuayeneBitisTarihiConverted = Convert.ToDateTime(_MuayeneBitisTarihi);
                            }

                            int? _MuayeneYapilanFirmaId = null;
                            if (!string.IsNullOrEmpty(_MuayeneYapilanFirma))
                            {
                                var inspectionInsuranceCompanyOwner = insuranceCompanyList
                                    .FirstOrDefault(a => a.InsuranceCompanyName.ToLower() == _MuayeneYapilanFirma);

                                if (inspectionInsuranceCompanyOwner != null)
                                {
                                    _MuayeneYapilanFirmaId = inspectionInsuranceCompanyOwner.Id;
                                }
                            }

                            int? _MuayeneSahipligiId = null;
                            if (!string.IsNullOrEmpty(_MuayeneSahipligi))
                            {
                                var inspectionInsuranceOwner = ownershipTypes
                                    .FirstOrDefault(a => a.OwnershipTypeName.ToLower() == _MuayeneSahipligi);

                                if (inspectionInsuranceOwner != null)
                                {
                                    _MuayeneSahipligiId = inspectionInsuranceOwner.Id;
                                }
                            }

                            // The cell was lowercased when read, so "Evet", "YES" and "No" all map
                            // here: "evet" or "yes" gives true, "hayır" or "no" gives false, and
                            // other text goes to Convert.ToBoolean.
                            bool? _TakografYapiliyorConverted = null;
                            if (!string.IsNullOrEmpty(_TakografYapiliyor))
                            {
                                if (_TakografYapiliyor == "evet" || _TakografYapiliyor == "yes")
                                {
                                    _TakografYapiliyorConverted = true;
                                }
                                else if (_TakografYapiliyor == "hayır" || _TakografYapiliyor == "no")
                                {
                                    _TakografYapiliyorConverted = false;
                                }
                                else
                                {
                                    try
                                    {
                                        // Convert.ToBoolean accepts "true" or "false" with
                                        // surrounding whitespace; any other text throws, and the
                                        // empty catch leaves the value null so the row is still
                                        // imported.
                                        _TakografYapiliyorConverted = Convert.ToBoolean(_TakografYapiliyor);
                                    }
                                    catch { }
                                }
                            }

                            #endregion

                            // The account name is compared uppercased on both sides among
                            // non-deleted accounts. Its cell is required, yet a name that matches
                            // nothing is accepted: the vehicle is saved without an account link
                            // and no message is written.
                            var currentAccount = _currentAccountService.Get(x => x.Name.ToUpper() == _cariHesapAdi.ToUpper() && x.IsDeleted == false).FirstOrDefault();

                            // Every imported vehicle gets the first status returned for the
                            // argument false; if that list is empty, First throws and the import
                            // aborts.
                            var transportVehicleStatusId = _transportVehicleStatusService.GetTransportVehicleStatuses(false).First().Id;

                            // Model year comes from column 6 and kilometres from column 10 through
                            // Convert.ToInt32, so "2018" works while "2018a" throws and aborts the
                            // import. Optional year columns follow the same rule; empty ones
                            // become null.
                            TransportVehicle vehicleToBeImported = new TransportVehicle
                            {
                                CompanyId = companyId,
                                DriverUserId = surucu.Id,
                                TransportVehicleTypeId = aracTipi.Id,
                                TransportVehicleBoxTypeId = aracKasaTipi.Id,
                                VehicleOwnershipId = aracSahiplikDurumu.Id,
                                VehiclePlateNumber = _plaka,
                                ModelYear = Convert.ToInt32(_arackKasaModel),
                                TransportVehicleCategoryId = aracKategorisi.Id,
                                TransportVehicleLicenseOwnerId = lisanOwner.Id,
                                TransportVehicleFuelTypeId = yakit.Id,
                                VehicleKm = Convert.ToInt32(_aracKm),
                                ChassisOwnershipTypeId = boxOwner.Id,
                                AirConOwnershipTypeId = climaOwner.Id,
                                LiftOwnershipTypeId = liftOwner.Id,
                                TollTypeId = _transportVehicleTollType.Id,
                                TransportVehicleClassId = aracSinifi.Id,
                                TransportVehicleStatusId = transportVehicleStatusId,
                                VehicleEntryDate = DateTime.Now,
                                AddedByUserId = _workContext.CurrentUser.Id,
                                IsDeleted = false,
                                IsActive = true,

                                TransportVehicleTillTypeId = _AracKasaMarkasiId,
                                TransportVehicleTillTypeModel = !string.IsNullOrEmpty(_AracKasaModel) ? _AracKasaModel : null,
                                TransportVehicleTillTypeYear = string.IsNullOrEmpty(_AracKasaYil) ? (int?)null : Convert.ToInt32(_AracKasaYil),

                                TransportVehicleClimateTypeId = _AracKlimaMarkasiId,
                                TransportVehicleClimateTypeModel = !string.IsNullOrEmpty(_AracKlimaModel) ? _AracKlimaModel : null,
                                TransportVehicleClimateTypeYear = string.IsNullOrEmpty(_AracKlimaYil) ? (int?)null : Convert.ToInt32(_AracKlimaYil),

                                TransportVehicleLiftTypeId = _AracAsansorMarkasiId,
                                TransportVehicleLiftTypeModel = !string.IsNullOrEmpty(_AracAsansorModel) ? _AracAsansorModel : null,
                                TransportVehicleLiftTypeYear = string.IsNullOrEmpty(_AracAsansorYil) ? (int?)null : Convert.ToInt32(_AracAsansorYil),

                                TrafficInsuranceEndDate = _TrafikSigortasiBitisTarihiConverted,
                                TrafficInsuranceCompanyId = _TrafikSigortasiYapilanFirmaId,
                                TrafficInsuranceLicenceOwnerId = _TrafikSigortasiSahipligiId,

                                InsuranceEndDate = _KaskoBitisTarihiConverted,
                                InsuranceCompanyId = _KaskoYapilanFirmaId,
                                InsuranceLicenceOwnerId = _KaskoSahipligiId,

                                CommodityEndDate = _EmtiaBitisTarihiConverted,
                                CommodityInsuranceCompanyId = _EmtiaYapilanFirmaId,
                                CommodityLicenceOwnerId = _EmtiaSahipligiId,

                                VehicleInspectionEndDate = _MuayeneBitisTarihiConverted,
                                VehicleInspectionInsuranceCompanyId = _MuayeneYapilanFirmaId,
                                VehicleInspectionLicenceOwnerId = _MuayeneSahipligiId,

                                IsTachographUndertaking = _TakografYapiliyorConverted
                            };

                            // The account link is added to the vehicle's collection before the
                            // insert, with its date and effective date both set to now and the
                            // current user as assigner.
                            if (currentAccount != null)
                            {
                                vehicleToBeImported.TransportVehicleCurrentAccounts.Add(new TransportVehicleCurrentAccount()
                                {
                                    AssignedDate = DateTime.Now,
                                    AssignedUser = null,
                                    AssignedUserId = _workContext.CurrentUser.Id,
                                    CurrentAccount = null,
                                    CurrentAccountId = currentAccount.Id,
                                    EffectiveDate = DateTime.Now
                                });
                            }

                            // The code below reads vehicleToBeImported.Id right after this call,
                            // so the insert must have filled in the new Id before the warehouse
                            // link is built.
                            _transportVehicleService.InsertTransportVehicle(vehicleToBeImported);

                            // The registered warehouse must be a loading destination whose name
                            // matches case-insensitively; when none does, the vehicle stays saved
                            // without a warehouse link and nothing is reported.
                            var _registeredWarehouse = _transportDestinationService.GetTransportDestinations(x => x.IsLoadingDestination == true && x.DestinationName.ToUpper() == _cariDepo.ToUpper()).FirstOrDefault();
                            if (_registeredWarehouse != null)
                            {
                                _transportVehicleDestinationService.InsertTransportVehicleDestination(new TransportVehicleDestination
                                {
                                    TransportVehicleId = vehicleToBeImported.Id,
                                    TransportDestinationId = _registeredWarehouse.Id,
                                    AssignmentDate = DateTime.Now,
                                    AssignmentUserId = _workContext.CurrentUser.Id,
                                    IsRegisteredWarehouse = true
                                });
                            }

                            _countSuccess++;

                            // The success line uses the normalized plate, so the reader sees the
                            // uppercased, space-free form that was stored.
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.in.the.line") + " \"{1}\" " + _localizationService.GetResource("web.license.plate.added") + ".<br/>", iRow, _plaka));
                        }

                        //next record
                        iRow++;
                    }
                    // Reached only when the empty-row test ends the loop; the caller gets every
                    // warning, rejection and success line in sheet order.
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    // The new Exception carries only text: the messages so far plus the original
                    // message, without the original exception as an inner one. Vehicles already
                    // inserted by earlier rows stay inserted as far as this method goes.
                    sb.AppendLine(ex.Message);
                    throw new Exception(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Adds one wage record per valid row, linking region, vehicle, vehicle type and category
        /// by name and reading the wage amount and effective date from the row.
        /// </summary>
        public virtual string ImportTransportVehicleWageFromXlsx(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            using (ExcelPackage excelPackage = new ExcelPackage(stream))
            {
                // get the first worksheet in the workbook
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.FirstOrDefault();
                // Unlike the vehicle import, the first worksheet is used whatever its name; only a
                // workbook with no sheet at all is refused.
                if (worksheet == null)
                    throw new AppException("No worksheet found");

                //the columns
                string[] properties = new string[]
                {
                    _localizationService.GetResource("Web.Users.Fields.DistrictName") + "*",//0                   
                    _localizationService.GetResource("Web.UETDSTransportNotification.Fields.PlateNumber") + "*",//1
                    _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription") + "*", //2
                    _localizationService.GetResource("Web.FuelConsumptionRate.Fields.Category") + "*", //3
                    _localizationService.GetResource("Web.TransportVehicleWage.Fields.Wage") + "*", //4
                    _localizationService.GetResource("Web.FreightPrice.Fields.EffectiveDate") + "*", //5
                };

                // All six columns are required; each entry is a 1-based column number checked for
                // a non-blank value before the row is processed.
                int[] indexArr = new int[]
                {
                        1,2,3,4,5,6
                };
                //find start row (skip heading rows)
                int iRow = 2;
                int _countSuccess = 0;
                try
                {
                    while (true)
                    {
                        bool allColumnsAreEmpty = true;
                        // The end of data is the first row whose six columns are all empty; any
                        // later rows are ignored.
                        for (var i = 1; i <= properties.Length; i++)
                            if (worksheet.Cells[iRow, i].Value != null && !string.IsNullOrEmpty(worksheet.Cells[iRow, i].Value.ToString()))
                            {
                                allColumnsAreEmpty = false;
                                break;
                            }

                        if (allColumnsAreEmpty)
                            break;

                        bool hasAnyError = false;

                        // The first blank required cell adds one warning and marks the row, which
                        // is then skipped with only the bottom-of-loop increment.
                        for (int i = 0; i < indexArr.Length; i++)
                        {
                            if (worksheet.Cells[iRow, indexArr[i]].Value == null || string.IsNullOrWhiteSpace(worksheet.Cells[iRow, indexArr[i]].Value.ToString()))
                            {
                                hasAnyError = true;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": " + _localizationService.GetResource("web.required.fields.left.blank"), iRow));
                                break;
                            }
                        }

                        if (!hasAnyError)
                        {
                            var culture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
                            TextInfo textInfo = culture.TextInfo;

                            // Columns 1–5 give region, plate, vehicle type, category and wage, all
                            // lowercased; the effective date in column 6 is read separately
                            // further down.
                            var _bolge = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[0])].Value).ToLower();
                            // Unlike the vehicle import, the plate is only lowercased: spaces are
                            // kept, and the text goes as is to the service's plate filter.
                            var _plaka = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[1])].Value).ToLower();
                            var _aracTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[2])].Value).ToLower();
                            var _aracKategorisi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[3])].Value).ToLower();
                            var _ucret = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[4])].Value).ToLower();

                            // The vehicle type must match a lowercased type description exactly; a
                            // miss reports the row and skips it.
                            var aracTipi = _transportVehicleTypeService.GetAllTransportVehicleTypes().FirstOrDefault(x => x.VehicleTypeDescription.ToLower() == _aracTipi);
                            if (aracTipi == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.type"), iRow, _aracTipi.ToUpper()));
                                continue;
                            }

                            // The region is found by name through the service's own filter, and
                            // the first result is used, so the matching rule depends on that
                            // service.
                            var region = _regionService.GetAllRegions(name: _bolge).FirstOrDefault();
                            if (region == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.region"), iRow, _bolge.ToUpper()));
                                continue;
                            }

                            // The vehicle is found through the service's plate filter, with type
                            // and box type left open; the first result is used.
                            var _transportVehicle = _transportVehicleService.GetAllTransportVehicles(
                                                transportVehicleTypeId: null,
                                                transportVehicleBoxTypeId: null,
                                                vehiclePlateNumber: _plaka,
                                             showActive: false).FirstOrDefault();
                            if (_transportVehicle == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.license.plate"), iRow, _plaka.ToUpper()));
                                continue;
                            }

                            // The category name goes to the service as the second argument; the
                            // first result wins, and a miss rejects the row.
                            var _transportVehicleCategory = _transportVehicleCategoryService.GetAllTranportVehicleCategories(null, _aracKategorisi).FirstOrDefault();
                            if (_transportVehicleCategory == null)
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.category"), iRow, _aracKategorisi.ToUpper()));
                                continue;
                            }

                            DateTime? _gecerlilikTarihi = null;


                            if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value == null || string.IsNullOrEmpty(worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value.ToString()))
                            {
                                iRow++;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.date"), iRow, _gecerlilikTarihi.ToString().ToUpper()));
                                continue;
                            }
                            else
                            {
                                // The date cell's text is parsed with the current culture;
                                // unparsable text throws and aborts the import.
                                _gecerlilikTarihi = Convert.ToDateTime(worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value.ToString());
                            }

                            // Nothing is looked up first, so every valid row adds a new wage
                            // record even when an identical one exists. Convert.ToDecimal reads
                            // the wage with the current culture and throws on text such as "abc",
                            // aborting the import.
                            TransportVehicleWage transportVehicleWage = new TransportVehicleWage
                            {
                                AddedByUserId = _workContext.CurrentUser.Id,
                                CreatedOn = DateTime.Now,
                                RegionId = region.Id,
                                TransportVehicleTypeId = aracTipi?.Id,
                                TransportVehicleId = _transportVehicle?.Id,
                                Wage = Convert.ToDecimal(_ucret),
                                TransportVehicleCategoryId = _transportVehicleCategory?.Id,
                                EffectiveDate = (DateTime)_gecerlilikTarihi,
                            };

                            _transportVehicleWageService.InsertTransportWageInfo(transportVehicleWage);

                            _countSuccess++;
                        }

                        //next record
                        iRow++;
                    }
                    // Returns only the warnings and rejections; successful rows add no line to
                    // this text.
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    // Wages inserted by earlier rows remain; the rethrown exception carries the
                    // gathered messages plus the failure text.
                    sb.AppendLine(ex.Message);
                    throw new Exception(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Reads rate card rows at fixed column positions and, for each row, creates or reprices a
        /// customer rate card and records the warehouse-to-store distance when both are given.
        /// </summary>
        public virtual string ImportCustomerRateCardFromXlsx(Stream stream)
        {
            StringBuilder sb = new StringBuilder();

            // Import Ediyeceğimiz Tipler;
            Dictionary<string, TransportDestination> destinationDictionary = new Dictionary<string, TransportDestination>();
            // Caches store lookups under a customer-and-code key for the whole call, including
            // sheets after the first; the warehouse cache above it is keyed by the warehouse name
            // as written in the cell.
            Dictionary<string, TransportDestination> customerLocationDictionary = new Dictionary<string, TransportDestination>();
            // Vehicle types and categories are loaded once per call and matched in memory with
            // exact, case-sensitive comparison.
            List<TransportVehicleType> _transportVehicleType = _transportVehicleTypeService.GetAllTransportVehicleTypes().ToList();
            List<TransportVehicleCategory> transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();

            // Excel'in Alınması
            using (ExcelPackage excelPackage = new ExcelPackage(stream))
            {
                // The loop stops when it reaches the worksheet whose Index property is 2, so only
                // worksheets met before that one are imported.
                foreach (ExcelWorksheet worksheet in excelPackage.Workbook.Worksheets)
                {
                    // İkinci Sayfa Olan Ücret Dönüşümleri Sayfasına Gelindiğinde İşlem Bitiriliyor.
                    if (worksheet.Index == 2)
                        break;

                    // Satıra 2'den Başalanıyor.
                    int rowNumber = 2;
                    // The try sits inside the sheet loop, but its catch rethrows, so one failing
                    // row ends the whole import, not just the current sheet.
                    try
                    {
                        // The walk on each sheet ends at the first row whose first column, the
                        // start date, is empty.
                        while (true)
                        {
                            // Eğer Cari Ad Alanı Boş Ise İmport İşlemi Bitmiş Demektir.
                            if (worksheet.Cells[rowNumber, 1].Value == null || string.IsNullOrEmpty(worksheet.Cells[rowNumber, 1].Value.ToString()))
                                break;

                            // Satırdaki Cell'in İndexinin Belirlenmesi
                            int cellNumber = 1;

                            // Tüm Satırdaki Cell Verilerinin Alınması
                            string ValidityStartDateStr = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            // Columns are fixed by position, not by header: 1 start date, 2 end
                            // date, 3 warehouse, 4 store code, 5 city, 6 distance, 7 vehicle type,
                            // 8 category, 9 price, 10 start km, 11 end km.
                            string ValidityEndDateStr = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string Depo = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string MagazaKodu = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string Sehir = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string Mesafe = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string AracTipi = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string AracKategorisi = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string Fiyat = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string BasKm = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string BitKm = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);

                            DateTime ValidityStartDate;
                            // Dates are parsed with the current culture. Unlike the standard
                            // expense import, a bad date here throws, aborting the whole import
                            // instead of skipping the row.
                            if (!DateTime.TryParse(ValidityStartDateStr, out ValidityStartDate))
                            {
                                rowNumber++;
                                throw new Exception(string.Format("(#{0}) " + _localizationService.GetResource("Web.Couldnt.Add.Row.Incorrect.Date.Format") + " <b>{1}</b> ", rowNumber, ValidityStartDateStr));
                            }
                            DateTime ValidityEndDate;
                            if (!DateTime.TryParse(ValidityEndDateStr, out ValidityEndDate))
                            {
                                rowNumber++;
                                throw new Exception(string.Format("(#{0}) " + _localizationService.GetResource("Web.Couldnt.Add.Row.Incorrect.Date.Format") + " <b>{1}</b> ", rowNumber, ValidityEndDateStr));
                            }
                            // Equal start and end dates are accepted; a range such as 01.03 to
                            // 01.02 throws and aborts the import, showing both dates in short
                            // format.
                            if (ValidityEndDate < ValidityStartDate)
                            {
                                rowNumber++;
                                throw new Exception(string.Format("(#{0}) " + _localizationService.GetResource("Web.Couldnt.Add.Row.Incorrect.Date.Range") + " : <b>{1} - {2}</b> ", rowNumber, ValidityStartDate.ToShortDateString(), ValidityEndDate.ToShortDateString()));
                            }

                            int destinationId;
                            int customerId;
                            TransportDestination parentLocation;
                            // The cache keys on the warehouse text exactly as written; a blank
                            // warehouse cell gives a null key, which the dictionary rejects with
                            // an exception that ends the import.
                            if (destinationDictionary.ContainsKey(Depo))
                            {
                                parentLocation = destinationDictionary[Depo];
                            }
                            else
                            {
                                // Only non-deleted destinations with this name are searched; a
                                // missing warehouse throws, so the cache only ever holds found
                                // warehouses.
                                parentLocation = _transportDestinationService.GetTransportDestinations(d => !d.IsDeleted && d.DestinationName == Depo).FirstOrDefault();
                                if (parentLocation == null)
                                {
                                    rowNumber++;
                                    throw new Exception(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.repository.named") + "!", rowNumber, Depo));
                                }
                                destinationDictionary.Add(Depo, parentLocation);
                            }
                            if (parentLocation == null)
                            {
                                sb.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.repository.named") + "!", rowNumber, Depo));
                                rowNumber++;
                                continue;
                            }
                            else
                            {
                                destinationId = parentLocation.Id;
                                // The customer comes from the warehouse's Customer navigation, so
                                // the warehouse decides which customer every store lookup and rate
                                // card in this row belongs to.
                                customerId = parentLocation.Customer.Id;

                                int? customerLocationId = null;
                                // The store code is optional; without it the rate card is matched
                                // and saved with a null destination, and the distance step further
                                // down is skipped.
                                if (!string.IsNullOrEmpty(MagazaKodu))
                                {
                                    TransportDestination location;
                                    // The store cache is keyed by customer and code. The first lookup
                                    // result, including a null one, is reused for every later row
                                    // with the same customer and code.
                                    string locationKey = customerId + "|" + MagazaKodu;
                                    if (customerLocationDictionary.ContainsKey(locationKey))
                                    {
                                        location = customerLocationDictionary[locationKey];
                                    }
                                    else
                                    {
                                        location = _transportDestinationService.GetTransportDestinations(d => !d.IsDeleted && d.CustomerLocationCode == MagazaKodu && d.CustomerId == customerId).FirstOrDefault();
                                        customerLocationDictionary.Add(locationKey, location);
                                    }
                                    if (location == null)
                                    {
                                        rowNumber++;
                                        throw new Exception(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.store.found") + "!", rowNumber, MagazaKodu));
                                    }

                                    customerLocationId = location.Id;
                                }

                                // An empty city, or a city whose lowercased text ends in "içi",
                                // gives transfer type 2; any other city gives 1. For example
                                // "Ankara içi" gives 2 and "Ankara" gives 1.
                                int transferType = string.IsNullOrEmpty(Sehir) || Sehir.ToLower().EndsWith("içi") ? 2 : 1;
                                // The price type stays 1 unless the start km parses as an integer,
                                // which switches it to 2; the end km does not affect it.
                                int priceType = 1;
                                int? kmFrom = null;
                                if (!string.IsNullOrEmpty(BasKm))
                                {
                                    int tmp;
                                    if (Int32.TryParse(BasKm, out tmp))
                                    {
                                        priceType = 2;
                                        kmFrom = tmp;
                                    }
                                    else
                                    {
                                        // An unparsable start km only adds a message: the row goes
                                        // on with a null start km and price type 1.
                                        sb.AppendLine(string.Format("(#{0}) " + _localizationService.GetResource("Web.Incorrect.Start.KM.Format") + ": <b>{1}</b> ", rowNumber, BasKm));
                                    }
                                }

                                int? kmTo = null;
                                if (!string.IsNullOrEmpty(BitKm))
                                {
                                    int tmp;
                                    if (Int32.TryParse(BitKm, out tmp))
                                    {
                                        kmTo = tmp;
                                    }
                                    else
                                    {
                                        // An unparsable end km likewise adds a message and leaves
                                        // the end of the km range null.
                                        sb.AppendLine(string.Format("(#{0}) " + _localizationService.GetResource("Web.Incorrect.End.KM.Format") + ": <b>{1}</b> ", rowNumber, BitKm));
                                    }
                                }

                                // The vehicle type name must match a loaded type exactly, case
                                // included; when nothing matches, reading Id throws, and the catch
                                // turns it into the import's error.
                                int transportVehicleTypeId = _transportVehicleType.FirstOrDefault(a => a.VehicleTypeDescription == AracTipi).Id;
                                decimal? rate = GetRateCardPrice(Fiyat);
                                int? transportVehicleCategoryId = null;
                                // The category is optional and matched exactly, case included; an
                                // unknown name leaves the id null without any message.
                                if (!string.IsNullOrEmpty(AracKategorisi) && transportVehicleCategories.Exists(a => a.CategoryDescription == AracKategorisi))
                                {
                                    transportVehicleCategoryId = transportVehicleCategories.First(a => a.CategoryDescription == AracKategorisi).Id;
                                }

                                // Without a parsable price no rate card is touched, but the row
                                // still goes on to the distance step.
                                if (rate.HasValue)
                                {
                                    //Mevcut Ücreti Bul
                                    CustomerRateCard customerRateCard = _customerRateCardService.GetAllCustomerRateCards(
                                                        customerId: customerId,
                                                        transferTypeId: transferType,
                                                        destinationId: customerLocationId,
                                                        parentDestinationId: destinationId,
                                                        vehicleCategoryId: transportVehicleCategoryId,
                                                        vehicleTypeId: transportVehicleTypeId,
                                                        validityStart: ValidityStartDate,
                                                        validityEnd: ValidityEndDate,
                                                        kmRangeFrom: kmFrom == null ? (decimal?)null : Convert.ToDecimal(kmFrom),
                                                        kmRangeTo: kmTo == null ? (decimal?)null : Convert.ToDecimal(kmTo)).FirstOrDefault();

                                    // An existing card must match every key passed above,
                                    // including the validity window and km range; any difference,
                                    // such as another end date, leads to a new card rather than an
                                    // update.
                                    if (customerRateCard == null)
                                    {
                                        // Currency is fixed at id 2 for every card created here;
                                        // no currency column is read from the sheet.
                                        customerRateCard = new CustomerRateCard()
                                        {
                                            TransferTypeId = transferType,
                                            CustomerId = customerId,
                                            ParentTransportDestinationId = destinationId,
                                            TransportDestinationId = customerLocationId,
                                            TransportVehicleTypeId = transportVehicleTypeId,
                                            TransportVehicleCategoryId = transportVehicleCategoryId,
                                            TransferPrice = rate.Value,
                                            ValidityStartDate = ValidityStartDate,
                                            ValidityEndDate = ValidityEndDate,
                                            KmRangeFrom = kmFrom == null ? (decimal?)null : Convert.ToDecimal(kmFrom),
                                            KmRangeTo = kmTo == null ? (decimal?)null : Convert.ToDecimal(kmTo),
                                            PriceTypeId = priceType,
                                            CurrencyId = 2, //TL olarak eklenecek.
                                            CreatedOn = DateTime.Now,
                                            CreatedByUserId = _workContext.CurrentUser.Id
                                        };
                                        _customerRateCardService.InsertCustomerRateCard(customerRateCard);

                                        // Runs only for newly created cards, after the insert, so
                                        // it gets the card's new Id; repricing an existing card
                                        // below does not call it.
                                        _transportOrderService.UpdateOldTransportOrders(customerRateCard.Id);
                                    }
                                    else
                                    {
                                        // A matched card is written only when its price differs;
                                        // other fields keep their stored values, and equal prices
                                        // cause no write.
                                        if (customerRateCard.TransferPrice != rate.Value)
                                        {
                                            customerRateCard.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                                            customerRateCard.UpdatedOn = DateTime.Now;
                                            customerRateCard.TransferPrice = rate.Value;

                                            _customerRateCardService.UpdateCustomerRateCard(customerRateCard);
                                        }

                                    }
                                }

                                //Mesafe Kontrolu
                                decimal? distance = null;
                                // The distance is parsed with the current culture; unparsable text
                                // only adds a message and leaves the distance null, so the
                                // distance step is skipped.
                                if (!string.IsNullOrEmpty(Mesafe))
                                {
                                    decimal tmp;
                                    if (decimal.TryParse(Mesafe, out tmp))
                                    {
                                        distance = tmp;
                                    }
                                    else
                                    {
                                        sb.AppendLine(string.Format("(#{0}) " + _localizationService.GetResource("Web.Incorrect.Distance.Format") + ": <b>{1}</b> ", rowNumber, Mesafe));
                                    }
                                }

                                // A distance is recorded only for rows that give both a parsable
                                // distance and a store code, since it runs from the warehouse to
                                // the store.
                                if (distance.HasValue && customerLocationId.HasValue)
                                {
                                    // The distance provider is looked up by the customer's name.
                                    // Without one the row is reported and skipped, but any rate
                                    // card change above is already saved.
                                    var distanceProvider = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviders(parentLocation.Customer.CustomerName).FirstOrDefault();
                                    if (distanceProvider == null)
                                    {
                                        sb.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.distance.provider.not.found.for") + "!", rowNumber, parentLocation.Customer.CustomerName));
                                        rowNumber++;
                                        continue;
                                    }

                                    // The same warehouse, store, provider and validity window
                                    // identify an existing distance; a different window leads to a
                                    // new distance record.
                                    TransportDestinationDistance tDistance = _transportDestinationDistanceService.GetTransportDestinationDistance(destinationId, customerLocationId.Value, distanceProvider.Id, ValidityStartDate, ValidityEndDate);
                                    if (tDistance == null)
                                    {
                                        tDistance = new TransportDestinationDistance()
                                        {
                                            BeginTransportDestinationId = destinationId,
                                            EndTransportDestinationId = customerLocationId.Value,
                                            DistanceProviderId = distanceProvider.Id,
                                            ValidityStartDate = ValidityStartDate,
                                            ValidityEndDate = ValidityEndDate,
                                            CreatedOn = DateTime.Now,
                                            CreatedByUserId = _workContext.CurrentUser.Id,
                                            DistanceAmount = distance.Value
                                        };
                                        // The new distance starts at the warehouse and ends at the
                                        // store, stamped with the current user and time.
                                        _transportDestinationDistanceService.InsertTransportDestinationDistance(tDistance);
                                    }
                                    else if (tDistance.DistanceAmount != distance.Value)
                                    {
                                        // An existing distance is updated only when its amount
                                        // differs; equal amounts cause no write.
                                        tDistance.DistanceAmount = distance.Value;
                                        tDistance.UpdatedOn = DateTime.Now;
                                        tDistance.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                                        _transportDestinationDistanceService.UpdateTransportDestinationDistance(tDistance);
                                    }
                                }
                                rowNumber++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Cards and distances saved by earlier rows stay; the rethrown text lists
                        // the gathered messages and then the failure.
                        sb.AppendLine(ex.Message);
                        throw new Exception(sb.ToString());
                    }
                }
            }
            // Reached only when every imported sheet ended at an empty row; it holds the km,
            // distance and provider messages gathered on the way.
            return sb.ToString();
        }

        /// <summary>
        /// Reads standard expense rows at fixed column positions and creates or reprices one
        /// expense per row for a warehouse, store, optional vehicle type and category, expense type
        /// and validity window.
        /// </summary>
        public virtual string ImportStandartExpenseFromXlsx(Stream stream)
        {
            // Collects per-row rejections; unlike the rate card import, most bad values here skip
            // the row instead of ending the import.
            StringBuilder sb2 = new StringBuilder();

            // Caches warehouse lookups by the exact cell text; a missing warehouse is cached as
            // null, so later rows naming it are rejected without querying again.
            Dictionary<string, TransportDestination> transportDestinationDictionary = new Dictionary<string, TransportDestination>();
            Dictionary<string, TransportDestination> customerLocationDictionary = new Dictionary<string, TransportDestination>();
            // Maps type Id to description, so a type is found by scanning the values for an exact,
            // case-sensitive match.
            Dictionary<int, string> vehicleTypeDictionary = _transportVehicleTypeService.GetAllTransportVehicleTypes().ToDictionary(x => x.Id, x => x.VehicleTypeDescription);
            List<TransportVehicleCategory> transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();
            // Only the keys are used: the expense code column must hold an existing expense type
            // Id, not its name.
            Dictionary<int, string> expenseTypeDictionary = _expenseTypeService.GetExpenseTypes().ToDictionary(x => x.Id, x => x.ExpenseTypeName);

            using (ExcelPackage excelPackage = new ExcelPackage(stream))
            {
                // Every worksheet in the workbook is imported, with no stop at the second one.
                foreach (ExcelWorksheet worksheet in excelPackage.Workbook.Worksheets)
                {
                    // Satıra 2'den Başalanıyor.
                    int rowNumber = 2;
                    try
                    {
                        // The walk on each sheet ends at the first row whose first column, the
                        // start date, is empty.
                        while (true)
                        {
                            // Eğer Cari Ad Alanı Boş Ise İmport İşlemi Bitmiş Demektir.
                            if (worksheet.Cells[rowNumber, 1].Value == null || string.IsNullOrEmpty(worksheet.Cells[rowNumber, 1].Value.ToString()))
                                break;

                            // Satırdaki Cell'in İndexinin Belirlenmesi
                            int cellNumber = 1;

                            // Tüm Satırdaki Cell Verilerinin Alınması
                            string ValidityStartDateStr = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            // Columns are fixed by position: 1 start date, 2 end date, 3
                            // warehouse, 4 store code, 5 vehicle type, 6 category, 7 expense code,
                            // 8 price.
                            string ValidityEndDateStr = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string Depo = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string MagazaKodu = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string AracTipi = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string AracKategorisi = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string MasrafKodu = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);
                            string Fiyat = ConvertColumnToString(worksheet.Cells[rowNumber, cellNumber++].Value);

                            DateTime ValidityStartDate;
                            // A start or end date that does not parse with the current culture is
                            // reported and the row skipped; the rest of the sheet goes on.
                            if (!DateTime.TryParse(ValidityStartDateStr, out ValidityStartDate))
                            {
                                sb2.AppendLine(string.Format("(#{0}) " + _localizationService.GetResource("Web.Couldnt.Add.Row.Incorrect.Date.Format") + " <b>{1}</b> ", rowNumber, ValidityStartDateStr));
                                rowNumber++;
                                continue;
                            }
                            DateTime ValidityEndDate;
                            if (!DateTime.TryParse(ValidityEndDateStr, out ValidityEndDate))
                            {
                                sb2.AppendLine(string.Format("(#{0}) " + _localizationService.GetResource("Web.Couldnt.Add.Row.Incorrect.Date.Format") + " <b>{1}</b> ", rowNumber, ValidityEndDateStr));
                                rowNumber++;
                                continue;
                            }

                            // A blank warehouse does not skip the row: it throws and ends the
                            // whole import, keeping expenses already saved.
                            if (string.IsNullOrEmpty(Depo))
                            {
                                throw new Exception(_localizationService.GetResource("web.warehouse.information.not.empty"));
                            }

                            int parentTransportDestinationId;
                            int customerId;
                            TransportDestination parentTransportDestination;
                            if (transportDestinationDictionary.ContainsKey(Depo))
                            {
                                parentTransportDestination = transportDestinationDictionary[Depo];
                            }
                            else
                            {
                                parentTransportDestination = _transportDestinationService.GetTransportDestinations(d => !d.IsDeleted && d.DestinationName == Depo).FirstOrDefault();
                                transportDestinationDictionary.Add(Depo, parentTransportDestination);
                            }
                            // A warehouse that was not found, now or on an earlier row, rejects
                            // the row with a message.
                            if (parentTransportDestination == null)
                            {
                                sb2.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.repository.named") + "!", rowNumber, Depo));
                                rowNumber++;
                                continue;
                            }
                            else
                            {
                                parentTransportDestinationId = parentTransportDestination.Id;
                                // The warehouse's Customer decides which customer's stores are
                                // searched for the store code.
                                customerId = parentTransportDestination.Customer.Id;
                            }

                            // A blank store code also throws and ends the whole import rather than
                            // skipping the row.
                            if (string.IsNullOrEmpty(MagazaKodu))
                            {
                                throw new Exception(_localizationService.GetResource("web.store.code.information.not.empty"));
                            }

                            int transportDestinationId;
                            TransportDestination transportDestination;
                            // The key joins customer Id and code with a bar: customer 7 with code
                            // "M01" gives "7|M01", so the same code under another customer is
                            // looked up separately.
                            string locationKey = customerId + "|" + MagazaKodu;
                            if (!string.IsNullOrEmpty(MagazaKodu) && customerLocationDictionary.ContainsKey(locationKey))
                            {
                                transportDestination = customerLocationDictionary[locationKey];
                            }
                            else
                            {
                                transportDestination = _transportDestinationService.GetTransportDestinations(d => !d.IsDeleted && d.CustomerLocationCode == MagazaKodu && d.CustomerId == customerId).FirstOrDefault();
                                // The store cache is keyed by customer and code. Whatever the first
                                // lookup returned, including null, is reused for later rows with the
                                // same customer and code.
                                customerLocationDictionary.Add(locationKey, transportDestination);
                            }
                            if (transportDestination == null)
                            {
                                sb2.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.store.found") + "!", rowNumber, MagazaKodu));
                                rowNumber++;
                                continue;
                            }
                            else
                            {
                                transportDestinationId = transportDestination.Id;
                            }

                            int? transportVehicleTypeId = null;
                            if (!string.IsNullOrEmpty(AracTipi))
                            {
                                // The vehicle type is optional; when given, it must equal a
                                // description exactly, and the default pair returned on a miss
                                // means no type matched, so the row is rejected.
                                KeyValuePair<int, string> a = vehicleTypeDictionary.FirstOrDefault(x => x.Value == AracTipi);
                                if (!a.Equals(default(KeyValuePair<int, string>)))
                                    transportVehicleTypeId = a.Key;
                                else
                                {
                                    sb2.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.vehicle.type.found") + "!", rowNumber, AracTipi));
                                    rowNumber++;
                                    continue;
                                }
                            }

                            int? transportVehicleCategoryId = null;
                            // The category is optional too, but when given it must match exactly,
                            // or the row is rejected with a message.
                            if (!string.IsNullOrEmpty(AracKategorisi))
                            {
                                var a = transportVehicleCategories.FirstOrDefault(x => x.CategoryDescription == AracKategorisi);
                                if (a != null)
                                    transportVehicleCategoryId = a.Id;
                                else
                                {
                                    sb2.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.vehicle.of.category.found") + "!", rowNumber, AracKategorisi));
                                    rowNumber++;
                                    continue;
                                }
                            }

                            int? expenseTypeId = null;
                            int id;
                            // The code must parse as an integer that is a known expense type Id:
                            // "12" passes if type 12 exists, while "A12" or an unknown number
                            // rejects the row.
                            if (int.TryParse(MasrafKodu, out id))
                            {
                                if (expenseTypeDictionary.ContainsKey(id))
                                {
                                    expenseTypeId = id;
                                }
                            }

                            if (!expenseTypeId.HasValue)
                            {
                                sb2.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.no.expense.item.with.code.was.found") + "!", rowNumber, MasrafKodu));
                                rowNumber++;
                                continue;
                            }

                            // A missing or unparsable price rejects the row; GetRateCardPrice
                            // gives null in both cases.
                            decimal? rate = GetRateCardPrice(Fiyat);
                            if (!rate.HasValue)
                            {
                                sb2.AppendLine(string.Format("(#{0}) <b>{1}</b> " + _localizationService.GetResource("web.amount.is.invalid") + "!", rowNumber, Fiyat));
                                rowNumber++;
                                continue;
                            }
                            else
                            {
                                // Existing expenses for this destination pair, type, expense type
                                // and category are then narrowed to an exactly equal validity
                                // start and end; the first such match is the one repriced.
                                var ts = _standartExpenseService.GetAllTransportOrderStandartExpenses(parentTransportDestinationId,
                                transportDestinationId,
                                transportVehicleTypeId,
                                null,
                                expenseTypeId,
                                false,
                                transportVehicleCategoryId)
                                .Where(x => x.ValidityStart == ValidityStartDate && x.ValidityEnd == ValidityEndDate).FirstOrDefault();
                                if (ts == null)
                                {
                                    // A new expense keeps the nullable vehicle type and category
                                    // as read, so rows without them create expenses with those
                                    // fields empty.
                                    ts = new TransportOrderStandartExpense()
                                    {
                                        ParentTransportDestinationId = parentTransportDestinationId,
                                        TransportDestinationId = transportDestinationId,
                                        TransportVehicleTypeId = transportVehicleTypeId,
                                        TransportVehicleCategoryId = transportVehicleCategoryId,

                                        ExpenseTypeId = expenseTypeId.Value,
                                        ExpenseAmount = rate.Value,
                                        ValidityStart = ValidityStartDate,
                                        ValidityEnd = ValidityEndDate,
                                        CreatedOn = DateTime.Now,
                                        CreatedByUser = _workContext.CurrentUser.Id
                                    };
                                    _standartExpenseService.InsertTransportOrderStandartExpense(ts);
                                }
                                else if (ts.ExpenseAmount != rate.Value)
                                {
                                    // An existing expense is written only when the amount differs;
                                    // equal amounts cause no write.
                                    ts.UpdatedByUser = _workContext.CurrentUser.Id;
                                    ts.UpdatedOn = DateTime.Now;
                                    ts.ExpenseAmount = rate.Value;
                                    _standartExpenseService.UpdateTransportOrderStandartExpense(ts);
                                }

                            }

                            rowNumber++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Expenses already saved stay; the thrown text holds all messages so far
                        // plus the failure.
                        sb2.AppendLine(ex.Message);
                        throw new Exception(sb2.ToString());
                    }
                }

                // Returned after every worksheet has been walked to its first empty row.
                return sb2.ToString();
            }
        }

        /// <summary>
        /// Imports rate cards from the first worksheet, resolving customer, transfer type,
        /// location, warehouse, category, price type, currency and optional vehicle type, company,
        /// country, city and town by name before creating or repricing a card.
        /// </summary>
        public virtual string ImportCustomerRateCardFromXlsxOLD(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            using (var excelPackage = new ExcelPackage(stream))
            {
                // get the first worksheet in the workbook
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.FirstOrDefault();
                // Any first worksheet is accepted, whatever its name; the label array below fixes
                // the 17 columns, with entry n at column n+1.
                if (worksheet == null)
                    throw new AppException("No worksheet found");

                //the columns
                string[] properties = new string[]
                {
                    _localizationService.GetResource("Web.Customers.Fields.CustomerName") + " *", //0
                    _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType") + " *", //1
                    _localizationService.GetResource("web.price.start.date") + " *", //2
                    _localizationService.GetResource("web.price.end.date") + " *", //3
                    _localizationService.GetResource("web.location.name") + " *", //4
                    _localizationService.GetResource("Web.Affiliated.Warehouse") + " *", //5
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory") + " *", //6
                    _localizationService.GetResource("Web.CustomerRateCard.Fields.PriceType") + " *", //7
                    _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice") + " *", //8
                    _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription"), //9
                    _localizationService.GetResource("web.beginning.km"), //10
                    _localizationService.GetResource("web.finish.KM"), //11
                    _localizationService.GetResource("Web.TransportOrders.Fields.CarrierCompany"), //12
                    _localizationService.GetResource("Web.Users.Fields.Town"),  //13
                    _localizationService.GetResource("Web.Users.Fields.City"),  //14
                    _localizationService.GetResource("Web.Users.Fields.Country"),  //15
                    _localizationService.GetResource("Web.TransportVehicleClearanceBalance.Fields.Currency") + " *", //16
                };

                //fixed fields                
                int[] requiredFieldIndexArr = new int[]
                {
                    1,2,3,4,5,6,7,8,9,17
                };

                //find start row (skip heading rows)
                int iRow = 2;
                try
                {
                    while (true)
                    {
                        bool allColumnsAreEmpty = true;
                        // The end of data is the first row whose 17 columns are all empty.
                        for (var i = 1; i <= properties.Length; i++)
                            if (worksheet.Cells[iRow, i].Value != null && !string.IsNullOrEmpty(worksheet.Cells[iRow, i].Value.ToString()))
                            {
                                allColumnsAreEmpty = false;
                                break;
                            }

                        if (allColumnsAreEmpty)
                            break;

                        bool hasAnyError = false;

                        // Columns 1–9 and 17 (currency) must be non-blank; columns 10–16, holding
                        // vehicle type, km range, company, town, city and country, are optional.
                        for (int i = 0; i < requiredFieldIndexArr.Length; i++)
                        {

                            if (worksheet.Cells[iRow, requiredFieldIndexArr[i]].Value == null || string.IsNullOrWhiteSpace(worksheet.Cells[iRow, requiredFieldIndexArr[i]].Value.ToString()))

                            {
                                hasAnyError = true;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": " + _localizationService.GetResource("web.required.fields.left.blank"), iRow));
                                break;
                            }
                        }

                        //Not valid record
                        if (hasAnyError)
                        {
                            // A row with a blank required cell gets one warning and is skipped
                            // here; nothing below runs for it.
                            iRow++;
                            continue;
                        }

                        var culture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
                        TextInfo textInfo = culture.TextInfo;

                        // Required values are read without null guards because the check above has
                        // shown them non-blank; all are lowercased before the name lookups.
                        var _cari = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[0])].Value).ToLower();
                        var _aktarimTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[1])].Value).ToLower();
                        var _baslangicTarihi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[2])].Value).ToLower();
                        var _bitisTarihi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[3])].Value).ToLower();
                        var _lokasyonAdi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[4])].Value).ToLower();
                        var _cariDepo = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value).ToLower();
                        var _aracKategorisi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[6])].Value).ToLower();
                        var _ucretTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[7])].Value).ToLower();
                        var _fiyat = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[8])].Value).ToLower();
                        var _paraBirimi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[16])].Value).ToLower();

                        // Optional values default to an empty string rather than null, so the
                        // IsNullOrWhiteSpace tests below can tell whether each one was given.
                        string vehicleTypeName = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[9])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[9])].Value)))
                        {
                            vehicleTypeName = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[9])].Value).ToLower();
                        }

                        string _basKm = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[10])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[10])].Value)))
                        {
                            _basKm = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[10])].Value).ToLower();
                        }

                        string _bitKm = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[11])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[11])].Value)))
                        {
                            _bitKm = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[11])].Value).ToLower();
                        }

                        string _firma = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[12])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[12])].Value)))
                        {
                            _firma = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[12])].Value).ToLower();
                        }

                        string _ilceAdi = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[13])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[13])].Value)))
                        {
                            _ilceAdi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[13])].Value).ToLower();
                        }

                        string _sehirAdi = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[14])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[14])].Value)))
                        {
                            _sehirAdi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[14])].Value).ToLower();
                        }

                        string _ulkeAdi = string.Empty;
                        if (worksheet.Cells[iRow, GetColumnIndex(properties, properties[15])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[15])].Value)))
                        {
                            _ulkeAdi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[15])].Value).ToLower();
                        }

                        #region FK_Data_Queries
                        // Only active customers are searched by name, and the first result is
                        // used; a miss rejects the row.
                        var customer = _customerService.GetAllCustomers(customerName: _cari, showActive: true).FirstOrDefault();
                        if (customer == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.customer"), iRow, _cari.ToUpper()));
                            continue;
                        }

                        var transferType = _transferTypeService.GetAllTransferTypes(_aktarimTipi).FirstOrDefault();
                        if (transferType == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.transfer.type"), iRow, _aktarimTipi.ToUpper()));
                            continue;
                        }

                        // Location and warehouse are both found by name through the same
                        // positional query, the first result winning; no tie is made between the
                        // two or to the customer.
                        var location = _transportDestinationService.GetAllTransportDestinations(null, null, null, _lokasyonAdi,
                            null, null, null, null, null, null, null, null, null, false, false, 0, int.MaxValue, null, null).FirstOrDefault();
                        if (location == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.location.name"), iRow, _lokasyonAdi.ToUpper()));
                            continue;
                        }

                        var parentLocation = _transportDestinationService.GetAllTransportDestinations(null, null, null, _cariDepo,
                            null, null, null, null, null, null, null, null, null, false, false, 0, int.MaxValue, null, null).FirstOrDefault();
                        if (parentLocation == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.warehouse.name"), iRow, _cariDepo.ToUpper()));
                            continue;
                        }

                        // The category name goes to the service as the third argument; a miss
                        // rejects the row.
                        var transportVehicleCategory = _transportVehicleCategoryService.GetAllTranportVehicleCategories(null, null, _aracKategorisi).FirstOrDefault();
                        if (transportVehicleCategory == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.category"), iRow, _aracKategorisi.ToUpper()));
                            continue;
                        }

                        // The price type is required and matched by name through the rate card
                        // service; a miss rejects the row.
                        var priceType = _customerRateCardService.GetAllPriceTypes(priceTypeName: _ucretTipi).FirstOrDefault();
                        if (priceType == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.Invalid.fee.type"), iRow, _ucretTipi.ToUpper()));
                            continue;
                        }

                        // The vehicle type is optional, but a name that matches no lowercased type
                        // description rejects the row.
                        TransportVehicleType transportVehicleType = null;
                        if (!string.IsNullOrWhiteSpace(vehicleTypeName))
                        {
                            transportVehicleType = _transportVehicleTypeService.GetAllTransportVehicleTypes(null).FirstOrDefault(x => x.VehicleTypeDescription.ToLower() == vehicleTypeName);
                        }

                        if (!string.IsNullOrWhiteSpace(vehicleTypeName) && transportVehicleType == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.type"), iRow, vehicleTypeName.ToUpper()));
                            continue;
                        }

                        // The carrier company is optional; when named, it must be found by name or
                        // the row is rejected.
                        Company company = null;
                        if (!string.IsNullOrWhiteSpace(_firma))
                        {
                            company = _companyService.GetAllCompanies(companyName: _firma).FirstOrDefault();
                        }

                        if (!string.IsNullOrWhiteSpace(_firma) && company == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.Invalid.company"), iRow, _firma.ToUpper()));
                            continue;
                        }

                        // Currency is required and looked up by code using the lowercased cell
                        // text; a miss rejects the row.
                        var currency = _currencyService.GetCurrencyByCode(_paraBirimi);
                        if (currency == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.currency"), iRow, _paraBirimi.ToUpper()));
                            continue;
                        }

                        // The country is optional; when given, it must be found or the row is
                        // rejected.
                        Country country = null;
                        if (!string.IsNullOrWhiteSpace(_ulkeAdi))
                        {
                            country = _countryService.GetAllCountries(searchName: _ulkeAdi).FirstOrDefault();
                        }

                        if (!string.IsNullOrWhiteSpace(_ulkeAdi) && country == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.country"), iRow, _ulkeAdi.ToUpper()));
                            continue;
                        }

                        City city = null;
                        // A city is searched only within a found country, so a row naming a city
                        // but no country leaves city null and is rejected as an invalid city.
                        if (!string.IsNullOrWhiteSpace(_sehirAdi) && country != null)
                        {
                            city = _cityTownService.GetAllCities(countryId: country.Id, cityName: _sehirAdi).FirstOrDefault();
                        }

                        if (!string.IsNullOrWhiteSpace(_sehirAdi) && city == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.city"), iRow, _sehirAdi.ToUpper()));
                            continue;
                        }

                        Town town = null;
                        // A town is searched only within a found city, so a town without a valid
                        // city is rejected the same way.
                        if (!string.IsNullOrWhiteSpace(_ilceAdi) && city != null)
                        {
                            town = _cityTownService.GetAllTowns(cityId: city.Id, townName: _ilceAdi).FirstOrDefault();
                        }

                        if (!string.IsNullOrWhiteSpace(_ilceAdi) && town == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.town"), iRow, _ilceAdi.ToUpper()));
                            continue;
                        }

                        // These conversions use the current culture and throw on bad text, such as
                        // a price of "12a" or a date of "31.02.2020", aborting the whole import
                        // rather than skipping the row.
                        decimal rate = Convert.ToDecimal(_fiyat);
                        DateTime baslangicZamani = Convert.ToDateTime(_baslangicTarihi);
                        DateTime bitisZamani = Convert.ToDateTime(_bitisTarihi);

                        decimal? startKm = null;
                        decimal? endKm = null;

                        if (!string.IsNullOrWhiteSpace(_basKm))
                        {
                            startKm = Convert.ToDecimal(_basKm);
                        }

                        if (!string.IsNullOrWhiteSpace(_bitKm))
                        {
                            endKm = Convert.ToDecimal(_bitKm);
                        }
                        #endregion

                        #region Fiyat Tanımı

                        // The existing-card lookup passes customer, transfer type, location,
                        // warehouse, category, price type, dates, vehicle type, km range, company
                        // and city; a card that differs in any of these leads to a new card.
                        var rateCard = _customerRateCardService.GetAllCustomerRateCards(customer.Id,
                                                            transferType.Id,
                                                            location.Id,
                                                            parentLocation.Id,
                                                            transportVehicleCategory.Id,
                                                            priceType.Id,
                                                            baslangicZamani,
                                                            bitisZamani,
                                                            null,
                                                            null,
                                                            null,
                                                            transportVehicleType?.Id,
                                                            startKm,
                                                            endKm,
                                                            company?.Id,
                                                            city?.Id).FirstOrDefault();

                        // A new card sets the optional company, vehicle type, country, city and
                        // town only when they were given and found, leaving the others null.
                        if (rateCard == null)
                        {
                            rateCard = new CustomerRateCard()
                            {
                                CreatedByUserId = _workContext.CurrentUser.Id,
                                CreatedOn = DateTime.Now,
                                TransferTypeId = transferType.Id,
                                TransferPrice = rate,
                                TransportVehicleCategoryId = transportVehicleCategory.Id,
                                ValidityStartDate = baslangicZamani,
                                ValidityEndDate = bitisZamani,
                                CustomerId = customer.Id,
                                KmRangeFrom = startKm,
                                KmRangeTo = endKm,
                                PriceTypeId = priceType.Id,
                                TransportDestinationId = location.Id,
                                ParentTransportDestinationId = parentLocation.Id,
                                CurrencyId = currency.Id
                            };

                            if (company != null)
                            {
                                rateCard.CompanyId = company.Id;
                            }
                            if (transportVehicleType != null)
                            {
                                rateCard.TransportVehicleTypeId = transportVehicleType.Id;
                            }
                            if (country != null)
                            {
                                rateCard.CountryId = country.Id;
                            }
                            if (city != null)
                            {
                                rateCard.CityId = city.Id;
                            }
                            if (town != null)
                            {
                                rateCard.TownId = town.Id;
                            }

                            _customerRateCardService.InsertCustomerRateCard(rateCard);
                        }
                        else if (rateCard.TransferPrice != rate)
                        {
                            // An existing card gets only its price and update stamps changed, and
                            // only when the price differs.
                            rateCard.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                            rateCard.UpdatedOn = DateTime.Now;
                            rateCard.TransferPrice = rate;

                            _customerRateCardService.UpdateCustomerRateCard(rateCard);
                        }

                        #endregion

                        //next record
                        iRow++;
                    }
                    // Reached at the first empty row; holds every warning and rejection in sheet
                    // order.
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    // Cards already saved by earlier rows stay; the rethrown text lists the
                    // messages and then the failure.
                    sb.AppendLine(ex.Message);
                    throw new Exception(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Imports bonuses from the first worksheet: each row finds or creates a bonus header for a
        /// route and validity window, finds or creates a detail under it, and adds one amount band.
        /// </summary>
        public virtual string ImportBonusFromXlsx(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            using (var excelPackage = new ExcelPackage(stream))
            {
                // get the first worksheet in the workbook
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.FirstOrDefault();
                // Any first worksheet is accepted, whatever its name; the 11 labels below fix the
                // columns, entry n at column n+1.
                if (worksheet == null)
                    throw new AppException("No worksheet found");

                //the columns
                string[] properties = new string[]
                {
                    _localizationService.GetResource("Web.Bonus.Fields.Name"), //0
                    _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType"), //1
                    _localizationService.GetResource("Web.Bonus.Fields.Search.BonusType"), //2
                    _localizationService.GetResource("Web.Bonus.Fields.TransportDestination"), //3
                    _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription"), //4
                    _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory"), //5
                    _localizationService.GetResource("Widgets.TicketTask.Fields.Description"), //6
                    _localizationService.GetResource("Web.Bonus.Fields.StartDate"), //7
                    _localizationService.GetResource("Web.Bonus.Fields.EndDate"), //8
                    _localizationService.GetResource("Web.BonusAmount.UpperBound"), //9
                    _localizationService.GetResource("Web.BonusAmount.PortionAmount") //10
                };

                //fixed fields                
                int[] requiredFieldIndexArr = new int[]
                {
                    1,2,3,4,5,7,8,9,10,11
                };

                //find start row (skip heading rows)
                int iRow = 2;
                int _countSuccess = 0;
                try
                {
                    // The walk ends at the first row whose 11 columns are all empty.
                    while (true)
                    {
                        bool allColumnsAreEmpty = true;
                        for (var i = 1; i <= properties.Length; i++)
                            if (worksheet.Cells[iRow, i].Value != null && !string.IsNullOrEmpty(worksheet.Cells[iRow, i].Value.ToString()))
                            {
                                allColumnsAreEmpty = false;
                                break;
                            }

                        if (allColumnsAreEmpty)
                            break;

                        bool hasAnyError = false;

                        // Columns 1–5 and 7–11 must be non-blank; only column 6, the vehicle
                        // category, is optional.
                        for (int i = 0; i < requiredFieldIndexArr.Length; i++)
                        {

                            if (worksheet.Cells[iRow, requiredFieldIndexArr[i]].Value == null || string.IsNullOrWhiteSpace(worksheet.Cells[iRow, requiredFieldIndexArr[i]].Value.ToString()))

                            {
                                hasAnyError = true;
                                sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": " + _localizationService.GetResource("web.required.fields.left.blank"), iRow));
                                break;
                            }
                        }

                        //Not valid record
                        if (hasAnyError)
                        {
                            iRow++;
                            continue;
                        }

                        var culture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
                        TextInfo textInfo = culture.TextInfo;

                        var _ad = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[0])].Value).ToLower();
                        // The transfer type falls back to an empty string when blank, which the
                        // transfer type check below reads as "not given".
                        var _aktarimTipi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[1])].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[1])].Value)) ? ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[1])].Value).ToLower() : "";
                        var _primTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[2])].Value).ToLower();
                        var _guzergah = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[3])].Value).ToLower();
                        var _aracTipi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[4])].Value).ToLower();

                        // The category becomes an empty string when the cell is empty, so the
                        // category lookup below is skipped for it.
                        var _aracKategorisi = worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value != null ? ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[5])].Value).ToLower() : "";
                        var _aciklama = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[6])].Value).ToLower();
                        var _baslangicTarihi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[7])].Value).ToLower();
                        var _bitisTarihi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[8])].Value).ToLower();
                        var _birimSayi = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[9])].Value).ToLower();
                        var _odemeTutar = ConvertColumnToString(worksheet.Cells[iRow, GetColumnIndex(properties, properties[10])].Value).ToLower();

                        // The route destination is found by lowercased name, and the first result
                        // is used. The template writes it as "code - name" (the name alone when it
                        // has no code), so a code before " - " is matched as the location code.
                        var _guzergahKodu = _guzergah.Contains(" - ") ? _guzergah.Substring(0, _guzergah.IndexOf(" - ")) : null;
                        // For "ab12 - depo x" the code is "ab12" and the name is "depo x", cut
                        // after the code and the three-character separator; for "depo x" the code
                        // is null and the whole text is the name.
                        var _transportDestination = _transportDestinationService.GetAllTransportDestinations(null, null, null, _guzergahKodu != null ? _guzergah.Substring(_guzergahKodu.Length + 3) : _guzergah,
                            null, null, null, null, null, null, null, null, null, false, false, 0, int.MaxValue, _guzergahKodu, null).FirstOrDefault();
                        if (_transportDestination == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.location.name"), iRow, _guzergah.ToUpper()));
                            continue;
                        }

                        // The bonus type is required and found by name through the service's list;
                        // a miss rejects the row.
                        var _bonusType = _bonusTypeService.GetBonusTypeList(_primTipi).FirstOrDefault();
                        if (_bonusType == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.promotion.type"), iRow, _primTipi.ToUpper()));
                            continue;
                        }


                        // The vehicle type must match a lowercased type description; a miss
                        // rejects the row.
                        var _vehicleType = _transportVehicleTypeService.GetAllTransportVehicleTypes().FirstOrDefault(x => x.VehicleTypeDescription.ToLower() == _aracTipi);
                        if (_vehicleType == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.vehicle.type"), iRow, _aracTipi.ToUpper()));
                            continue;
                        }

                        TransportVehicleCategory _vehicleCategory = null;
                        // An unknown category name leaves the category null without a message; the
                        // row is still imported.
                        if (!string.IsNullOrEmpty(_aracKategorisi))
                            _vehicleCategory = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Where(a => a.CategoryDescription.ToLower() == _aracKategorisi.ToLower()).FirstOrDefault();

                        TransferType _transferType = null;
                        if (!string.IsNullOrWhiteSpace(_aktarimTipi))
                        {
                            _transferType = _transferTypeService.GetAllTransferTypes(_aktarimTipi).FirstOrDefault();
                        }

                        // A named transfer type that cannot be found rejects the row.
                        if (!string.IsNullOrWhiteSpace(_aktarimTipi) && _transferType == null)
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": \"{1}\" " + _localizationService.GetResource("web.invalid.transfer.type"), iRow, _aktarimTipi.ToUpper()));
                            continue;
                        }

                        if (string.IsNullOrEmpty(_baslangicTarihi))
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": " + _localizationService.GetResource("web.invalid.validity.start.date"), iRow));
                            continue;
                        }

                        if (string.IsNullOrEmpty(_bitisTarihi))
                        {
                            iRow++;
                            sb.AppendLine(string.Format("{0}. " + _localizationService.GetResource("web.failed.insert.data.row") + ": " + _localizationService.GetResource("web.invalid.validity.end.date"), iRow));
                            continue;
                        }

                        // Dates are parsed with the current culture; unparsable text throws and
                        // aborts the whole import.
                        DateTime _gecerlilikBaslangicTarihiDatetime = Convert.ToDateTime(_baslangicTarihi);
                        DateTime _gecerlilikBitisTarihiDatetime = Convert.ToDateTime(_bitisTarihi);

                        // A bonus header is identified by route destination and exact start and
                        // end dates among non-deleted bonuses, so several rows for the same route
                        // and window share one header.
                        var _bonusCheck = _bonusService.Get(a => a.IsDeleted == false && a.TransportDestinationId == _transportDestination.Id && a.StartDate == _gecerlilikBaslangicTarihiDatetime && a.EndDate == _gecerlilikBitisTarihiDatetime).ToList();

                        int bonusId = 0;
                        if (_bonusCheck == null || _bonusCheck.Count <= 0)
                        {
                            // Name and description come from the first row that creates the
                            // header; later rows sharing it do not change them.
                            Bonus bonus = new Bonus()
                            {
                                CreatedUserId = _workContext.CurrentUser.Id,
                                TransportDestinationId = _transportDestination.Id,
                                Name = _ad,
                                Description = _aciklama,
                                StartDate = _gecerlilikBaslangicTarihiDatetime,
                                EndDate = _gecerlilikBitisTarihiDatetime,
                                CreatedOn = DateTime.Now
                            };

                            _bonusService.InsertBonus(bonus);

                            bonusId = bonus.Id;
                        }
                        else
                        {
                            // With more than one matching header, the first returned is reused.
                            bonusId = _bonusCheck.First().Id;
                        }

                        // A detail is matched by bonus, bonus type, vehicle type, transfer type
                        // and the importing user; category is not part of the match, so rows
                        // differing only in category share one detail.
                        var _bonusDetailCheck = _bonusDetailService.Get(a => a.BonusId == bonusId && a.BonusTypeId == _bonusType.Id && a.TransportVehicleTypeId == _vehicleType.Id && a.TransferTypeId == _transferType.Id && a.CreatedUserId == _workContext.CurrentUser.Id).ToList();

                        if (_bonusDetailCheck == null || _bonusDetailCheck.Count() <= 0)
                        {
                            var bonusDetail = new BonusDetail()
                            {
                                BonusId = bonusId,
                                BonusAmounts = new List<BonusAmount>(),
                                BonusTypeId = _bonusType.Id,
                                TransportVehicleTypeId = _vehicleType.Id,
                                TransportVehicleCategoryId = _vehicleCategory != null ? _vehicleCategory.Id : (int?)null,
                                CreatedUserId = _workContext.CurrentUser.Id,
                                CreatedOn = DateTime.Now,
                                Description = _aciklama,
                                UpperBoundLimit = Convert.ToInt32(_birimSayi),
                                TransferTypeId = _transferType.Id
                            };

                            // After the insert, the same query runs again so the detail's Id comes
                            // from a fresh read rather than the inserted object.
                            _bonusDetailService.InsertBonusDetail(bonusDetail);

                            _bonusDetailCheck = _bonusDetailService.Get(a => a.BonusId == bonusId && a.BonusTypeId == _bonusType.Id && a.TransportVehicleTypeId == _vehicleType.Id && a.TransferTypeId == _transferType.Id && a.CreatedUserId == _workContext.CurrentUser.Id).ToList();
                        }

                        if (_bonusDetailCheck != null && _bonusDetailCheck.Count() > 0)
                        {
                            if (!string.IsNullOrEmpty(_odemeTutar))
                            {
                                // Each row with an amount adds a new band from 0 to its unit
                                // count, e.g. units "50" and amount "125" give 0–50 paying 125. No
                                // existing band is checked, so importing the same file twice adds
                                // the bands twice.
                                var _bonusAmount = new BonusAmount()
                                {
                                    BonusDetailId = _bonusDetailCheck.First().Id,
                                    PortionLowerBound = 0,
                                    PortionUpperBound = Convert.ToInt32(_birimSayi),
                                    PortionAmount = Convert.ToDecimal(_odemeTutar),
                                    CreatedOn = DateTime.Now,
                                    CreatedUserId = _workContext.CurrentUser.Id
                                };

                                _bonusAmountService.InsertBonusAmount(_bonusAmount);
                            }

                        }

                        // Counted only for rows that got this far; rejected rows returned earlier
                        // through continue.
                        _countSuccess++;

                        //next record
                        iRow++;
                    }
                    // Returned at the first empty row, with the warnings and rejections in sheet
                    // order.
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    // Headers, details and amounts saved by earlier rows stay; the thrown text
                    // holds the messages and the failure.
                    sb.AppendLine(ex.Message);
                    throw new Exception(sb.ToString());
                }
            }
        }

        #endregion



    }
}
