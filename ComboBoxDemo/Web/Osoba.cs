/*
 * Client-side entity for a person record keyed by an integer ID, with a name and a nullable
 * foreign key to a Pohlavi. Each setter acts only on a real change, validates the new value
 * against its data annotations and then raises change notifications. Jmeno and Pohlavi_ID use the
 * data-member changing/changed pair, which the Entity base uses to track edits. The Pohlavi
 * association is resolved lazily through an EntityRef that selects the Pohlavi whose ID equals
 * Pohlavi_ID.
 */
namespace ComboBoxDemo.Web {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    
    
    /// <summary>
    /// Represents an Osoba entity.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/ComboBoxDemo.Web")]
    public sealed partial class Osoba : Entity {
        
        /// <summary>
        /// Key of the entity; GetIdentity returns it, so two Osoba objects with the same ID count
        /// as the same entity in one entity set.
        /// </summary>
        private int _id;
        
        private string _jmeno;

        /// <summary>
        /// Key array that is sent back with the entity; it is marked read-only and hidden from
        /// generated UI.
        /// </summary>
        private string[] _openAccessGenerated;
        
        /// <summary>
        /// Created on the first read of Pohlavi rather than in the constructor; the Pohlavi setter
        /// depends on that read having already happened.
        /// </summary>
        private EntityRef<Pohlavi> _pohlavi;
        
        /// <summary>
        /// Foreign key kept in step with Pohlavi. A null value means no Pohlavi, and in that case
        /// FilterPohlavi matches nothing.
        /// </summary>
        private Nullable<int> _pohlavi_ID;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Osoba"/> class.
        /// </summary>
        public Osoba() {
            // Partial method hook; if no other part of the class implements it, the compiler
            // removes this call.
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
                // Assigning the same ID is a no-op, so there is no validation and no notification.
                if ((this._id != value)) {
                    this.ValidateProperty("ID", value);
                    this._id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Jmeno value.
        /// </summary>
        [DataMemberAttribute()]
        [RoundtripOriginalAttribute()]
        [RequiredAttribute()]
        [StringLengthAttribute(100)]
        [ConcurrencyCheckAttribute()]
        public string Jmeno {
            get {
                return this._jmeno;
            }
            set {
                if ((this._jmeno != value)) {
                    this.RaiseDataMemberChanging("Jmeno");
                    // Required and StringLength(100) are checked here; for example, null or a
                    // 101-character name fails validation, and the field keeps its old value.
                    this.ValidateProperty("Jmeno", value);
                    this._jmeno = value;
                    this.RaiseDataMemberChanged("Jmeno");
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
                // Compares array references, so assigning a new array with the same contents still
                // counts as a change.
                if ((this._openAccessGenerated != value)) {
                    this.ValidateProperty("OpenAccessGenerated", value);
                    this._openAccessGenerated = value;
                    this.RaisePropertyChanged("OpenAccessGenerated");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pohlavi value.
        /// </summary>
        [AssociationAttribute("FK_Osoba_Pohlavi", "Pohlavi_ID", "ID")]
        public Pohlavi Pohlavi {
            get {
                if ((this._pohlavi == null)) {
                    // The filter delegate is applied to Pohlavi entities in the entity set to find
                    // the one this Osoba refers to.
                    this._pohlavi = new EntityRef<Pohlavi>(this, "Pohlavi", this.FilterPohlavi);
                }
                return this._pohlavi.Entity;
            }
            set {
                // Reading the property captures the old value and also makes sure _pohlavi exists
                // before its Entity is assigned below.
                Pohlavi previous = this.Pohlavi;
                if ((previous != value)) {
                    this.ValidateProperty("Pohlavi", value);
                    // The foreign key is set before the reference, so FilterPohlavi already sees
                    // the new ID. For example, assigning a Pohlavi with ID 2 sets Pohlavi_ID to 2,
                    // and assigning null sets it to null.
                    if ((value != null)) {
                        this.Pohlavi_ID = value.ID;
                    }
                    else {
                        this.Pohlavi_ID = default(Nullable<int>);
                    }
                    this._pohlavi.Entity = value;
                    this.RaisePropertyChanged("Pohlavi");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Pohlavi_ID value.
        /// </summary>
        [DataMemberAttribute()]
        [RoundtripOriginalAttribute()]
        [ConcurrencyCheckAttribute()]
        public Nullable<int> Pohlavi_ID {
            get {
                return this._pohlavi_ID;
            }
            set {
                // Nullable comparison: going from null to null is no change, but going from null
                // to 0 is a change.
                Nullable<int> oldValue = this._pohlavi_ID;
                if ((oldValue != value)) {
                    this.RaiseDataMemberChanging("Pohlavi_ID");
                    this.ValidateProperty("Pohlavi_ID", value);
                    this._pohlavi_ID = value;
                    this.RaiseDataMemberChanged("Pohlavi_ID");
                }
            }
        }
        #endregion
        #region Attached Entities
        /// <summary>
        /// Helper method to filter entities referenced by the Pohlavi property.
        /// </summary>
        private bool FilterPohlavi(Pohlavi entity) {
            // With Pohlavi_ID null, GetValueOrDefault gives 0, and the HasValue test stops a
            // Pohlavi with ID 0 from matching. With Pohlavi_ID 3, only the Pohlavi with ID 3
            // matches.
            return ((entity.ID == this.Pohlavi_ID.GetValueOrDefault()) 
                        && this.Pohlavi_ID.HasValue);
        }
        #endregion
        #region Identity

        /// <summary>
        /// Returns the key for the current instance.
        /// </summary>
        public override object GetIdentity() {
            // Identity depends on the ID alone; Jmeno and Pohlavi_ID play no part in it.
            return this._id;
        }
        #endregion
    }
}
