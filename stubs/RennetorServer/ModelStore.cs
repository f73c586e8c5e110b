// Stand-in for the solver server (not to be had here): the plain in-memory model store that API
// calls work on. It solves nothing: what is set is what is read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Rennetor.CommunicationUtil;

namespace RennetorServer
{
    /// <summary>
    /// A node of a model tree: its tag, the API interface it is served as, the type it was created
    /// with, the properties set on it, the members of a list node, and the sub-nodes that its
    /// accessors return (param(), study(), feature() ...), by accessor name.
    /// </summary>
    public class ModelNode
    {
        public int ModelID;
        public int ObjectID;
        public string Tag;
        public Type Interface;
        public string Type;
        public ModelNode Parent;
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
        public readonly List<ModelNode> Members = new List<ModelNode>();
        public readonly Dictionary<string, ModelNode> Accessors = new Dictionary<string, ModelNode>();

        public bool IsList
        {
            // Results and BatchList hold their members as a list does, without being a ModelEntityList.
            get { return Interface.GetInterfaces().Concat(new[] { Interface }).Any(i => i.Name.StartsWith("ModelEntityList")) || Interface.GetMethod("tags", System.Type.EmptyTypes) != null; }
        }

        public ModelNode Model
        {
            get { return Parent == null ? this : Parent.Model; }
        }
    }

    /// <summary>
    /// The models by tag. The API's own interfaces (VelteLix) tell what a call returns: a method
    /// that returns an entity gives a node (created, looked up, or the accessor's sub-node), one
    /// that returns a value reads a property, and a setter stores one.
    /// </summary>
    public class ModelStore
    {
        private static readonly Type ModelInterface = typeof(VelteLix.Model);
        private readonly Dictionary<string, ModelNode> models = new Dictionary<string, ModelNode>();
        private readonly Dictionary<int, Dictionary<int, ModelNode>> nodes = new Dictionary<int, Dictionary<int, ModelNode>>();
        private int nextModelID = 1;

        /// <summary>The user whose call runs (the author of a model created, who saved one last).</summary>
        public string User;

        public string[] Tags()
        {
            lock (this)
                return models.Keys.ToArray();
        }

        public ModelNode Model(string tag)
        {
            ModelNode model;
            if (!models.TryGetValue(tag, out model))
                throw new CommandException("Unknown model: " + tag);
            return model;
        }

        public ModelNode Create(string tag)
        {
            if (models.ContainsKey(tag))
                throw new CommandException("Duplicate model tag: " + tag);
            int id = nextModelID++;
            nodes[id] = new Dictionary<int, ModelNode>();
            models[tag] = NewNode(id, null, tag, ModelInterface, null);
            ModelFile.Created(models[tag], User);
            return models[tag];
        }

        public void Remove(string tag)
        {
            ModelNode model = Model(tag);
            models.Remove(tag);
            nodes.Remove(model.ModelID);
        }

        public void Clear()
        {
            models.Clear();
            nodes.Clear();
        }

        public ModelNode Node(int modelID, int objectID)
        {
            Dictionary<int, ModelNode> byID;
            ModelNode node;
            if (!nodes.TryGetValue(modelID, out byID) || !byID.TryGetValue(objectID, out node))
                throw new CommandException("The object no longer exists");
            return node;
        }

        private ModelNode NewNode(int modelID, ModelNode parent, string tag, Type iface, string type)
        {
            var node = new ModelNode { ModelID = modelID, ObjectID = nodes[modelID].Count + 1, Parent = parent, Tag = tag, Interface = iface, Type = type };
            nodes[modelID][node.ObjectID] = node;
            return node;
        }

        /// <summary>
        /// Runs method on node with the decoded arguments; returns a value, a node, or null. Sets
        /// changed when the model was changed.
        /// </summary>
        public object Call(ModelNode node, string method, object[] args, out bool changed)
        {
            object computed;
            if (!Computations.TryCall(this, node, method, args, out computed, out changed))
                computed = CallStored(node, method, args, out changed);
            return computed;
        }

        /// <summary>The call answered from the store alone.</summary>
        public object CallStored(ModelNode node, string method, object[] args, out bool changed)
        {
            changed = false;
            if (method == "toString" || method == "getDisplayString")
                return node.Tag;
            if (method == "tag" && args.Length == 0)
                return node.Tag;
            if (method == "getType" && args.Length == 0 && node.Type != null)
                return node.Type;
            MethodInfo info = Find(node.Interface, method, args);
            Type returns = info.ReturnType;
            bool returnsEntity = IsEntity(returns);
            string name = args.Length > 0 ? args[0] as string : null;

            if (node.IsList || method == "create")
            {
                ModelNode list = node.IsList ? node : Accessor(node, "feature", null);
                switch (method)
                {
                    case "create":
                        changed = true;
                        if (list.Members.Any(m => m.Tag == name))
                            throw new CommandException("Duplicate tag: " + name);
                        ModelNode created = NewNode(node.ModelID, list, name, returns, args.Length > 1 ? Convert.ToString(args[1], CultureInfo.InvariantCulture) : null);
                        list.Members.Add(created);
                        return created;
                    case "remove":
                        if (returnsEntity || info.GetParameters().Length != 1)
                            break;
                        changed = true;
                        list.Members.RemoveAll(m => m.Tag == name);
                        return null;
                    case "clear":
                        changed = true;
                        list.Members.Clear();
                        return null;
                    case "tags":
                        return list.Members.Select(m => m.Tag).ToArray();
                    case "size":
                        return list.Members.Count;
                    case "index":
                        return list.Members.FindIndex(m => m.Tag == name);
                    case "get":
                        if (returnsEntity)
                            return Member(list, name);
                        break;
                }
            }
            if (method == "save" && (args.Length == 0 || args[0] is string))
            {
                Save(node.Model, args.Length > 0 ? (string)args[0] : (string)node.Model.Properties["@filePath"]);
                return null;
            }
            if (method == "run")
            {
                changed = true;
                object runs;
                node.Properties["@run"] = node.Properties.TryGetValue("@run", out runs) ? (int)runs + 1 : 1;
                return null;
            }
            if (returnsEntity && args.Length == 0)
                return Accessor(node, method, returns);
            if (returnsEntity && args.Length == 1 && name != null && !returns.IsAssignableFrom(node.Interface))
                return Member(Accessor(node, method, null), name);
            if (returnsEntity || returns == typeof(void))
            {
                // A setter: of an attribute (label(x), setLastComputationTime(t)), or of the
                // property that the first argument names; it returns the node itself.
                changed = true;
                node.Properties[args.Length == 1 ? Attribute(method) : Key(method, name)] = args.Length == 1 ? args[0] : args[1];
                if (method == "set" && args.Length == 3 && args[2] is string)
                    node.Properties["descr:" + name] = args[2];
                return returnsEntity ? node : null;
            }
            if (args.Length == 0 && (method == "varnames" || method == "properties"))
                return node.Properties.Keys.Where(k => !k.StartsWith("@") && !k.Contains(":")).ToArray();
            // A getter: of the property the argument names, or of the method's attribute.
            string property = name != null ? Key(method, name) : Attribute(method);
            if (method.StartsWith("has"))
                return node.Properties.ContainsKey(property);
            object value;
            if (!node.Properties.TryGetValue(property, out value))
            {
                // An entity's own texts (name, label, comments ...) are empty until they are set, and
                // so is the description of a property set without one.
                if ((name == null && returns == typeof(string) && info.DeclaringType == typeof(VelteLix.ModelEntity))
                    || (method == "descr" && node.Properties.ContainsKey(name)))
                    return "";
                throw new CommandException("Unknown property: " + property.TrimStart('@'));
            }
            return ConvertTo(value, returns);
        }

        /// <summary>label, setLabel, getLabel and isLabel all name the attribute "@label".</summary>
        private static string Attribute(string method)
        {
            foreach (string prefix in new[] { "set", "get", "is" })
            {
                if (method.Length > prefix.Length && method.StartsWith(prefix) && char.IsUpper(method[prefix.Length]))
                    return "@" + char.ToLowerInvariant(method[prefix.Length]) + method.Substring(prefix.Length + 1);
            }
            return "@" + method;
        }

        /// <summary>set/get(name) and its typed forms use the name; descr(name) keeps its own.</summary>
        private static string Key(string method, string name)
        {
            return method.StartsWith("set") || method.StartsWith("get") || method.StartsWith("has") ? name : method + ":" + name;
        }

        /// <summary>The sub-node an accessor returns, made on first use.</summary>
        private ModelNode Accessor(ModelNode node, string method, Type iface)
        {
            ModelNode sub;
            if (!node.Accessors.TryGetValue(method, out sub))
            {
                if (iface == null)
                {
                    MethodInfo accessor = AllMethods(node.Interface).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == 0 && IsEntity(m.ReturnType));
                    iface = accessor != null ? accessor.ReturnType : typeof(VelteLix.ModelNodeList);
                }
                node.Accessors[method] = sub = NewNode(node.ModelID, node, method, iface, null);
            }
            return sub;
        }

        private static ModelNode Member(ModelNode list, string tag)
        {
            ModelNode member = list.Members.FirstOrDefault(m => m.Tag == tag);
            if (member == null)
                throw new CommandException("Unknown tag: " + tag);
            return member;
        }

        public static bool IsEntity(Type type)
        {
            return type.IsInterface && type.Namespace != null && type.Namespace.StartsWith("VelteLix");
        }

        private static IEnumerable<MethodInfo> AllMethods(Type iface)
        {
            return new[] { iface }.Concat(iface.GetInterfaces()).SelectMany(i => i.GetMethods());
        }

        /// <summary>The interface's method of that name whose parameters take the arguments.</summary>
        private static MethodInfo Find(Type iface, string method, object[] args)
        {
            MethodInfo found = AllMethods(iface).Where(m => m.Name == method && m.GetParameters().Length == args.Length)
                .OrderBy(m => m.DeclaringType == iface ? 0 : 1)
                .FirstOrDefault(m => m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])
                    || (IsEntity(p.ParameterType) && args[i] is ModelNode)).All(ok => ok));
            if (found == null)
                throw new CommandException("No method " + method + " with " + args.Length + " arguments in " + iface.Name);
            return found;
        }

        /// <summary>A stored value as the getter asks for it: numbers and text convert both ways.</summary>
        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsArray && !value.GetType().IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), 1);
                array.SetValue(ConvertTo(value, type.GetElementType()), 0);
                return array;
            }
            if (type.IsArray)
            {
                Array from = (Array)value;
                Array array = Array.CreateInstance(type.GetElementType(), from.Length);
                for (int i = 0; i < from.Length; i++)
                    array.SetValue(ConvertTo(from.GetValue(i), type.GetElementType()), i);
                return array;
            }
            try
            {
                if (type == typeof(bool) && value is string)
                    return (string)value == "on" || bool.Parse((string)value);
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new CommandException("Cannot convert " + value + " to " + type.Name);
            }
        }

        /// <summary>The model's store written as XML into its file; property values in the client's encoding.</summary>
        public void Save(ModelNode model, string file)
        {
            ModelFile.Saved(model, file, User);
            ModelFile.Write(file, Write(model), model.Tag);
        }

        private static XElement Write(ModelNode node)
        {
            return new XElement("node",
                new XAttribute("tag", node.Tag ?? ""), new XAttribute("interface", node.Interface.FullName),
                node.Type != null ? new XAttribute("type", node.Type) : null,
                node.Properties.Select(p => new XElement("property", new XAttribute("name", p.Key),
                    Convert.ToBase64String(ValueEncoder.Encode(p.Value is ModelNode ? ((ModelNode)p.Value).Tag : p.Value)))),
                node.Members.Select(m => new XElement("member", Write(m))),
                node.Accessors.Select(a => new XElement("accessor", new XAttribute("name", a.Key), Write(a.Value))));
        }

        /// <summary>Reads a saved model back under the tag (replacing a model of that tag).</summary>
        public ModelNode Load(string tag, string file)
        {
            XElement root;
            try
            {
                root = ModelFile.Read(file);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                throw new CommandException("Cannot load " + file + ": " + e.Message);
            }
            if (models.ContainsKey(tag))
                Remove(tag);
            ModelNode model = Create(tag);
            Read(root, model);
            model.Properties["@filePath"] = file;
            return model;
        }

        private void Read(XElement element, ModelNode node)
        {
            foreach (XElement property in element.Elements("property"))
                node.Properties[(string)property.Attribute("name")] = DataTypeSerializer.Deserialize(Convert.FromBase64String(property.Value));
            foreach (XElement member in element.Elements("member").Select(m => m.Element("node")))
            {
                ModelNode child = NewNode(node.ModelID, node, (string)member.Attribute("tag"), ModelInterface.Assembly.GetType((string)member.Attribute("interface")), (string)member.Attribute("type"));
                node.Members.Add(child);
                Read(member, child);
            }
            foreach (XElement accessor in element.Elements("accessor"))
            {
                XElement sub = accessor.Element("node");
                ModelNode child = NewNode(node.ModelID, node, (string)sub.Attribute("tag"), ModelInterface.Assembly.GetType((string)sub.Attribute("interface")), null);
                node.Accessors[(string)accessor.Attribute("name")] = child;
                Read(sub, child);
            }
        }
    }
}
