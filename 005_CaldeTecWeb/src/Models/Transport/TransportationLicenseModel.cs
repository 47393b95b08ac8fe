/*
 * View model for a transportation license, made up of a name, a code and an active flag. It is
 * checked by TransportationLicenseValidator through the FluentValidation attribute and labelled
 * through resource keys.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Transport;

namespace CaldeTec.Web.Models.Transport
{
    [Validator(typeof(TransportationLicenseValidator))]
    public class TransportationLicenseModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportationLicense.Fields.LicenseName")]
        public string LicenseName { get; set; }

        [AppResourceDisplayName("Web.TransportationLicense.Fields.LicenseCode")]
        public string LicenseCode { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }
    }
}
