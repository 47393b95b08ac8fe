/*
 * Declares void operations that fill bonus and bonus station list models, and build single models
 * from a Bonus or BonusStation entity.
 */
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Factories.Abstract
{
    public partial interface IBonusModelFactory
    {
        void LoadBonusListModel(BonusListModel model);

        void PrepareBonusModel(BonusModel model, Bonus bonus);

        void LoadBonusStationListModel(BonusStationListModel model);

        void PrepareBonusStationModel(BonusStationModel model, BonusStation bonusStation);
    }
}
