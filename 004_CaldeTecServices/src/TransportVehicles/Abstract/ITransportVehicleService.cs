/*
 * Declares the main transport vehicle contract plus four lookup tables in the same interface: till
 * types, climate types, lift types and insurance companies. Vehicles have CRUD with an optional
 * hard delete, lookup by id or by plate number within a company, a wide paged search, and a
 * predicate-based IQueryable. Each lookup table follows one pattern: predicate query, insert,
 * update, delete with optional hard delete, get by id, and two paged overloads. One overload
 * filters by name with showActive and showDeleted switches; the other pages a caller-built
 * IQueryable.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using CaldeTec.Core.Domain.Users;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleService
    {
        void InsertTransportVehicle(TransportVehicle transportVehicle);
        void UpdateTransportVehicle(TransportVehicle transportVehicle);
        /// <summary>
        /// isHardDelete defaults to false, so callers pass true to ask for a hard delete.
        /// </summary>
        void DeleteTransportVehicle(TransportVehicle transportVehicle, bool isHardDelete = false);
        TransportVehicle GetTransportVehicleById(int transportVehicleId);
        /// <summary>
        /// The lookup is scoped by companyId as well as by the plate number.
        /// </summary>
        TransportVehicle GetTransportVehicleByPlateNumber(string transportVehiclePlateNumber, int companyId);
        /// <summary>
        /// authorizedUser takes a User and transportDestinationIds an int array, so a search can be
        /// narrowed to a user and a set of destinations. showActive defaults to true and
        /// showDeleted to false. The last two filters follow the paging arguments, so a caller
        /// setting them without paging passes them by name.
        /// </summary>
        IPagedList<TransportVehicle> GetAllTransportVehicles(
            int? companyId = null,
            int? driverUserId = null,
            int? transportVehicleTypeId = null,
            int? transportVehicleBoxTypeId = null,
            string vehiclePlateNumber = null,
            string vehicleNote = null,
            bool showDeleted = false,
            int? transportVehicleStatusId = null,
            User authorizedUser = null,
            int[] transportDestinationIds = null,
            bool showActive = true,
            int pageIndex = 0, int pageSize = int.MaxValue,
            int? transportVehicleLicenseOwnerId = null,
            int? currentAccountId = null);

        /// <summary>
        /// The filter is optional, and the IQueryable result can be composed further before it
        /// runs.
        /// </summary>
        IQueryable<TransportVehicle> Get(Expression<Func<TransportVehicle, bool>> filter = null);
        /// <summary>
        /// Returns void and takes only a plate number, with no company id, unlike
        /// GetTransportVehicleByPlateNumber.
        /// </summary>
        void GetLastMonthFuelPurchaseByPlateNumber(string vehiclePlateNumber);
        #region TransportVehicle TillType
        /// <summary>
        /// Predicate query over till types; its result can be handed to the
        /// GetAllTransportVehicleTillTypes overload that takes an IQueryable for paging.
        /// </summary>
        IQueryable<TransportVehicleTillType> GetTransportVehicleTillTypes(Expression<Func<TransportVehicleTillType, bool>> filter = null);
        void InsertTransportVehicleTillType(TransportVehicleTillType transportVehicleTillType);
        void UpdateTransportVehicleTillType(TransportVehicleTillType transportVehicleTillType);
        void DeleteTransportVehicleTillType(TransportVehicleTillType transportVehicleTillType, bool isHardDelete = false);
        TransportVehicleTillType GetTransportVehicleTillTypeById(int transportVehicleTillTypeId);
        /// <summary>
        /// Filters by till type name. showActive defaults to true and showDeleted to false, the
        /// same defaults used by the lookup tables below.
        /// </summary>
        IPagedList<TransportVehicleTillType> GetAllTransportVehicleTillTypes(string tillType = null, bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<TransportVehicleTillType> GetAllTransportVehicleTillTypes(IQueryable<TransportVehicleTillType> query, int pageIndex = 0, int pageSize = int.MaxValue);
        #endregion

        #region TransportVehicle ClimateType
        /// <summary>
        /// Climate types repeat the till type pattern: predicate query, CRUD, get by id and two
        /// paged overloads.
        /// </summary>
        IQueryable<TransportVehicleClimateType> GetTransportVehicleClimateTypes(Expression<Func<TransportVehicleClimateType, bool>> filter = null);
        void InsertTransportVehicleClimateType(TransportVehicleClimateType transportVehicleClimateType);
        void UpdateTransportVehicleClimateType(TransportVehicleClimateType transportVehicleClimateType);
        void DeleteTransportVehicleClimateType(TransportVehicleClimateType transportVehicleClimateType, bool isHardDelete = false);
        TransportVehicleClimateType GetTransportVehicleClimateTypeById(int transportVehicleClimateTypeId);
        IPagedList<TransportVehicleClimateType> GetAllTransportVehicleClimateTypes(string climateType = null, bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<TransportVehicleClimateType> GetAllTransportVehicleClimateTypes(IQueryable<TransportVehicleClimateType> query, int pageIndex = 0, int pageSize = int.MaxValue);
        #endregion

        #region TransportVehicle LiftType
        /// <summary>
        /// Lift types follow the same pattern as till and climate types.
        /// </summary>
        IQueryable<TransportVehicleLiftType> GetTransportVehicleLiftTypes(Expression<Func<TransportVehicleLiftType, bool>> filter = null);
        void InsertTransportVehicleLiftType(TransportVehicleLiftType transportVehicleLiftType);
        void UpdateTransportVehicleLiftType(TransportVehicleLiftType transportVehicleLiftType);
        void DeleteTransportVehicleLiftType(TransportVehicleLiftType transportVehicleLiftType, bool isHardDelete = false);
        TransportVehicleLiftType GetTransportVehicleLiftTypeById(int transportVehicleLiftTypeId);
        IPagedList<TransportVehicleLiftType> GetAllTransportVehicleLiftTypes(string liftType = null, bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<TransportVehicleLiftType> GetAllTransportVehicleLiftTypes(IQueryable<TransportVehicleLiftType> query, int pageIndex = 0, int pageSize = int.MaxValue);
        #endregion

        #region TransportVehicle InsuranceCompany
        /// <summary>
        /// Insurance companies follow the same pattern; the name-based paged overload filters by
        /// insuranceCompanyName.
        /// </summary>
        IQueryable<TransportVehicleInsuranceCompany> GetTransportVehicleInsuranceCompanies(Expression<Func<TransportVehicleInsuranceCompany, bool>> filter = null);
        void InsertTransportVehicleInsuranceCompany(TransportVehicleInsuranceCompany transportVehicleInsuranceCompany);
        void UpdateTransportVehicleInsuranceCompany(TransportVehicleInsuranceCompany transportVehicleInsuranceCompany);
        void DeleteTransportVehicleInsuranceCompany(TransportVehicleInsuranceCompany transportVehicleInsuranceCompany, bool isHardDelete = false);
        TransportVehicleInsuranceCompany GetTransportVehicleInsuranceCompanyById(int transportVehicleInsuranceCompanyId);
        IPagedList<TransportVehicleInsuranceCompany> GetAllTransportVehicleInsuranceCompanies(string insuranceCompanyName = null, bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<TransportVehicleInsuranceCompany> GetAllTransportVehicleInsuranceCompanies(IQueryable<TransportVehicleInsuranceCompany> query, int pageIndex = 0, int pageSize = int.MaxValue);
        #endregion
    }
}
