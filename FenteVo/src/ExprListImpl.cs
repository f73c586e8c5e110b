/*
 * Exposes a VelteLix.ExprList to COM clients by forwarding every call to the wrapped list held in
 * r. Before each call, r is cast to the library base type that declares the method:
 * GenericModelEntityList, ModelEntityList, ModelEntity, PrimitiveModelEntity or IListMove. Library
 * objects that come back are wrapped in a new ExprImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl, while strings, numbers and arrays pass through unchanged. Methods with
 * optional object parameters check the runtime types of their arguments to pick a library
 * overload, and throw ArgumentException when no pattern matches. The class keeps no state besides
 * r, so the calls can be made in any order.
 */
using VelteLix;
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// these members only through the ExprList interface the class implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ExprListImpl : ExprList
    {
        /// <summary>
        /// The only state of the wrapper. It is set once in the constructor and is the target of
        /// every forwarded call, the hash code and the equality check.
        /// </summary>
        private VelteLix.ExprList r;

        /// <summary>
        /// Only code in this assembly can create the wrapper. The argument is stored without a null
        /// check, so a null r makes every later member throw NullReferenceException.
        /// </summary>
        internal ExprListImpl(VelteLix.ExprList r)
        {
            this.r = r;
        }

        /// <summary>
        /// An optional COM argument that the caller leaves out arrives as
        /// System.Reflection.Missing, and that is what tells the overloads apart. For example,
        /// create("a", "b") takes the first branch and create("a") takes the second.
        /// </summary>
        public Expr create([Optional] object o1, [Optional] object o2)
        {
            if (o1 is string && o2 is string)
            {
                // The two-string form is called on the ExprList type itself, with no cast, while
                // the one-string form below is reached through GenericModelEntityList<Expr>.
                VelteLix.Expr _return1 = r.create((string)o1, (string)o2);
                Expr _result1 = new ExprImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is System.Reflection.Missing)
            {
                VelteLix.Expr _return1 = ((VelteLix.GenericModelEntityList<VelteLix.Expr>)r).create((string)o1);
                Expr _result1 = new ExprImpl(_return1);
                return _result1;
            }
            // A null in either slot matches neither branch, because null is neither a string nor
            // Missing. So create("a", null) ends here, and so does a non-string argument such as a
            // number.
            throw new ArgumentException("Invalid argument type for function: ExprList.create");
        }

        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.Expr>)r).clear();
        }

        /// <summary>
        /// Two strings with o3 omitted call the two-argument copy. Three strings call the
        /// three-argument copy. Any other mix, including a null or a number in any slot, falls
        /// through to the exception.
        /// </summary>
        public Expr copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.Expr _return1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).copy((string)o1, (string)o2);
                Expr _result1 = new ExprImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.Expr _return1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).copy((string)o1, (string)o2, (string)o3);
                Expr _result1 = new ExprImpl(_return1);
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExprList.copy");
        }

        /// <summary>
        /// Unlike copy, this method has fixed typed parameters, so COM does the type checking and
        /// all three strings are passed straight to ModelEntityList.copyTo.
        /// </summary>
        public Expr copyTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.Expr _return1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).copyTo((string)newTag, (string)tag, (string)insertAfter);
            Expr _result1 = new ExprImpl(_return1);
            return _result1;
        }

        public Expr duplicate(String newTag, String tag)
        {
            VelteLix.Expr _return1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).duplicate((string)newTag, (string)tag);
            Expr _result1 = new ExprImpl(_return1);
            return _result1;
        }

        public Expr duplicateTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.Expr _return1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).duplicateTo((string)newTag, (string)tag, (string)insertAfter);
            Expr _result1 = new ExprImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// Every call wraps the returned Expr in a new ExprImpl, so calling get twice for the same
        /// tag gives two different wrapper objects.
        /// </summary>
        public Expr get(String tag)
        {
            VelteLix.Expr _return1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).get((string)tag);
            Expr _result1 = new ExprImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// Returns the library's int for the tag unchanged. The wrapper adds no range check and
        /// does not translate any value.
        /// </summary>
        public int index(String tag)
        {
            int _result1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).index((string)tag);
            return _result1;
        }

        public void remove(String tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.Expr>)r).remove((string)tag);
        }

        public int size()
        {
            int _result1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).size();
            return _result1;
        }

        /// <summary>
        /// Returns the library's string array itself, not a copy made here.
        /// </summary>
        public string[] tags()
        {
            String[] _result1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).tags();
            return _result1;
        }

        public string uniquetag(String tag)
        {
            String _result1 = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).uniquetag((string)tag);
            return _result1;
        }

        /// <summary>
        /// Like the other setter-style calls below, this wraps the library result as a
        /// ModelEntityImpl, not an ExprListImpl. The returned object therefore exposes only
        /// ModelEntity members, and this class's Equals returns false for it unless it is itself an
        /// ExprListImpl.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).active((bool)flag);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// Getter and setter share one library name. The no-argument author() is published as
        /// get_author, and the one-argument author(name) keeps the plain name and returns an entity
        /// wrapper. comments, label, model, name, tag and version follow the same pattern.
        /// </summary>
        public string get_author()
        {
            String _result1 = ((VelteLix.ModelEntity)r).author();
            return _result1;
        }

        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).author((string)name);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string get_comments()
        {
            String _result1 = ((VelteLix.ModelEntity)r).comments();
            return _result1;
        }

        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).comments((string)comment);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string dateCreated()
        {
            String _result1 = ((VelteLix.ModelEntity)r).dateCreated();
            return _result1;
        }

        public string dateModified()
        {
            String _result1 = ((VelteLix.ModelEntity)r).dateModified();
            return _result1;
        }

        /// <summary>
        /// With o1 omitted, the no-argument docMarker is called. With a string, the one-argument
        /// overload is called. A null or non-string argument throws. help uses the same dispatch.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.ModelEntity)r).docMarker();
                return _result1;
            }
            if (o1 is String)
            {
                String _result1 = ((VelteLix.ModelEntity)r).docMarker((string)o1);
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExprList.docMarker");
        }

        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.ModelEntity)r).help();
                return _result1;
            }
            if (o1 is String)
            {
                String _result1 = ((VelteLix.ModelEntity)r).help((string)o1);
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExprList.help");
        }

        public string icon()
        {
            String _result1 = ((VelteLix.ModelEntity)r).icon();
            return _result1;
        }

        public bool isActive()
        {
            bool _result1 = ((VelteLix.ModelEntity)r).isActive();
            return _result1;
        }

        public string get_label()
        {
            String _result1 = ((VelteLix.ModelEntity)r).label();
            return _result1;
        }

        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).label((string)label);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string lastModifiedBy()
        {
            String _result1 = ((VelteLix.ModelEntity)r).lastModifiedBy();
            return _result1;
        }

        public string get_model()
        {
            String _result1 = ((VelteLix.ModelEntity)r).model();
            return _result1;
        }

        public ModelEntity model(String modelTag)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).model((string)modelTag);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string get_name()
        {
            String _result1 = ((VelteLix.ModelEntity)r).name();
            return _result1;
        }

        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).name((string)arg0);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public ModelEntity resetAuthor(String name)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).resetAuthor((string)name);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string scope()
        {
            String _result1 = ((VelteLix.ModelEntity)r).scope();
            return _result1;
        }

        public string get_tag()
        {
            String _result1 = ((VelteLix.ModelEntity)r).tag();
            return _result1;
        }

        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).tag((string)tag);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// timeCreated and timeModified return the library's long values unchanged. dateCreated and
        /// dateModified above return strings.
        /// </summary>
        public long timeCreated()
        {
            long _result1 = ((VelteLix.ModelEntity)r).timeCreated();
            return _result1;
        }

        public long timeModified()
        {
            long _result1 = ((VelteLix.ModelEntity)r).timeModified();
            return _result1;
        }

        public string get_version()
        {
            String _result1 = ((VelteLix.ModelEntity)r).version();
            return _result1;
        }

        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).version((string)version);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// ToString, GetHashCode and Equals all delegate to the wrapped object. Each API call
        /// returns a fresh wrapper, so two wrappers count as equal exactly when they wrap equal
        /// VelteLix objects, and their hash codes stay consistent with that.
        /// </summary>
        public override string ToString()
        {
            String _result1 = r.ToString();
            return _result1;
        }

        public override int GetHashCode()
        {
            int _result1 = r.GetHashCode();
            return _result1;
        }

        public override bool Equals(object obj)
        {
            // Returns false for null and for any object that is not an ExprListImpl, before
            // r.Equals is reached.
            ExprListImpl na = obj as ExprListImpl;
            if (na == null) return false;
            bool _result1 = r.Equals(na.r);
            return _result1;
        }

        /// <summary>
        /// The container is wrapped as PrimitiveModelEntityImpl whatever its actual library type
        /// is.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity _return1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity _result1 = new PrimitiveModelEntityImpl(_return1);
            return _result1;
        }

        public string getDisplayString()
        {
            String _result1 = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
            return _result1;
        }

        /// <summary>
        /// This needs r to implement VelteLix.IListMove. If it does not, the cast throws
        /// InvalidCastException.
        /// </summary>
        public void move(String tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move((string)tag, (int)newPosition);
        }
    }
}
