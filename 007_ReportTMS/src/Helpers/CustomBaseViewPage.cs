using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.DependencyInjection;
using ReportTMS.Services;

namespace ReportTMS.Helpers
{
    /// <summary>
    /// Base of every view: texts from the resources of the request culture and the store name.
    /// </summary>
    public abstract class CustomBaseViewPage<TModel> : RazorPage<TModel>
    {
        private IGlobalService GlobalService => Context.RequestServices.GetRequiredService<IGlobalService>();

        /// <summary>
        /// The text of a resource key in the request culture, or the key when it has none.
        /// </summary>
        public string Localize(string key)
        {
            return GlobalService.GetResourceByResourceKey(key);
        }

        /// <summary>
        /// The name of the CaldeTec store, for the footer.
        /// </summary>
        public string GetStoreName()
        {
            return GlobalService.GetStore()?.Name;
        }
    }
}
