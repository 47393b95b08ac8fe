using System;
using System.Linq;
using CaldeTec.Data;

namespace CaldeTec.Services.Common
{
    /// <summary>
    /// Full-text service: the database answers whether its table engine has full-text indexes
    /// </summary>
    public partial class FulltextService : IFulltextService
    {
        #region Fields

        private readonly IDbContext _dbContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public FulltextService(IDbContext dbContext)
        {
            this._dbContext = dbContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the InnoDB engine of the database is available (it carries full-text indexes)
        /// </summary>
        public virtual bool IsFullTextSupported()
        {
            try
            {
                return _dbContext.SqlQuery<int>("SELECT COUNT(*) FROM information_schema.ENGINES WHERE ENGINE = 'InnoDB' AND SUPPORT IN ('YES', 'DEFAULT')").FirstOrDefault() > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// No table of the model defines a full-text index to create
        /// </summary>
        public virtual void EnableFullText()
        {
            throw new NotSupportedException("No table of the model defines a full-text index.");
        }

        /// <summary>
        /// No table of the model defines a full-text index to drop
        /// </summary>
        public virtual void DisableFullText()
        {
            throw new NotSupportedException("No table of the model defines a full-text index.");
        }

        #endregion
    }
}
