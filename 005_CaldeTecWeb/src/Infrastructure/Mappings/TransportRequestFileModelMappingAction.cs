/*
 * Sets the URL of a transport request file's view model through the document service resolved on
 * each call. The file needs a linked document.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportRequestFileModelMappingAction : IMappingAction<TransportRequestFile, TransportRequestFileModel>
    {
        public void Process(TransportRequestFile source, TransportRequestFileModel destination, ResolutionContext context)
        {
            var documentService = EngineContext.Current.Resolve<IDocumentService>();
            destination.DocumentUrl = documentService.GetDocumentUrl(source.Document);
        }
    }
}
