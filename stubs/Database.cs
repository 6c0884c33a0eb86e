// Plain stand-in for AutoCAD's drawing database (Autodesk.AutoCAD.DatabaseServices): one current space;
// an ObjectId holds its object, and a transaction only hands objects out.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices {
    public enum OpenMode {
        ForRead,
        ForWrite
    }

    public struct ObjectId {
        internal ObjectId(DBObject target) {
            Target = target;
        }

        internal DBObject Target { get; }
    }

    public abstract class DBObject { }

    public abstract class Entity : DBObject { }

    public class BlockTableRecord : DBObject, IEnumerable<ObjectId> {
        readonly List<ObjectId> ids = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity) {
            var id = new ObjectId(entity);
            ids.Add(id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => ids.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Database {
        public ObjectId CurrentSpaceId { get; } = new ObjectId(new BlockTableRecord());

        public TransactionManager TransactionManager { get; } = new TransactionManager();
    }

    public class TransactionManager {
        public Transaction StartTransaction() => new Transaction();
    }

    public class Transaction : IDisposable {
        /// <summary>
        /// Ignores the mode; AutoCAD opens the object in that mode.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Target;

        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }

        public void Commit() { }

        /// <summary>
        /// Does nothing, so nothing rolls back; AutoCAD aborts an uncommitted transaction on
        /// dispose.
        /// </summary>
        public void Dispose() { }
    }
}
