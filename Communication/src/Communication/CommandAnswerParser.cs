using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Rennetor.NData;

namespace Rennetor.Communication
{
    /// <summary>
    /// Reads a server answer into a CommandAnswer. The answer is plain XML, in the style of
    /// BridgeCommand.ToCommandString: the root element stands for the CommandAnswer, and each child
    /// element sets the property of its name. Strings, numbers, booleans and enums are the element's
    /// text, byte arrays Base64 text; arrays and lists hold one child element per item (the item
    /// element's name is not read); any other property is a nested element read the same way. An
    /// element whose object is of a subclass of the property's type names it in a "class"
    /// attribute, e.g. &lt;FileTransfer class="NGetExistingFile"&gt;. A property that is not sent
    /// keeps the value its constructor gives it.
    /// </summary>
    public class CommandAnswerParser
    {
        public const string CLASS_ATTRIBUTE = "class";

        private static readonly ConcurrentDictionary<string, Type> classes = new ConcurrentDictionary<string, Type>();

        /// <summary>
        /// Throws XmlException on text that is not XML, and FormatException on an element that
        /// names no property, a class that is not a subclass of its property's type, or a value
        /// that does not fit the property's type.
        /// </summary>
        public static CommandAnswer parse(string answer)
        {
            return (CommandAnswer)ReadValue(XElement.Parse(answer), typeof(CommandAnswer));
        }

        private static object ReadValue(XElement element, Type type)
        {
            try
            {
                if (type == typeof(string) || type == typeof(object))
                    return element.Value;
                if (type.IsEnum)
                    return Enum.Parse(type, element.Value, true);
                if (type.IsPrimitive)
                    return Convert.ChangeType(element.Value, type, CultureInfo.InvariantCulture);
                if (type == typeof(byte[]))
                    return Convert.FromBase64String(element.Value);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                throw new FormatException("Bad " + type.Name + " value in answer element " + element.Name + ": " + element.Value, e);
            }
            if (type.IsArray)
            {
                Type itemType = type.GetElementType();
                object[] items = element.Elements().Select(e => ReadValue(e, itemType)).ToArray();
                Array array = Array.CreateInstance(itemType, items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
            {
                Type itemType = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (XElement item in element.Elements())
                {
                    list.Add(ReadValue(item, itemType));
                }
                return list;
            }

            string className = (string)element.Attribute(CLASS_ATTRIBUTE);
            Type objectType = className == null ? type : FindClass(type, className);
            object result = Activator.CreateInstance(objectType, true);
            foreach (XElement child in element.Elements())
            {
                PropertyInfo property = FindProperty(objectType, child.Name.LocalName);
                property.SetValue(result, ReadValue(child, property.PropertyType));
            }
            return result;
        }

        /// <summary>
        /// The most derived property of that name that can be set (a subclass may hide one).
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetSetMethod(true) != null)
                {
                    return property;
                }
            }
            throw new FormatException("Unknown member " + name + " of " + type.Name + " in answer");
        }

        private static Type FindClass(Type baseType, string className)
        {
            Type type = classes.GetOrAdd(className, name =>
                baseType.Assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsAbstract));
            if (type == null || !baseType.IsAssignableFrom(type))
            {
                throw new FormatException("Class " + className + " is not a " + baseType.Name + " in answer");
            }
            return type;
        }
    }
}
