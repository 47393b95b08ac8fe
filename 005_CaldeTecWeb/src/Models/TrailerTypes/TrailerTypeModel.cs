using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TrailerTypes;

namespace CaldeTec.Web.Models.TrailerTypes
{
    public partial class TrailerTypeListModel : BaseAppModel
    {
        #region Filtering

        [AppResourceDisplayName("Web.TrailerTypes.Fields.TrailerTypeName")]
        public string SearchTrailerTypeName { get; set; }

        #endregion
    }

    /// <summary>
    /// Row of the trailer type grid; inserted and updated inline by the grid.
    /// </summary>
    [Validator(typeof(TrailerTypeModelValidator))]
    public partial class TrailerTypeModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// ListModel is created here so a grid post without search fields still reloads the list.
        /// </summary>
        public TrailerTypeModel()
        {
            ListModel = new TrailerTypeListModel();
        }

        #endregion

        #region Fields

        [AppResourceDisplayName("Web.TrailerTypes.Fields.TrailerTypeName")]
        public string TrailerTypeName { get; set; }

        [AppResourceDisplayName("Web.TrailerTypes.Fields.Description")]
        public string Description { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// Search criteria posted with a grid edit, so the grid reloads with the same filter.
        /// </summary>
        public TrailerTypeListModel ListModel { get; set; }

        #endregion
    }
}
