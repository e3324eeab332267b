// Stands in for WCF RIA Services' client transport (System.ServiceModel.DomainServices.Client): reaches a domain
// service over HTTP with DataContractSerializer bodies.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows;

    /// <summary>The kind of change that a change set entry carries.</summary>
    public enum EntityOperationType
    {
        /// <summary>No change.</summary>
        None,

        /// <summary>A new entity.</summary>
        Insert,

        /// <summary>A changed entity.</summary>
        Update,

        /// <summary>A removed entity.</summary>
        Delete
    }

    /// <summary>One changed entity of a submit.</summary>
    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
        /// <summary>Gets or sets the entity.</summary>
        [DataMember]
        public Entity Entity { get; set; }

        /// <summary>Gets or sets the entry's number within the change set.</summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>Gets or sets the kind of change.</summary>
        [DataMember]
        public EntityOperationType Operation { get; set; }
    }

    /// <summary>The error that a failed operation answers with.</summary>
    [DataContract(Namespace = "DomainServices")]
    public sealed class DomainServiceFault
    {
        /// <summary>Gets or sets the error's code.</summary>
        [DataMember]
        public int ErrorCode { get; set; }

        /// <summary>Gets or sets the error's message.</summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>The result of a query operation; on the wire, the list of its entities.</summary>
    public sealed class QueryResult<T>
    {
    }

    /// <summary>Reaches a domain service.</summary>
    public abstract class DomainClient
    {
        /// <summary>Runs a query.</summary>
        public abstract IEnumerable Query(string queryName, Type entityType);

        /// <summary>Submits a change set.</summary>
        public abstract IEnumerable<ChangeSetEntry> Submit(IEnumerable<ChangeSetEntry> changeSet, IEnumerable<Type> entityTypes);

        /// <summary>Invokes an operation.</summary>
        public abstract object Invoke(string operationName, Type returnType);
    }

    /// <summary>Reaches a domain service over HTTP; the user name in the address is sent as the signed-in user.</summary>
    public sealed class WebDomainClient<TContract> : DomainClient
        where TContract : class
    {
        private readonly Uri serviceUri;

        /// <summary>Initializes a new instance of the <see cref="WebDomainClient{TContract}"/> class.</summary>
        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri;
        }

        /// <summary>Gets the service's absolute address.</summary>
        public Uri ServiceUri
        {
            get { return this.serviceUri.IsAbsoluteUri ? this.serviceUri : new Uri(Application.Current.Host.Source, this.serviceUri); }
        }

        /// <inheritdoc/>
        public override IEnumerable Query(string queryName, Type entityType)
        {
            return (IEnumerable)this.Send("GET", queryName, null, typeof(List<>).MakeGenericType(entityType), new[] { entityType });
        }

        /// <inheritdoc/>
        public override IEnumerable<ChangeSetEntry> Submit(IEnumerable<ChangeSetEntry> changeSet, IEnumerable<Type> entityTypes)
        {
            return (IEnumerable<ChangeSetEntry>)this.Send("POST", "SubmitChanges", changeSet.ToList(), typeof(List<ChangeSetEntry>), entityTypes);
        }

        /// <inheritdoc/>
        public override object Invoke(string operationName, Type returnType)
        {
            return this.Send("POST", operationName, null, returnType, new Type[0]);
        }

        private object Send(string method, string operationName, object body, Type resultType, IEnumerable<Type> knownTypes)
        {
            Uri address = this.ServiceUri;
            UriBuilder operation = new UriBuilder(address) { UserName = string.Empty, Password = string.Empty };
            operation.Path += "/" + operationName;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(operation.Uri);
            request.Method = method;
            if (address.UserInfo.Length > 0)
            {
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Uri.UnescapeDataString(address.UserInfo)));
            }

            if (method == "POST")
            {
                using (Stream stream = request.GetRequestStream())
                {
                    if (body != null)
                    {
                        new DataContractSerializer(body.GetType(), knownTypes).WriteObject(stream, body);
                    }
                }
            }

            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    return new DataContractSerializer(resultType, knownTypes).ReadObject(response.GetResponseStream());
                }
            }
            catch (WebException exception) when (exception.Response != null)
            {
                DomainServiceFault fault = (DomainServiceFault)new DataContractSerializer(typeof(DomainServiceFault)).ReadObject(exception.Response.GetResponseStream());
                throw new DomainOperationException(fault.ErrorMessage);
            }
        }
    }
}
