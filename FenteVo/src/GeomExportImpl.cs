/*
 * Exposes a geometry export object to COM clients by holding one VelteLix.GeomExport and
 * forwarding each call to it. The export settings (ACIS version, compatibility, length unit and
 * STL format) are string getters and setters passed straight through. selection() wraps its result
 * in a GeomObjectSelectionImpl, and the entity members build new ModelEntityImpl objects from what
 * setter-style calls return. Equality and hashing follow the wrapped object.
 */
using VelteLix;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// Class that wraps the Java class GeomExport
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class GeomExportImpl : FenteVo.GeomExport
{
    /// <summary>
    /// The wrapped export object, assigned only in the constructor and dereferenced by every other
    /// member, so it must not be null.
    /// </summary>
    private VelteLix.GeomExport r;
    /// <summary>
    /// Internal, so only this assembly creates export wrappers; the reference is kept as given.
    /// </summary>
    internal GeomExportImpl(VelteLix.GeomExport r)
    {
        this.r = r;
    }

        public string getAcisVersion()
        {
            return r.getAcisVersion();;
        }

        public string getCompat()
        {
            return r.getCompat();;
        }

        public string getLengthUnit()
        {
            return r.getLengthUnit();;
        }

        public string getSTLFormat()
        {
            return r.getSTLFormat();;
        }

        public FenteVo.GeomObjectSelection selection()
        {
            // A new GeomObjectSelectionImpl is built on every call, so repeated calls return
            // distinct wrapper instances.
            VelteLix.GeomObjectSelection rr= r.selection();
            FenteVo.GeomObjectSelection aa = new GeomObjectSelectionImpl(rr);
            return aa;
        }

        /// <summary>
        /// The string goes to the wrapped object unchanged; which values are accepted is decided
        /// there, and the setCompat, setLengthUnit and setSTLFormat members below behave the same
        /// way.
        /// </summary>
        public void setAcisVersion(string version)
        {
            r.setAcisVersion(version);
        }

        public void setCompat(string value)
        {
            r.setCompat(value);
        }

        public void setLengthUnit(string value)
        {
            r.setLengthUnit(value);
        }

        public void setSTLFormat(string value)
        {
            r.setSTLFormat(value);
        }

        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity rr= r.active(flag);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string get_author()
        {
            return r.author();;
        }

        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity rr= r.author(name);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string get_comments()
        {
            return r.comments();;
        }

        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity rr= r.comments(comment);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string dateCreated()
        {
            return r.dateCreated();;
        }

        public string dateModified()
        {
            return r.dateModified();;
        }

        /// <summary>
        /// An omitted argument arrives as Missing and selects the no-argument overload; a string
        /// selects the one-argument overload, and null or any other type throws ArgumentException.
        /// </summary>
        public string docMarker([Optional]object o1)
        {
            if(o1 is Missing)
            {
                return r.docMarker();;
            } else if(o1 is string)
            {
                return r.docMarker((string)o1);;
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomExport.docMarker");
        }

        public string help([Optional]object o1)
        {
            if(o1 is Missing)
            {
                return r.help();;
            } else if(o1 is string)
            {
                return r.help((string)o1);;
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomExport.help");
        }

        public string icon()
        {
            return r.icon();;
        }

        public bool isActive()
        {
            return r.isActive();;
        }

        public string get_label()
        {
            return r.label();;
        }

        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity rr= r.label(label);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string lastModifiedBy()
        {
            return r.lastModifiedBy();;
        }

        /// <summary>
        /// COM has no overloading, so the no-argument model() reader is named get_model and
        /// model(modelTag) returns a new ModelEntityImpl around the wrapped call's result.
        /// </summary>
        public string get_model()
        {
            return r.model();;
        }

        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity rr= r.model(modelTag);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string get_name()
        {
            return r.name();;
        }

        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity rr= r.name(arg0);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity rr= r.resetAuthor(name);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string scope()
        {
            return r.scope();;
        }

        public string get_tag()
        {
            return r.tag();;
        }

        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity rr= r.tag(tag);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public long timeCreated()
        {
            return r.timeCreated();;
        }

        public long timeModified()
        {
            return r.timeModified();;
        }

        public string get_version()
        {
            return r.version();;
        }

        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity rr= r.version(version);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public override string ToString()
        {
            return r.ToString();;
        }

        /// <summary>
        /// Hash and equality both come from the wrapped object, so wrappers around equal export
        /// objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();;
        }

        public override bool Equals(Object obj)
        {
            // null and any other type, including other wrapper classes, fail the as cast and
            // compare unequal; two GeomExportImpl instances are equal only if their wrapped
            // objects are.
            GeomExportImpl ti = obj as GeomExportImpl;
            if (ti == null) {
                return false;
            }
            return r.Equals(ti.r);
        }

        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity rr= r.getContainer();
            FenteVo.PrimitiveModelEntity aa = new PrimitiveModelEntityImpl(rr);
            return aa;
        }

        public string getDisplayString()
        {
            return r.getDisplayString();;
        }

    }
}
