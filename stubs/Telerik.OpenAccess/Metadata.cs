// Stands in for Telerik OpenAccess ORM's metadata (Telerik.OpenAccess.Metadata): where the mapping of the
// persistent classes comes from.
namespace Telerik.OpenAccess.Metadata
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>The mapping of the persistent classes to tables and columns.</summary>
    public abstract class MetadataSource
    {
        internal abstract string GetTable(Type type);

        internal abstract IList<KeyValuePair<PropertyInfo, ColumnAttribute>> GetColumns(Type type);
    }

    /// <summary>The mapping that the persistent classes' <see cref="TableAttribute"/> and <see cref="ColumnAttribute"/> give.</summary>
    public sealed class AttributesMetadataSource : MetadataSource
    {
        /// <summary>Gives the attribute mapping of the persistent classes that a context serves.</summary>
        public static MetadataSource FromContext(Type contextType)
        {
            return new AttributesMetadataSource();
        }

        internal override string GetTable(Type type)
        {
            return type.GetCustomAttribute<TableAttribute>().Name;
        }

        internal override IList<KeyValuePair<PropertyInfo, ColumnAttribute>> GetColumns(Type type)
        {
            return type.GetProperties()
                .Select(p => new KeyValuePair<PropertyInfo, ColumnAttribute>(p, p.GetCustomAttribute<ColumnAttribute>()))
                .Where(c => c.Value != null).ToList();
        }
    }
}
