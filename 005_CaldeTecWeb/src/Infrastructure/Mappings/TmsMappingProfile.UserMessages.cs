/*
 * Registers the AutoMapper maps between a user message entity and its screen model, in both
 * directions. The entity-to-model map derives several members from the entity: read state,
 * attachment presence, receiver ids, the sender's name, text forms of the linked request and order
 * ids, and two date strings. It maps recipients and attachments through their own registered maps,
 * leaves the screen-only members untouched, and then runs UserMessageModelMappingAction on the
 * result. The model-to-entity map copies only scalar form fields. Neither map exists until
 * CreateUserMessageMaps runs during profile configuration, and the recipient and attachment
 * element maps must also be registered before the configuration is used.
 */
using AutoMapper;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Plugins;
using CaldeTec.Data;
using CaldeTec.Data.Mapping;
using CaldeTec.Services;
using CaldeTec.Services.Authentication;
using CaldeTec.Services.Common;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Events;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Security;
using CaldeTec.Services.Stores;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.UETDS;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.Vendors;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.UserMessages;
using UserMessageModelMappingAction = CaldeTec.Web.Infrastructure.Mappings.UserMessageModelMappingAction;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
       /// <summary>
       /// Adds both user message maps to this profile. The method is protected virtual, so a
       /// derived profile can override it to change or replace them. An override that skips the
       /// base call leaves both maps unregistered, and any later Map call between these types then
       /// fails with a missing-map error.
       /// </summary>
       protected virtual void CreateUserMessageMaps()
        {
            // Members marked Ignore are skipped here and keep their constructor values until the
            // after-map action or the caller fills them. IsReadByReceiver checks only the
            // recipient with the lowest Id, so for a message sent to several users it reports that
            // first recipient's seen state. HasAttachments is true for one or more attachments.
            // MessageDateFormatted uses the culture-dependent general pattern "G" (short date plus
            // long time). MessageDateRelativeFormat uses the sortable "s" pattern
            // yyyy-MM-ddTHH:mm:ss, which is the same in every culture and so parses reliably.
            CreateMap<UserMessage, UserMessageModel>()
                .ForMember(dest => dest.AvailableReceiverUsers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportRequestBiddings, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportRequests, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportOrders, mo => mo.Ignore())
                .ForMember(dest => dest.UserMessageListModelModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewUserMessageAttachmentModel, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUserFullNames, mo => mo.Ignore())
                .ForMember(dest => dest.MessageContentForList, mo => mo.Ignore())
                .ForMember(dest => dest.SenderUserHasProfileImage, mo => mo.Ignore())
                .ForMember(dest => dest.SenderUserProfileImageOrLetter, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUserHasProfileImage, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUserProfileImageOrLetter, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUserFullName, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestBiddingInfo, mo => mo.Ignore())
                .ForMember(dest => dest.IsReadByReceiver, mo => mo.MapFrom(x => x.UserMessageRecipients.OrderBy(y => y.Id).FirstOrDefault().MessageSeenByReceiverDate.HasValue))
                .ForMember(dest => dest.HasAttachments, mo => mo.MapFrom(x => x.UserMessageAttachments.Count > 0))
                .ForMember(dest => dest.ReceiverUserIds, mo => mo.MapFrom(x => x.UserMessageRecipients.Select(y => y.ReceiverUserId).ToArray()))
                .ForMember(dest => dest.SenderUserFullName, mo => mo.MapFrom(x => x.SenderUser.GetFullName()))
                .ForMember(dest => dest.TransportRequestNumber, mo => mo.MapFrom(x => x.TransportRequestId.ToString()))
                .ForMember(dest => dest.TransportOrderNumber, mo => mo.MapFrom(x => x.TransportOrderId.ToString()))
                .ForMember(dest => dest.MessageDateFormatted, mo => mo.MapFrom(x => x.MessageDate.ToString("G")))
                .ForMember(dest => dest.MessageDateRelativeFormat, mo => mo.MapFrom(x => x.MessageDate.ToString("s")))
                .ForMember(dest => dest.ParentUserMessageSubject, mo => mo.MapFrom(x => x.ParentUserMessageId))
                .ForMember(dest => dest.UserMessageRecipientsModel, mo => mo.MapFrom(x => x.UserMessageRecipients))
                .ForMember(dest => dest.UserMessageAttachmentsModel, mo => mo.MapFrom(x => x.UserMessageAttachments))
                .AfterMap<UserMessageModelMappingAction>();


            // Screen-to-entity map. Navigation properties, recipients, attachments, sender, date
            // and the request/ticket flags are ignored so that posted form data can never
            // overwrite them. The server sets these itself, so a posted SenderUserId or
            // MessageDate has no effect. The remaining scalar members, such as the ids, subject
            // and content, are copied by name.
            CreateMap<UserMessageModel, UserMessage>()
                .ForMember(dest => dest.TicketId, mo => mo.Ignore())
                .ForMember(dest => dest.IsTransportOrderRequest, mo => mo.Ignore())
                .ForMember(dest => dest.IsKmDifferenceRequest, mo => mo.Ignore())
                .ForMember(dest => dest.IsTicket, mo => mo.Ignore())

                .ForMember(dest => dest.TransportRequestBidding, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequest, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestFaq, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderAttachment, mo => mo.Ignore())
                .ForMember(dest => dest.ParentMessage, mo => mo.Ignore())
                .ForMember(dest => dest.UserMessageAttachments, mo => mo.Ignore())
                .ForMember(dest => dest.UserMessageRecipients, mo => mo.Ignore())
                .ForMember(dest => dest.SenderUserId, mo => mo.Ignore())
                .ForMember(dest => dest.SenderUser, mo => mo.Ignore())
                .ForMember(dest => dest.MessageDate, mo => mo.Ignore())
                .ForMember(dest => dest.MessageDeletedBySenderDate, mo => mo.Ignore())
                .ForMember(dest => dest.IsSystemMessage, mo => mo.Ignore());
        }

    }
}
