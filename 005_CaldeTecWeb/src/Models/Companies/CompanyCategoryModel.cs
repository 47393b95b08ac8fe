/*
 * View model for a company category that carries the entity's fields plus the chosen user role and
 * transportation license ids and language, department and position ids.
 */
using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Companies
{
    public class CompanyCategoryModel : BaseTmsEntityModel
    {
        /// <summary>
        /// Because of the placeholder 0 in each id array, a fresh model fails
        /// CompanyCategoryValidator's first-element-above-zero check until real ids are chosen;
        /// LanguageId starts at 1.
        /// </summary>
        public CompanyCategoryModel()
        {
            LanguageId = 1;
            UserRoleIds = new[] { 0 };
            TransportationLicenseIds = new[] { 0 };
        }

        public override int Id { get; set; }

        public LanguageModel Language { get; set; }

        public int[] UserRoleIds { get; set; }

        public IList<int> UserRoleIdList { get; set; }

        public int[] TransportationLicenseIds { get; set; }

        public IList<int> TransportationLicenseIdList { get; set; }

        public int LanguageId { get; set; }

        public int DepartmentId { get; set; }

        public int PositionId { get; set; }

        public bool IsActive { get; set; }

        public string CategoryName { get; set; }

        public string CategoryIconClass { get; set; }


        public bool CantEdit { get; set; }

        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }


        public bool IsSystem { get; set; }
    }
}
