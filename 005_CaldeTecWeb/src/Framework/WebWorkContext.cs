using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Authentication;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Framework
{
    /// <summary>
    /// Work context of a web request: the signed-in user (null when nobody is signed in), the first
    /// published language and the primary store currency
    /// </summary>
    public partial class WebWorkContext : IWorkContext
    {
        #region Fields

        private readonly IAuthenticationService _authenticationService;
        private readonly ILanguageService _languageService;
        private readonly ICurrencyService _currencyService;
        private readonly CurrencySettings _currencySettings;

        private User _cachedUser;
        private bool _userLoaded;
        private Language _cachedLanguage;
        private Currency _cachedCurrency;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public WebWorkContext(IAuthenticationService authenticationService,
            ILanguageService languageService,
            ICurrencyService currencyService,
            CurrencySettings currencySettings)
        {
            _authenticationService = authenticationService;
            _languageService = languageService;
            _currencyService = currencyService;
            _currencySettings = currencySettings;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the signed-in user, or null
        /// </summary>
        public virtual User CurrentUser
        {
            get
            {
                if (!_userLoaded)
                {
                    _cachedUser = _authenticationService.GetAuthenticatedUser();
                    _userLoaded = _cachedUser != null;
                }
                return _cachedUser;
            }
        }

        /// <summary>
        /// Gets the working language: the first published one by display order
        /// </summary>
        public virtual Language WorkingLanguage
        {
            get
            {
                return _cachedLanguage ?? (_cachedLanguage = _languageService.GetAllLanguages()
                    .OrderBy(l => l.DisplayOrder).FirstOrDefault());
            }
        }

        /// <summary>
        /// Gets the working currency: the primary store currency
        /// </summary>
        public virtual Currency WorkingCurrency
        {
            get
            {
                return _cachedCurrency ?? (_cachedCurrency = _currencyService.GetCurrencyById(_currencySettings.PrimaryStoreCurrencyId));
            }
        }

        #endregion
    }
}
