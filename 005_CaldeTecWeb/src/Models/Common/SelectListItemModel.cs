
/*
 * Plain option holder for select lists: a string Id, display text, a selected flag and an untyped
 * extra payload.
 */
namespace CaldeTec.Web.Models.Common
{
    /// <summary>
    /// Unlike the other models here, it has no base class.
    /// </summary>
    public class SelectListItemModel
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public bool Selected { get; set; }
        public object AdditionalData { get; set; }
    }
}
