using System.Collections.Generic;

namespace CaldeTec.Web.Framework.Mvc
{
    /// <summary>
    /// Base of the view models
    /// </summary>
    public partial class BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public BaseAppModel()
        {
            CustomProperties = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets values a screen adds beside the model's own fields
        /// </summary>
        public Dictionary<string, object> CustomProperties { get; set; }

        #endregion
    }

    /// <summary>
    /// Base of the view models of an entity
    /// </summary>
    public partial class BaseAppEntityModel : BaseAppModel
    {
        /// <summary>
        /// Gets or sets the entity identifier
        /// </summary>
        public virtual int Id { get; set; }
    }
}
