/*
 * Describes one credit transaction on a user's account: who it is for, who granted and approved
 * it, the package and price behind it, the credits involved, an approval flag and an optional
 * expiry date. Each user or package it refers to appears as a nullable id with a matching name
 * string, and price, credits and creation date each have a text form beside the raw value.
 * UserCreditTransactionValidator is attached through FluentValidation's Validator attribute, and
 * the currency option list starts empty.
 */
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Membership;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Membership
{
    [Validator(typeof(UserCreditTransactionValidator))]
    public class UserCreditTransactionModel : BaseAppEntityModel
    {
        public UserCreditTransactionModel()
        {
            AvailableCurrencies = new List<SelectListItem>();
        }

        /// <summary>
        /// Nullable, so a transaction can be bound without a user chosen; the name shown lives in
        /// UserFullName.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.User")]
        public int? UserId { get; set; }

        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.User")]
        public string UserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.GrantedByUser")]
        public int? GrantedByUserId { get; set; }
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.GrantedByUser")]
        public string GrantedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.Package")]
        public int? PackageId { get; set; }
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.Package")]
        public string PackageName { get; set; }
        
        /// <summary>
        /// PricePaid keeps the decimal amount, and FormattedPricePaid, under the same label, holds
        /// its display text.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.PricePaid")]
        public decimal? PricePaid { get; set; }
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.PricePaid")]
        public string FormattedPricePaid { get; set; }

        /// <summary>
        /// Currency of PricePaid, kept both as an id and as a code.
        /// </summary>
        public int? PriceCurrencyId { get; set; }
        public string PriceCurrencyCode { get; set; }

        /// <summary>
        /// Credits is nullable and paired with FormattedCredits for display.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.Credits")]
        public int? Credits { get; set; }
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.Credits")]
        public string FormattedCredits { get; set; }

        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.IsApproved")]
        public bool IsApproved { get; set; }

        /// <summary>
        /// Nullable, so a transaction can carry no approving user; nothing here ties it to
        /// IsApproved.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.ApprovedByUser")]
        public int? ApprovedByUserId { get; set; }
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.ApprovedByUser")]
        public string ApprovedByUserFullName { get; set; }

        /// <summary>
        /// Nullable, so a transaction may have no end date.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.DateValidUntil")]
        public DateTime? DateValidUntil { get; set; }

        /// <summary>
        /// A second user name property under the same User label, kept apart from UserFullName.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.UserCreditTransaction.Fields.User")]
        public string ListUserFullName { get; set; }

        public IList<SelectListItem> AvailableCurrencies { get; set; }
    }
}
