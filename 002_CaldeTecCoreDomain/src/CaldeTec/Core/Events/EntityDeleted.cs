namespace CaldeTec.Core.Events
{
    /// <summary>
    /// A container for entities that have been deleted
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public class EntityDeleted<T> where T : BaseEntity
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="entity">Entity</param>
        public EntityDeleted(T entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Entity
        /// </summary>
        public T Entity { get; private set; }
    }
}
