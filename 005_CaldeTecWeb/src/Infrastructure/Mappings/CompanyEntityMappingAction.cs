/*
 * Runs after AutoMapper maps a CompanyModel onto a Company. It replaces the copied UetdsPassword
 * with the result of EncryptText from IEncryptionService.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Company presentation model to domain model.
    /// </summary>
    public class CompanyEntityMappingAction : IMappingAction<CompanyModel, Company>
    {
        #region Hizmetler

        public void Process(CompanyModel source, Company destination, ResolutionContext context)
        {
            var _encryptionService = EngineContext.Current.Resolve<IEncryptionService>();

            // The model carries the password in plain text and the entity stores only the
            // encrypted text. CompanyModelMappingAction reverses this with DecryptText.
            destination.UetdsPassword = _encryptionService.EncryptText(source.UetdsPassword);
        }

        #endregion
    }
}
