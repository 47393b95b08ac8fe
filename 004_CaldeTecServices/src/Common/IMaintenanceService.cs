/*
 * Declares a generic read and write of a table ident for any BaseEntity type; the read returns a
 * nullable int.
 */
using CaldeTec.Core;

namespace CaldeTec.Services.Common
{
    public interface IMaintenanceService
    {
        int? GetTableIdent<T>() where T : BaseEntity;
        void SetTableIdent<T>(int ident) where T : BaseEntity;
    }
}
