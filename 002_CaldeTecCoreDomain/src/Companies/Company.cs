/*
 * Models a registered company with contact, tax, location and pricing data. Its status is an
 * integer id behind an enum wrapper, and it has credit and blocking flags. Child collections hold
 * its transportation licenses, blacklist entries, users, user roles and API connections. Each
 * collection is created empty on first read, so callers can add items without a null check.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Companies
{
    public class Company : BaseEntity
    {
        public int? PictureId { get; set; }
        public string CompanyName { get; set; }
        public int? CompanyCategoryId { get; set; }
        public int? AuthorizedLoadDestinationId { get; set; }
        /// <summary>
        /// Only the registering user id is required. The picture, category, destination and
        /// location ids are nullable and may be absent.
        /// </summary>
        public int RegisteredByUserId { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Address { get; set; }
        public int? TownId { get; set; }
        public int? CityId { get; set; }
        public int? CountryId { get; set; }
        public string PostalCode { get; set; }
        public string TaxNumber { get; set; }
        public string TaxOffice { get; set; }
        public decimal? SpecialTransportServiceFee { get; set; }
        public bool TransportInsuranceEnabled { get; set; }
        public string SpecialPaymentTerms { get; set; }
        public string PaymentPeriod { get; set; }
        public DateTime? RecordUpdateDate { get; set; }
        /// <summary>
        /// CurrentCredits is a plain int. This type sets no lower or upper bound on it.
        /// </summary>
        public int CurrentCredits { get; set; }
        public bool IsBlocked { get; set; }
        public bool IsShipperAssignVehicle { get; set; }

        public int CompanyStatusId { get; set; }

        /// <summary>
        /// Casts CompanyStatusId to and from CompanyStatus. The integer is the stored value. An
        /// undefined id yields an unnamed enum value rather than an error.
        /// </summary>
        public CompanyStatus CompanyStatus
        {
            get => (CompanyStatus)CompanyStatusId;
            set => CompanyStatusId = (int)value;
        }

        public string RejectReason { get; set; }

        public DateTime? ApprovedDate { get; set; }

        public bool IsFirstSaved { get; set; }

        public decimal? KmDifferencePrice { get; set; }

        public string UetdsUsername { get; set; }

        public string UetdsPassword { get; set; }

        public virtual Picture Picture { get; set; }
        public virtual CompanyCategory CompanyCategory { get; set; }
        public virtual User RegisteredByUser { get; set; }

        public virtual Country Country { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }




        /// <summary>
        /// The backing field stays null until the getter first runs. The protected setter lets a
        /// derived type replace the whole collection.
        /// </summary>
        private ICollection<CompanyTransportationLicense> _companyTransportationLicenses;
        public virtual ICollection<CompanyTransportationLicense> CompanyTransportationLicenses
        {
            get => _companyTransportationLicenses ?? (_companyTransportationLicenses = new List<CompanyTransportationLicense>());
            protected set => _companyTransportationLicenses = value;
        }


        /// <summary>
        /// CompanyBlackList has two company keys, blocking and blocked. This type does not fix
        /// which of them fills this collection.
        /// </summary>
        private ICollection<CompanyBlackList> _companyBlackLists;
        public virtual ICollection<CompanyBlackList> CompanyBlackLists
        {
            get => _companyBlackLists ?? (_companyBlackLists = new List<CompanyBlackList>());
            protected set => _companyBlackLists = value;
        }

        private ICollection<User> _companyUsers;
        /// <summary>
        /// CompanyUsers and CompanyUserRoles follow the same lazy pattern. A first read on a new
        /// Company returns a fresh empty list, and later reads return that same list.
        /// </summary>
        public virtual ICollection<User> CompanyUsers
        {
            get => _companyUsers ?? (_companyUsers = new List<User>());
            protected set => _companyUsers = value;
        }

        private ICollection<UserRole> _companyUserRoles;
        public virtual ICollection<UserRole> CompanyUserRoles
        {
            get => _companyUserRoles ?? (_companyUserRoles = new List<UserRole>());
            protected set => _companyUserRoles = value;
        }

        private ICollection<CompanyApi> _companyApis;
        public virtual ICollection<CompanyApi> CompanyApis
        {
            get => _companyApis ?? (_companyApis = new List<CompanyApi>());
            protected set => _companyApis = value;
        }

    }
}
