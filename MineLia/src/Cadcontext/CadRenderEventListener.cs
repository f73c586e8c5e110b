/*
 * Tracks renderer events for one desktop and turns them into CadCallback calls. It chooses a
 * render mode from the scene type and mesh flag, maps pick targets to a selection filter, and
 * forwards mark events as highlight requests. For each scene tag it keeps four dictionaries,
 * indexed 0 to 3 for points, edges, boundaries and domains, that map the renderer's part indices
 * to the ids passed to HighlightSelected. Create, draw, data-modified and delete events maintain
 * these dictionaries, and connect-scene events pick the current scene's set. Until Detach runs,
 * the shared MgdRendererEventManager event holds this listener and keeps delivering events to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using mgdeventapi;
using MineLia;
using RallaVik;

namespace Cadcontext
{
  //----------------------------------------------------------------------
  //
  // class CadRenderEventListener

  class CadRenderEventListener
  {
    /// <summary>
    /// Number of part dictionaries per scene; the loops further down use the literal 4 for the same
    /// count.
    /// </summary>
    private const int c_nDomains = 4;

    /// <summary>
    /// Set when a scene receives new render data and cleared after the repaint that this triggers;
    /// it is only touched while an AdditionalRenderHandler is set.
    /// </summary>
    private bool m_newDataToRender ;

    /// <summary>
    /// Type of the most recently connected scene, or ST_UNDEFINED if its tag never appeared in a
    /// create event; it is read when render data is modified.
    /// </summary>
    private MgdSceneType m_connectedSceneType;

    private CadCallback m_callBack;

    private String m_desktopTag;
    private String m_canvasTag;

    /// <summary>
    /// Maps a scene tag to an array of c_nDomains dictionaries, each mapping a virtual part index
    /// to a real part id for one part kind.
    /// </summary>
    private Dictionary<String, Dictionary<int, int>[]> m_sceneMaps ;

    /// <summary>
    /// Shares the array held in m_sceneMaps for the connected scene, so later clears and refills of
    /// that scene's dictionaries show through here. It stays null until a connect event names a
    /// known scene.
    /// </summary>
    private Dictionary<int, int>[] m_virtualToRealMapping ;
    private String m_currentScene;
    /// <summary>
    /// Holds the first scene type reported by a create event for each tag; later creates with the
    /// same tag do not overwrite it.
    /// </summary>
    private Dictionary<string, MgdSceneType> m_sceneTypes;

    /// <summary>
    /// Records whether the last render-data-modified event included the mesh. It decides between
    /// render modes 1 and 0 for geometry scenes and after draw events.
    /// </summary>
    private bool m_renderMesh;

    //---------------------
    //
    // Ctor 
    //

    public CadRenderEventListener(String desktopTag, String canvasTag, CadCallback callBack_)
    {
      // Every listener subscribes to the same singleton event, so each one receives events for all
      // desktops and filters them in handleRenderEvent.
      MgdRendererEventManager.GetInstance().OnMgdRendererEvent +=
        new MgdRendererEventHandler(handleRenderEventWithCatch);

      m_callBack = callBack_;
      m_desktopTag = desktopTag;
      m_canvasTag = canvasTag;

      m_virtualToRealMapping = null;
      m_currentScene = "";
      m_sceneTypes = new Dictionary<string, MgdSceneType>();
      m_sceneMaps = new Dictionary<string, Dictionary<int, int>[]>();
    }

    /// <summary>
    /// Stops the events of the shared event manager reaching this listener.
    /// </summary>
    public void Detach()
    {
      MgdRendererEventManager.GetInstance().OnMgdRendererEvent -= handleRenderEventWithCatch;
    }

    //---------------------
    //
    // g3dRenderEventListener::handleMessageToCanvas

    private void handleRenderEventWithCatch(MgdRendererEvent rendererEvent)
    {
      // Any exception from the handling below, including one thrown by the callback, is logged and
      // swallowed here instead of propagating to the event manager.
      try
      {
        handleRenderEvent(rendererEvent);
        // Extra work happens only with an AdditionalRenderHandler. The event is passed on, and
        // repaints are batched so that a single Repaint("") follows a paint request only if scene
        // data has arrived since the last one.
        if( m_callBack.AdditionalRenderHandler != null )
        {
          m_callBack.AdditionalRenderHandler( rendererEvent);

          if( m_callBack != null &&
              rendererEvent.EventTargetType == MgdEventTargetType.ET_SCENE )
          {
            // Two of the scene event types are matched by raw value rather than by name; any of
            // these four types marks new data.
            if( rendererEvent.RendererEventType == (MgdRendererEventType)4 ||
                rendererEvent.RendererEventType == (MgdRendererEventType)10 ||
                rendererEvent.RendererEventType == MgdRendererEventType.RenderDataDrawGeom ||
                rendererEvent.RendererEventType == MgdRendererEventType.RenderDataDrawBdry )
            {
              m_newDataToRender = true;
            }
          }

          // Example: a RenderDataDrawGeom for a scene sets the flag, the next ET_TARGET paint
          // request calls Repaint("") and clears it, and further paint requests do nothing until
          // new data arrives.
          if( m_callBack != null &&
              rendererEvent.EventTargetType == MgdEventTargetType.ET_TARGET &&
              rendererEvent.RendererEventType == MgdRendererEventType.RET_PAINT_REQUEST &&
              m_newDataToRender == true )
          {
            m_callBack.Repaint("");
            m_newDataToRender = false;
          }
        }
      }
      catch (Exception e)
      {
        Rennetor.Logging.Logger.Log(e.Message);
      }
    }


    //---------------------
    //
    // g3dRenderEventListener::handleMessageToCanvas

    private void handleRenderEvent(MgdRendererEvent renderEvent)
    {
      // Target events count only when they carry this desktop's tag, while every target-area and
      // scene event is handled whatever its tag.
      if(  m_callBack != null &&
        ((renderEvent.EventTargetType == MgdEventTargetType.ET_TARGET &&
        renderEvent.EventTargetTag == m_desktopTag) ||
        renderEvent.EventTargetType == MgdEventTargetType.ET_TARGET_AREA ||
        renderEvent.EventTargetType == MgdEventTargetType.ET_SCENE))
      {

        // Mouse lock and attach requests need no action here; mouse listener add and remove
        // actions are handled further down.
        if( renderEvent.RendererEventType == MgdRendererEventType.RET_MOUSE_LISTENER_REQUEST_LOCK ||
            renderEvent.RendererEventType == MgdRendererEventType.RET_MOUSE_LISTENER_RELEASE_LOCK ||
            renderEvent.RendererEventType == MgdRendererEventType.RET_MOUSE_LISTENER_ATTACH)
        {
          // ignore event
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RET_RENDERDATA_MODIFIED)
        {
          MgdEventRenderMask renderMaskEvent =
            (MgdEventRenderMask)renderEvent;

          // The mesh flag is stored even when it is false, which later makes connect and draw
          // events choose render mode 0.
          m_renderMesh =
            MgdRenderMasks.IsRenderMeshIncluded(renderMaskEvent.RenderMask);

          if (!m_renderMesh)
          {
            // ignore event
          }
          else
          {
            if (m_callBack.AdditionalRenderHandler != null)
            {
              // With an AdditionalRenderHandler set, a connected scene whose type has value 2
              // keeps its render mode; every other case switches to mode 1.
              if (m_connectedSceneType == (MgdSceneType)2)
              {
                // ignore event
              }
              else
              {
                m_callBack.SetRenderMode(m_desktopTag, 1); // modify
              }
            }
            else
            {
              m_callBack.SetRenderMode(m_desktopTag, 1); // modify
            }
          }
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RenderConnectScene)
        {
          MgdEventConnectScene _render_event = (MgdEventConnectScene)renderEvent;

          // The mapping is switched only when the new scene already has dictionaries; otherwise
          // m_virtualToRealMapping keeps its previous value.
          m_currentScene = _render_event.SceneTag;
          if (m_sceneMaps.ContainsKey(m_currentScene))
          {
            m_virtualToRealMapping = m_sceneMaps[m_currentScene];
          }
          // An empty scene tag clears all highlighting and leaves the render mode unchanged.
          if (_render_event.SceneTag == "")
          {
            clearMarking();
          }
          else
          {
            MgdSceneType sceneType = MgdSceneType.ST_UNDEFINED;
            if (m_sceneTypes.ContainsKey(_render_event.SceneTag))
            {
              sceneType = m_sceneTypes[_render_event.SceneTag];
            }
            // Implicit scenes get mode 2. Geometry scenes get 1 if the last render-data event
            // included the mesh and 0 otherwise. Every other or unknown type gets 0.
            m_connectedSceneType = sceneType;
            if (sceneType == MgdSceneType.ST_IMPLICIT)
            {
              m_callBack.SetRenderMode(m_desktopTag, 2);
            }
            else if (sceneType == MgdSceneType.ST_GEOMETRY)
            {
              if (m_renderMesh)
              {
                m_callBack.SetRenderMode(m_desktopTag, 1);
              }
              else
              {
                m_callBack.SetRenderMode(m_desktopTag, 0);
              }
            }
            else
            {
              m_callBack.SetRenderMode(m_desktopTag, 0);
            }
          }
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RenderCreateScene)
        {
          MgdEventCreateScene mgdSceneEvent = (MgdEventCreateScene)renderEvent;
          // A create event for an existing tag keeps the first recorded type and leaves that
          // scene's dictionaries and their mappings untouched.
          if (!m_sceneTypes.ContainsKey(mgdSceneEvent.SceneTag))
          {
            m_sceneTypes.Add(mgdSceneEvent.SceneTag, mgdSceneEvent.SceneType);
          }
          if (m_sceneMaps.ContainsKey(mgdSceneEvent.SceneTag))
          {
            return;
          }
          // Creates four fresh empty dictionaries, one per part kind, so later draw events can
          // clear and fill them by index.
          List<Dictionary<int, int>> domainMaps = new List<Dictionary<int, int>>(c_nDomains);
          for (int iDomain = 0; iDomain < c_nDomains; iDomain++)
          {
            domainMaps.Add(new Dictionary<int, int>());
          }
          m_sceneMaps.Add(mgdSceneEvent.SceneTag, domainMaps.ToArray());
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RenderDeleteScene)
        {
          MgdEventDestroyScene mgdSceneEvent = (MgdEventDestroyScene)renderEvent;
          // Removal uses the event's target tag; Dictionary.Remove on an unknown tag returns false
          // rather than throwing.
          m_sceneTypes.Remove(mgdSceneEvent.EventTargetTag);
          m_sceneMaps.Remove(mgdSceneEvent.EventTargetTag);
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RET_SELECT)
        {
          MgdEventCanvasPickParameters pickEvent = (MgdEventCanvasPickParameters)renderEvent;
          MgdPickTarget pickTarget = pickEvent.PickTarget;
          // Pick targets map in the reverse order of the part indices used for marking: vertex 3,
          // edge 2, face 1, domain 0. Any other target passes -1.
          int selectionDimension = -1;
          if (pickTarget == MgdPickTarget.PT_VERTEX)
          {
            selectionDimension = 3;
          }
          else if (pickTarget == MgdPickTarget.PT_EDGE)
          {
            selectionDimension = 2;
          }
          else if (pickTarget == MgdPickTarget.PT_FACE)
          {
            selectionDimension = 1;
          }
          else if (pickTarget == MgdPickTarget.PT_DOMAIN)
          {
            selectionDimension = 0;
          }
          m_callBack.ChangeSelectionFilter(m_desktopTag, selectionDimension);
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RET_MARK)
        {
          MgdEventMarkParts partEvent = (MgdEventMarkParts)renderEvent;
          // Marks addressed to any scene other than the connected one are dropped, because the id
          // mapping in use belongs to the connected scene.
          if (partEvent.EventTargetTag != m_currentScene)
          {
            return;
          }
          switch (partEvent.PartType)
          {
            case MgdObjectPartType.OPT_ALL:
              // Marking all parts covers every part kind, from points (0) to domains (3).
              for (int iDomain = 0; iDomain < 4; iDomain++)
              {
                markAll(partEvent.GetMarkType, partEvent.GetMarkFlag, iDomain);
              }
              break;
            case MgdObjectPartType.OPT_DOMAIN:
              if (partEvent.MarkAll)
              {
                markAll(partEvent.GetMarkType, partEvent.GetMarkFlag, 3);
              }
              else
              {
                onSelectionChange(partEvent.GetMarkType, partEvent.GetPartIds, partEvent.GetMarkFlag, 3);
              }
              break;
            case MgdObjectPartType.OPT_BOUNTRY:
              if (partEvent.MarkAll)
              {
                markAll(partEvent.GetMarkType, partEvent.GetMarkFlag, 2);
              }
              else
              {
                onSelectionChange(partEvent.GetMarkType, partEvent.GetPartIds, partEvent.GetMarkFlag, 2);
              }
              break;
            case MgdObjectPartType.OPT_EDGE:
              if (partEvent.MarkAll)
              {
                markAll(partEvent.GetMarkType, partEvent.GetMarkFlag, 1);
              }
              else
              {
                onSelectionChange(partEvent.GetMarkType, partEvent.GetPartIds, partEvent.GetMarkFlag, 1);
              }
              break;
            case MgdObjectPartType.OPT_POINT:
              if (partEvent.MarkAll)
              {
                markAll(partEvent.GetMarkType, partEvent.GetMarkFlag, 0);
              }
              else
              {
                onSelectionChange(partEvent.GetMarkType, partEvent.GetPartIds, partEvent.GetMarkFlag, 0);
              }
              break;
          }

        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RenderDataDrawBdry)
        {
          try
          {
            // Boundary-representation data carries no explicit map, so each kind gets the identity
            // mapping; for example, three solids give {0→0, 1→1, 2→2} in index 3. Any exception,
            // such as a KeyNotFoundException for an unknown scene tag, is ignored, and the render
            // mode below is still set.
            MgdEventRenderDataDrawGeom dataEvent = (MgdEventRenderDataDrawGeom)renderEvent;
            for (int iDomain = 0; iDomain < 4; iDomain++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][iDomain].Clear();
            }
            for (int i = 0; i < dataEvent.Solids.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][3].Add(i, i);
            }
            for (int i = 0; i < dataEvent.Sheets.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][2].Add(i, i);
            }
            for (int i = 0; i < dataEvent.Curves.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][1].Add(i, i);
            }
            for (int i = 0; i < dataEvent.Points.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][0].Add(i, i);
            }

          }
          catch (Exception)
          {
          }

          if (!m_renderMesh)
          {
            m_callBack.SetRenderMode(m_desktopTag, 0); // geometry
          }
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RenderDataDrawGeom)
        {
          try
          {
            // Each entry i of a renderer map becomes i → map[i]. For example, a DomainMap of [4,
            // 9] gives {0→4, 1→9} in index 3, so a later mark of domain 1 is reported as part 9.
            MgdEventRenderDataGeom dataEvent = (MgdEventRenderDataGeom)renderEvent;
            for (int iDomain = 0; iDomain < 4; iDomain++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][iDomain].Clear();
            }
            for (int i = 0; i < dataEvent.DomainMap.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][3].Add(i, dataEvent.DomainMap[i]);
            }
            for (int i = 0; i < dataEvent.BoundaryMap.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][2].Add(i, dataEvent.BoundaryMap[i]);
            }
            for (int i = 0; i < dataEvent.EdgeMap.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][1].Add(i, dataEvent.EdgeMap[i]);
            }
            for (int i = 0; i < dataEvent.PointMap.Count(); i++)
            {
              m_sceneMaps[dataEvent.EventTargetTag][0].Add(i, dataEvent.PointMap[i]);
            }

          }
          catch (Exception)
          {
          }

          if (!m_renderMesh)
          {
            m_callBack.SetRenderMode(m_desktopTag, 0); // geometry
          }
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RET_DATA_MODIFIED)
        {
          // Clearing leaves the scene's dictionaries empty, so marks pass their ids through
          // unmapped until new draw data refills them. An unknown tag throws here, and
          // handleRenderEventWithCatch logs the exception.
          for (int iDomain = 0; iDomain < 4; iDomain++)
          {
            m_sceneMaps[renderEvent.EventTargetTag][iDomain].Clear();
          }
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RET_MOUSE_LISTENER_ACTION)
        {
          // The action is passed on as the string "addlistener" or "removelistener"; other actions
          // are ignored.
          MgdEventMouseManager listenerEvent = (MgdEventMouseManager)renderEvent;
          if (listenerEvent.ActionType == MgdMouseManagerAction.MMA_ADD_LISTENER)
          {
            m_callBack.ChangeMouseListener(m_desktopTag, "addlistener");
          }
          else if (listenerEvent.ActionType == MgdMouseManagerAction.MMA_REMOVE_LISTENER)
          {
            m_callBack.ChangeMouseListener(m_desktopTag, "removelistener");
          }
        }
        else if (renderEvent.RendererEventType == MgdRendererEventType.RET_GEOM_OVERLAY_BOOL)
        {
          MgdEventGeomOverlayBool listenerEvent = (MgdEventGeomOverlayBool)renderEvent;
          // Only the symbols overlay flag is forwarded; other overlay types are ignored.
          if (listenerEvent.Type == MgdEventOverlayBoolType.OBOT_RENDER_SYMBOLS)
          {
            m_callBack.SetSymbolsRenderMode(m_desktopTag, listenerEvent.Flag);
          }

        }
      }
    }


    /// <summary>
    /// Only unmarking is forwarded: a false flag sends part id -1 with clearAll set for the given
    /// index, while a true flag does nothing.
    /// </summary>
    private void markAll(MgdMarkType markingType, bool flag, int changedDomain)
    {
      if (flag == false)
      {
        int[] partIds = new int[1];
        partIds[0] = -1;
        m_callBack.HighlightSelected(m_desktopTag, (int)markingType, partIds, flag, changedDomain, true );
      }
    }

    private void onSelectionChange(MgdMarkType markingType, int[] partIds, bool flag, int changedDomain)
    {
      // Negative part indices and MT_NONE marks are ignored.
      if (changedDomain >= 0 && markingType != MgdMarkType.MT_NONE)
      {
        // Ids are translated in place in the caller's array. For example, with index 3 mapped
        // {0→5, 1→7}, ids [1, 0] become [7, 5]. An empty dictionary leaves the ids unchanged, and
        // an id missing from a non-empty dictionary throws.
        if (m_virtualToRealMapping != null && m_virtualToRealMapping[changedDomain].Count != 0)
        {
          for (int i = 0; i < partIds.Length; i++)
          {
            partIds[i] = m_virtualToRealMapping[changedDomain][partIds[i]];
          }
        }
        m_callBack.HighlightSelected(m_desktopTag, (int)markingType, partIds, flag, changedDomain, false);
      }
    }

    /// <summary>
    /// Clears every highlight by sending mark type 0, part id -1 and index -1 with clearAll set.
    /// </summary>
    private void clearMarking()
    {
      int[] partId = new int[1];
      partId[0] = -1;
      m_callBack.HighlightSelected(m_desktopTag, 0, partId, false, -1, true);
    }
  }
}
