namespace ComboBoxDemo.Web {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    
    
    /// <summary>
    /// Represents a Pohlavi entity.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/ComboBoxDemo.Web")]
    public sealed partial class Pohlavi : Entity {
        
        private int _id;
        
        private string _nazev;

        private string[] _openAccessGenerated;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Pohlavi"/> class.
        /// </summary>
        public Pohlavi() {
            // If no partial OnCreated body is declared, the compiler removes this call entirely.
            this.OnCreated();
        }
        
        #region Extensibility Method Definitions

        /// <summary>
        /// This method is invoked from the constructor once initialization is complete and
        /// can be used for further object setup.
        /// </summary>
        partial void OnCreated();

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the entity's key.
        /// </summary>
        [DataMemberAttribute()]
        [ConcurrencyCheckAttribute()]
        [KeyAttribute()]
        [RoundtripOriginalAttribute()]
        [EditableAttribute(false, AllowInitialValue=true)]
        public int ID {
            get {
                return this._id;
            }
            set {
                // ID is the key and is also concurrency-checked. Its change raises only
                // PropertyChanged, so it is not recorded through the data-member change path that
                // Nazev uses.
                if ((this._id != value)) {
                    this.ValidateProperty("ID", value);
                    this._id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Nazev value.
        /// </summary>
        [DataMemberAttribute()]
        [RoundtripOriginalAttribute()]
        [RequiredAttribute()]
        [StringLengthAttribute(50)]
        [ConcurrencyCheckAttribute()]
        public string Nazev {
            get {
                return this._nazev;
            }
            set {
                if ((this._nazev != value)) {
                    // Raising Changing before the assignment lets the entity record the original
                    // value for change tracking. The Changed event after the assignment completes
                    // that pair.
                    this.RaiseDataMemberChanging("Nazev");
                    // The value is checked against Required and StringLength(50) before the field
                    // is assigned.
                    this.ValidateProperty("Nazev", value);
                    this._nazev = value;
                    this.RaiseDataMemberChanged("Nazev");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the OpenAccessGenerated value.
        /// </summary>
        [DataMemberAttribute()]
        [RoundtripOriginalAttribute()]
        [ReadOnlyAttribute(true)]
        [DisplayAttribute(Name="-ID-", Description="OpenAccess Key", AutoGenerateField=false, AutoGenerateFilter=false)]
        [EditableAttribute(false)]
        public string[] OpenAccessGenerated {
            get {
                return this._openAccessGenerated;
            }
            set {
                // This compares array references, so a new array with identical contents still
                // counts as a change and triggers validation.
                if ((this._openAccessGenerated != value)) {
                    this.ValidateProperty("OpenAccessGenerated", value);
                    this._openAccessGenerated = value;
                    this.RaisePropertyChanged("OpenAccessGenerated");
                }
            }
        }
        #endregion
        #region Identity

        /// <summary>
        /// Returns the key for the current instance.
        /// </summary>
        public override object GetIdentity() {
            // The int key is boxed here, and the entity set compares identities by that value.
            return this._id;
        }
        #endregion
    }
}
