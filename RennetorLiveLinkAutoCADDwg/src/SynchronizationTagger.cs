/*
 * Marks drawing objects for synchronization by storing an Xrecord under a fixed key in each
 * object's extension dictionary. Each public method converts the parameter entity through a
 * ParameterEntityConverter built on the shared handle and object id tables, and the object it
 * opens is the ObjectId resolved from those tables. Tagging and untagging lock the active document
 * and run inside the database's model space helper, while the check takes no lock. An object
 * counts as tagged only when its record holds a value equal to the marker string from Constants.
 * Untagging first runs that check, so a record without the marker is left in place.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public class SynchronizationTagger : ISynchronizationTagger
  {
    private readonly IDictionary<String, Handle> _HandleLookup;
    private readonly IDictionary<String, ObjectId> _ObjectIdLookup;
    /// <summary>
    /// Marker value read once at construction; it is written as the last record value when tagging
    /// and searched for when checking.
    /// </summary>
    private readonly String _ParameterSynchronizationTag;
    private readonly Constants _Constant = new Constants();

    public SynchronizationTagger(IDictionary<String, Handle> handlelookup, IDictionary<String, ObjectId> objectidlookup)
    {
      this._HandleLookup = handlelookup;
      this._ObjectIdLookup = objectidlookup;
      this._ParameterSynchronizationTag = this._Constant.RennetorParameterSynchronizationMarker;
    }

    /// <summary>
    /// The key is the same for every object, so each object holds at most one record under it.
    /// </summary>
    private String GetExtensionDictionaryKey()
    {
      return "Rennetor";
    }

    /// <summary>
    /// Returns true only when a new record was written. It returns false if the object already has
    /// a record under the key or an AutoCAD runtime exception was raised, so an existing record is
    /// never overwritten.
    /// </summary>
    public Boolean TagEntityForSynchronization(Database database, IParameterEntity entity)
    {
      var parameterConverter = new ParameterEntityConverter(this._HandleLookup, this._ObjectIdLookup);
      var acadentity = parameterConverter.ConvertToAcadParameterEntity(entity);
      Boolean result = false;

      // The document lock is held while the extension dictionary is written; the check path takes
      // no lock here.
      using (Active.ActiveDocument.LockDocument())
      {
        result = this.AddEntitySynchronizationTag(database, acadentity, true);
      }

      return result;
    }

    /// <summary>
    /// The flag decides whether the marker is appended; a record written without it is not seen as
    /// tagged by IsEntityTaggedForSynchronization. The public tag path passes true.
    /// </summary>
    private Boolean AddEntitySynchronizationTag(Database database, IAutocadParameterEntity entity, Boolean includeForRennetorTransfer)
    {
      Boolean result = false;

      database.UsingModelSpace((transaction, modelspace) =>
      {
        DBObject acadobject = null;
        var extensionDictionaryId = ObjectId.Null;
        DBDictionary extensiondictionary = null;
        ResultBuffer resultbuffer = null;
        Xrecord xrecord = null;

        try
        {
          // Opened for read; UpgradeOpen below switches to write access only when a dictionary has
          // to be created.
          acadobject = transaction.GetObject(entity.AcadObjectId, OpenMode.ForRead, false) as DBObject;
          // An object without an extension dictionary gets one created before the record is added.
          extensionDictionaryId = acadobject.GetExtensionDictionaryId();
          if (extensionDictionaryId == ObjectId.Null)
          {
            acadobject.UpgradeOpen();
            acadobject.CreateExtensionDictionary();
            extensionDictionaryId = acadobject.GetExtensionDictionaryId();
          }
          extensiondictionary = transaction.GetObject(extensionDictionaryId, OpenMode.ForRead, false) as DBDictionary;
          var key = this.GetExtensionDictionaryKey();

          // An existing record under the key is left untouched, and the method then returns false.
          if (!extensiondictionary.Contains(key))
          {
            xrecord = new Xrecord();
            resultbuffer = new ResultBuffer();
            // Record layout in order: the entity name, the AutoCAD handle text, then the marker
            // when requested, so a tagged parameter yields three string values.
            resultbuffer.Add(new TypedValue(1000, ((IParameterEntity)entity).Name.ToString()));
            resultbuffer.Add(new TypedValue(1000, entity.AcadHandle.ToString()));

            if (includeForRennetorTransfer)
            {
              resultbuffer.Add(new TypedValue(1000, this._ParameterSynchronizationTag));
            }

            xrecord.Data = resultbuffer;
            // The dictionary was opened for read, so it is upgraded before SetAt. The new Xrecord
            // is then added to the transaction so that it is committed with it.
            extensiondictionary.UpgradeOpen();
            extensiondictionary.SetAt(key, xrecord);
            transaction.AddNewlyCreatedDBObject(xrecord, true);
            result = true;
          }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception)
        {
          // Only AutoCAD runtime exceptions are turned into false; other exception types propagate
          // to the caller.
          result = false;
        }
        finally
        {
          // Runs whether or not the write succeeded, disposing each wrapper that was opened or
          // created.
          if (acadobject != null)
          {
            acadobject.Dispose();
            acadobject = null;
          }

          if (extensiondictionary != null)
          {
            extensiondictionary.Dispose();
            extensiondictionary = null;
          }

          if (resultbuffer != null)
          {
            resultbuffer.Dispose();
            resultbuffer = null;
          }

          if (xrecord != null)
          {
            xrecord.Dispose();
            xrecord = null;
          }
        }
      });

      return result;
    }

    /// <summary>
    /// Read-only check: it opens the object, its extension dictionary and the record under the key,
    /// and returns true if any value's text equals the marker. A missing or erased dictionary, a
    /// missing key, or an AutoCAD runtime exception all give false.
    /// </summary>
    public Boolean IsEntityTaggedForSynchronization(Database database, IParameterEntity entity)
    {
      var parameterConverter = new ParameterEntityConverter(this._HandleLookup, this._ObjectIdLookup);
      var acadentity = parameterConverter.ConvertToAcadParameterEntity(entity);
      Boolean result = false;

      database.UsingModelSpace((transaction, modelspace) =>
      {
        DBObject acadobject = null;
        var extensionDictionaryId = ObjectId.Null;
        DBDictionary extensiondictionary = null;

        try
        {
          acadobject = transaction.GetObject(acadentity.AcadObjectId, OpenMode.ForRead, false) as DBObject;
          extensionDictionaryId = acadobject.GetExtensionDictionaryId();

          // Objects without an extension dictionary are reported as untagged; no dictionary is
          // created on this path.
          if (extensionDictionaryId != ObjectId.Null)
          {
            extensiondictionary = transaction.GetObject(extensionDictionaryId, OpenMode.ForRead, false) as DBDictionary;

            if (extensiondictionary != null && !extensiondictionary.IsErased)
            {
              var key = this.GetExtensionDictionaryKey();

              if (extensiondictionary.Contains(key))
              {
                var xrecord = transaction.GetObject(extensiondictionary.GetAt(key), OpenMode.ForRead, false) as Xrecord;

                // Each value is compared through its ToString text using ordinal string equality.
                foreach (var typedvalue in xrecord.Data)
                {
                  if (typedvalue.Value.ToString().Equals(this._ParameterSynchronizationTag))
                  {
                    result = true;
                    break;
                  }
                }
              }
            }
          }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception)
        {
        }
        finally
        {
          if (acadobject != null)
          {
            acadobject.Dispose();
            acadobject = null;
          }

          if (extensiondictionary != null)
          {
            extensiondictionary.Dispose();
            extensiondictionary = null;
          }
        }
      });

      return result;
    }

    /// <summary>
    /// Removes the record only if the check above finds the marker. It returns true when removal
    /// happened, and false when the entity was not tagged or an AutoCAD runtime exception occurred.
    /// </summary>
    public Boolean UnTagEntityForSynchronization(Database database, IParameterEntity entity)
    {
      Boolean result = false;

      if (this.IsEntityTaggedForSynchronization(database, entity))
      {
        var parameterconverter = new ParameterEntityConverter(this._HandleLookup, this._ObjectIdLookup);
        var acadentity = parameterconverter.ConvertToAcadParameterEntity(entity);

        // The lock is held for the whole model space call, including the dictionary write.
        using (Active.ActiveDocument.LockDocument())
        database.UsingModelSpace((transaction, modelspace) =>
        {
          DBObject acadobject = null;
          var extensionDictionaryId = ObjectId.Null;
          DBDictionary extensiondictionary = null;

          try
          {
            acadobject = transaction.GetObject(acadentity.AcadObjectId, OpenMode.ForRead, false) as DBObject;
            extensionDictionaryId = acadobject.GetExtensionDictionaryId();
            // The preceding tag check has already found a dictionary holding the key on this
            // object.
            extensiondictionary = transaction.GetObject(extensionDictionaryId, OpenMode.ForRead, false) as DBDictionary;
            var key = this.GetExtensionDictionaryKey();

            if (extensiondictionary.Contains(key))
            {
              // Removal needs write access, so the dictionary is upgraded from read first.
              extensiondictionary.UpgradeOpen();
              extensiondictionary.Remove(key);
              result = true;
            }
          }
          catch (Autodesk.AutoCAD.Runtime.Exception)
          {
            result = false;
          }
        });
      }

      return result;
    }
  }
}
