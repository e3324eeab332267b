// Stands in for Telerik OpenAccess ORM's context (Telerik.OpenAccess.OpenAccessContext): reads and writes the
// persistent classes through ADO.NET, by the mapping of their attributes.
namespace Telerik.OpenAccess
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using Telerik.OpenAccess.Metadata;

    /// <summary>The database's backend.</summary>
    public class BackendConfiguration
    {
        /// <summary>Gets or sets the backend's name, such as mssql.</summary>
        public string Backend { get; set; }
    }

    /// <summary>A unit of work on one database: reads persistent objects and keeps the changes until they are saved.</summary>
    public class OpenAccessContext
    {
        private readonly ConnectionStringSettings connection;

        private readonly MetadataSource metadataSource;

        /// <summary>
        /// Only objects passed to Add, AttachCopy or Delete are written by SaveChanges. Unlike
        /// OpenAccess, edits to objects read through GetAll are not tracked.
        /// </summary>
        private readonly List<KeyValuePair<string, object>> changes = new List<KeyValuePair<string, object>>();

        /// <summary>Initializes a new instance of the <see cref="OpenAccessContext"/> class.</summary>
        public OpenAccessContext(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource)
        {
            this.connection = ConfigurationManager.ConnectionStrings[connection];
            if (this.connection == null)
            {
                throw new ConfigurationErrorsException("No connection string named '" + connection + "' is configured.");
            }

            this.metadataSource = metadataSource;
        }

        /// <summary>Reads every row of the class's table.</summary>
        public IQueryable<T> GetAll<T>()
        {
            // Every row of the table is read at once and then queried in memory. OpenAccess
            // instead turns the LINQ query into SQL when it is enumerated.
            List<T> result = new List<T>();
            IList<KeyValuePair<PropertyInfo, ColumnAttribute>> columns = this.metadataSource.GetColumns(typeof(T));
            using (DbConnection database = this.Open())
            {
                DbCommand command = database.CreateCommand();
                command.CommandText = "SELECT " + string.Join(", ", columns.Select(c => c.Value.Name)) + " FROM " + this.metadataSource.GetTable(typeof(T));
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T item = Activator.CreateInstance<T>();
                        for (int i = 0; i < columns.Count; i++)
                        {
                            SetValue(columns[i].Key, item, reader.GetValue(i));
                        }

                        result.Add(item);
                    }
                }
            }

            return result.AsQueryable();
        }

        /// <summary>Inserts a new object when the changes are saved.</summary>
        public void Add(object entity)
        {
            this.changes.Add(new KeyValuePair<string, object>("INSERT", entity));
        }

        /// <summary>Attaches a changed copy of a stored object, to be updated when the changes are saved.</summary>
        public T AttachCopy<T>(T entity)
        {
            // The argument itself is queued and returned, whereas OpenAccess returns a new
            // attached instance rather than the object passed in.
            this.changes.Add(new KeyValuePair<string, object>("UPDATE", entity));
            return entity;
        }

        /// <summary>Deletes a stored object when the changes are saved.</summary>
        public void Delete(object entity)
        {
            this.changes.Add(new KeyValuePair<string, object>("DELETE", entity));
        }

        /// <summary>Writes the pending changes in one transaction; a key that the database generates is read back into its object.</summary>
        public void SaveChanges()
        {
            using (DbConnection database = this.Open())
            using (DbTransaction transaction = database.BeginTransaction())
            {
                foreach (KeyValuePair<string, object> change in this.changes)
                {
                    Type type = change.Value.GetType();
                    IList<KeyValuePair<PropertyInfo, ColumnAttribute>> columns = this.metadataSource.GetColumns(type);
                    KeyValuePair<PropertyInfo, ColumnAttribute> key = columns.Single(c => c.Value.IsPrimaryKey);
                    List<KeyValuePair<PropertyInfo, ColumnAttribute>> values = change.Key == "DELETE"
                        ? new List<KeyValuePair<PropertyInfo, ColumnAttribute>>() : columns.Where(c => !c.Value.IsBackendCalculated).ToList();
                    DbCommand command = database.CreateCommand();
                    command.Transaction = transaction;
                    string table = this.metadataSource.GetTable(type);
                    string where = " WHERE " + key.Value.Name + " = @p" + values.Count;
                    switch (change.Key)
                    {
                        case "INSERT":
                            command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", values.Select(c => c.Value.Name))
                                + ") VALUES (" + string.Join(", ", values.Select((c, i) => "@p" + i)) + ")";
                            break;
                        case "UPDATE":
                            command.CommandText = "UPDATE " + table + " SET " + string.Join(", ", values.Select((c, i) => c.Value.Name + " = @p" + i)) + where;
                            values.Add(key);
                            break;
                        default:
                            command.CommandText = "DELETE FROM " + table + where;
                            values.Add(key);
                            break;
                    }

                    for (int i = 0; i < values.Count; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = values[i].Key.GetValue(change.Value) ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }

                    command.ExecuteNonQuery();
                    if (change.Key == "INSERT" && key.Value.IsBackendCalculated)
                    {
                        command.Parameters.Clear();
                        command.CommandText = this.connection.ProviderName.IndexOf("Sqlite", StringComparison.OrdinalIgnoreCase) >= 0
                            ? "SELECT last_insert_rowid()" : "SELECT SCOPE_IDENTITY()";
                        SetValue(key.Key, change.Value, command.ExecuteScalar());
                    }
                }

                transaction.Commit();
            }

            this.changes.Clear();
        }

        private static void SetValue(PropertyInfo property, object item, object value)
        {
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(item, value is DBNull ? null : Convert.ChangeType(value, type));
        }

        private DbConnection Open()
        {
            DbConnection database = DbProviderFactories.GetFactory(this.connection.ProviderName).CreateConnection();
            database.ConnectionString = this.connection.ConnectionString;
            database.Open();
            return database;
        }
    }
}
