// Stand-in for Telerik.Web.Mvc's grid command binding (the package is not served). Wire format of the
// CaldeTec grid script: "page" (1-based), "size", and "orderBy" as "Member-asc~Other-desc".
using System;
using System.ComponentModel;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// Fills a GridCommand from the posted form or the query string
    /// </summary>
    public class GridCommandModelBinder : IModelBinder
    {
        /// <summary>
        /// Binds the model
        /// </summary>
        /// <param name="controllerContext">Controller context</param>
        /// <param name="bindingContext">Binding context</param>
        /// <returns>GridCommand</returns>
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            var command = new GridCommand();
            int number;
            if (int.TryParse(Value(bindingContext, "page"), out number) && number > 0)
                command.Page = number;
            if (int.TryParse(Value(bindingContext, "size"), out number) && number > 0)
                command.PageSize = number;

            var orderBy = Value(bindingContext, "orderBy");
            if (!string.IsNullOrEmpty(orderBy))
            {
                foreach (var part in orderBy.Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var dash = part.LastIndexOf('-');
                    var member = dash > 0 ? part.Substring(0, dash) : part;
                    var descending = dash > 0 && part.Substring(dash + 1).Equals("desc", StringComparison.OrdinalIgnoreCase);
                    command.SortDescriptors.Add(new SortDescriptor
                    {
                        Member = member,
                        SortDirection = descending ? ListSortDirection.Descending : ListSortDirection.Ascending
                    });
                }
            }
            return command;
        }

        private static string Value(ModelBindingContext bindingContext, string key)
        {
            var result = bindingContext.ValueProvider.GetValue(key);
            return result == null ? null : result.AttemptedValue;
        }
    }
}
