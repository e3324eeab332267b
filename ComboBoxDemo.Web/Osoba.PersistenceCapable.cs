/*
 * Persistence plumbing for Osoba under the Telerik OpenAccess runtime. A StateManager may be
 * attached to each instance, and reads and writes of the four stored fields (iD, jmeno, pohlavi,
 * pohlaviID) are routed through it when present; with no manager the fields are used directly. The
 * static constructor registers the type with the fields in slot order 0 to 3. The accessors,
 * ReplaceField and ProvideField all use that same numbering. NewInstance builds an object,
 * attaches the manager, pulls its flags and then copies the key from an IntIdentity object id that
 * wraps the integer iD.
 */
namespace ComboBoxDemo.Web {
    using System;
    using System.ComponentModel.DataAnnotations;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.SPI.dataobjects;
    
    
    public partial class Osoba : PersistenceCapable {

        
        /// <summary>
        /// No assignment appears in this class, so it keeps the default 0 and global slot numbers
        /// equal the local ones, 0 to 3. It is added to every field number as the offset past
        /// fields of a base type, and superclass is registered as null.
        /// </summary>
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        
        /// <summary>
        /// Per-instance link to the runtime. It is null until OpenAccessEnhancedReplaceStateManager
        /// runs, which is why nearly every method checks it first. It is excluded from
        /// serialization.
        /// </summary>
        [NonSerialized()]
        protected StateManager OpenAccessEnhancedStateManager;
        
        /// <summary>
        /// Set only by OpenAccessEnhancedReplaceFlags. The jmeno and pohlaviID getters consult the
        /// manager only when it is above 0, but their setters do so when it is nonzero. With
        /// negative flags, writes go to the manager while reads come from the field.
        /// </summary>
        [NonSerialized()]
        protected short OpenAccessEnhancedFlags;
        
        /// <summary>
        /// Assigned 4 in the static constructor, matching the length of the registered field array
        /// and the four switch cases.
        /// </summary>
        private static readonly int OpenAccessEnhancedSlotCount;

        public Osoba() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent() {
            // A detached instance has no manager, so this and the following status queries answer
            // false, and the id and manager getters answer null, instead of throwing.
            if ((OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.isPersistent(this);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional() {
            if ((OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.isTransactional(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew() {
            if ((OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.isNew(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName) {
            if ((OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.isDirty(this, fieldName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted() {
            if ((OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.isDeleted(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName) {
            // On a detached instance marking a field dirty does nothing, so no change is recorded.
            if ((OpenAccessEnhancedStateManager == null)) {
                return;
            }
            OpenAccessEnhancedStateManager.makeDirty(this, fieldName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            if ((OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Object OpenAccessEnhancedGetObjectId() {
            if ((OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return OpenAccessEnhancedStateManager.getObjectId(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Object OpenAccessEnhancedGetTransactionalObjectId() {
            if ((OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return OpenAccessEnhancedStateManager.getTransactionalObjectId(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetiD(Osoba instance) {
            // Reads the key field directly, with no loaded check, unlike the other getters.
            return instance.iD;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetiD(Osoba instance, int val) {
            // When attached, the manager receives the slot number, old value and new value and
            // decides what to record. On this path the field itself is not assigned here.
            StateManager sm = instance.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                sm.setIntField(instance, OpenAccessEnhancedInheritedFieldCount + 0, instance.iD, val);
            }
            else {
                instance.iD = val;
            }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetjmeno(Osoba instance) {
            // Goes to the manager only when flags are positive, a manager exists and slot 1 is not
            // yet loaded, passing the current value along. Otherwise it returns the field. For
            // example, with flags 0 the field is returned directly.
            if ((instance.OpenAccessEnhancedFlags > 0)) {
                StateManager sm = instance.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int fieldNumber = (1 + OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.isLoaded(instance, fieldNumber) == false)) {
                        return sm.getStringField(instance, fieldNumber, instance.jmeno);
                    }
                }
            }
            return instance.jmeno;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetjmeno(Osoba instance, string val) {
            // Uses != 0 rather than > 0, so a negative flag value still routes the write through
            // the manager.
            if ((instance.OpenAccessEnhancedFlags != 0)) {
                StateManager sm = instance.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.setStringField(instance, (OpenAccessEnhancedInheritedFieldCount + 1), instance.jmeno, val);
                    return;
                }
            }
            instance.jmeno = val;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static Pohlavi OpenAccessEnhancedGetpohlavi(Osoba instance) {
            // Unlike jmeno, flags are not checked. Any attached instance whose slot 2 is not
            // loaded gets its value from getObjectField, cast back to Pohlavi.
            StateManager sm = instance.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                int fieldNumber = (2 + OpenAccessEnhancedInheritedFieldCount);
                if ((sm.isLoaded(instance, fieldNumber) == false)) {
                    return ((Pohlavi)(sm.getObjectField(instance, fieldNumber, instance.pohlavi)));
                }
            }
            return instance.pohlavi;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetpohlavi(Osoba instance, Pohlavi val) {
            StateManager sm = instance.OpenAccessEnhancedStateManager;
            // Routes through setObjectField whenever a manager is attached, regardless of flags.
            if ((sm != null)) {
                sm.setObjectField(instance, (OpenAccessEnhancedInheritedFieldCount + 2), instance.pohlavi, val);
            }
            else {
                instance.pohlavi = val;
            }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<int> OpenAccessEnhancedGetpohlaviID(Osoba instance) {
            // Same pattern as jmeno for slot 3. The value comes back as object and is cast to
            // int?, so a null result stays null.
            if ((instance.OpenAccessEnhancedFlags > 0)) {
                StateManager sm = instance.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int fieldNumber = (3 + OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.isLoaded(instance, fieldNumber) == false)) {
                        return ((System.Nullable<int>)(sm.getObjectField(instance, fieldNumber, instance.pohlaviID)));
                    }
                }
            }
            return instance.pohlaviID;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetpohlaviID(Osoba instance, System.Nullable<int> val) {
            // Mirrors the jmeno setter: the manager is used only with nonzero flags and an
            // attached manager.
            if ((instance.OpenAccessEnhancedFlags != 0)) {
                StateManager sm = instance.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.setObjectField(instance, (OpenAccessEnhancedInheritedFieldCount + 3), instance.pohlaviID, val);
                    return;
                }
            }
            instance.pohlaviID = val;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(StateManager sm) {
            // An existing manager is asked through replacingStateManager which manager follows, so
            // it takes part in the handover. On the first attach sm is simply stored.
            if ((OpenAccessEnhancedStateManager != null)) {
                OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.replacingStateManager(this, sm);
            }
            else {
                OpenAccessEnhancedStateManager = sm;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldIndex) {
            // Subtracting the inherited count turns the global index into a local case. For
            // example, index 3 with count 0 sets pohlaviID from the manager. Any index outside 0
            // to 3 after the offset throws MemberAccessException.
            switch ((fieldIndex - OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    this.iD = OpenAccessEnhancedStateManager.replacingIntField(this, fieldIndex);
                    return;
                case 1:
                    this.jmeno = OpenAccessEnhancedStateManager.replacingStringField(this, fieldIndex);
                    return;
                case 2:
                    this.pohlavi = ((Pohlavi)(OpenAccessEnhancedStateManager.replacingObjectField(this, fieldIndex)));
                    return;
                case 3:
                    this.pohlaviID = ((System.Nullable<int>)(OpenAccessEnhancedStateManager.replacingObjectField(this, fieldIndex)));
                    return;
                default:
                    throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldIndex) {
            // Reverse direction to ReplaceField: it pushes the current field value to the manager
            // with the same numbering and the same exception for unknown slots.
            switch ((fieldIndex - OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    OpenAccessEnhancedStateManager.providedIntField(this, fieldIndex, this.iD);
                    return;
                case 1:
                    OpenAccessEnhancedStateManager.providedStringField(this, fieldIndex, this.jmeno);
                    return;
                case 2:
                    OpenAccessEnhancedStateManager.providedObjectField(this, fieldIndex, this.pohlavi);
                    return;
                case 3:
                    OpenAccessEnhancedStateManager.providedObjectField(this, fieldIndex, this.pohlaviID);
                    return;
                default:
                    throw new MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyField(int fieldIndex) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize() {
            // Hands the instance to the manager before serialization. A detached instance skips
            // this.
            if ((OpenAccessEnhancedStateManager == null)) {
                return;
            }
            OpenAccessEnhancedStateManager.preSerialize(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags() {
            // The only place flags are set. A detached instance keeps its current value, 0 on a
            // new object.
            if ((OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.replacingFlags(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldIndices) {
            // Replaces fields in array order. An invalid index throws partway through and leaves
            // the earlier fields already replaced. A null array throws NullReferenceException.
            for (int i = 0; (i < fieldIndices.Length); i = (i + 1)) {
                OpenAccessEnhancedReplaceField(fieldIndices[i]);
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldIndices) {
            // Same order and failure behaviour as OpenAccessEnhancedReplaceFields, but values flow
            // to the manager.
            for (int i = 0; (i < fieldIndices.Length); i = (i + 1)) {
                OpenAccessEnhancedProvideField(fieldIndices[i]);
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyFields(object obj, int[] fieldIndices) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        static Osoba() {
            // The position in flist defines each field's slot number, so it must match the switch
            // cases and accessor offsets. GetField looks fields up by name, so a renamed private
            // field makes its entry null. A fresh Osoba is passed to the registry along with the
            // type.
            OpenAccessEnhancedSlotCount = 4;
            System.Reflection.FieldInfo[] flist = new System.Reflection.FieldInfo[OpenAccessEnhancedSlotCount];
            flist[0] = typeof(Osoba).GetField("iD", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
            flist[1] = typeof(Osoba).GetField("jmeno", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
            flist[2] = typeof(Osoba).GetField("pohlavi", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
            flist[3] = typeof(Osoba).GetField("pohlaviID", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
            System.Type superclass = null;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(Osoba), flist, superclass, new Osoba());
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount() {
            // 4 slots plus an inherited count of 0 gives 4.
            return (OpenAccessEnhancedSlotCount + OpenAccessEnhancedInheritedFieldCount);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(object oid) {
            Telerik.OpenAccess.RT.OID.IntIdentity castedId = ((Telerik.OpenAccess.RT.OID.IntIdentity)(oid));
            throw new MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(ObjectIdFieldSupplier fieldSupplier, object oid) {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(object oid) {
            Telerik.OpenAccess.RT.OID.IntIdentity castedId = ((Telerik.OpenAccess.RT.OID.IntIdentity)(oid));
            // Writes iD straight from the identity's key, bypassing OpenAccessEnhancedSetiD and
            // the manager.
            iD = castedId.getKey();
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(ObjectIdFieldConsumer fieldConsumer, object oid) {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual object OpenAccessEnhancedNewObjectIdInstance() {
            // Builds the id from the current iD. On a fresh instance that is still 0.
            return new Telerik.OpenAccess.RT.OID.IntIdentity(typeof(Osoba), this.iD);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual object OpenAccessEnhancedNewObjectIdInstance(string key) {
            // Builds the id from the given string key instead of from the field.
            return new Telerik.OpenAccess.RT.OID.IntIdentity(typeof(Osoba), key);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager sm, object oid) {
            // Order matters: ReplaceFlags does nothing without a manager, so the manager is
            // attached first. The key is then copied from oid into iD.
            Osoba result = new Osoba();
            result.OpenAccessEnhancedReplaceStateManager(sm);
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(oid);
            return result;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager sm) {
            // Same as the overload above minus the key copy, so iD stays at its default 0.
            Osoba result = new Osoba();
            result.OpenAccessEnhancedReplaceStateManager(sm);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
    }
}
