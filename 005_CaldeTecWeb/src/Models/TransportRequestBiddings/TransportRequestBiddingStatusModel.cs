/*
 * A form model for one transport-request bidding status. It carries a description, a
 * default-status flag, five flags for the bidding outcome, and active, standard and edit flags.
 * Each field except IsEditable takes its label from a resource key. Input is checked by the
 * attached validator class.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequestBiddings;

namespace CaldeTec.Web.Models.TransportRequestBiddings
{
    /// <summary>
    /// FluentValidation's attribute links this model to the validator, so the MVC integration
    /// checks bound input against that validator's rules.
    /// </summary>
    [Validator(typeof(TransportRequestBiddingStatusValidator))]
    public class TransportRequestBiddingStatusModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.BiddingStatusDescription")]
        public string BiddingStatusDescription { get; set; }

        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.IsDefaultStatus")]
        public bool IsDefaultStatus { get; set; }

        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.IsBiddingClosed")]
        public bool IsBiddingClosed { get; set; }

        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.IsBiddingAccepted")]
        public bool IsBiddingAccepted { get; set; }

        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.IsBiddingDenied")]
        public bool IsBiddingDenied { get; set; }

        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.IsBiddingRevised")]
        public bool IsBiddingRevised { get; set; }

        [AppResourceDisplayName("Web.TransportRequestBidding.Status.Fields.IsBiddingCancelled")]
        public bool IsBiddingCancelled { get; set; }

        /// <summary>
        /// IsActive and IsStandart use shared Web.Common keys, not the bidding-status keys, so
        /// their labels follow the common resource entries.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        /// <summary>
        /// IsEditable has no display-name attribute, so it has no resource label.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
