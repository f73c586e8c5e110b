/*
 * Reads and writes selection dictionaries with BinaryFormatter. GetDocumentDictionary deserializes
 * a DocumentDictionary but does not use that object's contents directly. Instead it rebuilds a
 * fresh dictionary from the SerializationInfo the object kept in infoSaved, walking the nested
 * key/value entries through AddDeserializedDataToDocumentDictionary and
 * getSelectionsDictionaryList. Rebuilt SelectionEntityObject entries carry only their stored key,
 * context, document GUID and type, so their live entity has to be resolved afterwards.
 * SaveDocumentDictionary writes a single document's entry.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using Inventor;
using System.Windows.Forms;

namespace Rennetor.CadInterface.Selections
{
    class SerializeDeserializeSelections
    {
        /// <summary>
        /// Every exception inside the try is swallowed, so a failed read returns an empty
        /// dictionary rather than null. The stream must be a MemoryStream, because the cast happens
        /// outside the try. The using block disposes the stream, so callers cannot reuse it
        /// afterwards.
        /// </summary>
        public static DocumentDictionary GetDocumentDictionary(Stream stream)
        {
            DocumentDictionary documentSelectionList = null;
            using (MemoryStream serializationStream = (MemoryStream)stream)
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bFormatter.Binder = new CustomFormatter();

                DocumentDictionary deserializedSelections = new DocumentDictionary();
                documentSelectionList = new DocumentDictionary();
                try
                {
                    // Rewinds so that reading starts at the first byte, whatever position the
                    // caller left the stream at.
                    serializationStream.Position = 0;
                    deserializedSelections = (DocumentDictionary)bFormatter.Deserialize(serializationStream);
                    // The deserialized object's own contents are ignored; only its saved
                    // SerializationInfo is used to build the result.
                    documentSelectionList = AddDeserializedDataToDocumentDictionary(deserializedSelections.infoSaved);
                }
                catch (System.Exception)
                {
                }
            }
            return documentSelectionList;
        }

        /// <summary>
        /// Serializes a new dictionary that holds only the oldDocumentName entry, so other
        /// documents in documentDictionary are not written. No binder is set on this side.
        /// </summary>
        public static void SaveDocumentDictionary(Stream stream, DocumentDictionary documentDictionary, string oldDocumentName, Document document)
        {
            DocumentDictionary documentSelectionList = new DocumentDictionary();
            documentSelectionList.Add(oldDocumentName, documentDictionary[oldDocumentName]);

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bFormatter.Serialize(stream, documentSelectionList);
        }

        // Builds a document dictionary from the deserialized information
        private static DocumentDictionary AddDeserializedDataToDocumentDictionary(System.Runtime.Serialization.SerializationInfo serializationInfo)
        {
            string documentName = "";
            DocumentDictionary documentDictionary = new DocumentDictionary();
            try
            {
                int documentCount = serializationInfo.GetInt32("DocumentCount");
                if (documentCount != 0)
                {
                    // deserialize each document
                    for (int ictx = 0; ictx < documentCount; ictx++)
                    {
                        SelectionsDictionary selectionDictionaryList = getSelectionsDictionaryList(serializationInfo, ictx, out documentName);
                        if (selectionDictionaryList != null)
                        {
                            documentDictionary.Add(documentName, selectionDictionaryList);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return documentDictionary;
        }
        // Gets the selection dictionary object from the serialized selection information
        private static SelectionsDictionary getSelectionsDictionaryList(System.Runtime.Serialization.SerializationInfo serializationInfo, int ictx, out string documentName)
        {
            SelectionsDictionary selectionDictionaryList = new SelectionsDictionary();

            SelectionsDictionary document = (SelectionsDictionary)serializationInfo.GetValue(string.Format("Item{0}", ictx), typeof(SelectionsDictionary));
            System.Runtime.Serialization.SerializationInfo documentInfo = document.infoSaved;

            documentName = documentInfo.GetString("key");
            SelectionsDictionary selectionList = (SelectionsDictionary)documentInfo.GetValue("value", typeof(SelectionsDictionary));

            SerializationInfo selectionListInfo = selectionList.infoSaved;
            bool generateMaterialSelections = selectionListInfo.GetBoolean("GenerateMaterialSelections");
            bool saveSelectionListInInvFile = selectionListInfo.GetBoolean("SaveSelectionListInInvFile");
            // The outer key and this inner DocumentName are read separately; only the inner one is
            // set on the rebuilt dictionary's DocumentName.
            string documentName1 = selectionListInfo.GetString("DocumentName");

            int totalSelections = selectionListInfo.GetInt32("SelectionsCount");

            for (int jctx = 0; jctx < totalSelections; jctx++)
            {
                SelectionEntityObject selection = (SelectionEntityObject)selectionListInfo.GetValue(string.Format("Item{0}", jctx), typeof(SelectionEntityObject));
                SerializationInfo selectionInfo = selection.infoSaved;

                string selectionName = (string)selectionInfo.GetValue("key", typeof(string));
                SelectionEntityObject selectionEntityList = (SelectionEntityObject)selectionInfo.GetValue("value", typeof(SelectionEntityObject));

                selectionInfo = selectionEntityList.infoSaved;
                SelectionEntityObject[] selectionEntityObjectList = (SelectionEntityObject[])selectionInfo.GetValue("_items", typeof(SelectionEntityObject[]));
                foreach (SelectionEntityObject selectionEntityObject in selectionEntityObjectList)
                {
                    // The stored array can contain null slots, which are skipped.
                    if (selectionEntityObject != null)
                    {
                        selectionInfo = selectionEntityObject.infoSaved;
                        byte[] byteArrayKey = (byte[])selectionInfo.GetValue("EntityId", typeof(byte[]));
                        byte[] contextData = (byte[])selectionInfo.GetValue("ContextData", typeof(byte[]));
                        string documentGuid = (string)selectionInfo.GetValue("DocumentGuid", typeof(string));
                        int selectionEntityType = (int)(selectionInfo.GetValue("SelectionEntityType", typeof(int)));

                        // A fresh entry is built from the four stored fields only; its entity
                        // stays unset until a reference-key lookup resolves it.
                        SelectionEntityObject deserializationObject = new SelectionEntityObject();
                        deserializationObject.EntityId = byteArrayKey;
                        deserializationObject.ContextData = contextData;
                        deserializationObject.DocumentGuid = documentGuid;
                        deserializationObject.SelectionEntityType = selectionEntityType;

                        // Entries are added one by one under the same selection name, so a
                        // selection with three entities calls Add three times with that name.
                        selectionDictionaryList.Add(selectionName, deserializationObject);
                    }
                }
            }

            selectionDictionaryList.GenerateMaterialSelections = generateMaterialSelections;
            selectionDictionaryList.SaveSelectionListInInvFile = saveSelectionListInInvFile;
            selectionDictionaryList.DocumentName = documentName1;
            return selectionDictionaryList;
        }
    }
}
