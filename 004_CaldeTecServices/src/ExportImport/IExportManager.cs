/*
 * Declares export routines that turn lists of domain records into spreadsheet bytes, plus a few
 * template exports that take no arguments and one XML export. Most methods take a list and return
 * the finished workbook as a byte array, while the user export writes into a caller-supplied
 * Stream instead. The detailed vehicle and destination exports also take extra lookup lists
 * alongside the main records.
 */
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;

namespace CaldeTec.Services.ExportImport
{
    public interface IExportManager
    {
        /// <summary>
        /// Unlike the byte-returning exports, this writes its output into the stream the caller
        /// passes in, so the caller chooses where the workbook goes.
        /// </summary>
        void ExportUsersToXlsx(Stream stream, IList<User> users);

        /// <summary>
        /// Returns the XML as a string instead of as bytes or through a stream.
        /// </summary>
        string ExportUsersToXml(IList<User> users);

        byte[] ExportCustomerRateCardsToXlsx(IList<CustomerRateCard> customerRateCards);


        /// <summary>
        /// This method and the next three share one signature over CustomerClearanceDetails, so a
        /// caller picks the layout only by which method it calls.
        /// </summary>
        byte[] ExportSelnoniaCustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails);


        byte[] ExportA101CustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails);


        byte[] ExportLORLAROCustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails);


        byte[] ExportEVECustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails);


        byte[] ExportTransportOrderStandartExpenseToXlsx(IList<TransportOrderStandartExpense> standartExpenses);


        byte[] ExportTransportVehiclesToXlsx(IList<TransportVehicle> transportVehicles);

        /// <summary>
        /// Takes the related users, current accounts, trailers and option lists alongside the
        /// vehicles to export, with the gender entries passed as MVC SelectListItem.
        /// </summary>
        byte[] ExportDetailedTransportVehiclesToXlsx(IList<TransportVehicle> transportVehicles, IList<User> driverUsers,
                                                     IList<CurrentAccount> currentAccounts, IList<Trailer> trailers,
                                                     List<SelectListItem> _genderList,
                                                     List<TransportVehicleTillType> _transportVehicleTillTypeList,
                                                     List<TransportVehicleClimateType> _transportVehicleClimateTypeList,
                                                     List<TransportVehicleLiftType> _transportVehicleLiftTypeList,
                                                     List<TransportVehicleInsuranceCompany> _transportVehicleInsuranceCompanies,
                                                     List<TransportVehicleLicenseOwner> transportVehicleLicenseOwners);

        byte[] ExportTrailersToXlsx(IList<Trailer> trailers);

        byte[] ExportTransportDestinationsToXlsx(IList<TransportDestination> transportDestinations, List<Region> _regions,
                                                 List<TransportDestination> transportDestinationWarehouse,
                                                 List<TransportDestinationParent> transportDestinationParents);

        /// <summary>
        /// This method and the next four template methods take no arguments, so their output
        /// depends on no caller data.
        /// </summary>
        byte[] ExportBonusTemplatesToXlsx();

        byte[] ExportVehiclesTemplateToXlsx();

        byte[] ExportStandartExpenseTemplateToXlsx();

        byte[] ExportCustomerRateCardTemplateToXlsx();

        byte[] ExportTransportVehicleWageTemplateToXlsx();

        /// <summary>
        /// From here on the exports take List rather than IList, so callers must pass a concrete
        /// List.
        /// </summary>
        byte[] ExportUETDSTransportNotificationsToXlsx(List<UETDSTransportNotification> uetdsTransportNotifications);


        byte[] ExportFuelPricesFromCustomersToXlsx(List<FuelPriceFromCustomer> fuelPricesCustomer);


        byte[] ExportFuelConsumptionRateToXlsx(List<FuelConsumptionRate> fuelConsumptionRates);


        byte[] ExportFuelUnitPricesToXlsx(List<FuelUnitPrice> fuelUnitPrices);

        byte[] ExportTransportVehicleWagesToXlsx(List<TransportVehicleWage> transportVehicleWageList);

        byte[] ExportCurrentAccountsToXlsx(List<CurrentAccount> currentAccounts);

        byte[] ExportPromotionsToXlsx(List<Promotion> promotions);

        byte[] ExportTransportDestinationDistancesToXlsx(List<TransportDestinationDistance> transportDestinationDistances);
    }
}
