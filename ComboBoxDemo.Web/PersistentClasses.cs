/*
 * Maps Pohlavi objects onto the Pohlavi table through OpenAccess attributes. Each column attribute
 * ties a property to a column, and its storage attribute names the backing field the ORM reads and
 * writes. A collection attribute links each Pohlavi to its Osoba entries.
 */
namespace ComboBoxDemo.Web
{
    using System;
    using System.Collections.Generic;    
    using Telerik.OpenAccess;
    
    
    [Telerik.OpenAccess.TableAttribute("Pohlavi")]
    public class Pohlavi
    {
        private int iD;
        /// <summary>
        /// The backend computes this key, so a newly constructed object holds the int default 0
        /// until a stored value is supplied.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("ID", OpenAccessType=Telerik.OpenAccess.OpenAccessType.Int32, IsPrimaryKey=true, IsBackendCalculated=true, SqlType="int")]
        [Telerik.OpenAccess.StorageAttribute("iD")]
        public virtual int ID
        {
            get
            {
                return this.iD;
            }
            set
            {
                this.iD = value;
            }
        }

        private string nazev;
        /// <summary>
        /// The setter accepts null and strings over 50 characters; nothing here checks the length.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("Nazev", OpenAccessType=Telerik.OpenAccess.OpenAccessType.String, Length=50, SqlType="nvarchar")]
        [Telerik.OpenAccess.StorageAttribute("nazev")]
        public virtual string Nazev
        {
            get
            {
                return this.nazev;
            }
            set
            {
                this.nazev = value;
            }
        }

        /// <summary>
        /// Starting with an empty list means a newly constructed object returns an empty collection
        /// rather than null.
        /// </summary>
        private IList<Osoba> osobas = new List<Osoba>();
        /// <summary>
        /// InverseProperty pairs this list with the Pohlavi property on Osoba, so both sides
        /// describe one relation.
        /// </summary>
        [Telerik.OpenAccess.CollectionAttribute(InverseProperty="Pohlavi")]
        [Telerik.OpenAccess.StorageAttribute("osobas")]
        public virtual IList<Osoba> Osobas
        {
            get
            {
                return this.osobas;
            }
        }
    }

}
