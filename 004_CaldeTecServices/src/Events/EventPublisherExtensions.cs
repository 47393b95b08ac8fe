using System.Collections.Generic;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Events;

namespace CaldeTec.Services.Events
{
    /// <summary>
    /// Event publisher extensions
    /// </summary>
    public static class EventPublisherExtensions
    {
        /// <summary>
        /// Publishes an EntityInserted event for the entity
        /// </summary>
        public static void EntityInserted<T>(this IEventPublisher eventPublisher, T entity) where T : BaseEntity
        {
            eventPublisher.Publish(new EntityInserted<T>(entity));
        }

        /// <summary>
        /// Publishes an EntityUpdated event for the entity
        /// </summary>
        public static void EntityUpdated<T>(this IEventPublisher eventPublisher, T entity) where T : BaseEntity
        {
            eventPublisher.Publish(new EntityUpdated<T>(entity));
        }

        /// <summary>
        /// Publishes an EntityDeleted event for the entity
        /// </summary>
        public static void EntityDeleted<T>(this IEventPublisher eventPublisher, T entity) where T : BaseEntity
        {
            eventPublisher.Publish(new EntityDeleted<T>(entity));
        }

        /// <summary>
        /// Publishes the tokens built for a message template, so consumers can add their own
        /// </summary>
        public static void MessageTokensAdded<U>(this IEventPublisher eventPublisher, MessageTemplate message, IList<U> tokens)
        {
            eventPublisher.Publish(new MessageTokensAddedEvent<U>(message, tokens));
        }

        /// <summary>
        /// Publishes the tokens built for an entity, so consumers can add their own
        /// </summary>
        public static void EntityTokensAdded<T, U>(this IEventPublisher eventPublisher, T entity, IList<U> tokens) where T : BaseEntity
        {
            eventPublisher.Publish(new EntityTokensAddedEvent<T, U>(entity, tokens));
        }
    }

    /// <summary>
    /// Tokens added to a message template
    /// </summary>
    public class MessageTokensAddedEvent<U>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public MessageTokensAddedEvent(MessageTemplate message, IList<U> tokens)
        {
            this.Message = message;
            this.Tokens = tokens;
        }

        /// <summary>
        /// Message template
        /// </summary>
        public MessageTemplate Message { get; private set; }

        /// <summary>
        /// Tokens
        /// </summary>
        public IList<U> Tokens { get; private set; }
    }

    /// <summary>
    /// Tokens added for an entity
    /// </summary>
    public class EntityTokensAddedEvent<T, U> where T : BaseEntity
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public EntityTokensAddedEvent(T entity, IList<U> tokens)
        {
            this.Entity = entity;
            this.Tokens = tokens;
        }

        /// <summary>
        /// Entity
        /// </summary>
        public T Entity { get; private set; }

        /// <summary>
        /// Tokens
        /// </summary>
        public IList<U> Tokens { get; private set; }
    }
}
