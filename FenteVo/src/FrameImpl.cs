/*
 * Wraps one VelteLix.Frame for COM clients, forwarding each call to it and wrapping any frame,
 * feature list, feature or entity it returns in a new FenteVo wrapper. Frame-specific calls go to
 * r directly, while metadata and container calls go through casts to ModelEntity and
 * PrimitiveModelEntity. Related frames come back as new FrameImpl instances around whatever r
 * returns. sshape() hands out a FrameFeatureListImpl, so work on the frame's features continues
 * through that wrapper.
 */
using Microsoft.CSharp;

namespace FenteVo
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  //
  // Interface: Frame
  //
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class FrameImpl : Frame {
    /// <summary>
    /// Not callable by COM clients. Instances are built by methods such as FrameListImpl.create and
    /// the frame-returning methods below, and the frame is stored as passed.
    /// </summary>
    internal
      FrameImpl(VelteLix.Frame r) {
        this.r = r;
      }
    /// <summary>
    /// The wrapped frame is assigned only here; frame members call it directly, and ModelEntity
    /// members cast it first.
    /// </summary>
    private
      VelteLix.Frame r;

    //
    // Member functions
    //

    public
    string[] get_coord() {
      // Reading coord takes no arguments and returns r's string array as is; writes go through
      // coord(...) below.
      return r.coord();
    }

    // Function: coord
    public
    Frame coord(
        [Optional]object o1, [Optional]object o2) {
      // Two VelteLix coord overloads share this COM entry point. In the first form, an array with
      // o2 omitted (Missing.Value) is passed to r.coord(string[]).
      if (o1 is string[] && o2 is Missing) {
        VelteLix.Frame ret =
          r.coord((string[]) o1);
        Frame tf = (Frame) new FrameImpl(ret);
        return(tf);
      }
      else if ((o1 is int || o1 is short) && o2 is string) {
        VelteLix.Frame ret =
          r.coord(Convert.ToInt32(o1), (string) o2);
        Frame tf = (Frame) new FrameImpl(ret);
        return(tf);
      }
      // Also reached when o1 is an array but o2 is supplied, or when the number is paired with a
      // non-string second argument.
      throw new ArgumentException(
          "Invalid argument type for function: Frame.coord");
    }

    // Function: geom
    public
    string get_geom() {
      return r.geom();
    }

    /// <summary>
    /// Unlike the ModelEntity setters further down, geom and sorder return a FrameImpl, so Frame
    /// methods can be chained on the result.
    /// </summary>
    public
    Frame geom(string gtag) {
      VelteLix.Frame ret = r.geom(gtag);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: geometryFrame
    public
    Frame geometryFrame() {
      // Each related-frame accessor wraps r's result in a new FrameImpl, while the four is...Frame
      // checks return r's answer unchanged.
      VelteLix.Frame ret = r.geometryFrame();
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: identifier
    public
    string identifier() {
      return r.identifier();
    }

    // Function: inPlaneCoord
    public
    string[] inPlaneCoord() {
      return r.inPlaneCoord();
    }

    // Function: isGeometryFrame
    public
    bool isGeometryFrame() {
      return r.isGeometryFrame();
    }

    // Function: isMaterialFrame
    public
    bool isMaterialFrame() {
      return r.isMaterialFrame();
    }

    // Function: isMeshFrame
    public
    bool isMeshFrame() {
      return r.isMeshFrame();
    }

    // Function: isSpatialFrame
    public
    bool isSpatialFrame() {
      return r.isSpatialFrame();
    }

    // Function: materialFrame
    public
    Frame materialFrame() {
      VelteLix.Frame ret = r.materialFrame();
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: meshFrame
    public
    Frame meshFrame() {
      VelteLix.Frame ret = r.meshFrame();
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: sorder
    public
    int get_sorder() {
      return r.sorder();
    }

    public
    Frame sorder(int order) {
      VelteLix.Frame ret = r.sorder(order);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: spatialFrame
    public
    Frame spatialFrame() {
      VelteLix.Frame ret = r.spatialFrame();
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: sshape
    public
    FrameFeatureList sshape() {
      // Without a tag, the whole feature list comes back wrapped in FrameFeatureListImpl. With a
      // tag, get_sshape returns one feature through r.sshape(tag), under a separate name because a
      // COM interface cannot overload by parameters.
      VelteLix.FrameFeatureList ret = r.sshape();
      FrameFeatureList tf = (FrameFeatureList) new FrameFeatureListImpl(ret);
      return(tf);
    }

    public
    FrameFeature get_sshape(string tag) {
      VelteLix.FrameFeature ret = r.sshape(tag);
      FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
      return(tf);
    }

    // Function: varNameSuffix
    public
    string varNameSuffix() {
      return r.varNameSuffix();
    }

    //
    // Members from ModelEntity
    //

    // Function: active
    public
    ModelEntity active(bool flag) {
      // Setters from ModelEntity wrap their result in ModelEntityImpl. FrameImpl.Equals against
      // that result gives false, since the as-cast to FrameImpl yields null.
      VelteLix.ModelEntity ret =
        ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: author
    public
    string get_author() {
      return ((VelteLix.ModelEntity)r).author();
    }

    public
    ModelEntity author(string name) {
      VelteLix.ModelEntity ret =
        ((VelteLix.ModelEntity)r).author(name);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: comments
    public
    string get_comments() {
      return ((VelteLix.ModelEntity)r).comments();
    }

    public
    ModelEntity comments(string comment) {
      VelteLix.ModelEntity ret =
        ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: dateCreated
    public
    string dateCreated() {
      return ((VelteLix.ModelEntity)r).dateCreated();
    }

    // Function: dateModified
    public
    string dateModified() {
      return ((VelteLix.ModelEntity)r).dateModified();
    }

    // Function: docMarker
    public
    string docMarker([Optional] object o1) {
      // An omitted argument arrives as Missing.Value and selects docMarker(); a string selects
      // docMarker(string); null and any other type throw.
      if (o1 is Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).docMarker((string) o1);
      }
      throw new ArgumentException(
          "Invalid argument type for function: Frame.docMarker");
    }

    // Function: help
    public
    string help([Optional] object o1) {
      // help uses the same Missing-or-string rule as docMarker.
      if (o1 is Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).help((string) o1);
      }
      throw new ArgumentException(
          "Invalid argument type for function: Frame.help");
    }

    // Function: icon
    public
    string icon() {
      return ((VelteLix.ModelEntity)r).icon();
    }

      // Function: isActive
      public
      bool isActive() {
        return ((VelteLix.ModelEntity)r).isActive();
      }

      // Function: label
      public
      string get_label() {
        return ((VelteLix.ModelEntity)r).label();
      }

      public
      ModelEntity label(string label) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).label(label);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: lastModifiedBy
      public
      string lastModifiedBy() {
        return ((VelteLix.ModelEntity)r).lastModifiedBy();
      }

      // Function: model
      public
      string get_model() {
        return ((VelteLix.ModelEntity)r).model();
      }

      public
      ModelEntity model(string modelTag) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).model(modelTag);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: name
      public
      string get_name() {
        return ((VelteLix.ModelEntity)r).name();
      }

      public
      ModelEntity name(string arg0) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).name(arg0);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: resetAuthor
      public
      ModelEntity resetAuthor(string name) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).resetAuthor(name);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: scope
      public
      string scope() {
        return ((VelteLix.ModelEntity)r).scope();
      }

      // Function: tag
      public
      string get_tag() {
        return ((VelteLix.ModelEntity)r).tag();
      }

      public
      ModelEntity tag(string tag) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).tag(tag);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: timeCreated
      public
      long timeCreated() {
        return ((VelteLix.ModelEntity)r).timeCreated();
      }

      // Function: timeModified
      public
      long timeModified() {
        return ((VelteLix.ModelEntity)r).timeModified();
      }

      // Function: version
      public
      string get_version() {
        return ((VelteLix.ModelEntity)r).version();
      }

      public
      ModelEntity version(string version) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).version(version);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Custom extended functionality for this class
      public
        override string ToString() {
          // String form, hash code and equality all come from the wrapped frame, which keeps
          // Equals and GetHashCode consistent across separate wrappers of one frame.
          return r.ToString();
        }
      public
        override int GetHashCode() {
          return r.GetHashCode();
        }
      public
        override bool Equals(object obj) {
          // Two FrameImpl objects from separate calls, such as two geometryFrame() calls, are
          // different references, so equality must be tested with Equals, which compares the
          // wrapped frames. Null or any other type gives false.
          FrameImpl t = obj as FrameImpl;
          if (t == null) {
            return (false);
          }
          return (r.Equals(t.r));
        }
      public
        PrimitiveModelEntity getContainer() {
          // The frame must also be a PrimitiveModelEntity for this cast to succeed, and
          // getDisplayString uses the same cast. The container is returned in a new
          // PrimitiveModelEntityImpl.
          VelteLix.PrimitiveModelEntity ret =
            ((VelteLix.PrimitiveModelEntity)r).getContainer();
          PrimitiveModelEntity tf = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(ret);
          return tf;
        }
      public
        string getDisplayString() {
          return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
  }
}
