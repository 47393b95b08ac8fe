// Stand-in for FluentValidation.Mvc's model-validator provider (package FluentValidation.MVC5, not
// served): runs the validator that the validator factory gives for a bound model (the [Validator]
// one) and hands its failures to MVC's model state, under the property names.
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using FluentValidation.Internal;

namespace FluentValidation.Mvc
{
    /// <summary>
    /// Model-validator provider that runs FluentValidation validators
    /// </summary>
    public class FluentValidationModelValidatorProvider : ModelValidatorProvider
    {
        #region Fields

        private readonly IValidatorFactory _validatorFactory;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="validatorFactory">Factory that gives the validator of a model type</param>
        public FluentValidationModelValidatorProvider(IValidatorFactory validatorFactory)
        {
            _validatorFactory = validatorFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the validators of a bound model: the FluentValidation validator of its type, if it has one.
        /// A property's own type is not validated on its own: a child model is validated only through
        /// its container's rules
        /// </summary>
        /// <param name="metadata">Metadata</param>
        /// <param name="context">Controller context</param>
        /// <returns>Validators</returns>
        public override IEnumerable<ModelValidator> GetValidators(ModelMetadata metadata, ControllerContext context)
        {
            if (metadata.ContainerType != null && !string.IsNullOrEmpty(metadata.PropertyName))
                yield break;
            if (metadata.ModelType == null || metadata.ModelType.IsValueType || metadata.ModelType == typeof(string))
                yield break;

            var validator = _validatorFactory.GetValidator(metadata.ModelType);
            if (validator != null)
                yield return new FluentValidationModelValidator(metadata, context, validator);
        }

        #endregion
    }

    /// <summary>
    /// Runs one FluentValidation validator over a model
    /// </summary>
    public class FluentValidationModelValidator : ModelValidator
    {
        #region Fields

        private readonly IValidator _validator;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="metadata">Metadata</param>
        /// <param name="controllerContext">Controller context</param>
        /// <param name="validator">Validator</param>
        public FluentValidationModelValidator(ModelMetadata metadata, ControllerContext controllerContext, IValidator validator)
            : base(metadata, controllerContext)
        {
            _validator = validator;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the model, with the rule sets of the action parameter's [CustomizeValidator]
        /// </summary>
        /// <param name="container">Container (unused: the model itself is validated)</param>
        /// <returns>Failures, by property name</returns>
        public override IEnumerable<ModelValidationResult> Validate(object container)
        {
            if (Metadata.Model == null)
                return Enumerable.Empty<ModelValidationResult>();

            var ruleSets = CustomizeValidatorAttribute.GetRuleSets(ControllerContext);
            IValidatorSelector selector = ruleSets.Length > 0
                ? new RulesetValidatorSelector(ruleSets)
                : (IValidatorSelector)new DefaultValidatorSelector();
            var result = _validator.Validate(new ValidationContext(Metadata.Model, new PropertyChain(), selector));

            return result.Errors.Select(failure => new ModelValidationResult
            {
                MemberName = failure.PropertyName,
                Message = failure.ErrorMessage
            }).ToList();
        }

        #endregion
    }
}
