/*
 * Adapts a VelteLix.DiagramFeatureList for COM in the same way as DiagramFeatureImpl. Calls are
 * forwarded to the wrapped list, and returned objects are wrapped in new FenteVo instances. create
 * is where the shown code builds DiagramFeatureImpl objects. The copy, duplicate and get members
 * return their results as PropFeatureImpl wrappers. Members with optional object parameters choose
 * a wrapped overload from the runtime types of the arguments, and they throw ArgumentException
 * when no branch matches.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo {
/// <summary>
/// COM clients see only the DiagramFeatureList interface and no class interface generated from this
/// class.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class DiagramFeatureListImpl : DiagramFeatureList {
    /// <summary>
    /// This field holds the wrapped list and is assigned only in the constructor. Every member, and
    /// equality, depends on it.
    /// </summary>
    private VelteLix.DiagramFeatureList r;
    internal DiagramFeatureListImpl(VelteLix.DiagramFeatureList r) {this.r = r;}
    /// <summary>
    /// Each call wraps the result in a new DiagramFeatureImpl, so two calls give distinct wrappers.
    /// These compare equal only when their wrapped features are equal.
    /// </summary>
    public DiagramFeature create(string tag, string oper) {
        VelteLix.DiagramFeature _r = r.create(tag, oper);
        FenteVo.DiagramFeature _t = new DiagramFeatureImpl(_r);
        return _t;
    }
    public void clear() {
        r.clear();
    }
    /// <summary>
    /// When o3 is omitted the two-string overload is used, so ("a", "b") calls r.copy("a", "b").
    /// Three strings call the three-argument overload. An omitted o2, or any non-string argument,
    /// throws.
    /// </summary>
    public PropFeature copy([Optional] object o1, [Optional] object o2,
        [Optional] object o3) {
        if (o1 is string && o2 is string && o3 is Missing) {
            VelteLix.PropFeature _r = r.copy((string) o1, (string) o2);
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is string && o3 is string) {
            VelteLix.PropFeature _r = r.copy((string) o1, (string) o2, (string)
                o3);
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeatureList.copy");
        }
    }
    /// <summary>
    /// copyTo and duplicateTo take an extra insertAfter tag. Otherwise they forward the same way as
    /// duplicate.
    /// </summary>
    public PropFeature copyTo(string newTag, string tag, string insertAfter) {
        VelteLix.PropFeature _r = r.copyTo(newTag, tag, insertAfter);
        FenteVo.PropFeature _t = new PropFeatureImpl(_r);
        return _t;
    }
    public PropFeature duplicate(string newTag, string tag) {
        VelteLix.PropFeature _r = r.duplicate(newTag, tag);
        FenteVo.PropFeature _t = new PropFeatureImpl(_r);
        return _t;
    }
    public PropFeature duplicateTo(string newTag, string tag, string
        insertAfter) {
        VelteLix.PropFeature _r = r.duplicateTo(newTag, tag, insertAfter);
        FenteVo.PropFeature _t = new PropFeatureImpl(_r);
        return _t;
    }
    /// <summary>
    /// The result is always wrapped in a PropFeatureImpl, even though the list also creates
    /// DiagramFeatureImpl objects through create.
    /// </summary>
    public PropFeature get(string tag) {
        VelteLix.PropFeature _r = r.get(tag);
        FenteVo.PropFeature _t = new PropFeatureImpl(_r);
        return _t;
    }
    public int index(string tag) {
        return r.index(tag);
    }
    public void remove(string tag) {
        r.remove(tag);
    }
    public int size() {
        return r.size();
    }
    public string[] tags() {
        return r.tags();
    }
    public string uniquetag(string tag) {
        return r.uniquetag(tag);
    }
    /// <summary>
    /// Each of these fluent members wraps the wrapped list's return value in a new ModelEntityImpl.
    /// </summary>
    public ModelEntity active(bool flag) {
        VelteLix.ModelEntity _r = r.active(flag);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string get_author() {
        return r.author();
    }
    public ModelEntity author(string name) {
        VelteLix.ModelEntity _r = r.author(name);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string get_comments() {
        return r.comments();
    }
    public ModelEntity comments(string comment) {
        VelteLix.ModelEntity _r = r.comments(comment);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string dateCreated() {
        return r.dateCreated();
    }
    public string dateModified() {
        return r.dateModified();
    }
    /// <summary>
    /// With o1 omitted, the no-argument overload is called. A string selects the one-argument
    /// overload, and any other type throws. help works the same way.
    /// </summary>
    public string docMarker([Optional] object o1) {
        if (o1 is System.Reflection.Missing) {
            return r.docMarker();
        }
        else if (o1 is string) {
            return r.docMarker((string) o1);
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeatureList.docMarker");
        }
    }
    public string help([Optional] object o1) {
        if (o1 is System.Reflection.Missing) {
            return r.help();
        }
        else if (o1 is string) {
            return r.help((string) o1);
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeatureList.help");
        }
    }
    public string icon() {
        return r.icon();
    }
    public bool isActive() {
        return r.isActive();
    }
    /// <summary>
    /// The getter is exposed as get_label because label(string) already uses the plain name. The
    /// other get_ members follow the same pattern.
    /// </summary>
    public string get_label() {
        return r.label();
    }
    public ModelEntity label(string label ) {
        VelteLix.ModelEntity _r = r.label(label );
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string lastModifiedBy() {
        return r.lastModifiedBy();
    }
    public string get_model() {
        return r.model();
    }
    public ModelEntity model(string modelTag) {
        VelteLix.ModelEntity _r = r.model(modelTag);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string get_name() {
        return r.name();
    }
    public ModelEntity name(string arg0) {
        VelteLix.ModelEntity _r = r.name(arg0);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public ModelEntity resetAuthor(string name) {
        VelteLix.ModelEntity _r = r.resetAuthor(name);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string scope() {
        return r.scope();
    }
    public string get_tag() {
        return r.tag();
    }
    public ModelEntity tag(string tag ) {
        VelteLix.ModelEntity _r = r.tag(tag );
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public long timeCreated() {
        return r.timeCreated();
    }
    public long timeModified() {
        return r.timeModified();
    }
    public string get_version() {
        return r.version();
    }
    public ModelEntity version(string version) {
        VelteLix.ModelEntity _r = r.version(version);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    /// <summary>
    /// ToString and GetHashCode delegate to `r`, which keeps them consistent with Equals.
    /// </summary>
    public override string ToString() {return r.ToString();}
    public override int GetHashCode() {return r.GetHashCode();}
    /// <summary>
    /// The result matches only another DiagramFeatureListImpl whose wrapped list equals this one.
    /// Null or any other type gives false.
    /// </summary>
    public override bool Equals(Object obj) {
        DiagramFeatureListImpl o = obj as DiagramFeatureListImpl;
        if(o == null) return false;
        return r.Equals(o.r);
    }
    /// <summary>
    /// The container comes back wrapped as a PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
        VelteLix.PrimitiveModelEntity _r = r.getContainer();
        FenteVo.PrimitiveModelEntity _t = new
            PrimitiveModelEntityImpl(_r);
        return _t;
    }
    public string getDisplayString() {
        return r.getDisplayString();
    }
}
}
