/*
 * Requires a file type description of 3 to 250 characters, reporting separate localized messages
 * for a missing value and for a bad length.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestFileTypeValidator : BaseAppValidator<TransportRequestFileTypeModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestFileTypeValidator(ILocalizationService localizationService)
        {
            // A two-character description such as "ab" passes NotEmpty but fails Length(3, 250),
            // while a blank one fails NotEmpty.
            RuleFor(x => x.FileTypeDescription)
                .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Files.Types.Fields.FileTypeDescription.Required"))
                .Length(3, 250)
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Files.Types.Fields.FileTypeDescription.Length"));
        }
    }
}
