/*
 * Carries a membership package purchase: the chosen payment type, bank and bank account, the
 * package being bought, and outcome fields shown after processing. PaymentType is a typed view
 * over the stored PaymentTypeId, and the constructor creates the bank lists and the nested package
 * model before anything fills them.
 */
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Membership;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Membership
{
    [Validator(typeof(MembershipPackagePurchaseValidator))]
    public partial class MembershipPackagePurchaseModel : BaseAppModel
    {
        public MembershipPackagePurchaseModel()
        {
            this.AvailableBanks = new List<SelectListItem>();
            this.AvailableBankAccounts = new List<SelectListItem>();

            // Creates an empty nested package model so a view can read its properties before
            // package data is copied in.
            this.MembershipPackageModel = new MembershipPackageModel();
        }

        [AppResourceDisplayName("Web.Membership.Packages.Purchase.PaymentType")]
        public int? PaymentTypeId { get; set; }
        /// <summary>
        /// Converts PaymentTypeId by a plain enum cast in both directions; null stays null, and an
        /// id such as 7 that matches no PaymentType member still casts without error.
        /// </summary>
        public PaymentType? PaymentType
        {
            get
            {
                return (PaymentType?)this.PaymentTypeId;
            }
            set
            {
                this.PaymentTypeId = (int?)value;
            }
        }

        [AppResourceDisplayName("Web.Membership.Packages.Purchase.Bank")]
        public int BankId { set; get; }
        
        [AppResourceDisplayName("Web.Membership.Packages.Purchase.BankAccount")]
        public int BankAccountId { get; set; }

        /// <summary>
        /// The outcome of processing the purchase: a success flag, a title and text to show, and an
        /// optional invoice payment due date.
        /// </summary>
        public bool ProcessResult { get; set; }
        public string ProcessResultTitle { get; set; }
        public string ProcessResultText { get; set; }
        public DateTime? ProcessResultInvoicePaymentDueDate { get; set; }
        
        public int InvoicePaymentDueDays { get; set; }

        public MembershipPackageModel MembershipPackageModel { get; set; }

        public IList<SelectListItem> AvailableBanks { get; set; }
        public IList<SelectListItem> AvailableBankAccounts { get; set; }
    }
}
