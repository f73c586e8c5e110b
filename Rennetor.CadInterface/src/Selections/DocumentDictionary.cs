using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

using Inventor;
using System.Runtime.Serialization;

namespace Rennetor.CadInterface.Selections {
    /// <summary>
    /// Maps selection names such as Face1 or Material1 to the entities in that selection, plus the
    /// per-document flags.
    /// </summary>
    [Serializable()]
    public class SelectionsDictionary : Dictionary<string, List<SelectionEntityObject>>, ISerializable {
        public bool m_GenerateMaterialSelections = false;
        public bool m_SaveSelectionListInInvFile = false;
        public string m_DocumentName = "";


        /// <summary>
        /// The info is kept because the deserialization constructor and the OnDeserialization
        /// override do nothing else with it.
        /// </summary>
        public System.Runtime.Serialization.SerializationInfo infoSaved; // save info from serialization object between two
        // successive saves for loads

        public bool GenerateMaterialSelections {
            get { return m_GenerateMaterialSelections; }
            set { m_GenerateMaterialSelections = value; }
        }
        public bool SaveSelectionListInInvFile {
            get { return m_SaveSelectionListInInvFile; }
            set { m_SaveSelectionListInInvFile = value; }
        }
        public string DocumentName {
            get { return m_DocumentName; }
            set { m_DocumentName = value; }
        }


        public SelectionsDictionary()
            : base() {
        }

        public SelectionsDictionary(string selectionName, object selectionEntity)
            : base() {
            // A null name leaves the dictionary empty instead of throwing from the base Add.
            if (selectionName == null) return;
            Add(selectionName, selectionEntity);
        }

        public SelectionsDictionary(string selectionName, SelectionEntityObject selectionEntityObject)
            : base() {
            if (selectionName == null) return;
            Add(selectionName, selectionEntityObject);
        }

        // This constructor is called at deserialization time
        protected SelectionsDictionary(SerializationInfo info,
                                       StreamingContext context)
            : base(info, context) {
            // Keep the serialization info for later use
            this.infoSaved = info;
        }

        /// <summary>
        /// This override does nothing, so the base dictionary does not rebuild its entries from the
        /// saved info.
        /// </summary>
        public override void OnDeserialization(object sender) {
        }

        /// <summary>
        /// The base data is not written, so only the flags, the count and the ItemN pairs are
        /// serialized.
        /// </summary>
        public override void GetObjectData(SerializationInfo si, StreamingContext ctxt) {

            si.AddValue("GenerateMaterialSelections", GenerateMaterialSelections);
            si.AddValue("SaveSelectionListInInvFile", SaveSelectionListInInvFile);
            si.AddValue("DocumentName", DocumentName);
            si.AddValue("SelectionsCount", Count);

            int index = 0;
            foreach (KeyValuePair<string,List<SelectionEntityObject>> item in this) {
                // Items are numbered from Item0 in enumeration order, so with 3 selections the
                // keys are Item0, Item1 and Item2.
                si.AddValue(string.Format("Item{0}", index), item, typeof(KeyValuePair<string, List<SelectionEntityObject>>));
                index++;
            }
        }

        /// <summary>
        /// Add a new entry to the selection dictionary
        /// The selectionName is automatically added as a new item to the dictionary
        /// if it does not already exist. The selectionEntity is generated in
        /// an Inventor selection object type of variable type. The selectionName
        /// usually has the form as Face<n>, Edge<n>, Vertex<n>, Material<n>
        /// </summary>
        /// <param name="selectionName">Dictionary key, i.e. Face1, Edge1 etc.</param>
        /// <param name="selectionEntity">Inventor object</param>
        public void Add(string selectionName, object selectionEntity) {
            if (selectionName == null) return;
            if (this.ContainsKey(selectionName) != true) {
                SelectionEntityObject seo = new SelectionEntityObject();
                seo.entity = selectionEntity;

                List<SelectionEntityObject> list = new List<SelectionEntityObject>();
                list.Add(seo);
                base.Add(selectionName, list);
            }
            else {
                // The same Inventor entity is only added once to a selection
                bool foundEntity = false;
                foreach (SelectionEntityObject eo in this[selectionName]) {
                    // Entities are matched by reference, so an equal but separate wrapper is added
                    // again.
                    if (eo.entity == selectionEntity) {
                        foundEntity = true;
                        break;
                    }
                }
                if (foundEntity == false) {
                    this[selectionName].Add(new SelectionEntityObject(){ entity = selectionEntity });
                }
            }
        }
        /// <summary>
        /// Add a new entry to the selection dictionary
        /// The selectionName is automatically added as a new item to the dictionary
        /// if it does not already exist. The selectionName
        /// usually has the form as Face<n>, Edge<n>, Vertex<n>, Material<n>
        /// </summary>
        /// <param name="selectionName">Dictionary key, i.e. Face1, Edge1 etc.</param>
        /// <param name="selectionEntityObject">Selection entity object</param>
        public void Add(string selectionName, SelectionEntityObject selectionEntityObject) {
            if (selectionName == null) return;
            if (this.ContainsKey(selectionName) != true) {
                List<SelectionEntityObject> list = new List<SelectionEntityObject>();
                list.Add(selectionEntityObject);
                base.Add(selectionName, list);
            }
            else {
                // Contains uses the wrapper's Equals, by reference unless SelectionEntityObject
                // overrides it.
                if (!this[selectionName].Contains(selectionEntityObject)) {
                    this[selectionName].Add(selectionEntityObject);
                }
            }
        }

        /// <summary>
        /// Add will add a new selectionName to the dictionary. It is used when materials
        /// are detected automatically and a bunch of material selection entries need to be added
        /// at once without a selection entity.
        /// </summary>
        /// <param name="selectionName">New Inventor selection type name</param>
        public void Add(string selectionName) {
            if (selectionName == null) return;
            if (this.ContainsKey(selectionName) != true) {
                List<SelectionEntityObject> list = new List<SelectionEntityObject>();
                base.Add(selectionName, list);
            }
        }

        /// <summary>
        /// Removes an entity from an entry of the selection dictionary.
        /// The selectionName
        /// usually has the form as Face<n>, Edge<n>, Vertex<n>, Material<n>
        /// </summary>
        /// <param name="selectionName">Dictionary key, i.e. Face1, Edge1 etc.</param>
        /// <param name="selectionEntity">Inventor object</param>
        public void Remove(string selectionName, object selectionEntity) {
            if (selectionName == null) return;

            // This indexer throws when the selection name does not exist.
            List<SelectionEntityObject> list = (List<SelectionEntityObject>)this[selectionName];
            SelectionEntityObject sel = null;
            foreach (SelectionEntityObject seo in list) {
                if (seo.entity == selectionEntity) {
                    sel = seo;
                    break;
                }
            }

            if (sel != null)
                this[selectionName].Remove(sel);
        }

        /// <summary>
        /// Remove an entry to the selection dictionary
        /// </summary>
        /// <param name="selectionName">Dictionary key, i.e. Face1, Edge1 etc.</param>
        /// <param name="selectionEntityObject">Selection entity object to remove</param>
        public void Remove(string selectionName, SelectionEntityObject selectionEntityObject) {
            if (selectionName == null) return;
            // This indexer throws when the selection name does not exist; a missing entity is
            // ignored by List.Remove.
            this[selectionName].Remove(selectionEntityObject);
        }
    }

    /// <summary>
    /// DocumentDictionary is a class containing a Dictionary<TKey,TValue> object
    /// with three components. The first component, Key, is the name of the Inventor
    /// document in which a selection has been made. The second component of the dictionary
    /// is also a dictionary having for its Key the symbolic name of a selection, i.e. Face1,
    /// Face2, Edge1, Edge2, Edge3, Material1 etc. The third component is a list of Inventor
    /// selection objects (i.e. A point on an Edge or Face of a Inventor part.)
    /// </summary>
    [Serializable()]
    public class DocumentDictionary : Dictionary<string, SelectionsDictionary>, ISerializable {


        public DocumentDictionary()
            : base() {

        }

        public DocumentDictionary(string documentName)
            : base() {
            if (documentName == null) return;
            Add(documentName);
        }

        public DocumentDictionary(string documentName, string selectionName)
            : base() {
            if ((documentName == null) || (selectionName == null)) return;
            Add(documentName, selectionName);
        }

        public DocumentDictionary(string documentName, string selectionName, object selectionEntity)
            : base() {
            if ((documentName == null) || (selectionName == null)) return;
            Add(documentName, selectionName, selectionEntity);
        }

        public DocumentDictionary(string documentName, string selectionName, SelectionEntityObject selectionEntityObject)
            : base() {
            if ((documentName == null) || (selectionName == null)) return;
            Add(documentName, selectionName, selectionEntityObject);
        }

        /// <summary>
        /// The info read at deserialization, kept for the reader to pick apart.
        /// </summary>
        public System.Runtime.Serialization.SerializationInfo infoSaved;

        // This constructor is called at deserialization time
        protected DocumentDictionary(SerializationInfo info,
                                    StreamingContext context)
            : base(info, context) {
            this.infoSaved = info;
        }

        public override void OnDeserialization(object sender) {
        }

        /// <summary>
        /// The base data is not written: the count and the ItemN pairs of document name and
        /// selections are.
        /// </summary>
        public override void GetObjectData(SerializationInfo si, StreamingContext ctxt) {
            si.AddValue("DocumentCount", Count);

            int index = 0;
            foreach (KeyValuePair<string, SelectionsDictionary> item in this) {
                si.AddValue(string.Format("Item{0}", index), item, typeof(KeyValuePair<string, SelectionsDictionary>));
                index++;
            }
        }

        
        public void Add(string documentName) {
            if (documentName == null) {
                return;
            }
            if (!this.ContainsKey(documentName)) {
                // A new document gets a placeholder "dummy" selection holding one empty entity
                // object, so it never starts with zero selections.
                SelectionsDictionary sd = new SelectionsDictionary();
                SelectionEntityObject seo = new SelectionEntityObject();
                List<SelectionEntityObject> list = new List<SelectionEntityObject>();
                list.Add(seo);
                sd.Add("dummy", list);
                this.Add(documentName, sd);
            }
        }
        public void Add(string documentName, string selectionName) {
            if ((documentName == null) || (selectionName == null)) {
                return;
            }
            if (!this.ContainsKey(documentName)) {
                // A null entity is passed, so the new selection holds one wrapper whose entity is
                // null, unlike Add(selectionName), which leaves the list empty.
                SelectionsDictionary sd = new SelectionsDictionary(selectionName, (object)null);
                this.Add(documentName, sd);
            }
            else {
                if (!this[documentName].ContainsKey(selectionName)) {
                    this[documentName].Add(selectionName);
                }
            }
        }
        public void Add(string documentName, string selectionName, object selectionEntity) {
            if ((documentName == null) || (selectionName == null)) return;
            if (this.ContainsKey(documentName) != true) {
                // A new document gets a dictionary already holding this one selection and entity.
                SelectionsDictionary sd = new SelectionsDictionary(selectionName, selectionEntity);
                this.Add(documentName, sd);
            }
            else {
                this[documentName].Add(selectionName, selectionEntity);
            }

        }
        public void Add(string documentName, string selectionName, SelectionEntityObject selectionEntityObject) {
            if ((documentName == null) || (selectionName == null)) return;
            if (this.ContainsKey(documentName) != true) {
                SelectionsDictionary sd = new SelectionsDictionary(selectionName, selectionEntityObject);
                this.Add(documentName, sd);
            }
            else {
                this[documentName].Add(selectionName, selectionEntityObject);
            }
        }


        public void Remove(string documentName, string selectionName, object selectionEntity) {
            if ((documentName == null) || (selectionName == null)) return;

            // The document must already be a key, or this indexer throws.
            this[documentName].Remove(selectionName, selectionEntity);
        }

        public void Remove(string documentName, string selectionName, SelectionEntityObject selectionEntityObject) {
            if ((documentName == null) || (selectionName == null)) return;
            this[documentName].Remove(selectionName, selectionEntityObject);

        }

    }
}
