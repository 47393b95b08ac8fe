/*
 * Validates CustomerModel: the name, location ids, address, phone, tax office and tax number are
 * required, and the tax number must be exactly ten characters. Neither the name nor the tax number
 * may belong to another stored customer, and these uniqueness rules query stored customers through
 * ICustomerService during validation.
 */
using System.Linq;
using FluentValidation;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Validators.Customers
{
    public class CustomerModelValidator : BaseAppValidator<CustomerModel>
    {
        public CustomerModelValidator(ILocalizationService localizationService, ICustomerService customerService)
        {
            RuleFor(x => x.CustomerName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.CustomerName.Required"))
                .Must((model, customerName) => customerService
                    .GetAllCustomers(customerName)
                    .FirstOrDefault(x => x.CustomerName == customerName && x.Id != model.Id) == null)
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.CustomerName.Exists"));

            RuleFor(x => x.CountryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.Country.Required"));

            RuleFor(x => x.CityId)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.Customers.Fields.City.Required"));

            RuleFor(x => x.TownId)
              .NotEmpty()
              .WithMessage(localizationService.GetResource("Web.Customers.Fields.Town.Required"));

            RuleFor(x => x.Address)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.Address.Required"));

            RuleFor(x => x.Phone)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.Phone.Required"));

            RuleFor(x => x.TaxOffice)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.TaxOffice.Required"));


            RuleFor(x => x.TaxNumber)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.TaxNumber.Required"))
                .Length(10)
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.TaxNumber.Length"))
                .Must((model, taxNumber) => customerService.
                    GetAllCustomers(null,null,null,null,null,null,true,null,taxNumber)
                    .FirstOrDefault(x => x.TaxNumber == taxNumber && x.Id != model.Id) == null)
                .WithMessage(localizationService.GetResource("Web.Customers.Fields.TaxNumber.Exists"));

           
        }
    }
}
