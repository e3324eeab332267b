// Stands in for the runtime types of Telerik OpenAccess ORM's enhancer (Telerik.OpenAccess.SPI and .RT) that the
// enhanced code of a persistent class names. An object that no state manager manages keeps its values in its own
// fields, as every object that this stand-in reads and writes does.
namespace Telerik.OpenAccess.SPI.dataobjects
{
    using Telerik.OpenAccess.SPI;

    /// <summary>A persistent class whose code the enhancer has extended.</summary>
    public interface PersistenceCapable
    {
    }

    /// <summary>Supplies the key fields of an object identity.</summary>
    public interface ObjectIdFieldSupplier
    {
    }

    /// <summary>Takes the key fields of an object identity.</summary>
    public interface ObjectIdFieldConsumer
    {
    }

    /// <summary>Manages the state and the fields of a persistent object.</summary>
    public interface StateManager
    {
        /// <summary>Tells whether the object is stored.</summary>
        bool isPersistent(PersistenceCapable pc);

        /// <summary>Tells whether the object is in a transaction.</summary>
        bool isTransactional(PersistenceCapable pc);

        /// <summary>Tells whether the object is new.</summary>
        bool isNew(PersistenceCapable pc);

        /// <summary>Tells whether a field is changed.</summary>
        bool isDirty(PersistenceCapable pc, string fieldName);

        /// <summary>Tells whether the object is deleted.</summary>
        bool isDeleted(PersistenceCapable pc);

        /// <summary>Marks a field as changed.</summary>
        void makeDirty(PersistenceCapable pc, string fieldName);

        /// <summary>Gives the object's persistence manager.</summary>
        IPersistenceManager GetPersistenceManager(PersistenceCapable pc);

        /// <summary>Gives the object's identity.</summary>
        object getObjectId(PersistenceCapable pc);

        /// <summary>Gives the object's identity within the transaction.</summary>
        object getTransactionalObjectId(PersistenceCapable pc);

        /// <summary>Tells whether a field is loaded.</summary>
        bool isLoaded(PersistenceCapable pc, int field);

        /// <summary>Sets an integer field.</summary>
        void setIntField(PersistenceCapable pc, int field, int currentValue, int newValue);

        /// <summary>Reads a string field.</summary>
        string getStringField(PersistenceCapable pc, int field, string currentValue);

        /// <summary>Sets a string field.</summary>
        void setStringField(PersistenceCapable pc, int field, string currentValue, string newValue);

        /// <summary>Reads an object field.</summary>
        object getObjectField(PersistenceCapable pc, int field, object currentValue);

        /// <summary>Sets an object field.</summary>
        void setObjectField(PersistenceCapable pc, int field, object currentValue, object newValue);

        /// <summary>Hands the object to another state manager.</summary>
        StateManager replacingStateManager(PersistenceCapable pc, StateManager sm);

        /// <summary>Gives an integer field's new value.</summary>
        int replacingIntField(PersistenceCapable pc, int field);

        /// <summary>Gives a string field's new value.</summary>
        string replacingStringField(PersistenceCapable pc, int field);

        /// <summary>Gives an object field's new value.</summary>
        object replacingObjectField(PersistenceCapable pc, int field);

        /// <summary>Takes an integer field's value.</summary>
        void providedIntField(PersistenceCapable pc, int field, int currentValue);

        /// <summary>Takes a string field's value.</summary>
        void providedStringField(PersistenceCapable pc, int field, string currentValue);

        /// <summary>Takes an object field's value.</summary>
        void providedObjectField(PersistenceCapable pc, int field, object currentValue);

        /// <summary>Prepares the object for serialization.</summary>
        void preSerialize(PersistenceCapable pc);

        /// <summary>Gives the object's new flags.</summary>
        short replacingFlags(PersistenceCapable pc);
    }
}

namespace Telerik.OpenAccess.SPI
{
    /// <summary>Manages persistent objects.</summary>
    public interface IPersistenceManager
    {
    }
}

namespace Telerik.OpenAccess.RT
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>The registry of the enhanced persistent classes.</summary>
    public static class PersistentClassesRegistry
    {
        private static readonly Dictionary<Type, FieldInfo[]> ManagedFields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Registers an enhanced class with its managed fields.</summary>
        public static void RegisterType(Type type, FieldInfo[] fields, Type superclass, object instance)
        {
            lock (ManagedFields)
            {
                ManagedFields[type] = fields;
            }
        }
    }
}

namespace Telerik.OpenAccess.RT.OID
{
    using System;

    /// <summary>The identity of an object whose key is one integer.</summary>
    public class IntIdentity
    {
        private readonly int key;

        /// <summary>Initializes a new instance of the <see cref="IntIdentity"/> class.</summary>
        public IntIdentity(Type type, int key)
        {
            this.key = key;
        }

        /// <summary>Initializes a new instance of the <see cref="IntIdentity"/> class.</summary>
        public IntIdentity(Type type, string key)
            : this(type, int.Parse(key))
        {
        }

        /// <summary>Gives the key.</summary>
        public int getKey()
        {
            return this.key;
        }
    }
}
