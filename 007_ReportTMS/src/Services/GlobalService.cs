/*
 * Reads languages, translated strings, the store, settings and picture URLs, caching results in
 * the shared memory cache under keys from AllMemoryCacheKeys. On a miss, each cached getter
 * queries the database context and caches the result only when it is non-empty, so empty results
 * are queried again on each call. Resource lookups go through GetLanguages, which consults
 * IsSupportMultilanguage, which reads GetSettings. Logo URLs go from PDF settings to picture rows
 * to the store address, which is probed over HTTP first.
 */
using Microsoft.Extensions.Caching.Memory;
using ReportTMS.Extensions;
using ReportTMS.Helpers;
using ReportTMS.Models;
using ReportTMS.Models.EfContext;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace ReportTMS.Services
{
    public class GlobalService : IGlobalService
    {
        private readonly IMemoryCache _cache;
        private readonly ReportTMSContext _context;

        public GlobalService(IMemoryCache cache, ReportTMSContext context)
        {
            this._cache = cache;
            this._context = context;
        }

        #region GetMethods
        /// <summary>
        /// Returns the published languages. When multilanguage support is off, only tr-TR is kept
        /// before caching, so the cached list reflects that flag as it was when the list was
        /// filled.
        /// </summary>
        public List<Language> GetLanguages()
        {
            var cacheParameterKeyName = AllMemoryCacheKeys.LanguageKey;

            var memoryProperty = _cache.Get(cacheParameterKeyName);

            List<Language> data = null;

            if (memoryProperty == null)
            {
                data = _context.Language.Where(a => a.Published).ToList();

                if (data != null && data.Any())
                {
                    if (!IsSupportMultilanguage())
                    {
                        data = data.Where(a => a.LanguageCulture == "tr-TR").ToList();
                    }

                    _cache.Set(cacheParameterKeyName, data, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                }
            }
            else
                data = (List<Language>)_cache.Get(cacheParameterKeyName);

            return data;
        }

        /// <summary>
        /// Builds a name-to-text map for one culture, matched case-insensitively against the loaded
        /// languages, and caches it under a per-culture key.
        /// </summary>
        public Dictionary<string, string> GetResourcesByCulture(string culture = "tr-TR")
        {
            var cacheParameterKeyName = AllMemoryCacheKeys.ResourceKey + "." + culture;

            var memoryProperty = _cache.Get(cacheParameterKeyName);

            Dictionary<string, string> data = null;
            
            if (memoryProperty == null)
            {
                var list = new List<LocaleStringResource>();
                
                var _languageId = GetLanguages().FirstOrDefault(a => a.LanguageCulture.ToLower() == culture.ToLower())
                                     .Id;

                _context.LocaleStringResource.Where(a => a.LanguageId == _languageId).ToList()
                    .ForEach(a =>
                    {
                        // Keeps the first row for each ResourceName so that ToDictionary does not
                        // throw on duplicates; rows A=x then A=y give A→x.
                        if (!list.Any(x => x.ResourceName == a.ResourceName))
                        {
                            list.Add(a);
                        }
                    });

                data = list.Select(a => new
                {
                    ResourceName = a.ResourceName,
                    ResourceValue = a.ResourceValue
                }).ToDictionary(t => t.ResourceName, t => t.ResourceValue);

                if (data != null && data.Any())
                {
                    _cache.Set(cacheParameterKeyName, data, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                }
            }
            else
                data = (Dictionary<string, string>)_cache.Get(cacheParameterKeyName);

            return data;
        }

        /// <summary>
        /// Looks up a resource in the current UI culture, comparing keys case-insensitively. When
        /// the culture is not a loaded language, or the key is missing or empty, the key itself is
        /// returned, so "Save" with no entry shows as "Save".
        /// </summary>
        public string GetResourceByResourceKey(string resourceKey)
        {
            var currentCulture = Thread.CurrentThread.CurrentUICulture.Name;

            var currentLanguage = GetLanguages().FirstOrDefault(a => a.LanguageCulture == currentCulture);

            if (currentLanguage != null)
            {
                var result = GetResourcesByCulture(currentLanguage.LanguageCulture).FirstOrDefault(a => a.Key.ToLower() == resourceKey.ToLower());

                // A missing key yields the default KeyValuePair, whose Value is null.
                if (!string.IsNullOrEmpty(result.Value))
                    return result.Value;
            }

            return resourceKey;
        }

        public Store GetStore()
        {
            var cacheParameterKeyName = AllMemoryCacheKeys.StoreKey;

            var memoryProperty = _cache.Get(cacheParameterKeyName);

            Store data = null;

            if (memoryProperty == null)
            {
                data = _context.Store.FirstOrDefault();

                if (data != null)
                {
                    _cache.Set(cacheParameterKeyName, data, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                }
            }
            else
                data = (Store)_cache.Get(cacheParameterKeyName);

            return data;
        }
        public List<Setting> GetSettings()
        {
            var cacheParameterKeyName = AllMemoryCacheKeys.SettingKey;

            var memoryProperty = _cache.Get(cacheParameterKeyName);

            List<Setting> data = null;

            if (memoryProperty == null)
            {
                data = _context.Setting.ToList();

                if (data != null && data.Any())
                {
                    _cache.Set(cacheParameterKeyName, data, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                }
            }
            else
                data = (List<Setting>)_cache.Get(cacheParameterKeyName);

            return data;
        }

        /// <summary>
        /// Keeps only the two logo settings, compared ignoring case, and returns null when there
        /// are no settings at all.
        /// </summary>
        public List<Setting> GetPdfSettings()
        {
            var data = GetSettings();

            if (data == null || !data.Any())
                return null;

            return data.Where(a => a.Name.ToLower() == "PdfSettings.LogoPictureId".ToLower() || a.Name.ToLower() == "PdfSettings.SecondLogoPictureId".ToLower()).ToList();
        }

        /// <summary>
        /// Builds store URL + content/images/ + seven-digit zero-padded id + _0 + extension, so
        /// picture 42 with image/pjpeg gives content/images/0000042_0.jpg. Returns "" when the
        /// picture or store is missing or the store does not answer. Every call makes an HTTP
        /// request through GetStoreIsAlive.
        /// </summary>
        public string GetPictureUrl(int pictureId)
        {
            var url = string.Empty;

            Picture picture = _context.Picture.Where(a => a.Id == pictureId).ToList().FirstOrDefault();

            Store store = GetStore();

            if (picture != null && store != null)
            {
                if (GetStoreIsAlive(store.Url))
                {
                    // store.Url is concatenated directly, so it is expected to end with a slash.
                    url = store.Url + "content/images/";

                    var extension = GetFileExtensionFromMimeType(picture.MimeType);
                    var name = $"{picture.Id.ToString("0000000")}_0.{extension}";

                    url = Path.Combine(url, name);
                }
            }

            return url;
        }

        /// <summary>
        /// Requests url + keepalive/index and treats any completed download as alive. The reply is
        /// ignored, and any exception, including a non-success status, yields false.
        /// </summary>
        public bool GetStoreIsAlive(string url)
        {

            try
            {
                url = url + "keepalive/index";

                using (WebClient client = new WebClient())
                {
                    string reply = client.DownloadString(url);

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private string GetFileExtensionFromMimeType(string mimeType)
        {
            if (mimeType == null)
            {
                return null;
            }

            // Takes the text after the last slash, or the whole string when there is none, so
            // image/jpeg gives jpeg; three nonstandard subtypes are mapped to common extensions.
            var parts = mimeType.Split('/');
            var last = parts[parts.Length - 1];
            switch (last)
            {
                case "pjpeg":
                    last = "jpg";
                    break;

                case "x-png":
                    last = "png";
                    break;

                case "x-icon":
                    last = "ico";
                    break;
            }

            return last;
        }

        /// <summary>
        /// key must be given in lower case, since setting names are lowercased before comparison.
        /// The setting value is parsed as a picture id: zero or less leaves the result empty, and a
        /// non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        public string GetLogoUrl(string key)
        {
            var logo = "";


            var pdfSettings = GetPdfSettings();

            if (pdfSettings != null && pdfSettings.Any())
            {
                if (pdfSettings.Any(a => a.Name.ToLower() == key))
                {
                    var setting = pdfSettings.First(a => a.Name.ToLower() == key);

                    if (Convert.ToInt32(setting.Value) > 0)
                    {
                        logo = GetPictureUrl(Convert.ToInt32(setting.Value));
                    }
                }
            }

            return logo;
        }

        /// <summary>
        /// The flag is true only when the setting's value equals "True" exactly, so "true" counts
        /// as false. The result is cached only when the setting exists; otherwise false is returned
        /// and worked out again on each call.
        /// </summary>
        public bool IsSupportMultilanguage()
        {
            var cacheParameterKeyName = AllMemoryCacheKeys.IsSupportMultilanguageKey;

            var memoryProperty = _cache.Get(cacheParameterKeyName);

            var data = false;

            if (memoryProperty == null)
            {
                var settings = GetSettings();

                if (settings != null && settings.Any())
                {
                    if (settings.Any(a => a.Name.ToLower() == "IS.WEB.APPLICATION.SUPPORT.MULTILANGUAGE".ToLower()))
                    {
                        data = settings.FirstOrDefault(a => a.Name.ToLower() == "IS.WEB.APPLICATION.SUPPORT.MULTILANGUAGE".ToLower()).Value == "True";

                        _cache.Set(cacheParameterKeyName, data, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                    }
                }
            }
            else
                data = (bool)_cache.Get(cacheParameterKeyName);

            return data;
        }
        #endregion

    }
}
