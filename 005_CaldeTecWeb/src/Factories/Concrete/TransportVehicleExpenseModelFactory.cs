/*
 * Fills a transport vehicle expense model's two dropdowns: expense types limited by the current
 * user's role ids, and vendors, each headed by a localized "choose" entry.
 */
using CaldeTec.Core;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Expenses;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Services.Users;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Vendors;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Factories.Concrete {
    public class TransportVehicleExpenseModelFactory : ITransportVehicleExpenseModelFactory {
        
        private readonly IExpenseTypeService _expenseTypeService;
        
        private readonly IVendorService _vendorService;
        
        private readonly ILocalizationService _localizationService;
        
        private readonly IWorkContext _workContext;
        
        public TransportVehicleExpenseModelFactory(IExpenseTypeService expenseTypeService, IVendorService vendorService, ILocalizationService localizationService, IWorkContext workContext) {
            this._expenseTypeService = expenseTypeService;
            this._vendorService = vendorService;
            this._localizationService = localizationService;
            this._workContext = workContext;
        }
        
        public void PrepareTransportVehicleExpenseModel(TransportVehicleExpenseModel model) {
            // The role ids go to the expense type query so the user is offered only the types
            // those roles allow.
            int[] userRoleIds = this._workContext.CurrentUser.GetUserRoleIds(false);
            // Page index 0 with size int.MaxValue loads every matching type as one page.
            var expenseTypes = _expenseTypeService.GetExpenseTypes(null, false, null, null, null, null, userRoleIds, 0, int.MaxValue).ToList();
            // An item is pre-selected only when its id equals the model's ExpenseTypeId; a null id
            // matches none.
            model.AvailableExpenseTypes = expenseTypes.Select(x => new SelectListItem { Selected = model.ExpenseTypeId == x.Id, Text = x.ExpenseTypeName, Value = x.Id.ToString() }).ToList();
            // The placeholder goes in after the list is built so it sits first, and it is selected
            // only when no type is chosen yet.
            model.AvailableExpenseTypes.Insert(0, new SelectListItem { Selected = !model.ExpenseTypeId.HasValue, Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty });

            // Vendors follow the same pattern, labelled by short name.
            var vendors = _vendorService.GetVendors(null, null, null, null, false, 0, int.MaxValue).ToList();
            model.AvailableVendors = vendors.Select(x => new SelectListItem { Selected = model.VendorId == x.Id, Text = x.VendorShortName, Value = x.Id.ToString() }).ToList();
            model.AvailableVendors.Insert(0, new SelectListItem { Selected = !model.VendorId.HasValue, Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty });
        }
    }
}
