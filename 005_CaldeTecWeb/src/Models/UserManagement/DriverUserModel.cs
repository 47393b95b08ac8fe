/*
 * Holds a user's driver profile for forms and lists: identity, contact and address data, licence,
 * SRC and psychotechnical details, check-in and release times, and audit fields. Through the
 * FluentValidation attribute, DriverUserValidator runs on it when MVC binds a posted form.
 * UserModel builds one of these in its constructor, so every new UserModel carries an empty driver
 * section. Gender is kept twice: as an id for the dropdown fed by AvailableGenders, and as a name
 * for display.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.UserManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UserManagement
{
    /// <summary>
    /// SURUCU KULLANICI MODELİ
    /// </summary>
    [Validator(typeof(DriverUserValidator))]
    public class DriverUserModel: BaseAppEntityModel
    {
        /// <summary>
        /// Creates the gender option list up front so a view can enumerate it even when no options
        /// are added. Every string and date field stays null.
        /// </summary>
        public DriverUserModel()
        {
            this.AvailableGenders = new List<SelectListItem>();
        }

        /// <summary>
        /// Plain int, so it is 0 until set.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// TC KİMLİK NO
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.IDNumber")]
        public string IDNumber { get; set; }

        /// <summary>
        /// ADI
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.FirstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// SOYADI
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.LastName")]
        public string LastName { get; set; }

        /// <summary>
        /// GSM
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.MobilePhone")]
        public string MobilePhone { get; set; }

        /// <summary>
        /// Has no label or hint, and nothing here derives it from MobilePhone; it holds whatever
        /// formatted text is assigned.
        /// </summary>
        public string FormattedMobilePhone { get; set; }

        /// <summary>
        /// E-POSTA
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Email")]
        [AllowHtml]
        public string Email { get; set; }

        /// <summary>
        /// ADRES
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Address")]
        [AllowHtml]
        public string Address1 { get; set; }

        /// <summary>
        /// CİNSİYETİ
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.Gender")]
        public int? GenderId { get; set; }

        /// <summary>
        /// CİNSİYETİ
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.Gender")]
        public string GenderName { get; set; }

        /// <summary>
        /// DOĞUM TARİHİ
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.BirthDate")]
        [UIHint("DateTime")]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// YÖNETMELİK BELGE NO
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.RegistryNumber")]
        public string RegistryNumber { get; set; }

        /// <summary>
        /// EHLİYET NO
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.LicenceNumber")]
        public string LicenceNumber { get; set; }

        /// <summary>
        /// EHLİYET TİPİ
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.LicenceType")]
        public string LicenceType { get; set; }

        /// <summary>
        /// SRC TİPİ
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.SRCType")]
        public string SRCType { get; set; }

        /// <summary>
        /// SRC TARİHİ
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.SRCDate")]
        [UIHint("DateTime")]
        public DateTime? SRCDate { get; set; }

        /// <summary>
        /// PSİKOTEKNİK (ALINDIĞI) TARİHİ
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.PsychotechniqueDate")]
        [UIHint("DateTime")]
        public DateTime? PsychotechniqueDate { get; set; }

        /// <summary>
        /// PSİKOTEKNİK BİTİŞ TARİHİ
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.PsychotechniqueEndDate")]
        [UIHint("DateTime")]
        public DateTime? PsychotechniqueEndDate { get; set; }

        /// <summary>
        /// EKLENME ZAMANI
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// GÜNCELLENME ZAMANI
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// The id and the full name share one display key, so a view can show either under the same
        /// label. The name is not looked up from the id by this class.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// Nullable, unlike the created-by id, which defaults to 0 when unset.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// SÜRÜCÜ GELİŞ ZAMANI
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.DriverCheckInDate")]
        [UIHint("DateTime")]
        public DateTime? DriverCheckInDate { get; set; }

        /// <summary>
        /// SÜRÜCÜ ÇIKIŞ ZAMANI
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.DriverReleaseDate")]
        [UIHint("DateTime")]
        public DateTime? DriverReleaseDate { get; set; }

        /// <summary>
        /// SelectListItem values are strings, so a dropdown matches GenderId by its text form. For
        /// example, GenderId 2 selects the item whose Value is "2".
        /// </summary>
        public IList<SelectListItem> AvailableGenders { get; set; }
    }
}
