/*
 * Reads and writes the title and body text of an Information entity. The no-argument overloads
 * return the current string, and the one-argument overloads send new text and cast the reply to
 * Information.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class InformationImpl : ModelEntityImpl, Information
    {
        internal InformationImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public string title()
        {
            return (string) APIEngine.RunMethod(this, "title");
        }

        public string body()
        {
            return (string) APIEngine.RunMethod(this, "body");
        }

        public Information title(string title)
        {
            return (Information) APIEngine.RunMethod(this, "title", 0, title);
        }

        public Information body(string text)
        {
            return (Information) APIEngine.RunMethod(this, "body", 0, text);
        }
    }
}
