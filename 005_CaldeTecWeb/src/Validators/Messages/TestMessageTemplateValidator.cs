/*
 * Validates the test-send form for a message template: the target address is required and must be
 * in email form.
 */
#region Imports

using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Messages;

#endregion

namespace CaldeTec.Web.Validators.Messages
{
    public class TestMessageTemplateValidator : BaseAppValidator<TestMessageTemplateModel>
    {
        public TestMessageTemplateValidator()
            : base()
        {
            // These messages are fixed Turkish text instead of localization resources, and no
            // localization service is injected.
            RuleFor(x => x.SendTo)
                .NotEmpty()
                .WithMessage("Gönderim adresini girin.")
                .EmailAddress()
                .WithMessage("Geçersiz e-posta adresi!");
        }
    }
}
