// Stand-in for ABP's Volo.Abp.Ddd.Domain entity base classes: the members src/ uses.
using System;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; } = default!;
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    public abstract class AuditedEntity<TKey> : Entity<TKey>
    {
        public virtual DateTime CreationTime { get; protected set; }

        public virtual Guid? CreatorId { get; protected set; }

        public virtual DateTime? LastModificationTime { get; set; }

        public virtual Guid? LastModifierId { get; set; }
    }

    /// <summary>
    /// Unlike ABP's version, this has no ExtraProperties, ConcurrencyStamp or domain events.
    /// </summary>
    public abstract class AuditedAggregateRoot<TKey> : AuditedEntity<TKey>
    {
    }
}
