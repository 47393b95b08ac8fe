using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    /// <summary>
    /// A question on a transport request with its optional answer. Answer, AnsweredByUserId and
    /// AnsweredDate stay null until the question is answered.
    /// </summary>
    public class TransportRequestFaq : BaseEntity
    {
        public int TransportRequestId { get; set; }
        /// <summary>
        /// Soru
        /// </summary>
        public string Question { get; set; }
        /// <summary>
        /// Soruyu soran kullanıcının Id'si
        /// </summary>
        public int AskedByUserId { get; set; }
        /// <summary>
        /// Sorunun soruluş tarihi
        /// </summary>
        public DateTime AskedDate { get; set; }
        /// <summary>
        /// Cevap
        /// </summary>
        public string Answer { get; set; }
        /// <summary>
        /// Soruyu cevaplayan kullanıcının Id'si
        /// </summary>
        public int? AnsweredByUserId { get; set; }
        /// <summary>
        /// Sorunun cevaplanma tarihi
        /// </summary>
        public DateTime? AnsweredDate { get; set; }
        /// <summary>
        /// Son güncelleyen User Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        /// <summary>
        /// Son Güncellenme Tarihi
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Silindi mi
        /// </summary>
        public bool IsDeleted { get; set; }


        /// <summary>
        /// Four navigations: the request itself and three separate users, for asking, answering and
        /// last updating.
        /// </summary>
        public virtual TransportRequest TransportRequest { get; set; }
        public virtual Users.User AskedByUser { get; set; }
        public virtual Users.User AnsweredByUser { get; set; }
        public virtual Users.User LastUpdatedByUser { get; set; }
    }
}
