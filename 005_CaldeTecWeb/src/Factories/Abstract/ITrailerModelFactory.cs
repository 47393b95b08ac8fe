/*
 * Prepares trailer list and single models through two void methods that take only the model.
 */
using CaldeTec.Web.Models.Trailers;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITrailerModelFactory
    {
        void PrepareTrailerListModel(TrailerListModel model);
        void PrepareTrailerModel(TrailerModel model);
    }
}
