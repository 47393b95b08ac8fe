/*
 * Validates a scheduled task model: the name must be non-empty and the interval in seconds must be
 * positive. Messages come from the localization service at construction.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Tasks;

namespace CaldeTec.Web.Validators.Tasks
{
    public class ScheduleTaskValidator : BaseAppValidator<ScheduleTaskModel>
    {
        #region Ctor

        public ScheduleTaskValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Name)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.ScheduleTask.Fields.Name.Required"));

            // GreaterThan(0) is strict, so 0 and negative values fail and 1 is the smallest
            // accepted interval.
            RuleFor(x => x.Seconds)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.ScheduleTask.Fields.Seconds.GreaterThanZero"));
        }

        #endregion
    }
}
