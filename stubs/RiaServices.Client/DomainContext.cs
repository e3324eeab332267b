// Stands in for WCF RIA Services' client context (System.ServiceModel.DomainServices.Client): loads, submits and
// invokes through a domain client in the background, and completes on the caller's SynchronizationContext.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>What a load does with entities that are loaded already.</summary>
    public enum LoadBehavior
    {
        /// <summary>The loaded entity with the same key is kept as it is.</summary>
        KeepCurrent
    }

    /// <summary>A client's view of a domain service: its entity sets, queries, invoke operations and submits.</summary>
    public abstract class DomainContext : INotifyPropertyChanged
    {
        private readonly DomainClient domainClient;

        private readonly Dictionary<string, int> running = new Dictionary<string, int> { { "IsLoading", 0 }, { "IsSubmitting", 0 } };

        private EntityContainer entityContainer;

        /// <summary>Initializes a new instance of the <see cref="DomainContext"/> class.</summary>
        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
        }

        /// <summary>Occurs when <see cref="IsLoading"/> or <see cref="IsSubmitting"/> changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the entity sets.</summary>
        public EntityContainer EntityContainer
        {
            get { return this.entityContainer ?? (this.entityContainer = this.CreateEntityContainer()); }
        }

        /// <summary>Gets a value indicating whether a load is under way.</summary>
        public bool IsLoading
        {
            get { return this.running["IsLoading"] > 0; }
        }

        /// <summary>Gets a value indicating whether a submit is under way.</summary>
        public bool IsSubmitting
        {
            get { return this.running["IsSubmitting"] > 0; }
        }

        /// <summary>Loads a query's entities into their entity set.</summary>
        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, Action<LoadOperation<TEntity>> callback, object userState)
            where TEntity : Entity
        {
            Action<LoadOperation> completed = callback == null ? (Action<LoadOperation>)null : o => callback((LoadOperation<TEntity>)o);
            return (LoadOperation<TEntity>)this.Load(query, LoadBehavior.KeepCurrent, completed, userState);
        }

        /// <summary>Loads a query's entities into their entity set.</summary>
        public virtual LoadOperation Load(EntityQuery query, LoadBehavior loadBehavior, Action<LoadOperation> callback, object userState)
        {
            LoadOperation operation = query.CreateOperation();
            EntitySet entitySet = this.EntityContainer.GetEntitySet(query.EntityType);
            this.Run(
                operation,
                "IsLoading",
                () => this.domainClient.Query(query.QueryName, query.EntityType),
                result => operation.Entities = ((IEnumerable<Entity>)result).Select(entitySet.Merge).ToList(),
                callback);
            return operation;
        }

        /// <summary>Sends the added, changed and removed entities to the service; the stored entities come back.</summary>
        public SubmitOperation SubmitChanges()
        {
            List<ChangeSetEntry> changeSet = this.EntityContainer.EntitySets.SelectMany(s => s.Changes).Select((e, i) => new ChangeSetEntry
            {
                Entity = e,
                Id = i,
                Operation = e.EntityState == EntityState.New ? EntityOperationType.Insert : e.EntityState == EntityState.Deleted ? EntityOperationType.Delete : EntityOperationType.Update
            }).ToList();
            SubmitOperation operation = new SubmitOperation();
            this.Run(
                operation,
                "IsSubmitting",
                () => this.domainClient.Submit(changeSet, this.EntityContainer.EntitySets.Select(s => s.EntityType)),
                result =>
                {
                    foreach (ChangeSetEntry stored in (IEnumerable<ChangeSetEntry>)result)
                    {
                        changeSet[stored.Id].Entity.ApplyState(stored.Entity);
                    }

                    this.EntityContainer.EntitySets.ToList().ForEach(s => s.AcceptChanges());
                },
                null);
            return operation;
        }

        /// <summary>Invokes a service operation.</summary>
        public InvokeOperation<TValue> InvokeOperation<TValue>(string operationName, Type returnType, IDictionary<string, object> parameters, bool hasSideEffects, Action<InvokeOperation<TValue>> callback, object userState)
        {
            InvokeOperation<TValue> operation = new InvokeOperation<TValue>();
            this.Run(operation, null, () => this.domainClient.Invoke(operationName, returnType), result => ((InvokeOperation)operation).Value = result, callback);
            return operation;
        }

        /// <summary>Invokes a service operation; the invocation is an <see cref="InvokeOperation{TValue}"/> of the return type.</summary>
        public InvokeOperation InvokeOperation(string operationName, Type returnType, IDictionary<string, object> parameters, bool hasSideEffects, Action<InvokeOperation> callback, object userState)
        {
            return (InvokeOperation)typeof(DomainContext).GetMethods().Single(m => m.Name == "InvokeOperation" && m.IsGenericMethod).MakeGenericMethod(returnType)
                .Invoke(this, new object[] { operationName, returnType, parameters, hasSideEffects, callback, userState });
        }

        /// <summary>Creates the entity sets.</summary>
        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>Creates a query of the service.</summary>
        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable)
            where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName);
        }

        /// <summary>Validates the parameters of a call; this context's operations take none.</summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
        }

        /// <summary>Calls the service in the background; completes on the calling SynchronizationContext and throws an unhandled error there.</summary>
        private void Run<TOperation>(TOperation operation, string runningProperty, Func<object> call, Action<object> complete, Action<TOperation> callback)
            where TOperation : OperationBase
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            context.OperationStarted();
            this.SetRunning(runningProperty, 1);
            Task.Run(() =>
            {
                object result = null;
                Exception error = null;
                try
                {
                    result = call();
                }
                catch (Exception exception)
                {
                    error = exception;
                }

                context.Post(
                    state =>
                    {
                        try
                        {
                            if (error == null)
                            {
                                complete(result);
                            }

                            operation.Complete(error);
                            this.SetRunning(runningProperty, -1);
                            if (callback != null)
                            {
                                callback(operation);
                            }

                            if (operation.HasError && !operation.IsErrorHandled)
                            {
                                throw operation.Error;
                            }
                        }
                        finally
                        {
                            context.OperationCompleted();
                        }
                    },
                    null);
            });
        }

        private void SetRunning(string property, int change)
        {
            if (property != null && (this.running[property] += change) == (change > 0 ? 1 : 0) && this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>A query of a domain service.</summary>
    public abstract class EntityQuery
    {
        internal EntityQuery(string queryName, Type entityType)
        {
            this.QueryName = queryName;
            this.EntityType = entityType;
        }

        /// <summary>Gets the query's name on the service.</summary>
        public string QueryName { get; private set; }

        /// <summary>Gets the type of the entities.</summary>
        public Type EntityType { get; private set; }

        internal abstract LoadOperation CreateOperation();
    }

    /// <summary>A query of a domain service.</summary>
    public sealed class EntityQuery<TEntity> : EntityQuery
        where TEntity : Entity
    {
        internal EntityQuery(string queryName)
            : base(queryName, typeof(TEntity))
        {
        }

        internal override LoadOperation CreateOperation()
        {
            return new LoadOperation<TEntity>();
        }
    }

    /// <summary>A call to a domain service under way or completed.</summary>
    public abstract class OperationBase
    {
        /// <summary>Gets the error the call failed with.</summary>
        public Exception Error { get; private set; }

        /// <summary>Gets a value indicating whether the call failed.</summary>
        public bool HasError
        {
            get { return this.Error != null; }
        }

        /// <summary>Gets a value indicating whether the caller took care of the error.</summary>
        public bool IsErrorHandled { get; private set; }

        /// <summary>Gets a value indicating whether the call completed.</summary>
        public bool IsComplete { get; private set; }

        /// <summary>Marks the error as taken care of, so that it is not thrown.</summary>
        public void MarkErrorAsHandled()
        {
            this.IsErrorHandled = true;
        }

        internal void Complete(Exception error)
        {
            this.Error = error;
            this.IsComplete = true;
        }
    }

    /// <summary>A load.</summary>
    public abstract class LoadOperation : OperationBase
    {
        /// <summary>Gets the loaded entities, as their entity set holds them.</summary>
        public IEnumerable<Entity> Entities { get; internal set; } = new Entity[0];
    }

    /// <summary>A load.</summary>
    public sealed class LoadOperation<TEntity> : LoadOperation
        where TEntity : Entity
    {
        /// <summary>Gets the loaded entities, as their entity set holds them.</summary>
        public new IEnumerable<TEntity> Entities
        {
            get { return base.Entities.Cast<TEntity>(); }
        }
    }

    /// <summary>A submit.</summary>
    public sealed class SubmitOperation : OperationBase
    {
    }

    /// <summary>An invocation of a service operation.</summary>
    public abstract class InvokeOperation : OperationBase
    {
        /// <summary>Gets the operation's value.</summary>
        public object Value { get; internal set; }
    }

    /// <summary>An invocation of a service operation.</summary>
    public sealed class InvokeOperation<TValue> : InvokeOperation
    {
        /// <summary>Gets the operation's value.</summary>
        public new TValue Value
        {
            get { return base.Value == null ? default(TValue) : (TValue)base.Value; }
        }
    }

    /// <summary>The error of a failed call to a domain service.</summary>
    public sealed class DomainOperationException : Exception
    {
        /// <summary>Initializes a new instance of the <see cref="DomainOperationException"/> class.</summary>
        public DomainOperationException(string message)
            : base(message)
        {
        }
    }
}
