/*
 * Stores one external API connection for a company. It holds the ApiTypes value, user id,
 * password, key, host and URL, plus creation and update audit fields.
 */
using CaldeTec.Core.Domain.Api;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyApi : BaseEntity
    {
        public int CompanyId { get; set; }

        public ApiTypes ApiTypes { get; set; }
        public string ApiName { get; set; }
        public string ApiCustomerCode { get; set; }
        public string ApiUserId { get; set; }
        public string ApiPassword { get; set; }
        public string ApiBranchCode { get; set; }
        public string ApiKey { get; set; }
        public string Host { get; set; }
        public string ApiUrl { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// The creation time and creating user are required. The update time and updating user are
        /// nullable, so a row can leave them empty.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }


        public virtual Company Company { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
