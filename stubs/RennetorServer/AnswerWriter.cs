// Stand-in for the solver server (not to be had here): writes a CommandAnswer in the XML that
// 001's CommandAnswerParser reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Rennetor.Communication;
using Rennetor.NData;

namespace RennetorServer
{
    /// <summary>
    /// Each settable public property that is not null becomes an element of its name; list and
    /// array items become child elements; an object of a subclass of its property's type names
    /// its class in the "class" attribute.
    /// </summary>
    public static class AnswerWriter
    {
        public static string Write(CommandAnswer answer)
        {
            return Write("CommandAnswer", answer, typeof(CommandAnswer)).ToString(SaveOptions.DisableFormatting);
        }

        private static XElement Write(string name, object value, Type declaredType)
        {
            Type type = value.GetType();
            if (value is string || type.IsPrimitive || type.IsEnum)
                return new XElement(name, Convert.ToString(value, CultureInfo.InvariantCulture));
            if (value is byte[])
                return new XElement(name, Convert.ToBase64String((byte[])value));
            if (value is IList)
            {
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                string itemName = itemType == typeof(string) ? "string" : itemType.IsArray || itemType.IsGenericType ? "item" : itemType.Name;
                var list = new XElement(name);
                foreach (object item in (IList)value)
                {
                    if (item != null)
                        list.Add(Write(itemName, item, itemType));
                }
                return list;
            }

            var element = new XElement(name);
            if (type != declaredType)
                element.SetAttributeValue(CommandAnswerParser.CLASS_ATTRIBUTE, type.Name);
            var written = new HashSet<string>();
            // From the class itself up, so that a property a subclass hides is written once.
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (property.GetIndexParameters().Length > 0 || property.GetSetMethod(true) == null || !written.Add(property.Name))
                        continue;
                    object propertyValue = property.GetValue(value);
                    if (propertyValue != null)
                        element.Add(Write(property.Name, propertyValue, property.PropertyType));
                }
            }
            return element;
        }
    }
}
