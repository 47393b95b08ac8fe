using FluentValidation;

namespace CaldeTec.Web.Framework.Validators
{
    /// <summary>
    /// Base of the model validators
    /// </summary>
    /// <typeparam name="T">Model type</typeparam>
    public abstract class BaseAppValidator<T> : AbstractValidator<T>
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        protected BaseAppValidator()
        {
        }

        #endregion
    }
}
