/*
 * Adds derived display values to a user model. These are the profile picture URL from a picture
 * service resolved per call, the last visited page read from a stored user attribute, the
 * company's current credits, the role names, and comma-separated names of the user's authorized
 * transport destinations and responsible warehouses.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Common;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.UserManagement;
using System.Linq;
using CaldeTec.Services.Users;
using User = CaldeTec.Core.Domain.Users.User;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// User model mapping action
    /// </summary>
    public class UserModelMappingAction : IMappingAction<User, UserModel>
    {
        public void Process(User source, UserModel destination, ResolutionContext context)
        {
            var pictureService = EngineContext.Current.Resolve<IPictureService>();

            //profilepicture url
            if (source.ProfilePicture != null)
            {
                // Runs only when a profile picture is set, passing Avatar as the default picture
                // type; otherwise ProfilePictureUrl keeps its mapped value.
                destination.ProfilePictureUrl = pictureService.GetPictureUrl(source.ProfilePicture, defaultPictureType: PictureType.Avatar);
            }

            // Read from the user's attributes under the LastVisitedPage key.
            destination.LastVisitedPage = source.GetAttribute<string>(SystemUserAttributeNames.LastVisitedPage);

            // A user with no company gets 0 credits.
            destination.UserCompanyCurrentCredits = source.Company != null ? source.Company.CurrentCredits : 0;

            destination.UserRoleNames = source.GetUserRolesNames();

            // An empty collection gives an empty string here.
            destination.AuthorizedTransportDestinationNames = string.Join(", ",
                source.AuthorizedTransportDestinations.Select(x => x.DestinationName));

            // Warehouse names come from each warehouse's DestinationName and are joined the same
            // way.
            destination.UserResponsableWarehouseNames = string.Join(", ",
                source.UserResponsableWarehouses.Select(x => x.DestinationName));
        }
    }
}
