// Stands in for WCF RIA Services' client entity sets (System.ServiceModel.DomainServices.Client): the loaded
// entities of a domain context, kept once each by key, with the changes still to submit.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>What may be done with the entities of an entity set.</summary>
    [Flags]
    public enum EntitySetOperations
    {
        /// <summary>Nothing but loading.</summary>
        None = 0,

        /// <summary>Adding.</summary>
        Add = 1,

        /// <summary>Editing.</summary>
        Edit = 2,

        /// <summary>Removing.</summary>
        Remove = 4,

        /// <summary>Adding, editing and removing.</summary>
        All = Add | Edit | Remove
    }

    /// <summary>The entity sets of a domain context.</summary>
    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, EntitySet> entitySets = new Dictionary<Type, EntitySet>();

        internal IEnumerable<EntitySet> EntitySets
        {
            get { return this.entitySets.Values; }
        }

        /// <summary>Gives the entity set of an entity type.</summary>
        public EntitySet<TEntity> GetEntitySet<TEntity>()
            where TEntity : Entity
        {
            return (EntitySet<TEntity>)this.GetEntitySet(typeof(TEntity));
        }

        internal EntitySet GetEntitySet(Type entityType)
        {
            return this.entitySets[entityType];
        }

        /// <summary>Creates the entity set of an entity type.</summary>
        protected void CreateEntitySet<TEntity>(EntitySetOperations setOperations)
            where TEntity : Entity
        {
            this.entitySets[typeof(TEntity)] = new EntitySet<TEntity>(this, setOperations);
        }
    }

    /// <summary>The loaded and added entities of one type.</summary>
    public abstract class EntitySet : IEnumerable
    {
        private readonly List<Entity> entities = new List<Entity>();

        private readonly List<Entity> removed = new List<Entity>();

        internal EntitySet(EntityContainer entityContainer, Type entityType, EntitySetOperations operations)
        {
            this.EntityContainer = entityContainer;
            this.EntityType = entityType;
            this.Operations = operations;
        }

        /// <summary>Gets the container of the set.</summary>
        public EntityContainer EntityContainer { get; private set; }

        /// <summary>Gets the type of the entities.</summary>
        public Type EntityType { get; private set; }

        /// <summary>Gets the number of entities.</summary>
        public int Count
        {
            get { return this.entities.Count; }
        }

        internal EntitySetOperations Operations { get; private set; }

        internal IEnumerable<Entity> Changes
        {
            get { return this.entities.Where(e => e.EntityState == EntityState.New || e.EntityState == EntityState.Modified).Concat(this.removed); }
        }

        /// <summary>Adds a new entity, to be inserted on submit.</summary>
        public void Add(Entity entity)
        {
            this.Allow(EntitySetOperations.Add);
            entity.EntitySet = this;
            entity.EntityState = EntityState.New;
            this.entities.Add(entity);
        }

        /// <summary>Removes an entity, to be deleted on submit if it was loaded.</summary>
        public void Remove(Entity entity)
        {
            this.Allow(EntitySetOperations.Remove);
            this.entities.Remove(entity);
            if (entity.EntityState == EntityState.New)
            {
                entity.EntityState = EntityState.Detached;
            }
            else
            {
                entity.EntityState = EntityState.Deleted;
                this.removed.Add(entity);
            }
        }

        /// <summary>Returns an enumerator over the entities.</summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.entities.GetEnumerator();
        }

        /// <summary>Takes a loaded entity; one with the same key that the set holds already is kept instead.</summary>
        internal Entity Merge(Entity loaded)
        {
            Entity current = this.entities.FirstOrDefault(e => object.Equals(e.GetIdentity(), loaded.GetIdentity()));
            if (current != null)
            {
                return current;
            }

            loaded.EntitySet = this;
            loaded.EntityState = EntityState.Unmodified;
            this.entities.Add(loaded);
            return loaded;
        }

        internal void AcceptChanges()
        {
            foreach (Entity entity in this.removed)
            {
                entity.EntitySet = null;
                entity.EntityState = EntityState.Detached;
            }

            this.removed.Clear();
            this.entities.ForEach(e => e.EntityState = EntityState.Unmodified);
        }

        /// <summary>Gives the entities.</summary>
        protected IEnumerable<Entity> Entities()
        {
            return this.entities;
        }

        private void Allow(EntitySetOperations operation)
        {
            if ((this.Operations & operation) == 0)
            {
                throw new NotSupportedException(this.EntityType.Name + " entities cannot be " + (operation == EntitySetOperations.Add ? "added." : "removed."));
            }
        }
    }

    /// <summary>The loaded and added entities of one type.</summary>
    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity>
        where TEntity : Entity
    {
        internal EntitySet(EntityContainer entityContainer, EntitySetOperations operations)
            : base(entityContainer, typeof(TEntity), operations)
        {
        }

        /// <summary>Returns an enumerator over the entities.</summary>
        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.Entities().Cast<TEntity>().GetEnumerator();
        }
    }
}
