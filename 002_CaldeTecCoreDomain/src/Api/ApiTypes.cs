namespace CaldeTec.Core.Domain.Api
{
    /// <summary>
    /// Kind of an external API of a company (CompanyApi.ApiTypes, stored as int); the code names no member yet
    /// </summary>
    public enum ApiTypes
    {
    }
}
