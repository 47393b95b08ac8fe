/*
 * Requires implementers to expose a settable int property named page.
 */
namespace CaldeTec.Web.Models.Common
{
    public interface IRouteValues
    {
        int page { get; set; }
    }
}
