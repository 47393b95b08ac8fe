namespace CaldeTec.Core.Events
{
    /// <summary>
    /// A container for entities that have been updated
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public class EntityUpdated<T> where T : BaseEntity
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="entity">Entity</param>
        public EntityUpdated(T entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Entity
        /// </summary>
        public T Entity { get; private set; }
    }
}
