using System;
using System.ComponentModel;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Framework.Mvc
{
    /// <summary>
    /// Binds an array parameter from one comma-separated value ("1,2,3") or from repeated values
    /// </summary>
    public class CommaSeparatedModelBinder : DefaultModelBinder
    {
        #region Methods

        /// <summary>
        /// Binds the model
        /// </summary>
        /// <param name="controllerContext">Controller context</param>
        /// <param name="bindingContext">Binding context</param>
        /// <returns>The array, or the default binding for other types</returns>
        public override object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            var elementType = bindingContext.ModelType.IsArray ? bindingContext.ModelType.GetElementType() : null;
            var value = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            if (elementType == null || value == null || value.AttemptedValue == null)
                return base.BindModel(controllerContext, bindingContext);

            var converter = TypeDescriptor.GetConverter(elementType);
            var parts = value.AttemptedValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => converter.ConvertFromString(part.Trim())).ToArray();
            var result = Array.CreateInstance(elementType, parts.Length);
            Array.Copy(parts, result, parts.Length);
            return result;
        }

        #endregion
    }
}
