// Stands in for Telerik OpenAccess ORM's mapping attributes (Telerik.OpenAccess): the table and columns that a
// persistent class is stored in.
namespace Telerik.OpenAccess
{
    using System;

    /// <summary>The kinds of value that a column holds.</summary>
    public enum OpenAccessType
    {
        /// <summary>A 32-bit integer.</summary>
        Int32,

        /// <summary>A string.</summary>
        String,

        /// <summary>A string stored as characters (nvarchar).</summary>
        Chars
    }

    /// <summary>Maps a persistent class to its table.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="TableAttribute"/> class.</summary>
        public TableAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>Gets the table's name.</summary>
        public string Name { get; private set; }
    }

    /// <summary>Maps a property to its column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ColumnAttribute"/> class.</summary>
        public ColumnAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>Gets the column's name.</summary>
        public string Name { get; private set; }

        /// <summary>Gets or sets the kind of value.</summary>
        public OpenAccessType OpenAccessType { get; set; }

        /// <summary>Gets or sets a value indicating whether the column is the table's key.</summary>
        public bool IsPrimaryKey { get; set; }

        /// <summary>Gets or sets a value indicating whether the database generates the value.</summary>
        public bool IsBackendCalculated { get; set; }

        /// <summary>Gets or sets a value indicating whether the column may be null.</summary>
        public bool IsNullable { get; set; }

        /// <summary>Gets or sets the column's SQL type.</summary>
        public string SqlType { get; set; }

        /// <summary>Gets or sets the column's length.</summary>
        public int Length { get; set; }
    }

    /// <summary>Names the field that holds a property's value.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class StorageAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="StorageAttribute"/> class.</summary>
        public StorageAttribute(string field)
        {
            this.Field = field;
        }

        /// <summary>Gets the field's name.</summary>
        public string Field { get; private set; }
    }

    /// <summary>Maps a collection to the objects that refer to its owner.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CollectionAttribute : Attribute
    {
        /// <summary>Gets or sets the property of the elements that refers back to the owner.</summary>
        public string InverseProperty { get; set; }
    }

    /// <summary>Maps a reference to the foreign key that holds it.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ForeignKeyAssociationAttribute : Attribute
    {
        /// <summary>Gets or sets the foreign key constraint's name.</summary>
        public string ConstraintName { get; set; }

        /// <summary>Gets or sets the columns of the foreign key.</summary>
        public string SharedFields { get; set; }

        /// <summary>Gets or sets the fields of the target that the key refers to.</summary>
        public string TargetFields { get; set; }
    }
}
