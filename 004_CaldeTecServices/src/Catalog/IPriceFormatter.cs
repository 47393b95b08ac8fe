/*
 * Declares six FormatPrice overloads that turn a decimal price into a string, with options to show
 * the currency, to give a target Currency or a currency code, and to pass a Language.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;

namespace CaldeTec.Services.Catalog
{
    public interface IPriceFormatter
    {
        string FormatPrice(decimal price);


        /// <summary>
        /// A bare null as the third argument does not compile, because it fits both this Currency
        /// overload and the string currencyCode overload; cast the null to choose one.
        /// </summary>
        string FormatPrice(decimal price, bool showCurrency, Currency targetCurrency);


        string FormatPrice(decimal price, bool showCurrency);


        string FormatPrice(decimal price, bool showCurrency, string currencyCode);


        string FormatPrice(decimal price, bool showCurrency, string currencyCode, Language language);


        string FormatPrice(decimal price, bool showCurrency, Currency targetCurrency, Language language);
    }
}
