namespace ComboBoxDemo.Web {
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    
    /// <summary>
    /// Represents a user of the application.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/ComboBoxDemo.Web")]
    public sealed class MyUser : Entity {
        
        private string _userName;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MyUser"/> class.
        /// </summary>
        public MyUser() {
        }
        
        #region Properties

        /// <summary>
        /// Gets or sets the entity's key.
        /// </summary>
        [DataMemberAttribute()]
        [KeyAttribute()]
        [RoundtripOriginalAttribute()]
        [EditableAttribute(false, AllowInitialValue=true)]
        public string UserName {
            get {
                return this._userName;
            }
            set {
                // The equality check means setting the same value skips validation and sends no
                // change notification. Editable(false, AllowInitialValue=true) limits this key to
                // its initial value.
                if ((this._userName != value)) {
                    this.ValidateProperty("UserName", value);
                    this._userName = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        #endregion
        #region Identity

        /// <summary>
        /// Returns the key for the current instance.
        /// </summary>
        public override object GetIdentity() {
            // UserName is the identity the entity set uses to match loaded instances. Two users
            // with the same name resolve to one cached entity.
            return this._userName;
        }
        #endregion
    }
}
