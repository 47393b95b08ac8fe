/*
 * Prepares the flags and the currencies of a language item model, with one void method for each.
 */
using CaldeTec.Web.Models.Localization;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ILanguageItemModelFactory
    {
        void PrepareFlagsModel(LanguageItemModel model);
        void PrepareCurrenciesModel(LanguageItemModel model);
    }
}
