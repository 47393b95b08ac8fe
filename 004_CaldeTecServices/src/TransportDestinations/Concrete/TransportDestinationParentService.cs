/*
 * Stores TransportDestinationParent records through one repository and reports each write to the
 * event publisher. The Insert and Remove overloads take either one entity or a list. The list
 * overloads pass the whole list to the repository in one call and then publish one event per item.
 * Because events are sent only after the repository call returns, an exception from the repository
 * means no events go out. Get returns the raw queryable, optionally filtered.
 * GetTransportDestinationParents and the id-list lookup build filtered queries that, by default,
 * leave out rows marked IsDeleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportDestinations.Abstract;

namespace CaldeTec.Services.TransportDestinations.Concrete
{
    /// <summary>
    /// Provides transportDestinationParents service methods.
    /// </summary>
    public class TransportDestinationParentService : ITransportDestinationParentService
    {
        private readonly IRepository<TransportDestinationParent> _transportDestinationParentRepository;
        private readonly IEventPublisher _eventPublisher;
        public TransportDestinationParentService(
            IRepository<TransportDestinationParent> transportDestinationParentRepository,
            IEventPublisher eventPublisher)
        {
            _transportDestinationParentRepository = transportDestinationParentRepository;
            _eventPublisher = eventPublisher;
        }

        /// <summary>
        /// RemoveTransportDestinationParent
        /// </summary>
        public void RemoveTransportDestinationParent(TransportDestinationParent transportDestinationParent)
        {
            if (transportDestinationParent == null)
                throw new ArgumentNullException("transportDestinationParent");
            // Removal is carried out as an Update of the passed entity, followed by an
            // EntityUpdated event, so the stored row reflects whatever state the caller set on it.
            _transportDestinationParentRepository.Update(transportDestinationParent);
            _eventPublisher.EntityUpdated(transportDestinationParent);
        }

        /// <summary>
        /// RemoveTransportDestinationParent
        /// </summary>
        public void RemoveTransportDestinationParent(IList<TransportDestinationParent> transportDestinationParent)
        {
            if (transportDestinationParent == null)
                throw new ArgumentNullException("transportDestinationParent");
            _transportDestinationParentRepository.Update(transportDestinationParent);
            // Events go out one per item, in list order, and only after the repository call for
            // the whole list has returned. An empty list gives one repository call and no events.
            foreach (var c in transportDestinationParent)
            {
                _eventPublisher.EntityUpdated(c);
            }
        }

        /// <summary>
        /// Gets all TransportDestinationParent for entities
        /// </summary>
        public IQueryable<TransportDestinationParent> Get(Expression<Func<TransportDestinationParent, bool>> filter = null)
        {
            // With no filter the full table is returned, including rows marked IsDeleted. The
            // query stays deferred, so callers can add more operators before it runs.
            if (filter != null)
                return _transportDestinationParentRepository.Table.Where(filter);

            return _transportDestinationParentRepository.Table;
        }

        /// <summary>
        /// InsertTransportDestinationParent
        /// </summary>
        /// 
        /// <param name="transportDestinationParent">TransportDestinationParent</param>
        public void InsertTransportDestinationParent(TransportDestinationParent transportDestinationParent)
        {
            if (transportDestinationParent == null)
                throw new ArgumentNullException("transportDestinationParent");

            _transportDestinationParentRepository.Insert(transportDestinationParent);
            // The inserted event is raised only after the repository insert returns, so a failed
            // insert publishes nothing.
            _eventPublisher.EntityInserted(transportDestinationParent);

        }

        /// <summary>
        /// InsertTransportDestinationParent
        /// </summary>
        /// <param name="transportDestinationParent">TransportDestinationParent</param>
        public void InsertTransportDestinationParent(IList<TransportDestinationParent> transportDestinationParent)
        {
            if (transportDestinationParent == null)
                throw new ArgumentNullException("transportDestinationParent");

            _transportDestinationParentRepository.Insert(transportDestinationParent);
            foreach (var c in transportDestinationParent)
            {
                _eventPublisher.EntityInserted(c);
            }
        }

        /// <summary>
        /// Gets all TransportDestinationParent
        /// </summary>
        /// <param name="transportDestinationId">TransportDestination's Id, not child TransportDestination</param> 
        /// <param name="parentTransportDestinationId">ParentTransportDestination's Id</param> 
        public IPagedList<TransportDestinationParent> GetTransportDestinationParents(int? transportDestinationId = null, int? parentTransportDestinationId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {

            // Each condition below narrows the same deferred query, and nothing runs until
            // PagedList consumes it.
            var query = _transportDestinationParentRepository.Table;

            // Soft-deleted rows are hidden unless showDeleted is true.
            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            // A null, zero or negative id adds no filter, so transportDestinationId 0 returns rows
            // for every destination. The same rule applies to parentTransportDestinationId below.
            if (transportDestinationId.HasValue && transportDestinationId.Value > 0)
            {
                query = query.Where(x => x.TransportDestinationId == transportDestinationId.Value);
            }

            if (parentTransportDestinationId.HasValue && parentTransportDestinationId.Value > 0)
            {
                query = query.Where(x => x.ParentTransportDestinationId == parentTransportDestinationId);
            }

            // Ordering by Id gives paging a fixed order. With the defaults pageIndex 0 and
            // pageSize int.MaxValue, the whole filtered set is requested as a single page.
            return new PagedList<TransportDestinationParent>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        public List<TransportDestinationParent> GetTransportDestinationParentsForTransportDestenationIds(List<int> transportDestinationIds)
        {
            var query = _transportDestinationParentRepository.Table;
            // Keeps only non-deleted rows whose TransportDestinationId appears in the list. An
            // empty list matches nothing, and the result is neither paged nor ordered.
            query = query.Where(a => a.IsDeleted == false && transportDestinationIds.Contains(a.TransportDestinationId));
            return query.ToList();
        }
    }
}
