/*
 * Service that controllers receive through their constructor. AuthController passes it to its base
 * class and uses it for languages, per-culture resource dictionaries and single resource lookups.
 * GetResourcesByCulture uses "tr-TR" when called without a culture.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using ReportTMS.Extensions;
using ReportTMS.Helpers;
using ReportTMS.Models;
using System.Collections.Generic;

namespace ReportTMS.Services
{
    public interface IGlobalService
    {
        List<Language> GetLanguages();
        Dictionary<string, string> GetResourcesByCulture(string culture = "tr-TR");
        string GetResourceByResourceKey(string resourceKey);
        Store GetStore();
        List<Setting> GetSettings();
        List<Setting> GetPdfSettings();
        string GetPictureUrl(int pictureId);
        bool GetStoreIsAlive(string url);
        string GetLogoUrl(string key);
        bool IsSupportMultilanguage();
    }
}
