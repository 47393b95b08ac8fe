// Stand-in for FluentValidation.Mvc's CustomizeValidatorAttribute (package FluentValidation.MVC5, not
// served): names the rule sets to run for one action parameter. It binds the parameter with the
// default binder and leaves the rule sets in the request for FluentValidationModelValidator.
using System;
using System.Web.Mvc;

namespace FluentValidation.Mvc
{
    /// <summary>
    /// Chooses the rule sets the validator runs for an action parameter
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class CustomizeValidatorAttribute : CustomModelBinderAttribute, IModelBinder
    {
        private const string ItemKey = "FluentValidation.Mvc.RuleSets";

        /// <summary>
        /// Gets or sets the rule sets to run, comma separated
        /// </summary>
        public string RuleSet { get; set; }

        /// <summary>
        /// Gets the binder: this attribute, which binds with the default binder
        /// </summary>
        /// <returns>Binder</returns>
        public override IModelBinder GetBinder()
        {
            return this;
        }

        /// <summary>
        /// Binds the model with the default binder while the rule sets are in force
        /// </summary>
        /// <param name="controllerContext">Controller context</param>
        /// <param name="bindingContext">Binding context</param>
        /// <returns>Model</returns>
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            var items = controllerContext.HttpContext.Items;
            items[ItemKey] = RuleSet;
            try
            {
                return ModelBinders.Binders.DefaultBinder.BindModel(controllerContext, bindingContext);
            }
            finally
            {
                items.Remove(ItemKey);
            }
        }

        /// <summary>
        /// Gets the rule sets in force for the model being bound
        /// </summary>
        /// <param name="controllerContext">Controller context</param>
        /// <returns>Rule set names; empty for the default rules</returns>
        public static string[] GetRuleSets(ControllerContext controllerContext)
        {
            var ruleSet = controllerContext == null || controllerContext.HttpContext == null ? null : controllerContext.HttpContext.Items[ItemKey] as string;
            return string.IsNullOrEmpty(ruleSet)
                ? new string[0]
                : ruleSet.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
