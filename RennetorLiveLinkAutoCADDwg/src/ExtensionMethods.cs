using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of a locked AutoCAD document and an AutoCAD transaction.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction.</param>
        public static void UsingLockedDocumentTransaction(this Database database, Action<Transaction> action)
        {
            // Document locking and transactions run on the host's synchronization context, so the
            // work is marshalled there with Send, which blocks until it finishes.
            SynchronizationContext syncContext = AutoCAD.Active.SyncContext;

            // Any exception thrown while marshalling or inside the action is passed on to the
            // caller, so callers learn that the work failed.
            try
            {
                syncContext.Send(new SendOrPostCallback(
                        delegate (object state)
                        {
                            // The lock is taken on the active document, not on the document owning
                            // database, so both are expected to be the same.
                            using (DocumentLock documentLock = AutoCAD.Active.ActiveDocument.LockDocument())
                            {
                                using (var transaction = database.TransactionManager.StartTransaction())
                                {
                                    try
                                    {
                                        // Commit only runs if the action completes; an AutoCAD
                                        // runtime exception aborts instead, rolling back every
                                        // change made through this transaction.
                                        action(transaction);
                                        transaction.Commit();
                                    }
                                    catch (Autodesk.AutoCAD.Runtime.Exception)
                                    {
                                        transaction.Abort();
                                        throw;
                                    }
                                }
                            }
                        }
                       )
                , null);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of an AutoCAD transaction.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction.</param>
        public static void UsingTransaction(this Database database, Action<Transaction> action)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                // Only AutoCAD runtime exceptions are caught; any other exception leaves the using
                // block without Commit, and disposing an uncommitted transaction rolls it back.
                try
                {
                    action(transaction);
                    transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    transaction.Abort();
                    throw;
                }
            }
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of an AutoCAD locked document transaction for the specified block table with the specified <paramref name="tableName"/>.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="tableName">The name of the block table you want to get.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction. It gets called with all the entities curretly within the specified block table.</param>
        public static void UsingBlockTable(this Database database, String tableName, Action<Transaction, IEnumerable<ObjectId>> action)
        {
            database.UsingLockedDocumentTransaction(delegate (Transaction transaction)
                {
                BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                // The block table indexer throws for a name that is not in the table; that
                // exception is passed on by UsingLockedDocumentTransaction and the action never
                // runs.
                BlockTableRecord block = transaction.GetObject(blockTable[tableName], OpenMode.ForRead) as BlockTableRecord;

                // The ObjectId sequence is lazy, so it must be enumerated inside the action while
                // the transaction is still open.
                action(transaction, block.Cast<ObjectId>());
            });
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of an AutoCAD locked document transaction for the specified block table with the specified <paramref name="tableName"/>.
        /// It opens the block table record with OpenMode.ForWrite, this means that you have write access to this block.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="tableName">The name of the block table you want to get.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction. It gets called with the block table record of the block table with the specifed name.</param>
        public static void UsingBlockTableWrite(this Database database, String tableName, Action<Transaction, BlockTableRecord> action)
        {
            database.UsingLockedDocumentTransaction(delegate (Transaction transaction)
               {
                   BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                   // Opened for write because callers are expected to append or modify entities in
                   // this record.
                   BlockTableRecord block = transaction.GetObject(blockTable[tableName], OpenMode.ForWrite) as BlockTableRecord;

                   action(transaction, block);
               });
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of an AutoCAD locked document transaction for the current models space table.
        /// It opens the block table record with OpenMode.ForWrite, this means that you have write access to this block.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction. It gets called with the current model space table.</param>
        public static void UsingModelSpaceWrite(this Database database, Action<Transaction, BlockTableRecord> action)
        {
            database.UsingBlockTableWrite(BlockTableRecord.ModelSpace, action);
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of an AutoCAD locked document transaction for all the actions of the current associative network.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction. It gets called with all the actions that are defined in the current associative network.</param>
        public static void UsingAssociativeNetwork(this Database database, Action<Transaction, IEnumerable<ObjectId>> action)
        {
            database.UsingLockedDocumentTransaction(delegate (Transaction transaction)
               {
                   var networkId = database.GetAssocNetworkId();
                   // The network is disposed after the action, so the action must not keep the
                   // network or enumerate the actions later.
                   using (var network = transaction.GetObject(networkId, OpenMode.ForRead) as AssocNetwork)
                   {
                       action(transaction, network.GetActions.Cast<ObjectId>());
                   } 
               });
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> within the context of an AutoCAD locked document transaction for the current model space table.
        /// It opens the block table record with OpenMode.ForRead, this means that you only have read access to this block.
        /// </summary>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="action">The delegate that gets invoked inside the transaction. It gets called with all the entities curretly within the current model space table.</param>
        public static void UsingModelSpace(this Database database, Action<Transaction, IEnumerable<ObjectId>> action)
        {
            database.UsingBlockTable(BlockTableRecord.ModelSpace, action);
        }

        public static ObjectId GetAssocNetworkId(this Database database)
        {
            // Looks up the network in the current space, so in a layout this is the paper-space
            // network, not model space. With createIfDoesNotExist false this returns ObjectId.Null
            // when the space has none.
            return AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, false, true, "ACAD_ASSOCNETWORK");
        }

        public static bool HasAssociativeNetwork(this Database database)
        {
            return database.GetAssocNetworkId() != ObjectId.Null;
        }

        /// <summary>
        /// Invokes the specified <paramref name="action"/> for every object in the current model space table that can be cast to <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type that the object in the current model space must be able to cast to in order to invike the action for it</typeparam>
        /// <param name="database">The database to create the transaction for.</param>
        /// <param name="action">The delegate that gets invoked for every object in the current model space table that can be cast to <typeparam name="T"></typeparam>.</param>
        public static void ForEach<T>(this Database database, Action<T> action) where T : Autodesk.AutoCAD.DatabaseServices.DBObject
        {
            // Runs inside a locked-document transaction, so each object passed to the action is
            // only valid during that call.
            database.UsingModelSpace((transaction, entities) =>
            {
                // Matching uses the ObjectClass of each id, so objects are filtered by runtime
                // class without opening non-matching ones; subclasses of T match too.
                RXClass rxClass = RXObject.GetClass(typeof(T));
                foreach (ObjectId entityId in entities.Where((objectId => objectId.ObjectClass.IsDerivedFrom(rxClass))))
                {
                    action((T)transaction.GetObject(entityId, OpenMode.ForRead));
                }
            });
        }

        /// <summary>
        /// Returns ids only; openMode is not used and no object is opened.
        /// </summary>
        public static IEnumerable<ObjectId> GetAll<T>(this IEnumerable<T> enumerable, Transaction transaction, OpenMode openMode = OpenMode.ForRead) where T : DBObject
        {
            RXClass rxClass = RXObject.GetClass(typeof(T));
            return enumerable.Cast<ObjectId>().Where((objectId => objectId.ObjectClass.IsDerivedFrom(rxClass)));
        }

        /// <summary>
        /// UpgradeOpen is only called when the object is not already writable, so calling this
        /// twice is harmless. It requires the object to have been opened through a transaction.
        /// </summary>
        public static T ForWrite<T>(this T entity) where T : DBObject
        {
            if(!entity.IsWriteEnabled)
            {
                entity.UpgradeOpen();
            }

            return entity;
        }

        public static bool HasExtensionDictionary<T>(this T entity) where T : DBObject
        {
            return entity.ExtensionDictionary != ObjectId.Null;
        }

        /// <summary>
        /// Creates the extension dictionary on first access, which needs write access, so calling
        /// this on a read-opened object upgrades it to write.
        /// </summary>
        public static ObjectId GetExtensionDictionaryId<T>(this T entity) where T : DBObject
        {
            if(!entity.HasExtensionDictionary())
            {
                entity.ForWrite();
                entity.CreateExtensionDictionary();
            }

            return entity.ExtensionDictionary;
        }

        /// <summary>
        /// Lazy: each object is opened only when enumerated, so the result must be consumed before
        /// the transaction ends.
        /// </summary>
        public static IEnumerable<T> OfType<T>(this IEnumerable<ObjectId> enumerable, Transaction transaction, OpenMode openMode) where T : DBObject
        {
            RXClass rxClass = RXObject.GetClass(typeof(T));
            return enumerable.Cast<ObjectId>().Where((objectId => objectId.ObjectClass.IsDerivedFrom(rxClass))).Select(objectId => (T)transaction.GetObject(objectId, openMode));
        }
    }
}
