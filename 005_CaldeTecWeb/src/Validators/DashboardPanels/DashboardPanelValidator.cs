/*
 * Validates a dashboard panel definition. Title and view path must be present and within their
 * length limits, and a column value is required. Description and background class only need to fit
 * their length ranges when they are supplied.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.DashboardPanels;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Validators.DashboardPanels
{
    public class DashboardPanelValidator : BaseAppValidator<DashboardPanelModel>
    {
        public DashboardPanelValidator(ILocalizationService localizationService)
        {
            // An empty title fails NotEmpty and, being shorter than 3 characters, fails the length
            // range as well.
            RuleFor(x => x.PanelTitle)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.PanelTitle.Required"))
                .Length(3, 250)
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.PanelTitle.Length"));

            // Length lets a null value through, so a missing description passes. An empty string
            // has length 0 and fails the 1 to 1000 range.
            RuleFor(x => x.Description)
                .Length(1, 1000)
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.Description.Length"));

            RuleFor(x => x.ViewFullPath)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.ViewFullPath.Required"))
                .Length(5, 500)
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.ViewFullPath.Length"));

            RuleFor(x => x.Columns)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.Columns.Required"));

            RuleFor(x => x.BgClass)
                .Length(2, 100)
                .WithMessage(localizationService.GetResource("Web.DashboardPanels.Fields.BgClass.Length"));
        }
    }
}
