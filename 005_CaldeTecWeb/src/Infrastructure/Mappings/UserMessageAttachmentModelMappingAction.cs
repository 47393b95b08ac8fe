/*
 * Sets a message attachment's document URL and its description. The attachment must have a linked
 * document, which is read without a check.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.UserMessages;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class UserMessageAttachmentModelMappingAction : IMappingAction<UserMessageAttachment, UserMessageAttachmentModel>
    {
        public void Process(UserMessageAttachment source, UserMessageAttachmentModel destination, ResolutionContext context)
        {
            var documentService = EngineContext.Current.Resolve<IDocumentService>();

            destination.DocumentUrl = documentService.GetDocumentUrl(source.Document);
            // A blank or whitespace-only description falls back to the document's display name.
            destination.Description = !string.IsNullOrWhiteSpace(source.Description) ? source.Description : source.Document.DisplayName;
        }
    }
}
