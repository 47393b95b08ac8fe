using CaldeTec.Core.Domain.Messages;
using System.Collections.Generic;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// E-Posta hesap yönetimi
    /// </summary>
    public partial interface IEmailAccountService
    {
        /// <summary>
        /// E-Posta hesabı kaydeder
        /// </summary>
        /// <param name="emailAccount">Email account</param>
        void InsertEmailAccount(EmailAccount emailAccount);

        /// <summary>
        /// E-Posta hesabı günceller
        /// </summary>
        /// <param name="emailAccount">Email account</param>
        void UpdateEmailAccount(EmailAccount emailAccount);

        /// <summary>
        /// E-Posta hesabı siler
        /// </summary>
        /// <param name="emailAccount">Email account</param>
        void DeleteEmailAccount(EmailAccount emailAccount);

        /// <summary>
        /// E-Posta hesabı getirir
        /// </summary>
        /// <param name="emailAccountId">Email account identifier</param>
        /// <returns>Email account</returns>
        EmailAccount GetEmailAccountById(int emailAccountId);

        /// <summary>
        /// Tüm e-posta hesaplarını getirir
        /// </summary>
        /// <returns>A list of email accounts</returns>
        IList<EmailAccount> GetAllEmailAccounts();
    }
}
