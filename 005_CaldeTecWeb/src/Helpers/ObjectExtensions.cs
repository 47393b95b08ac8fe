using System;

namespace CaldeTec.Web.Helpers
{
    /// <summary>
    /// Fluent helpers for building objects inside expressions.
    /// </summary>
    public static class ObjectExtensions
    {
        #region Methods

        /// <summary>
        /// Runs the action on the object and returns the same object, so that values computed
        /// from other members can be set inside an initializer expression.
        /// </summary>
        public static T With<T>(this T item, Action<T> action)
        {
            action(item);
            return item;
        }

        #endregion
    }
}
