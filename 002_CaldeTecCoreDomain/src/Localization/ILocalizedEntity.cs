namespace CaldeTec.Core.Domain.Localization
{
    /// <summary>
    /// Marks an entity whose properties may have localized values
    /// </summary>
    public interface ILocalizedEntity
    {
    }
}
