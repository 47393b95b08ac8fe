namespace TelneRen.Concrete.Enums
{
    /// <summary>
    /// Kind of goods, sent as its number in yukCinsId. The callers cast the material group code
    /// into it, so it names no members of its own.
    /// </summary>
    public enum FreightType
    {
    }
}
