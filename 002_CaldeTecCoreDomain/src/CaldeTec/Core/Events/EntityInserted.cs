namespace CaldeTec.Core.Events
{
    /// <summary>
    /// A container for entities that have been inserted
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public class EntityInserted<T> where T : BaseEntity
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="entity">Entity</param>
        public EntityInserted(T entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Entity
        /// </summary>
        public T Entity { get; private set; }
    }
}
