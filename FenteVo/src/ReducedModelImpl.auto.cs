/*
 * Exposes a VelteLix reduced model to COM clients by forwarding each call to the single wrapped
 * model r. Its own operations list the model's controls, outputs, parameters, states and other
 * named items as string arrays. They also read descriptions, values and ranges, and rename or set
 * entries by name, with values passed as strings unchanged. The shared entity members follow:
 * getters return plain values, setters return a new ModelEntityImpl, and docMarker and help pick
 * an overload from whether their optional argument was given. Equality and hashing defer to r.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ReducedModelImpl: ReducedModel {
    private VelteLix.ReducedModel r;

    /// <summary>
    /// Only code in this assembly can build this wrapper. r must be non-null, since every member
    /// dereferences it.
    /// </summary>
    internal ReducedModelImpl(VelteLix.ReducedModel r) {
      this.r = r;
    }

    public string[] getControls() {
      return r.getControls();
    }

    /// <summary>
    /// names is declared ref, but only its current array is passed to r.getDescriptions and the
    /// parameter is never reassigned here. The caller's variable therefore still refers to the same
    /// array afterwards.
    /// </summary>
    public string[] getDescriptions(ref string[] names) {
      return r.getDescriptions(names);
    }

    public string[] getInternals() {
      return r.getInternals();
    }

    public string[] getMatrices() {
      return r.getMatrices();
    }

    public string[] getMetadata() {
      return r.getMetadata();
    }

    /// <summary>
    /// Forwards name to the one-argument getMetadata overload and returns its single string.
    /// getMetadata() above returns the whole array instead.
    /// </summary>
    public string get_getMetadata(string name) {
      return r.getMetadata(name);
    }

    public string[] getOutputs() {
      return r.getOutputs();
    }

    public string[] getParameters() {
      return r.getParameters();
    }

    public string[] getRange(string name) {
      return r.getRange(name);
    }

    public string[] getStates() {
      return r.getStates();
    }

    /// <summary>
    /// Uses the same ref handling as getDescriptions: the array passes straight through, and the
    /// caller's reference is left as it was.
    /// </summary>
    public string[] getValues(ref string[] names) {
      return r.getValues(names);
    }

    public string[] getVectors() {
      return r.getVectors();
    }

    public void renameControl(string currentName, string newName) {
      r.renameControl(currentName,newName);
    }

    public void renameOutput(string currentName, string newName) {
      r.renameOutput(currentName,newName);
    }

    /// <summary>
    /// Values are plain strings and are not parsed or checked here. Whatever checking happens
    /// belongs to r.setControl, and the same holds for the other setters.
    /// </summary>
    public void setControl(string name, string value) {
      r.setControl(name,value);
    }

    public void setOutput(string name, string value) {
      r.setOutput(name,value);
    }

    public void setParameter(string name, string value) {
      r.setParameter(name,value);
    }

    public void setState(string name, string value) {
      r.setState(name,value);
    }

    /// <summary>
    /// From here on, members go through the ModelEntity view of r. Setters return a new
    /// ModelEntityImpl, so a chain of calls ends up with a ModelEntity rather than a ReducedModel.
    /// </summary>
    public ModelEntity active(bool flag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    /// <summary>
    /// The get_ prefix separates this reader from author(name), which sets the author.
    /// </summary>
    public string get_author() {
      return((VelteLix.ModelEntity)r).author();
    }

    public ModelEntity author(string name) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).author(name);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string get_comments() {
      return((VelteLix.ModelEntity)r).comments();
    }

    public ModelEntity comments(string comment) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string dateCreated() {
      return((VelteLix.ModelEntity)r).dateCreated();
    }

    public string dateModified() {
      return((VelteLix.ModelEntity)r).dateModified();
    }

    /// <summary>
    /// An omitted argument arrives from COM as Missing and selects the parameterless docMarker. A
    /// string selects the one-argument form, and anything else, null included, throws.
    /// </summary>
    public string docMarker([Optional] object o1) {
      if ((o1 is Missing)) {
        return((VelteLix.ModelEntity)r).docMarker();
      }
      if ((o1 is string)) {
        return((VelteLix.ModelEntity)r).docMarker((string)o1);
      }
      throw new ArgumentException("Invalid argument type for function: ReducedModel.docMarker");
    }

    /// <summary>
    /// Same dispatch as docMarker. For instance, help(true) throws because a boolean is neither
    /// Missing nor string.
    /// </summary>
    public string help([Optional] object o1) {
      if ((o1 is Missing)) {
        return((VelteLix.ModelEntity)r).help();
      }
      if ((o1 is string)) {
        return((VelteLix.ModelEntity)r).help((string)o1);
      }
      throw new ArgumentException("Invalid argument type for function: ReducedModel.help");
    }

    public string icon() {
      return((VelteLix.ModelEntity)r).icon();
    }

    public bool isActive() {
      return((VelteLix.ModelEntity)r).isActive();
    }

    public string get_label() {
      return((VelteLix.ModelEntity)r).label();
    }

    public ModelEntity label(string label) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).label(label);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string lastModifiedBy() {
      return((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public string get_model() {
      return((VelteLix.ModelEntity)r).model();
    }

    public ModelEntity model(string modelTag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string get_name() {
      return((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(string arg0) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).name(arg0);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string scope() {
      return((VelteLix.ModelEntity)r).scope();
    }

    public string get_tag() {
      return((VelteLix.ModelEntity)r).tag();
    }

    public ModelEntity tag(string tag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).tag(tag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public long timeCreated() {
      return((VelteLix.ModelEntity)r).timeCreated();
    }

    public long timeModified() {
      return((VelteLix.ModelEntity)r).timeModified();
    }

    public string get_version() {
      return((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(string version) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).version(version);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public override string ToString() {
      return r.ToString();
    }

    public override int GetHashCode() {
      return r.GetHashCode();
    }

    /// <summary>
    /// Equal only to another ReducedModelImpl whose wrapped model equals r. GetHashCode above also
    /// uses r, so equal wrappers hash alike.
    /// </summary>
    public override bool Equals(object obj) {
      ReducedModelImpl p = obj as ReducedModelImpl;
      if (p == null) return false;
      return(r.Equals(p.r));
    }

    /// <summary>
    /// Returns a fresh PrimitiveModelEntityImpl, typed only as PrimitiveModelEntity.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
      VelteLix.PrimitiveModelEntity pme = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity pmei = new PrimitiveModelEntityImpl(pme);
      return pmei;
    }

    public string getDisplayString() {
      return((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }



  }
}
