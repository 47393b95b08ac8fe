/*
 * Account entity for a user: identity and contact details, password with its format and salt,
 * activity and login tracking, location, optional company, profile picture and the user who added
 * it. Six related collections sit in private fields behind virtual properties whose getters create
 * an empty list on first read. The constructor gives each instance a fresh GUID and the Encrypted
 * password format, so both hold values before any property is set.
 */
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Users
{
    public class User : BaseEntity
    {
        /// <summary>
        /// Backing fields stay null until the matching getter runs or the protected setter assigns
        /// them; read them only through the properties.
        /// </summary>
        private ICollection<TransportDestination> _authorizedTransportDestinations;
        private ICollection<TransportDestination> _userResponsableWarehouses;
        private ICollection<UserRole> _userRoles;
        private ICollection<UserCreditTransaction> _userCreditTransactions;
        private ICollection<DashboardPanelUser> _userDashboardPanels;
        private ICollection<Driver> _userDriverInfo;

        public User()
        {
            // A new Guid per constructed instance; the public setter can still replace it
            // afterward.
            this.UserGuid = Guid.NewGuid();
            // Assigning through the enum property writes PasswordFormatId, so the id starts at
            // Encrypted's integer value.
            this.PasswordFormat = PasswordFormat.Encrypted;
        }
        public Guid UserGuid { get; set; }

        public int? CompanyId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public int PasswordFormatId { get; set; }
        /// <summary>
        /// Reads and writes only PasswordFormatId; an id not defined in PasswordFormat reads back
        /// as an unnamed enum value.
        /// </summary>
        public PasswordFormat PasswordFormat
        {
            get
            {
                return (PasswordFormat)this.PasswordFormatId;
            }
            set
            {
                this.PasswordFormatId = (int)value;
            }
        }
        public string PasswordSalt { get; set; }
        public bool IsPasswordChanged { get; set; }
        public bool IsActive { get; set; }
        public int BeforeAfterTransportOrderCreateTime { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsSystemAccount { get; set; }
        public string SystemName { get; set; }
        public string LastIpAddress { get; set; }

        public DateTime UserAddedDate { get; set; }
        public DateTime? RecordUpdateDate { get; set; }
        public DateTime? LastLoginDate { get; set; }
        public DateTime LastActivityDate { get; set; }

        public int? ProfilePictureId { get; set; }

        public int? CountryId { get; set; }
        public int? CityId { get; set; }
        public int? TownId { get; set; }


        public int? AddedByUserId { get; set; }

        public bool IsMainContactPerson { get; set; }
        public bool IsTruckDriver { get; set; }


        public string IDNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobilePhone { get; set; }
        public string Phone2 { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string DistrictName { get; set; }

        public string Logo1 { get; set; }
        public string Logo2 { get; set; }

        public virtual Companies.Company Company { get; set; }
        public virtual Picture ProfilePicture { get; set; }

        public virtual Country Country { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }

        /// <summary>
        /// Self-reference through AddedByUserId, which is nullable, so a user may have no recorded
        /// adder.
        /// </summary>
        public virtual User AddedByUser { get; set; }

        


        /// <summary>
        /// The ?? assignment creates the list once and stores it, so later reads return the same
        /// instance, additions stay on the entity, and the getter never returns null.
        /// </summary>
        public virtual ICollection<TransportDestination> AuthorizedTransportDestinations
        {
            get { return _authorizedTransportDestinations ?? (_authorizedTransportDestinations = new List<TransportDestination>()); }
            // Outside code can add to or remove from the collection but cannot replace it; a null
            // assigned here becomes a new empty list on the next read.
            protected set { _authorizedTransportDestinations = value; }
        }
        public virtual ICollection<TransportDestination> UserResponsableWarehouses
        {
            get { return _userResponsableWarehouses ?? (_userResponsableWarehouses = new List<TransportDestination>()); }
            protected set { _userResponsableWarehouses = value; }
        }
        public virtual ICollection<UserRole> UserRoles
        {
            get { return _userRoles ?? (_userRoles = new List<UserRole>()); }
            protected set { _userRoles = value; }
        }
        public virtual ICollection<UserCreditTransaction> UserCreditTransactions
        {
            get { return _userCreditTransactions ?? (_userCreditTransactions = new List<UserCreditTransaction>()); }
            protected set { _userCreditTransactions = value; }
        }
        public virtual ICollection<DashboardPanelUser> UserDashboardPanels
        {
            get { return _userDashboardPanels ?? (_userDashboardPanels = new List<DashboardPanelUser>()); }
            protected set { _userDashboardPanels = value; }
        }
        /// <summary>
        /// A collection despite the name, so one user may have zero or more Driver rows.
        /// </summary>
        public virtual ICollection<Driver> UserDriverInfo
        {
            get { return _userDriverInfo ?? (_userDriverInfo = new List<Driver>()); }
            protected set { _userDriverInfo = value; }
        }
    }
}
