/*
 * Exposes VelteLix extended-dimension selection and mesh-information objects to COM clients
 * through thin wrapper classes. Each wrapper holds one VelteLix object in its private field r and
 * forwards every call to it. Any VelteLix object that comes back is wrapped in the matching Impl
 * class, so COM callers get wrapper types rather than VelteLix objects. Methods with optional
 * object parameters pick the VelteLix overload from the runtime types of the arguments, treating
 * System.Reflection.Missing as an omitted argument. Jagged numeric results are turned into
 * rectangular arrays with ConvertUtils.ja2a before they are returned.
 */
namespace FenteVo {
  #region XDLocalSelectionImpl
  /// <summary>
  /// COM-visible wrapper around a VelteLix.XDLocalSelection. ClassInterfaceType.None means COM
  /// clients see only the members of the implemented interface, not a generated class interface.
  /// Every call is forwarded to the wrapped object.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class XDLocalSelectionImpl: XDLocalSelection {
    /// <summary>
    /// The wrapped object that does all the work. Equality, hashing and ToString of the wrapper are
    /// defined by it.
    /// </summary>
    private VelteLix.XDLocalSelection r;
    /// <summary>
    /// Internal, so only code in this assembly creates wrappers, each time around a VelteLix object
    /// it already has.
    /// </summary>
    internal XDLocalSelectionImpl(VelteLix.XDLocalSelection r) { this.r = r; }
    /// <summary>
    /// Property-style pairs: the get_ form returns the current value as a string. The same name
    /// with an argument sets the value and returns a new wrapper around the object VelteLix
    /// returns.
    /// </summary>
    public string get_extraDim() { return r.extraDim();  }
    /// <summary>
    /// Each call builds a fresh wrapper, so two calls give distinct wrapper instances. Equals,
    /// which compares the wrapped objects, is what tells whether they refer to the same thing.
    /// </summary>
    public XDLocalSelection extraDim(string attachDimTag) { VelteLix.XDLocalSelection r1 = r.extraDim(attachDimTag); XDLocalSelection result = new XDLocalSelectionImpl(r1); return result; }
    public string[] extraDimSel() { return r.extraDimSel(); }
    public LocalSelection get_extraDimSel(string xdgeomtag) { VelteLix.LocalSelection r1 = r.extraDimSel(xdgeomtag); LocalSelection result = new LocalSelectionImpl(r1); return result; }
    public string get_named() { return r.named(); }
    public LocalSelection named(string selTag) { VelteLix.LocalSelection r1 = r.named(selTag); LocalSelection result = new LocalSelectionImpl(r1); return result; }
    /// <summary>
    /// The array is passed by ref for the COM signature; this method only hands it to VelteLix and
    /// never assigns the parameter.
    /// </summary>
    public Selection add(ref int[] entities) { VelteLix.Selection r1 = r.add(entities); Selection result = new SelectionImpl(r1); return result; }
    public Selection all() { VelteLix.Selection r1 = r.all(); Selection result = new SelectionImpl(r1); return result; }
    public Selection allGeom() { VelteLix.Selection r1 = r.allGeom(); Selection result = new SelectionImpl(r1); return result; }
    public Selection allVoids() { VelteLix.Selection r1 = r.allVoids(); Selection result = new SelectionImpl(r1); return result; }
    /// <summary>
    /// A numeric first argument selects the one-argument overload, and a string followed by a
    /// number selects the two-argument one. The short case lets 16-bit integers from COM callers
    /// through, and Convert.ToInt32 widens them. Other combinations throw ArgumentException.
    /// </summary>
    public int[] entities([System.Runtime.InteropServices.Optional]  object o1, [System.Runtime.InteropServices.Optional]  object o2)  {     if (o1 is int || (o1 is short && o2 is System.Reflection.Missing))  {       return (r.entities(System.Convert.ToInt32(o1)));    }     if ((o1 is string) && (o2 is int) || (o2 is short))  {       return (r.entities((string) o1, System.Convert.ToInt32(o2)));    }    throw new System.ArgumentException("Invalid argument type for function: XDLocalSelection.entities");   }
    public string get_geom() { return r.geom(); }
    /// <summary>
    /// The branches go by argument count and type: string alone, number alone, string plus number,
    /// or string, two numbers and a string array. Because the first branch needs o2 to o4 to be
    /// Missing, a string followed by a number moves on to the third branch instead of matching the
    /// first.
    /// </summary>
    public Selection geom([System.Runtime.InteropServices.Optional]  object o1, [System.Runtime.InteropServices.Optional]  object o2, [System.Runtime.InteropServices.Optional]  object o3, [System.Runtime.InteropServices.Optional]  object o4)  {     if ((o1 is string) && (o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing))  {       VelteLix.Selection r1 = r.geom((string) o1); Selection result = new SelectionImpl(r1); return result;    }     if ((o1 is int) || (o1 is short) && (o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing))  {       VelteLix.Selection r1 = r.geom(System.Convert.ToInt32(o1)); Selection result = new SelectionImpl(r1); return result;    }     if ((o1 is string) && (o2 is int || o2 is short) && (o3 is System.Reflection.Missing && o4 is System.Reflection.Missing))  {       VelteLix.Selection r1 = r.geom((string) o1, System.Convert.ToInt32(o2)); Selection result = new SelectionImpl(r1); return result;    }     if ((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is string[]))  {       VelteLix.Selection r1 = r.geom((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string[]) o4); Selection result = new SelectionImpl(r1); return result;    }    throw new System.ArgumentException("Invalid argument type for function: XDLocalSelection.geom");   }
    public Selection global() { VelteLix.Selection r1 = r.global(); Selection result = new SelectionImpl(r1); return result; }
    public Selection inherit(bool flag) { VelteLix.Selection r1 = r.inherit(flag); Selection result = new SelectionImpl(r1); return result; }
    public int inputDimension() { return r.inputDimension(); }
    public int[] inputEntities() { return r.inputEntities(); }
    /// <summary>
    /// Although o1 is optional, leaving it out passes Missing, which fails the numeric test and
    /// throws.
    /// </summary>
    public int[] interiorEntities([System.Runtime.InteropServices.Optional]  object o1)  {     if (o1 is int || o1 is short)  {       return (r.interiorEntities(System.Convert.ToInt32(o1)));    }    throw new System.ArgumentException("Invalid argument type for function: XDLocalSelection.interiorEntities");   }
    public bool isGeom() { return r.isGeom(); }
    public bool isGlobal() { return r.isGlobal(); }
    public bool isInheriting() { return r.isInheriting(); }
    public Selection remove(ref int[] entities) { VelteLix.Selection r1 = r.remove(entities); Selection result = new SelectionImpl(r1); return result; }
    public void set(ref int[] entities) { r.set(entities); }
    public int[] dimension() { return r.dimension(); }
    public string[] objects() { return r.objects(); }
    /// <summary>
    /// Setters inherited from the model-entity surface return a ModelEntityImpl, not an
    /// XDLocalSelectionImpl. So a chained call after one of these sees only ModelEntity members.
    /// </summary>
    public ModelEntity active(bool flag) { VelteLix.ModelEntity r1 = r.active(flag); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public string get_author() { return r.author(); }
    public ModelEntity author(string name) { VelteLix.ModelEntity r1 = r.author(name); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public string get_comments() { return r.comments(); }
    public ModelEntity comments(string comment) { VelteLix.ModelEntity r1 = r.comments(comment); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public string dateCreated() { return r.dateCreated(); }
    public string dateModified() { return r.dateModified(); }
    /// <summary>
    /// Missing calls the no-argument overload and a string calls the one-argument overload. Any
    /// other type, including null, throws.
    /// </summary>
    public string docMarker([System.Runtime.InteropServices.Optional]  object o1)  {     if (o1 is System.Reflection.Missing)  {       return (r.docMarker());    }     if (o1 is string)  {       return (r.docMarker((string) o1));    }    throw new System.ArgumentException("Invalid argument type for function: XDLocalSelection.docMarker");   }
    public string help([System.Runtime.InteropServices.Optional]  object o1)  {     if (o1 is System.Reflection.Missing)  {       return (r.help());    }     if (o1 is string)  {       return (r.help((string) o1));    }    throw new System.ArgumentException("Invalid argument type for function: XDLocalSelection.help");   }
    public string icon() { return r.icon(); }
    public bool isActive() { return r.isActive(); }
    public string get_label() { return r.label(); }
    public ModelEntity label(string label) { VelteLix.ModelEntity r1 = r.label(label); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public string lastModifiedBy() { return r.lastModifiedBy(); }
    public string get_model() { return r.model(); }
    public ModelEntity model(string modelTag) { VelteLix.ModelEntity r1 = r.model(modelTag); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public string get_name() { return r.name(); }
    public ModelEntity name(string arg0) { VelteLix.ModelEntity r1 = r.name(arg0); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public ModelEntity resetAuthor(string name) { VelteLix.ModelEntity r1 = r.resetAuthor(name); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public string scope() { return r.scope(); }
    public string get_tag() { return r.tag(); }
    public ModelEntity tag(string tag) { VelteLix.ModelEntity r1 = r.tag(tag); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public long timeCreated() { return r.timeCreated(); }
    public long timeModified() { return r.timeModified(); }
    public string get_version() { return r.version(); }
    public ModelEntity version(string version) { VelteLix.ModelEntity r1 = r.version(version); ModelEntity result = new ModelEntityImpl(r1); return result; }
    public override string ToString() { return r.ToString() ; }
    /// <summary>
    /// Hashes through the wrapped object, matching Equals, so two wrappers around the same VelteLix
    /// object land in the same hash bucket.
    /// </summary>
    public override int GetHashCode() { return r.GetHashCode() ; }
    public override bool Equals(object obj) {
      // Only another XDLocalSelectionImpl can be equal. A different wrapper type around the same
      // VelteLix object compares unequal.
      XDLocalSelectionImpl o1 = obj as XDLocalSelectionImpl;
      if (o1 == null) return false;
      return r.Equals(o1.r);
    }
    /// <summary>
    /// The container is always handed out as a PrimitiveModelEntityImpl, whatever more specific
    /// type VelteLix returns.
    /// </summary>
    public PrimitiveModelEntity getContainer() { VelteLix.PrimitiveModelEntity r1 = r.getContainer(); PrimitiveModelEntity result = new PrimitiveModelEntityImpl(r1); return result; }
    public string getDisplayString() { return r.getDisplayString(); }
  }
  #endregion
  #region XmeshInfoDofsImpl
  /// <summary>
  /// COM-visible wrapper for the degree-of-freedom part of mesh information; it is reached through
  /// XmeshInfoImpl.dofs.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class XmeshInfoDofsImpl: XmeshInfoDofs {
    private VelteLix.XmeshInfoDofs r;
    internal XmeshInfoDofsImpl(VelteLix.XmeshInfoDofs r) { this.r = r; }
    /// <summary>
    /// With no argument or a string argument, the jagged coordinates from VelteLix become a
    /// rectangular array with one row per entry of the outer array. ja2a needs that outer array to
    /// be non-empty.
    /// </summary>
    public double[,] coords([System.Runtime.InteropServices.Optional]  object o1)  {     if (o1 is System.Reflection.Missing)  {       return (ConvertUtils.ja2a(r.coords()));    }     if (o1 is string)  {       return (ConvertUtils.ja2a(r.coords((string) o1)));    }    throw new System.ArgumentException("Invalid argument type for function: XmeshInfoDofs.coords");   }
    public string[] dofNames() { return r.dofNames(); }
    /// <summary>
    /// Converted like coords, so the same non-empty, equal-length-row rules apply.
    /// </summary>
    public double[,] gCoords() { return ConvertUtils.ja2a(r.gCoords()); }
    public int[] geomNums() { return r.geomNums(); }
    public int[] nameInds() { return r.nameInds(); }
    public int[] nodes() { return r.nodes(); }
    public int[] solVectorInds() { return r.solVectorInds(); }
    public override string ToString() { return r.ToString() ; }
    public override int GetHashCode() { return r.GetHashCode() ; }
    public override bool Equals(object obj) {
      XmeshInfoDofsImpl o1 = obj as XmeshInfoDofsImpl;
      if (o1 == null) return false;
      return r.Equals(o1.r);
    }
    public PrimitiveModelEntity getContainer() { VelteLix.PrimitiveModelEntity r1 = r.getContainer(); PrimitiveModelEntity result = new PrimitiveModelEntityImpl(r1); return result; }
    public string getDisplayString() { return r.getDisplayString(); }
  }
  #endregion
  #region XmeshInfoElementsImpl
  /// <summary>
  /// COM-visible wrapper for element data of one mesh type, created by XmeshInfoImpl.elements.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class XmeshInfoElementsImpl: XmeshInfoElements {
    private VelteLix.XmeshInfoElements r;
    internal XmeshInfoElementsImpl(VelteLix.XmeshInfoElements r) { this.r = r; }
    /// <summary>
    /// Integer tables such as dofs and nodes go through the int overload of ja2a, and coordinate
    /// tables through the double overload.
    /// </summary>
    public int[,] dofs() { return ConvertUtils.ja2a(r.dofs()); }
    public double[,] localCoords() { return ConvertUtils.ja2a(r.localCoords()); }
    public double[,] localDofCoords() { return ConvertUtils.ja2a(r.localDofCoords()); }
    public string[] localDofNames() { return r.localDofNames(); }
    public int[,] nodes() { return ConvertUtils.ja2a(r.nodes()); }
    public override string ToString() { return r.ToString() ; }
    public override int GetHashCode() { return r.GetHashCode() ; }
    public override bool Equals(object obj) {
      XmeshInfoElementsImpl o1 = obj as XmeshInfoElementsImpl;
      if (o1 == null) return false;
      return r.Equals(o1.r);
    }
    public PrimitiveModelEntity getContainer() { VelteLix.PrimitiveModelEntity r1 = r.getContainer(); PrimitiveModelEntity result = new PrimitiveModelEntityImpl(r1); return result; }
    public string getDisplayString() { return r.getDisplayString(); }
  }
  #endregion
  #region XmeshInfoImpl
  /// <summary>
  /// Entry point for mesh information. dofs, elements and nodes each wrap their VelteLix result in
  /// a new Impl, and the scalar and string-array queries are passed through unchanged.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class XmeshInfoImpl: XmeshInfo {
    private VelteLix.XmeshInfo r;
    internal XmeshInfoImpl(VelteLix.XmeshInfo r) { this.r = r; }
    public XmeshInfoDofs dofs() { VelteLix.XmeshInfoDofs r1 = r.dofs(); XmeshInfoDofs result = new XmeshInfoDofsImpl(r1); return result; }
    /// <summary>
    /// One string selects the one-argument VelteLix overload and two strings select the
    /// two-argument one. Omitting the first argument or passing non-strings throws
    /// ArgumentException.
    /// </summary>
    public XmeshInfoElements elements([System.Runtime.InteropServices.Optional]  object o1, [System.Runtime.InteropServices.Optional]  object o2)  {     if ((o1 is string) && (o2 is System.Reflection.Missing))  {       VelteLix.XmeshInfoElements r1 = r.elements((string) o1); XmeshInfoElements result = new XmeshInfoElementsImpl(r1); return result;    }     if ((o1 is string) && (o2 is string))  {       VelteLix.XmeshInfoElements r1 = r.elements((string) o1, (string) o2); XmeshInfoElements result = new XmeshInfoElementsImpl(r1); return result;    }    throw new System.ArgumentException("Invalid argument type for function: XmeshInfo.elements");   }
    public int[] fieldNDofs() { return r.fieldNDofs(); }
    public string[] fieldNames() { return r.fieldNames(); }
    public string[] geoms() { return r.geoms(); }
    public string[] meshCases() { return r.meshCases(); }
    /// <summary>
    /// Missing calls the parameterless overload; a string is passed on as the single argument.
    /// </summary>
    public string[] meshTypes([System.Runtime.InteropServices.Optional]  object o1)  {     if (o1 is System.Reflection.Missing)  {       return (r.meshTypes());    }     if (o1 is string)  {       return (r.meshTypes((string) o1));    }    throw new System.ArgumentException("Invalid argument type for function: XmeshInfo.meshTypes");   }
    public int nDofs() { return r.nDofs(); }
    /// <summary>
    /// Same Missing-or-string dispatch as meshTypes, with the result wrapped in XmeshInfoNodesImpl.
    /// </summary>
    public XmeshInfoNodes nodes([System.Runtime.InteropServices.Optional]  object o1)  {     if (o1 is System.Reflection.Missing)  {       VelteLix.XmeshInfoNodes r1 = r.nodes(); XmeshInfoNodes result = new XmeshInfoNodesImpl(r1); return result;    }     if (o1 is string)  {       VelteLix.XmeshInfoNodes r1 = r.nodes((string) o1); XmeshInfoNodes result = new XmeshInfoNodesImpl(r1); return result;    }    throw new System.ArgumentException("Invalid argument type for function: XmeshInfo.nodes");   }
    public override string ToString() { return r.ToString() ; }
    public override int GetHashCode() { return r.GetHashCode() ; }
    public override bool Equals(object obj) {
      XmeshInfoImpl o1 = obj as XmeshInfoImpl;
      if (o1 == null) return false;
      return r.Equals(o1.r);
    }
    public PrimitiveModelEntity getContainer() { VelteLix.PrimitiveModelEntity r1 = r.getContainer(); PrimitiveModelEntity result = new PrimitiveModelEntityImpl(r1); return result; }
    public string getDisplayString() { return r.getDisplayString(); }
  }
  #endregion
  #region XmeshInfoNodesImpl
  /// <summary>
  /// COM-visible wrapper for node data, created by XmeshInfoImpl.nodes.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class XmeshInfoNodesImpl: XmeshInfoNodes {
    private VelteLix.XmeshInfoNodes r;
    internal XmeshInfoNodesImpl(VelteLix.XmeshInfoNodes r) { this.r = r; }
    /// <summary>
    /// Each jagged result goes through ja2a, so a result with no rows throws
    /// IndexOutOfRangeException rather than returning an empty array.
    /// </summary>
    public double[,] coords() { return ConvertUtils.ja2a(r.coords()); }
    public string[] dofNames() { return r.dofNames(); }
    public int[,] dofs() { return ConvertUtils.ja2a(r.dofs()); }
    public double[,] gCoords() { return ConvertUtils.ja2a(r.gCoords()); }
    public override string ToString() { return r.ToString() ; }
    public override int GetHashCode() { return r.GetHashCode() ; }
    public override bool Equals(object obj) {
      // Same equality rule as the other wrappers: only an XmeshInfoNodesImpl whose wrapped object
      // is equal counts as equal.
      XmeshInfoNodesImpl o1 = obj as XmeshInfoNodesImpl;
      if (o1 == null) return false;
      return r.Equals(o1.r);
    }
    public PrimitiveModelEntity getContainer() { VelteLix.PrimitiveModelEntity r1 = r.getContainer(); PrimitiveModelEntity result = new PrimitiveModelEntityImpl(r1); return result; }
    public string getDisplayString() { return r.getDisplayString(); }
  }
  #endregion
}
