using Rennetor.ComAddIn.AddIn;
using Rennetor.InventorOneWindowAddIn.Common;
using Inventor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;


namespace Rennetor.InventorOneWindowAddIn
{
    internal partial class EntitiesSelecter
    {
        Inventor.Application m_invApplication = null;
        public InteractionEventMode InteractionMode
        { get; set; } = InteractionEventMode.EntitiesSelection;
        readonly SelectionHandler m_selectionHandler = null;
        // Selection
        internal InteractionEvents m_interactionEvent = null;
        internal SelectEvents m_selectEvents = null;
        List<SelectionFilterEnum> m_currentSelectionFilterEnums = null;
        /// <summary>
        /// Static, so every instance shares the matrices built by the most recent
        /// SetResultsScaleFactor call.
        /// </summary>
        static Inventor.Matrix scalingMatrix = null;
        internal double scalingFactor;
        static Inventor.Matrix2d scalingMatrix2d = null;

        public enum InteractionEventMode { EntitiesSelection, ResultsPicking}

        public EntitiesSelecter( Inventor.Application application, SelectionHandler selectionHandler )
        {
            // Attach to Inventor app object.
            m_invApplication = application;
            m_selectionHandler = selectionHandler;
        }

        // We are active in selection mode
        static bool m_resultPickingEnabled = false;
        public bool ResultsPickingEnabled
        {
            get
            {
                return m_resultPickingEnabled;
            }
            private set
            {
                m_resultPickingEnabled = value;
            }
        }

        DateTime lastResultClick;

        public void AttachEvents()
        {

            // Attach and detach branch on the same flag, so it must not change between the two
            // calls or the wrong event set is released.
            if (ResultsPickingEnabled)
            {
                AttachResultsPickEvents();
            }
            else
            {
                AttachSeletionEvents();
            }

        }

        public void DetachEvents()
        {
            if (ResultsPickingEnabled)
            {
                DetachResultsPickEvents();
            }
            else
            {
                DetachSelectionEvents();
            }
        }

        public void SetResultsScaleFactor( double scaleFactor )
        {
            scalingFactor = scaleFactor;
            scalingMatrix = m_invApplication.TransientGeometry.CreateMatrix();
            // The diagonal holds the reciprocal, so multiplying by this matrix divides coordinates
            // by scaleFactor, e.g. a factor of 10 gives 0.1. A scaleFactor of zero makes these
            // entries infinite.
            scalingMatrix.Cell[1, 1] = 1 / scaleFactor;
            scalingMatrix.Cell[2, 2] = 1 / scaleFactor;
            scalingMatrix.Cell[3, 3] = 1 / scaleFactor;

            scalingMatrix2d = m_invApplication.TransientGeometry.CreateMatrix2d();
            scalingMatrix2d.Cell[1, 1] = 1 / scaleFactor;
            scalingMatrix2d.Cell[2, 2] = 1 / scaleFactor;
        }

        private void ResultsPickEvents_OnMouseClick(MouseButtonEnum button, ShiftStateEnum shiftkeys, Inventor.Point modelposition, Inventor.Point2d viewposition, Inventor.View view)
        {
            if (button != MouseButtonEnum.kRight || (!m_resultPickingEnabled) )
                return;
            // Make sure there is a bit of time since the last response occurred.
            // This mitigates the issue of receiving multiple clicks from a single right-click
            // This has quite a large tolerance due to the issue that the first two drawings
            // refreshing can make take some time resulting in multiple response.
            TimeSpan delta = DateTime.Now - lastResultClick;
            // Ticks are 100 ns units, so 1000000 ticks is 0.1 s; any right-click arriving within
            // 0.1 s of the last accepted one is dropped.
            if (delta.Ticks < 1000000)
                return;

            lastResultClick = DateTime.Now;

            bool perspective = view.Camera.Perspective;
            double eyeX = view.Camera.Eye.X;
            double eyeY = view.Camera.Eye.Y;
            double eyeZ = view.Camera.Eye.Z;
            // In an orthographic view the eye is shifted by the offset from the camera target to
            // the clicked point, so the line of sight runs parallel to the view direction through
            // that point instead of converging on the eye.
            if (!perspective)
            {
                eyeX += modelposition.X - view.Camera.Target.X;
                eyeY += modelposition.Y - view.Camera.Target.Y;
                eyeZ += modelposition.Z - view.Camera.Target.Z;
            }

            // Both ends of the line of sight are divided by scalingFactor to convert from model
            // units to the units the simulation expects, e.g. a point at 250 with a factor of 10
            // is sent as 25. The factor must be set through SetResultsScaleFactor before a click,
            // or the division uses the default of zero.
            CsCommands.SendMouseLineOfSightClick( "", eyeX / scalingFactor, eyeY / scalingFactor, eyeZ / scalingFactor, modelposition.X / scalingFactor, modelposition.Y / scalingFactor, modelposition.Z / scalingFactor);
            if (CommandsHandler.M_EvaluateButtonToggled)
            {
                // When evaluation is toggled on, the shared timer fires once after 1000 ms; the
                // period of -1 keeps it from repeating.
                m_selectionHandler.postDelayedAttachMouseTimer.Change( 1000, -1 );
            }
        }


        public SelectEvents SelectEvents
        {
            get
            {
                return m_selectEvents;
            }
        }

        public InteractionEvents InteractionEvents
        {
            get
            {
                return m_interactionEvent;
            }
        }

        /// <summary>
        /// Stops the interaction and the active command together and clears the field, so a
        /// repeated call does nothing.
        /// </summary>
        internal void EndInteractionEvent()
        {
            if (m_interactionEvent != null)
            {
                m_interactionEvent.Stop();
                m_invApplication.CommandManager.StopActiveCommand();
                m_interactionEvent = null;
            }
        }

        public void SetRennetorCamera( Inventor.Document document )
        {
            // No longer change the camera, leave it the same and adjust the new point to be consistent.
            Camera camera = document.Views[1].Camera;
            document.Views[1].Update();
        }

        /// <summary>
        /// The mode flag is set before reinitialising so that the events attached during
        /// reinitialisation are the pick events rather than the selection events.
        /// </summary>
        public void BeginPostProcClicking()
        {
            try
            {
                ResultsPickingEnabled = true;
                if (ReinitInteractionEvent(  ) == false)
                    return;

                SetRennetorCamera( m_interactionEvent.TargetDocument );
                m_interactionEvent.StatusBarText = LocalizationHelper.Localize("Select_post_processing_point");
                m_interactionEvent.Start();
            }
            catch (Exception excep)
            {
            }
        }

        public void StopPostProcClicking()
        {
            // Events are detached while the flag is still true, so the pick handlers are the ones
            // released.
            DetachResultsPickEvents();
            ResultsPickingEnabled = false;
        }

        public void SelectEntities(List<SelectionFilterEnum> selectionFilterEnums)
        {
            m_currentSelectionFilterEnums = selectionFilterEnums;

            try
            {
                // Cleared before reinitialising so that the selection events are attached instead
                // of the pick events.
                ResultsPickingEnabled = false;
                // Reinitialize the selection manager
                if (ReinitInteractionEvent() == false)
                    return;

                // The part feature filter is always added in addition to the filters requested by
                // the caller.
                m_selectEvents.AddSelectionFilter(SelectionFilterEnum.kPartFeaturePickFilter);
                m_selectEvents.AddWindowSelectionFilter(SelectionFilterEnum.kPartFeaturePickFilter);
                m_selectEvents.WindowSelectEnabled = true;

                // Concatinate the selection type for the status bar text.
                var sb = new StringBuilder();
                if (selectionFilterEnums.Contains(SelectionFilterEnum.kPartVertexPickFilter))
                    sb.Append(LocalizationHelper.Localize("Vertices") + ", ");
                if (selectionFilterEnums.Contains(SelectionFilterEnum.kPartEdgePickFilter))
                    sb.Append(LocalizationHelper.Localize("Edges") + ", ");
                if (selectionFilterEnums.Contains(SelectionFilterEnum.kPartFacePickFilter))
                    sb.Append(LocalizationHelper.Localize("Faces") + ", ");
                if (selectionFilterEnums.Contains(SelectionFilterEnum.kPartSolidPickFilter))
                    sb.Append(LocalizationHelper.Localize("Bodies") + ", ");

                // Each name is appended with a trailing ", ", and the last separator is trimmed
                // here. With none of the four filters present, this gives "Select ():".
                string selectionType = sb.ToString().TrimEnd(',', ' ');
                m_interactionEvent.StatusBarText = LocalizationHelper.Localize("Select") + " (" + selectionType + "):";
                m_interactionEvent.Start();

                // If the selection graphics cannot be activated, the interaction that has just
                // started is stopped again, together with the active command.
                if (m_selectionHandler.ActivateInteractiveSelectionGraphics(m_interactionEvent.InteractionGraphics, selectionFilterEnums) == false)
                {
                    m_interactionEvent.Stop();
                    m_invApplication.CommandManager.StopActiveCommand();
                }
            }
            catch (Exception excep)
            {
            }
        }

        private void m_selectEvents_OnPreSelect(ref object PreSelectEntity, out bool DoHighlight, ref ObjectCollection MorePreSelectEntities, SelectionDeviceEnum SelectionDevice, Inventor.Point ModelPosition, Inventor.Point2d ViewPosition, Inventor.View View)
        {
            // While this is a preselection event, it also occurs during selection (OnSelect) as well.

            // Make sure that the preselected entity is something stored withing our
            // MeshPickData data store. Concatenate both Preselect and MorePreSelect entities into the list
            if (Common.Utils.GetInventorObjectTypeEnum( PreSelectEntity ) == ObjectTypeEnum.kGraphicsNodeObject)
                DoHighlight = true;
            else
                DoHighlight = false;

            if (m_currentSelectionFilterEnums != null)
            {
                if (PreSelectEntity != null)
                {
                    GraphicsNode gn = PreSelectEntity as GraphicsNode;
                    DoHighlight = true;
                }

                if (MorePreSelectEntities != null)
                {
                    foreach (var item in MorePreSelectEntities)
                    {
                        // we will ignore these for now.
                    }
                }

            }
        }

        /// <summary>
        /// After termination both event objects are released, so a new selection or pick must
        /// reinitialise them first.
        /// </summary>
        private void m_interactionEvent_OnTerminate()
        {
            DetachEvents();
            m_selectEvents = null;
            m_interactionEvent = null;
        }

        private void m_selectEvents_OnUnSelect(ObjectsEnumerator UnSelectedEntities, SelectionDeviceEnum SelectionDevice, Inventor.Point ModelPosition, Inventor.Point2d ViewPosition, Inventor.View View)
        {
            // NOTE: this event does not work if you use window selects, so deselecting from a window select
            // will show deselected entities still as highlighted <sigh>

            // If a window selection deals with a large number of items then an array must be passed rather than
            // enumerators over in the add-in for other languages or else performance can be quite badly affected
            // This is not an issue with .NET as both can be passed.
            try
            {
                // Window and other non-mouse selections are ignored; only mouse clicks update the
                // handler's selection.
                if (SelectionDevice != SelectionDeviceEnum.kMouseSelect )
                    return;

                var resultIds = new List<int>();
                // Only graphics nodes are collected, by Id, and other entity types are skipped.
                foreach (var item in UnSelectedEntities)
                {
                    if (Common.Utils.GetInventorObjectTypeEnum(item) == ObjectTypeEnum.kGraphicsNodeObject)
                    {
                        var gfxNode = item as GraphicsNode;
                        if (gfxNode != null)
                            resultIds.Add( gfxNode.Id );
                    }
                }

                if (SelectionDevice == SelectionDeviceEnum.kMouseSelect)
                {
                    m_selectionHandler.SelectGeomEntities( resultIds , selected: false, clearSelection: false );
                }
            }
            catch (Exception excep)
            {
            }


        }

        private void m_selectEvents_OnSelect(ObjectsEnumerator JustSelectedEntities, SelectionDeviceEnum SelectionDevice, Inventor.Point ModelPosition, Inventor.Point2d ViewPosition, Inventor.View View)
        {
            // If a window selection deals with a large number of items then an array must be passed rather than
            // enumerators over in the add-in for other languages or else performance can be quite badly affected
            // This is not an issue with .NET as both can be passed.
            try
            {
                if (SelectionDevice != SelectionDeviceEnum.kMouseSelect)
                    return;

                var resultIds = new List<int>();
                foreach (var item in JustSelectedEntities)
                {
                    if (Common.Utils.GetInventorObjectTypeEnum(item) == ObjectTypeEnum.kGraphicsNodeObject)
                    {
                        var gfxNode= item as GraphicsNode;
                        if (gfxNode != null)
                        {
                            // Nodes the handler does not consider pickable are removed from
                            // Inventor's selection so that the highlight matches what is reported.
                            if (m_selectionHandler.IsPickable(gfxNode.Id))
                                resultIds.Add(gfxNode.Id);
                            else
                                m_selectEvents.RemoveFromSelectedEntities(gfxNode);
                        }
                    }
                }

                if (SelectionDevice == SelectionDeviceEnum.kMouseSelect)
                {
                    // clearSelection is false, so new picks are added to the existing selection
                    // rather than replacing it.
                    m_selectionHandler.SelectGeomEntities( resultIds , selected: true, clearSelection: false );
                }
            }
            catch (Exception excep)
            {
            }

        }
    }
}
