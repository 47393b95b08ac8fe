using System;
using System.Linq;
using System.Linq.Expressions;

using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Caching;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// Transfer type service
    /// </summary>
    public class TransferTypeService : ITransferTypeService
    {
        #region Fields

        private const string TT_BY_ID_KEY = "CaldeTec.TransferType.id-{0}";

        private readonly ICacheManager _cacheManager;
        private readonly IRepository<TransferType> _transferTypeRepository;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="transferTypeRepository">Transfer type repository</param>
        public TransferTypeService(ICacheManager cacheManager,
            IRepository<TransferType> transferTypeRepository)
        {
            _cacheManager = cacheManager;
            _transferTypeRepository = transferTypeRepository;
        }

        #endregion Ctor

        #region Methods

        /// <summary>
        /// Gets all transfer type
        /// </summary>
        /// <param name="transferTypeName">Transfer type name</param>
        /// <param name="transferTypeCode">Transfer type code</param>
        /// <param name="bonusTypeId">Bonus type identifier</param>
        /// <param name="showDeleted">Show deleted transfer type</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns></returns>
        public IPagedList<TransferType> GetAllTransferTypes(string transferTypeName = null,
            int? transferTypeCode = null,
            int? bonusTypeId = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _transferTypeRepository.Table;

            if (!string.IsNullOrWhiteSpace(transferTypeName))
                query = query.Where(x => x.TransferTypeName.Contains(transferTypeName));

            // A transferTypeCode of zero or below means no code filter. The same applies to
            // bonusTypeId below.
            if (transferTypeCode.HasValue && transferTypeCode.Value > 0)
                query = query.Where(x => x.TransferTypeCode == transferTypeCode.Value);

            if (bonusTypeId.HasValue && bonusTypeId.Value > 0)
                query = query.Where(x => x.BonusTypeId == bonusTypeId.Value);

            // Add sorting
            query = query.OrderBy(x => x.Id);

            return new PagedList<TransferType>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a transfer type
        /// </summary>
        /// <param name="typeId">Type identifier</param>
        /// <returns>Transfer type</returns>
        public TransferType GetTransferTypeById(int typeId)
        {
            if (typeId <= 0)
                return null;

            string key = string.Format(TT_BY_ID_KEY, typeId);
            // The value is cached under "CaldeTec.TransferType.id-{id}", e.g. id 4 gives
            // "CaldeTec.TransferType.id-4".
            return _cacheManager.Get(key, () =>
            {
                return _transferTypeRepository.GetById(typeId);
            });
        }

        /// <summary>
        /// Gets a transfer type
        /// </summary>
        /// <param name="transferCode">Transfer type code</param>
        /// <returns>Transfer type</returns>
        public TransferType GetTransferTypeByCode(int transferCode)
        {
            // Codes of zero or below return null without querying.
            if (transferCode <= 0)
                return null;

            // If codes repeat, this returns the first row the database yields.
            return _transferTypeRepository.Table.Where(x => x.TransferTypeCode == transferCode).FirstOrDefault();
        }
        #endregion Methods
    }
}
