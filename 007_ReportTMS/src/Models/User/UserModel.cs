/*
 * A flat record of one user account: identifiers, company, login details, account flags, activity
 * dates, location ids, identity and contact fields, and address lines. It has no behaviour, so any
 * rules about these values live in the code that fills or reads it.
 */
using System;

namespace ReportTMS.Models.User
{
    public class UserModel
    {
        public int UserId { get; set; }
        public Guid UserGuid { get; set; }
        public int CompanyId { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// The password, its salt and its format id are plain fields, and this class does not hash,
        /// check or hide them.
        /// </summary>
        public string Password { get; set; }
        public int PasswordFormatId { get; set; }
        public string PasswordSalt { get; set; }
        public bool IsPasswordChanged { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// IsActive and IsDeleted are separate flags, so a record can have any combination of the
        /// two.
        /// </summary>
        public bool IsDeleted { get; set; }
        public bool IsSystemAccount { get; set; }
        public string SystemName { get; set; }
        public string LastIpAddress { get; set; }
        public DateTime UserAddedDate { get; set; }
        public DateTime RecordUpdateDate { get; set; }
        public DateTime LastLoginDate { get; set; }
        public DateTime LastActivityDate { get; set; }
        public int ProfilePictureId { get; set; }
        public int CountryId { get; set; }
        public int CityId { get; set; }
        public int TownId { get; set; }
        public int AddedByUserId { get; set; }
        public bool IsMainContactPerson { get; set; }
        public bool IsTruckDriver { get; set; }
        public string IDNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobilePhone { get; set; }
        public string Phone2 { get; set; }
        public string PostalCode { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string DistrictName { get; set; }
    }
}
