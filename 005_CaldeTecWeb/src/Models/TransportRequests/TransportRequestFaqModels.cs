/*
 * View models for questions and answers on a transport request. Each is tied to a FluentValidation
 * validator through its Validator attribute. TransportRequestFaqAnswerModel carries only the
 * request id and the answer text, so posting an answer validates just those two values.
 * TransportRequestFaqModel holds the whole question record: the asker, the answerer and the
 * last-update audit data.
 */
using System;
using System.Web;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;

namespace CaldeTec.Web.Models.TransportRequests
{
    [Validator(typeof(TransportRequestFaqAnswerValidator))]
    public partial class TransportRequestFaqAnswerModel : BaseAppEntityModel
    {
        /// <summary>
        /// A plain int, so it stays 0 when no value is bound.
        /// </summary>
        public int TransportRequestId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.Answer")]
        public string Answer { get; set; }
    }

    [Validator(typeof(TransportRequestFaqValidator))]
    public partial class TransportRequestFaqModel : BaseAppEntityModel
    {

        public int TransportRequestId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.Question")]
        public string Question { get; set; }

        /// <summary>
        /// Shares its display key with AskedByUserFullName, so the id and the name show the same
        /// label.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AskedByUser")]
        public int AskedByUserId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AskedByUser")]
        public string AskedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AskedByCompany")]
        public string AskedByCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AskedDate")]
        public DateTime AskedDate { get; set; }

        /// <summary>
        /// Text forms of AskedDate with no display key. Nothing here derives them from AskedDate,
        /// so they stay null unless the code that builds the model sets them.
        /// </summary>
        public string AskedDateFormatted { get; set; }

        public string AskedDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.Answer")]
        public string Answer { get; set; }

        /// <summary>
        /// Nullable, unlike the asked-by fields, so a question with no answer can carry no answerer
        /// and no answered date.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AnsweredByUser")]
        public int? AnsweredByUserId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AnsweredByUser")]
        public string AnsweredByUserFullName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Faq.Fields.AnsweredDate")]
        public DateTime? AnsweredDate { get; set; }

        public string AnsweredDateFormatted { get; set; }

        public string AnsweredDateRelativeFormat { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        public string UpdatedOnFormatted { get; set; }

        public string UpdatedOnRelativeFormat { get; set; }


        public bool IsDeleted { get; set; }
    }

}
