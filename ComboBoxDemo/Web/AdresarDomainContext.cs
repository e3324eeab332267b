namespace ComboBoxDemo.Web {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.ServiceModel.Web;


    /// <summary>
    /// AdresarDomainContext is based on the model.
    /// </summary>
    public sealed partial class AdresarDomainContext : DomainContext {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AdresarDomainContext"/> class.
        /// </summary>
        public AdresarDomainContext() : 
                this(new WebDomainClient<AdresarDomainContext.IAdresarDomainServiceContract>(new System.Uri("ComboBoxDemo-Web-AdresarDomainService.svc", System.UriKind.Relative))) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdresarDomainContext"/> class.
        /// </summary>
        /// <param name="serviceUri">The service URI.</param>
        public AdresarDomainContext(Uri serviceUri) : 
                this(new WebDomainClient<AdresarDomainContext.IAdresarDomainServiceContract>(serviceUri)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdresarDomainContext"/> class.
        /// </summary>
        /// <param name="domainClient">The domain client.</param>
        public AdresarDomainContext(DomainClient domainClient) : 
                base(domainClient) {
        }

        #endregion
        #region Entity Set Properties

        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="Osoba"/> entities that can be created, updated or deleted.
        /// </summary>
        public EntitySet<Osoba> Osobas {
            get {
                // This returns the set registered in AdresarDomainContextEntityContainer, which
                // permits add, edit and remove.
                return this.EntityContainer.GetEntitySet<Osoba>();
            }
        }
        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="Pohlavi"/> entities that can be created, updated or deleted.
        /// </summary>
        public EntitySet<Pohlavi> Pohlavis {
            get {
                // Same container lookup as Osobas; this set also allows every change operation.
                return this.EntityContainer.GetEntitySet<Pohlavi>();
            }
        }

        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="MyUser"/> entities.
        /// </summary>
        public EntitySet<MyUser> MyUsers {
            get {
                // This set was created with EntitySetOperations.None, so it only holds loaded
                // results and refuses adds, edits and removes.
                return this.EntityContainer.GetEntitySet<MyUser>();
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Creates a <see cref="EntityQuery{Osoba}"/> that can be used to query the current <see cref="EntitySet{Osoba}"/>.
        /// </summary>
        public EntityQuery<Osoba> GetOsobaByIdQuery() {
            // A null parameter list means this query takes no arguments. The last flag is false,
            // so the query is not composable and LINQ operators such as Where or OrderBy cannot be
            // added to it on the client.
            this.ValidateMethod("GetOsobaByIdQuery", null);
            return base.CreateQuery<Osoba>("GetOsobaById", null, false, false);
        }

        /// <summary>
        /// Creates a <see cref="EntityQuery{Osoba}"/> that can be used to query the current <see cref="EntitySet{Osoba}"/>.
        /// </summary>
        public EntityQuery<Osoba> GetOsobasQuery() {
            this.ValidateMethod("GetOsobasQuery", null);
            // The last flag is true, so Where, OrderBy, Skip and Take added to this query on the
            // client are sent to the server with the request.
            return base.CreateQuery<Osoba>("GetOsobas", null, false, true);
        }

        /// <summary>
        /// Creates a <see cref="EntityQuery{Pohlavi}"/> that can be used to query the current <see cref="EntitySet{Pohlavi}"/>.
        /// </summary>
        public EntityQuery<Pohlavi> GetPohlavisQuery() {
            this.ValidateMethod("GetPohlavisQuery", null);
            return base.CreateQuery<Pohlavi>("GetPohlavis", null, false, true);
        }

        /// <summary>
        /// Creates a <see cref="EntityQuery{MyUser}"/> that can be used to query the current <see cref="EntitySet{MyUser}"/>.
        /// </summary>
        public EntityQuery<MyUser> GetUserNameQuery()
        {
            this.ValidateMethod("GetUserNameQuery", null);
            // This query is not composable. Its results are cached in MyUsers and keyed by
            // UserName, so a name that is already loaded maps to the existing entity.
            return base.CreateQuery<MyUser>("GetUserName", null, false, false);
        }

        /// <summary>
        /// Asynchronously invokes the server method  using the update pipeline.
        /// </summary>
        /// <param name="callback">
        /// Callback to invoke on completion.
        /// </param>
        /// <param name="userState">
        /// Optional user state.
        /// </param>
        public InvokeOperation<global::System.Boolean> CommitChanges(Action<InvokeOperation<global::System.Boolean>> callback, object userState) {
            this.ValidateMethod("CommitChanges", null);
            // The fourth argument marks the call as having side effects. That sends it through the
            // update pipeline, and its contract operation carries no WebGet attribute. There are
            // no parameters, so the null list must stay in step with the service method.
            return this.InvokeOperation<global::System.Boolean>("CommitChanges", typeof(global::System.Boolean), null, true, callback, userState);
        }
        /// <summary>
        /// Invokes the service method CommitChanges using the update pipeline.
        /// </summary>
        public InvokeOperation<global::System.Boolean> CommitChanges() {
            this.ValidateMethod("CommitChanges", null);
            // The non-generic InvokeOperation result is cast to its generic form. The declared
            // return type of Boolean is what makes this cast hold.
            return ((InvokeOperation<global::System.Boolean>)(this.InvokeOperation("CommitChanges", typeof(global::System.Boolean), null, true, null, null)));
        }

        #endregion
        #region Change Set Methods
        /// <summary>
        /// Called by the <see cref="DomainContext"/> base class to create an instance of
        /// the generated <see cref="EntityContainer"/> that provides the client-side representation of the entity sets and methods exposed by the server.
        /// </summary>
        protected override EntityContainer CreateEntityContainer() {
            // The base class calls this to build its container. Every entity type exposed by a set
            // property must be registered in the container's constructor, or GetEntitySet finds no
            // set for it.
            return new AdresarDomainContextEntityContainer();
        }

        #endregion
        #region Nested Service Interface

        /// <summary>
        /// Service contract used to invoke operations on the domain service.
        /// </summary>
        [ServiceContractAttribute()]
        public interface IAdresarDomainServiceContract {

            /// <summary>
            /// Starts an asynchronous call to the <see cref="CommitChanges"/> operation using the update pipeline.
            /// </summary>
            /// <param name="callback">The method to invoke on completion.</param>
            /// <param name="asyncState">An optional object to track asynchronous call state.</param>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AdresarDomainService/CommitChanges", ReplyAction="http://tempuri.org/AdresarDomainService/CommitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Name="DomainServiceFault", Namespace="DomainServices", Action="http://tempuri.org/AdresarDomainService/CommitChangesDomainServiceFault")]
            global::System.IAsyncResult BeginCommitChanges(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous opertion started by <see cref="BeginCommitChanges"/>.
            /// </summary>
            /// <param name="result">The result object returned by <see cref="BeginCommitChanges"/>.</param>
            global::System.Boolean EndCommitChanges(global::System.IAsyncResult result);
            /// <summary>
            /// Starts an asynchronous call to the GetOsobaById operation using the query pipeline.
            /// </summary>
            /// <param name="callback">The method to invoke on completion.</param>
            /// <param name="asyncState">An optional object to track asynchronous call state.</param>
            [WebGetAttribute()]
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AdresarDomainService/GetOsobaById", ReplyAction="http://tempuri.org/AdresarDomainService/GetOsobaByIdResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Name="DomainServiceFault", Namespace="DomainServices", Action="http://tempuri.org/AdresarDomainService/GetOsobaByIdDomainServiceFault")]
            global::System.IAsyncResult BeginGetOsobaById(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous opertion started by <see cref="BeginGetOsobaById"/>.
            /// </summary>
            /// <param name="result">The result object returned by <see cref="BeginGetOsobaById"/>.</param>
            QueryResult<Osoba> EndGetOsobaById(global::System.IAsyncResult result);
            /// <summary>
            /// Starts an asynchronous call to the GetOsobas operation using the query pipeline.
            /// </summary>
            /// <param name="callback">The method to invoke on completion.</param>
            /// <param name="asyncState">An optional object to track asynchronous call state.</param>
            [WebGetAttribute()]
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AdresarDomainService/GetOsobas", ReplyAction="http://tempuri.org/AdresarDomainService/GetOsobasResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Name="DomainServiceFault", Namespace="DomainServices", Action="http://tempuri.org/AdresarDomainService/GetOsobasDomainServiceFault")]
            global::System.IAsyncResult BeginGetOsobas(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous opertion started by <see cref="BeginGetOsobas"/>.
            /// </summary>
            /// <param name="result">The result object returned by <see cref="BeginGetOsobas"/>.</param>
            QueryResult<Osoba> EndGetOsobas(global::System.IAsyncResult result);
            /// <summary>
            /// Starts an asynchronous call to the GetPohlavis operation using the query pipeline.
            /// </summary>
            /// <param name="callback">The method to invoke on completion.</param>
            /// <param name="asyncState">An optional object to track asynchronous call state.</param>
            [WebGetAttribute()]
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AdresarDomainService/GetPohlavis", ReplyAction="http://tempuri.org/AdresarDomainService/GetPohlavisResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Name="DomainServiceFault", Namespace="DomainServices", Action="http://tempuri.org/AdresarDomainService/GetPohlavisDomainServiceFault")]
            global::System.IAsyncResult BeginGetPohlavis(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous opertion started by <see cref="BeginGetPohlavis"/>.
            /// </summary>
            /// <param name="result">The result object returned by <see cref="BeginGetPohlavis"/>.</param>
            QueryResult<Pohlavi> EndGetPohlavis(global::System.IAsyncResult result);
            /// <summary>
            /// Starts an asynchronous call to the GetUserName operation using the query pipeline.
            /// </summary>
            /// <param name="callback">The method to invoke on completion.</param>
            /// <param name="asyncState">An optional object to track asynchronous call state.</param>
            [WebGetAttribute()]
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AdresarDomainService/GetUserName", ReplyAction="http://tempuri.org/AdresarDomainService/GetUserNameResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Name="DomainServiceFault", Namespace="DomainServices", Action="http://tempuri.org/AdresarDomainService/GetUserNameDomainServiceFault")]
            global::System.IAsyncResult BeginGetUserName(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous opertion started by <see cref="BeginGetUserName"/>.
            /// </summary>
            /// <param name="result">The result object returned by <see cref="BeginGetUserName"/>.</param>
            QueryResult<MyUser> EndGetUserName(global::System.IAsyncResult result);

            /// <summary>
            /// Starts an asynchronous call to the SubmitChanges operation using the update pipeline.
            /// </summary>
            /// <param name="changeSet">Input parameter for the SubmitChanges operation.</param>
            /// <param name="callback">The method to invoke on completion.</param>
            /// <param name="asyncState">An optional object to track asynchronous call state.</param>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AdresarDomainService/SubmitChanges", ReplyAction="http://tempuri.org/AdresarDomainService/SubmitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Name="DomainServiceFault", Namespace="DomainServices", Action="http://tempuri.org/AdresarDomainService/SubmitChangesDomainServiceFault")]
            global::System.IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous opertion started by <see cref="BeginSubmitChanges"/>.
            /// </summary>
            /// <param name="result">The result object returned by <see cref="BeginSubmitChanges"/>.</param>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(global::System.IAsyncResult result);
            
        }
        
        #endregion
        #region Nested Entity Set Class

        /// <summary>
        /// Strongly typed <see cref="EntityContainer"/> subclass that defines the client-side representation
        /// of the operations and entity sets exposed by the domain service.
        /// </summary>
        internal sealed class AdresarDomainContextEntityContainer : EntityContainer {
            
            public AdresarDomainContextEntityContainer() {
                // None makes MyUser load-only, so no MyUser change can be submitted.
                this.CreateEntitySet<MyUser>(EntitySetOperations.None);
                // All lets Osoba entities be added, edited and removed and then sent with
                // SubmitChanges.
                this.CreateEntitySet<Osoba>(EntitySetOperations.All);
                // Pohlavi gets the same full change rights as Osoba.
                this.CreateEntitySet<Pohlavi>(EntitySetOperations.All);
            }
        }
        #endregion
    }
}
