using System;
using System.Linq;
using System.Reflection;
namespace Rennetor.CsRenderBridge
{
  /// <summary>
  /// Holds no state of its own. Each method forwards its arguments unchanged to the static render
  /// API, keyed by the desktop tag, so per-desktop context lives only in the library.
  /// </summary>
  public class CsCadGraphicsApi
  {
     public CsCadGraphicsApi(String libPath_)
     {

       // The library's types are used directly in the methods below, so this lookup and load must
       // finish before any of them runs. Construct this wrapper first.
       Assembly myasm =  AppDomain.CurrentDomain.GetAssemblies()
        .Where(z=>System.IO.Path.GetFullPath(z.FullName)==System.IO.Path.GetFullPath(libPath_)).FirstOrDefault();
        // Only when no matching assembly was found is the file loaded from the given path. The
        // result is not kept; the AppDomain keeps the assembly loaded.
        if(myasm==null)  {
           myasm= Assembly.LoadFrom(libPath_); 
        }
      }
      /// <summary>
      /// method used to create the singleton instance of the rendering code
      /// </summary>
      /// <param name="desktopHash_"></param>
      /// <param name="loadSystemFonts_"></param>
      public void initialize(String desktopHash_, bool loadSystemFonts_)
      {
        // Called once, before the per-desktop notifications, because it creates the library's
        // singleton.
        telmevik.CadGraphics3dRenderAPI.initialize(desktopHash_,loadSystemFonts_);
      }
      /// <summary>
      /// method used to initialize the rendering of the desktop. It must be always invoked befoure rendering
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void printNotify(String desktopTag_)
      {
        telmevik.CadGraphics3dRenderAPI.printNotify(desktopTag_);
      }
      /// <summary>
      /// method uused to provide a reptait notify RENNETOR received
      /// inizialize the shader programs used to render the geometry
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void repaintNotify(String desktopTag_)
      {
        telmevik.CadGraphics3dRenderAPI.repaintNotify(desktopTag_);
      }
      /// <summary>
      /// the method used to render the gometry
      /// </summary>
      /// <param name="desktopTag_"></param>
      public bool renderScene(String desktopTag_)
      {
        // The library's result is passed back unchanged; this wrapper gives it no meaning of its
        // own.
        return telmevik.CadGraphics3dRenderAPI.renderScene(desktopTag_);
      }
      /// <summary>
      /// the method used to notify the render that anothre redraw is necessarz to complete the rendering of the images
      /// usefull for anti-aliasing or viewcube
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void renderDecorations(String desktopTag_)
      {
        telmevik.CadGraphics3dRenderAPI.renderDecorations(desktopTag_);
      }
      /// <summary>
      /// the method used to notify the render that the anti aliasing phase is completed
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void repaintPostNotify(String desktopTag_)
      {
        telmevik.CadGraphics3dRenderAPI.repaintPostNotify(desktopTag_);
      }
      /// <summary>
      /// the method used to distroy the context of the desktop
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void destroyNotify(String desktopTag_)
      {
        telmevik.CadGraphics3dRenderAPI.destroyNotify(desktopTag_);
      }
      
      /// <summary>
      /// the method used to set the output render area used in geometry ordering
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void setRenderArea(String desktopTag_, int canvasWidth_, int canvasHeight_, int left_, int bottom_, int width_, int height_)
      {
        // Passes the full canvas size and the sub-area inside it as separate values, so both must
        // describe the same canvas.
        telmevik.CadGraphics3dRenderAPI.setRenderArea(desktopTag_,canvasWidth_,canvasHeight_, left_, bottom_, width_, height_);
      }

      /// <summary>
      /// the method used to set the reserved area of the output
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void setReservedArea(String desktopTag_, int left_, int right_, int top_, int bottom_)
      {
        telmevik.CadGraphics3dRenderAPI.setReservedArea(desktopTag_, left_,right_,top_, bottom_);
      }


      /// <summary>
      /// the method used to handle the mouse pick of a feature
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void handleMouseClick(String desktopTag_, int screenx_, int screeny_, int button_)
      {
        // Picks by screen position and button. handleMouseLos below picks by two 3D points
        // instead.
        telmevik.CadGraphics3dRenderAPI.handleMouseClick(desktopTag_, screenx_, screeny_, button_);
      }
      /// <summary>
      /// the method used to handle the mouse pick of a feature
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void handleMouseLos(String desktopTag_,  double x1_,  double y1_,  double z1_,
         double x2_, double y2_, double z2_)
      {
        // The two points (x1,y1,z1) and (x2,y2,z2) are forwarded as given, with no check that they
        // differ.
        telmevik.CadGraphics3dRenderAPI.handleMouseLos(desktopTag_,x1_,y1_,z1_,x2_,y2_,z2_);
      }

      /// <summary>
      /// the method used to set the world scale
      /// </summary>
      /// <param name="desktopTag_"></param>
      public void setWorldScale(String desktopTag_, float scale_)
      {
        telmevik.CadGraphics3dRenderAPI.setWorldScale(desktopTag_, scale_);
      }

      /// <summary>
      /// The mode is a plain int whose values are defined by the library, not here.
      /// </summary>
      public int  getRenderMode(String desktopTag_)
      {
       return  telmevik.CadGraphics3dRenderAPI.getRenderMode(desktopTag_);
      }
  }

}
