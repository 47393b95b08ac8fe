using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Users
{
    /// <summary>
    /// Change password result
    /// </summary>
    public partial class ChangePasswordResult
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public ChangePasswordResult()
        {
            // Errors starts empty, so a fresh result reports Success until an error is added.
            this.Errors = new List<string>();
        }

        /// <summary>
        /// Gets a value indicating whether request has been completed successfully
        /// </summary>
        public bool Success => !Errors.Any();

        /// <summary>
        /// Add error
        /// </summary>
        /// <param name="error">Error</param>
        public void AddError(string error)
        {
            // Any added error, even an empty string, makes Success false because Success only
            // counts entries.
            Errors.Add(error);
        }

        /// <summary>
        /// Errors
        /// </summary>
        public IList<string> Errors { get; set; }
    }
}
