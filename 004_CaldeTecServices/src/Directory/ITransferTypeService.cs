/*
 * Declares read-only access to TransferType. A type is looked up by its int code or by id, or
 * listed page by page with name, code, bonus type and showDeleted filters.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Services.Directory
{
    public interface ITransferTypeService
    {
        TransferType GetTransferTypeByCode(int transferCode);

        TransferType GetTransferTypeById(int typeId);

        IPagedList<TransferType> GetAllTransferTypes(string transferTypeName = null, int? transferTypeCode = null, int? bonusTypeId = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
