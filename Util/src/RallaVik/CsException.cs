using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.IO;
using System.ComponentModel;

namespace RallaVik {
    /// <summary>
    /// Exception with support for localized messages and details in the form of pairs.
    /// </summary>
    [Serializable]
    public class CsException : Exception {

        public string MessageResource { get; private set; }

        public List<string> Messages { get; private set; }
        public string MessageUrl { get; set; }
        public string MessageUrlText { get; set; }
        public List<List<Tuple<string, string>>>ParameterPairs { get; private set; }
        // ExitOnClose and HiddenUnderArrow are used by client and some C-Ruby dlls
        /// <summary>
        /// <br>Description: Flag (true or false) indicating whether a client
        /// should exit when an error dialog gets closed; false by default.
        /// </summary>
        public bool ExitOnClose { get; set; }
        /// <summary>
        /// <br>Description: Flag (true or false) indicating whether string composition
        /// should hide appended message parameters, which are not normally displayed with the exception message.
        /// </summary>
        public bool HiddenUnderArrow { get; set; }

        /// <summary>
        /// In order to use serialization for your exceptions, the parameterless constructor must
        /// be marked as protected.
        /// </summary>
        protected CsException() {
            // Messages and pairs are kept index-aligned; every add or insert changes both lists
            // together.
            Messages = new List<string>();
            ParameterPairs = new List<List<Tuple<string, string>>>();
        }

        /// <summary>
        /// <br>Description: Instantiate an exception with instantiated messages and parameter pairs in typically raggged lists of Strings.
        /// <br>Exits: The constructor simply assigns messages and parameterPairs to fields of the same name.
        /// </summary>
        /// <param name = "messages"> An instantiated list of message strings.</param>
        /// <param name = "parameterPairs"> An instantiated typically ragged list of string pairs.</param>
        protected CsException(List<string> messages, List<List<Tuple<string, string>>> parameterPairs) {
            // The lists are stored as given, not copied, so later changes by the caller show up in
            // the exception.
            Messages = messages;
            ParameterPairs = parameterPairs;
        }

        /// <summary>
        /// <br>Used directly only in CRubyLicenseException.
        /// </summary>
        protected CsException(string message, string messageResource)
            : base(message) {
            this.MessageResource = messageResource;
            Messages = new List<string>();
            ParameterPairs = new List<List<Tuple<string, string>>>();
        }

        // Declared public, because it is used by the C-Ruby interface.
        public CsException(string message)
            : base(FlLocale.getString(message)) {
            Messages = new List<string>();
            ParameterPairs = new List<List<Tuple<string, string>>>();
            // The unlocalized key is passed in, and PrependMessage localizes it again.
            this.PrependMessage(message);
        }

        public CsException(string message, Exception exc)
            : base(FlLocale.getString(message), exc) {
            Messages = new List<string>();
            ParameterPairs = new List<List<Tuple<string, string>>>();
            this.PrependMessage(message);
        }

        /// <summary>
        /// The base message is the resource string of ex, or its message text when no resource
        /// is set; the lists are shared with ex, not copied.
        /// </summary>
        public CsException(CsException ex) : base(ex.MessageResource ?? ex.Message, ex.InnerException) {
            MessageResource = ex.MessageResource;
            ExitOnClose = ex.ExitOnClose;
            Messages = ex.Messages;
            ParameterPairs = ex.ParameterPairs;
            HiddenUnderArrow = ex.HiddenUnderArrow;
        }
        
        /// <summary>
        /// Used by serialization/deserialization. In order to use serialization for your exceptions,
        /// the constructor must be marked as protected and call the base constructor.
        /// </summary>
        /// <param name="info">Information for serializing or deserializing the exception.</param>
        /// <param name="context">Context for the stream that the serialization/deserialization should take place in.</param>
        protected CsException( SerializationInfo info,
            StreamingContext context ) : base( info, context ) {
            Messages = new List<string>();
            ParameterPairs = new List<List<Tuple<string, string>>>();
            foreach (SerializationEntry entry in info) {
                if (entry.Name == "CsMessages" && entry.Value is List<string>) {
                    Messages = (List<string>)entry.Value;
                } else if (entry.Name == "CsParameterPairs" && entry.Value is List<List<Tuple<string, string>>>) {
                    ParameterPairs = (List<List<Tuple<string, string>>>)entry.Value;
                }
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("CsMessages", Messages, typeof(List<string>));
            info.AddValue("CsParameterPairs", ParameterPairs, typeof(List<List<Tuple<string, string>>>));
        }

        // This method is also called from Client/GuiConstructionUtil.java
        public void PrependMessage(string errorMessage)
        {
            PrependMessage(errorMessage, null);
        }

        // This method is also called from Client/GuiConstructionUtil.java
        public void AppendMessage(string errorMessage)
        {
            AppendMessage(errorMessage, null);
        }

        // Only method PrependMessage(string) from this file call this method, which is used from c++.
        public void PrependMessage(string errorMessage, string[][] parameterPairs) {
            // Inserting at 0 shifts every existing index by one, so any message index held earlier
            // now points one place later.
            Messages.Insert(0, FlLocale.getString(errorMessage));
            ParameterPairs.Insert(0, makeTuples(parameterPairs));
        }

        // This instance method is called from C++
        public virtual void AppendMessage(string errorMessage, string[][] parameterPairs) {
            Messages.Add(FlLocale.getString(errorMessage)); // insert at end
            ParameterPairs.Add(makeTuples(parameterPairs)); // insert at end
        }

        private List<Tuple<string, string>> makeTuples(string[][] parameterPairs) {
            List<Tuple <string, string>> pairsList = new List<Tuple<string, string>>();
            if (parameterPairs != null) {
                foreach (string[] pair in parameterPairs) {
                    // Only the key is localized; each pair must have at least two elements or it
                    // throws.
                    pairsList.Add(new Tuple<string, string>(FlLocale.getString(pair[0]), pair[1]));
                }
            }
            return pairsList;
        }

        public void AddParameterPair(int messageIndex, string param, string value) {
            ParameterPairs[messageIndex].Add(new Tuple<string, string>(FlLocale.getString(param), value));
        }

        /// <summary>
        /// Added to the last message.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        /// <returns>CsExceptions added the last pair to.</returns>
        public CsException AddParameterPair(string param, string value) {
            // With no messages the index is -1 and this throws.
            AddParameterPair(Messages.Count - 1, param, value);
            return this;
        }

        /// <summary>
        /// <br>Description: Add the last parameter pair.
        /// <br>Exits: The method relegates to its overload, see parameter documentation there.
        /// </summary> 
        /// <param name = "param">Parameter key.</param>
        /// <param name = "value">Parameter value.</param>  
        /// <returns>CsExceptions added the last pair to.</returns>
        public CsException AddParameterPair(string param, int value) {
            AddParameterPair(param, value.ToString());
            return this;
        }
        
        public string GetDetailMessage() {
            StringBuilder str = new StringBuilder();
            using (StringWriter w = new StringWriter(str)) {
                for (int i = 0; i < Messages.Count; i++) {
                    if (i > 0) {
                        w.WriteLine();
                    }
                    // Message 0 is skipped because it is already the exception message; only later
                    // messages are written into the detail.
                    if (i > 0 && Messages[i] != null && Messages[i].Length > 0) {
                        str.Append(Messages[i]);
                    }
                    if (!HiddenUnderArrow) {
                        w.Write(GetMessageFromParameterPairs(i));
                    }
                }

                AppendDetailMessage(w);
            }

            return str.ToString();
        }

        public string GetMessageFromParameterPairs(int messageIndex) {
            StringBuilder str = new StringBuilder();
            using (StringWriter w = new StringWriter(str)) {
                List<Tuple<string, string>> pairs = ParameterPairs[messageIndex];
                if (pairs != null) {
                    // pairs is a list of two-element lists (and the two elements are never empty).
                    for (int j = 0; j < pairs.Count; j++) {
                        // Each pair goes on its own line; an empty key writes the value alone,
                        // with no dash.
                        w.WriteLine();
                        if (pairs[j].Item1.Length > 0) {
                            w.Write(" - ");  // Space added
                            w.Write(pairs[j].Item1);
                            w.Write(": ");  // Space removed before colon!
                        }
                        w.Write(pairs[j].Item2);
                    }
                }
            }

            return str.ToString();
        }

        /// <summary>
        /// <br>Description: Flag (true or false) indicating whether string composition
        /// should hide appended message parameters, which are not normally displayed with the exception message.
        /// <br>Exits: The method returns a boolean flag (true or false), which defaults to false.
        /// </summary>
        /// <returns></returns>
        public bool isHiddenUnderArrow() {
            return HiddenUnderArrow;
        }

        protected virtual void AppendDetailMessage(StringWriter w) {
            // No additional details in the base class.
        }
           
    }
}
