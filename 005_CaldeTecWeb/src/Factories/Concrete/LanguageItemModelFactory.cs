/*
 * Fills a language editing model with the flag image files found on disk and with a currency
 * dropdown. Both methods throw ArgumentNullException for a null model and otherwise write into the
 * model in place.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.Directory;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Localization;

namespace CaldeTec.Web.Factories.Concrete
{
    public class LanguageItemModelFactory : ILanguageItemModelFactory
    {
        private readonly ICurrencyService _currencyService;
        private readonly IWebHelper _webHelper;

        public LanguageItemModelFactory(
            ICurrencyService currencyService,
            IWebHelper webHelper)
        {
            _currencyService = currencyService;
            _webHelper = webHelper;
        }

        public void PrepareFlagsModel(LanguageItemModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // MapPath turns the app-relative folder into a physical path. Only .png files directly
            // inside it are listed, as bare names such as "de.png", in the file system's order. A
            // missing folder makes EnumerateFiles throw.
            model.FlagFileNames = Directory.EnumerateFiles(_webHelper.MapPath("~/Content/images/flags/"), "*.png", SearchOption.TopDirectoryOnly)
                .Select(Path.GetFileName)
                .ToList();
        }

        public void PrepareCurrenciesModel(LanguageItemModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // Entries are appended rather than assigned, so AvailableCurrencies must already
            // exist, and a second call adds duplicates. The "---" entry with Value "0" always
            // comes before the currencies.
            model.AvailableCurrencies.Add(new SelectListItem
            {
                Text = "---",
                Value = "0"
            });

            var currencies = _currencyService.GetAllCurrencies(true);
            foreach (var currency in currencies)
            {
                model.AvailableCurrencies.Add(new SelectListItem
                {
                    Text = currency.Name,
                    Value = currency.Id.ToString()
                });
            }
        }
    }
}
