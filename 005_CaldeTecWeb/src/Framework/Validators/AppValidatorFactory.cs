using System;
using CaldeTec.Core.Infrastructure;
using FluentValidation;
using FluentValidation.Attributes;

namespace CaldeTec.Web.Framework.Validators
{
    /// <summary>
    /// Gives the validator a model's [Validator] attribute names, resolved anew from the current
    /// request's scope (validators take the request's services in their constructors)
    /// </summary>
    public class AppValidatorFactory : IValidatorFactory
    {
        #region Methods

        /// <summary>
        /// Gets the validator of a model type
        /// </summary>
        /// <typeparam name="T">Model type</typeparam>
        /// <returns>Validator, or null</returns>
        public IValidator<T> GetValidator<T>()
        {
            return (IValidator<T>)GetValidator(typeof(T));
        }

        /// <summary>
        /// Gets the validator of a model type
        /// </summary>
        /// <param name="type">Model type</param>
        /// <returns>Validator, or null</returns>
        public IValidator GetValidator(Type type)
        {
            var attribute = (ValidatorAttribute)Attribute.GetCustomAttribute(type, typeof(ValidatorAttribute));
            if (attribute == null || attribute.ValidatorType == null)
                return null;

            var containerManager = EngineContext.Current.ContainerManager;
            return (IValidator)(containerManager.ResolveOptional(attribute.ValidatorType)
                ?? containerManager.ResolveUnregistered(attribute.ValidatorType));
        }

        #endregion
    }
}
