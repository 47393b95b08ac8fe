/*
 * Prepares membership package, package list, package purchase and user credit transaction models,
 * and updates a package's locales from its model.
 */
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IMembershipModelFactory
    {
        void PrepareMembershipPackageListModel(MembershipPackageListModel model);
        void PrepareMembershipPackageModel(MembershipPackageModel model);
        void PrepareUserCreditTransactionModel(UserCreditTransactionModel model);
        void PrepareMembershipPackagePurchaseModel(MembershipPackagePurchaseModel model);
        /// <summary>
        /// Takes the domain package and the edited model; of the five members, it is the only one
        /// that takes a domain entity.
        /// </summary>
        void UpdateMembershipPackageLocales(MembershipPackage membershipPackage, MembershipPackageModel model);
    }
}
