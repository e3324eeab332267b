/*
 * Maps the Osoba table. Four private fields hold the data, and each public property delegates to
 * the static accessors in the other part of the class, so access passes through the state manager
 * when one is attached. The attributes give column names and SQL types, plus the foreign key that
 * links Pohlavi_ID to the Pohlavi entity.
 */
namespace ComboBoxDemo.Web {
    using System;
    using System.ComponentModel.DataAnnotations;
    using Telerik.OpenAccess;
    
    
    [TableAttribute("Osoba")]
    public partial class Osoba {
        
        private int iD;
        
        private string jmeno;

        private System.Nullable<int> pohlaviID;
        
        private Pohlavi pohlavi;
        
        /// <summary>
        /// Primary key computed by the database, so a new instance holds 0 until it is stored.
        /// </summary>
        [ColumnAttribute("ID", OpenAccessType=OpenAccessType.Int32, IsBackendCalculated=true, IsPrimaryKey=true, SqlType="int")]
        [StorageAttribute("iD")]
        public virtual int ID {
            get {
                return OpenAccessEnhancedGetiD(this);
            }
            set {
                OpenAccessEnhancedSetiD(this, value);
            }
        }
        
        [ColumnAttribute("Jmeno", OpenAccessType=OpenAccessType.Chars, Length=100, SqlType="nvarchar")]
        [StorageAttribute("jmeno")]
        public virtual string Jmeno {
            get {
                return OpenAccessEnhancedGetjmeno(this);
            }
            set {
                OpenAccessEnhancedSetjmeno(this, value);
            }
        }
        
        /// <summary>
        /// Nullable foreign key column. It is shared with the Pohlavi association below, per
        /// SharedFields.
        /// </summary>
        [ColumnAttribute("Pohlavi_ID", OpenAccessType=OpenAccessType.Int32, IsNullable=true, SqlType="int")]
        [StorageAttribute("pohlaviID")]
        public virtual System.Nullable<int> Pohlavi_ID {
            get {
                return OpenAccessEnhancedGetpohlaviID(this);
            }
            set {
                OpenAccessEnhancedSetpohlaviID(this, value);
            }
        }
        
        /// <summary>
        /// IncludeAttribute makes the domain service send the related Pohlavi along with each
        /// Osoba. The association joins Pohlavi_ID to the target's ID.
        /// </summary>
        [System.ServiceModel.DomainServices.Server.IncludeAttribute()]
        [ForeignKeyAssociationAttribute(ConstraintName="FK_Osoba_Pohlavi", SharedFields="Pohlavi_ID", TargetFields="iD")]
        [System.ComponentModel.DataAnnotations.Association("FK_Osoba_Pohlavi", "Pohlavi_ID", "ID")]
        [StorageAttribute("pohlavi")]
        public virtual Pohlavi Pohlavi {
            get {
                return OpenAccessEnhancedGetpohlavi(this);
            }
            set {
                OpenAccessEnhancedSetpohlavi(this, value);
            }
        }
    }
}
