/*
 * Declares a validator for the transport request file model whose constructor adds no rules of its
 * own and does not use the localization service it receives.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestFileValidator : BaseAppValidator<TransportRequestFileModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestFileValidator(ILocalizationService localizationService)
        {

        }
    }
}
