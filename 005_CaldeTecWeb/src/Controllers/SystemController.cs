/*
 * Serves the start page of the system area through one action, Index, which returns its default
 * view without a model and without a permission check. The constructor stores the localization,
 * work context, permission and user services for the controller's use.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using System;
using System.Web;
using System.Web.Mvc;


namespace CaldeTec.Web.Controllers
{
    public class SystemController : BaseSystemController
    {
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IPermissionService _permissionService;
        private readonly IUserService _userService;
        public SystemController(ILocalizationService localizationService,
            IWorkContext workContext,
            IPermissionService permissionService,
            IUserService userService
        )
        {
            _localizationService = localizationService;
            _workContext = workContext;
            _permissionService = permissionService;
            _userService = userService;
        }

        /// <summary>
        /// Returns the view chosen by the action's name and passes it no data.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }
       
    }
}
