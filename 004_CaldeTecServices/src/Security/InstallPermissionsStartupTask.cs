using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Services.Security
{
    /// <summary>
    /// Installs the permission records of StandardPermissionProvider at start: records already
    /// in the database are left as they are
    /// </summary>
    public class InstallPermissionsStartupTask : IStartupTask
    {
        #region Methods

        /// <summary>
        /// Executes the task
        /// </summary>
        public void Execute()
        {
            EngineContext.Current.Resolve<IPermissionService>().InstallPermissions(new StandardPermissionProvider());
        }

        /// <summary>
        /// Runs after the mapping set-up
        /// </summary>
        public int Order => 10;

        #endregion
    }
}
