/*
 * Resolves serialized type names to this assembly's types by substring match, ignoring the
 * assembly name; any other name returns null, which leaves the formatter to its default type
 * resolution.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Inventor;
using System.Windows.Forms;
using Rennetor.CadInterface.CADParameters;

namespace Rennetor.CadInterface.Selections
{
    internal class CustomFormatter : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName.Contains("DocumentDictionary"))
            {
                return typeof(DocumentDictionary);
            } else if (typeName.Contains("SelectionsDictionary"))
            {
                return typeof(SelectionsDictionary);
            }
            else if (typeName.Contains("SelectionEntityObject"))
            {
                return typeof(SelectionEntityObject);
            }
            return null;
        }
    }
}
