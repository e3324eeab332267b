// Stands in for WCF RIA Services' hosting library (System.ServiceModel.DomainServices.Hosting): what makes a
// domain service reachable and answers a request for one of its operations.
namespace System.ServiceModel.DomainServices.Hosting
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Server;
    using System.Web;

    /// <summary>Marks a domain service that clients may reach.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }

    /// <summary>The error that a failed operation answers with.</summary>
    [DataContract(Namespace = "DomainServices")]
    public sealed class DomainServiceFault
    {
        /// <summary>Gets or sets the error's code: the HTTP status.</summary>
        [DataMember]
        public int ErrorCode { get; set; }

        /// <summary>Gets or sets the error's message.</summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>Answers requests for the operations of one domain service: its queries, its invoke operations and SubmitChanges.</summary>
    public sealed class DomainServiceEndpoint
    {
        private readonly Type serviceType;

        private readonly Type[] entityTypes;

        /// <summary>Initializes a new instance of the <see cref="DomainServiceEndpoint"/> class.</summary>
        public DomainServiceEndpoint(Type serviceType)
        {
            this.serviceType = serviceType;
            this.entityTypes = serviceType.GetMethods().Where(IsOperation).Select(m => EntityType(m.ReturnType)).Where(t => t != null).Distinct().ToArray();
        }

        /// <summary>Gets the service's address within the site: its full name with dashes, ending in .svc.</summary>
        public string Address
        {
            get { return this.serviceType.FullName.Replace('.', '-') + ".svc"; }
        }

        /// <summary>Runs the operation named for the signed-in user of <see cref="HttpContext.Current"/>.</summary>
        public int Answer(string operationName, Stream request, out byte[] response)
        {
            MemoryStream body = new MemoryStream();
            DomainService service = (DomainService)Activator.CreateInstance(this.serviceType);
            try
            {
                if (operationName == "SubmitChanges")
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(List<ChangeSetEntry>), this.entityTypes);
                    List<ChangeSetEntry> entries = (List<ChangeSetEntry>)serializer.ReadObject(request);
                    service.Submit(new ChangeSet(entries));
                    serializer.WriteObject(body, entries);
                }
                else
                {
                    MethodInfo method = this.serviceType.GetMethod(operationName, Type.EmptyTypes);
                    if (method == null || !IsOperation(method))
                    {
                        throw new InvalidOperationException(string.Format("The operation '{0}' does not exist.", operationName));
                    }

                    if (method.IsDefined(typeof(RequiresAuthenticationAttribute)) && !HttpContext.Current.User.Identity.IsAuthenticated)
                    {
                        throw new UnauthorizedAccessException(string.Format("Access to operation '{0}' was denied.", operationName));
                    }

                    object result = method.Invoke(service, null);
                    Type entityType = EntityType(method.ReturnType);
                    if (entityType != null)
                    {
                        IList entities = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
                        foreach (object entity in result as IEnumerable ?? new[] { result }.Where(e => e != null))
                        {
                            entities.Add(entity);
                        }

                        result = entities;
                    }

                    new DataContractSerializer(result.GetType(), this.entityTypes).WriteObject(body, result);
                }

                response = body.ToArray();
                return 200;
            }
            catch (Exception exception)
            {
                Exception error = exception;
                while (error is TargetInvocationException)
                {
                    error = error.InnerException;
                }

                DomainServiceFault fault = new DomainServiceFault { ErrorCode = error is UnauthorizedAccessException ? 401 : 500, ErrorMessage = error.Message };
                body.SetLength(0);
                new DataContractSerializer(typeof(DomainServiceFault)).WriteObject(body, fault);
                response = body.ToArray();
                return fault.ErrorCode;
            }
        }

        private static bool IsOperation(MethodInfo method)
        {
            return method.DeclaringType.IsSubclassOf(typeof(DomainService));
        }

        private static Type EntityType(Type resultType)
        {
            if (resultType == typeof(string) || !resultType.IsClass && !resultType.IsInterface)
            {
                return null;
            }

            Type sequence = new[] { resultType }.Concat(resultType.GetInterfaces())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return sequence != null ? sequence.GetGenericArguments()[0] : resultType.IsClass ? resultType : null;
        }
    }
}
