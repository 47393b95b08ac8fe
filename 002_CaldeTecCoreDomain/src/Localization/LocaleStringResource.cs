namespace CaldeTec.Core.Domain.Localization
{
    /// <summary>
    /// Text of a resource key in one language.
    /// </summary>
    public class LocaleStringResource : BaseEntity
    {
        public int LanguageId { get; set; }
        public string ResourceName { get; set; }
        public string ResourceValue { get; set; }

        public virtual Language Language { get; set; }
    }
}
