/*
 * Wraps one Solid Edge command-bar button. AddButton creates the button on a given command bar,
 * sets its caption, texts and icon, and attaches the click action to the event object kept for the
 * named document type. The Enabled property and buttonEvent_UpdateUI both push the stored flag
 * onto the button, so the flag can be set and reapplied once the button exists.
 */
using System;
using SolidEdgeFramework;

namespace SolidEdgeAddIn.UI
{
    public partial class RalriTromandButton {

        /// <summary>
        /// One event field per document type; AddButton fills only the one matching its docType
        /// argument.
        /// </summary>
        private DISECommandBarButtonEvents_Event _ButtonEventPart;
        private DISECommandBarButtonEvents_Event _ButtonEventDMPart;
        private DISECommandBarButtonEvents_Event _ButtonEventAssembly;
        private DISECommandBarButtonEvents_Event _ButtonEventSheetMetal;
        private DISECommandBarButtonEvents_Event _ButtonEventDMSheetMetal;

        private readonly Application _SolidedgeApplication;
        private readonly AddIn _Addin;

        private ISECommandBarButton _PopupButton;

        private readonly DISEApplicationEvents_Event _Events;

        /// <summary>
        /// Defaults to true and is copied to the button when AddButton creates it.
        /// </summary>
        private bool _enabled = true;


        public RalriTromandButton(Application solidedgeApplication, AddIn addin, DISEApplicationEvents_Event events)
        {
            _SolidedgeApplication = solidedgeApplication;
            _Addin = addin;
            _Events = events;
        }

        public bool Enabled
        {
            get { return _enabled; }
            // Setting this before AddButton has created a button throws NullReferenceException,
            // since the flag is written through to _PopupButton at once.
            set
            {
                _enabled = value;
                _PopupButton.Enabled = _enabled;
            }
        }

        /// <summary>
        /// Each call replaces _PopupButton, so this object refers only to the most recently added
        /// button. If Controls.Add returns null, nothing else is set.
        /// </summary>
        internal void AddButton(CommandBar myCommandBars, string docType, string imagePath, 
                                        Action ButtonClickAction, string tag, string caption, string descriptionText = null, string tooltipText = null,
                                        bool beginGroup = false)
        {
            //Command bar popup Insert
            _PopupButton = (ISECommandBarButton)myCommandBars.Controls.Add(SeControlType.seControlTypeCommand, Type.Missing, Type.Missing, true);
            if (_PopupButton != null)
            {
                _PopupButton.Style = SeButtonStyle.seButtonStyleTextAndIcon;
                _PopupButton.State = SeButtonState.seButtonPressed;
                _PopupButton.Caption = caption;
                // The description and tooltip fall back to the caption when they are not given.
                _PopupButton.DescriptionText = descriptionText ?? caption;
                _PopupButton.TooltipText = tooltipText ?? caption;
                _PopupButton.Tag = tag;
                _PopupButton.LoadFace(imagePath);
                _PopupButton.BuiltInFace = true;
                _PopupButton.Visible = true;
                _PopupButton.Enabled = _enabled;
                // BeginGroup is only ever set to true here; passing false leaves the control's own
                // setting in place.
                if (beginGroup) _PopupButton.BeginGroup = beginGroup;

                // Add Button Events
                object events = _PopupButton.CommandBarButtonEvents;
                // A docType other than the five listed cases stores no event object and attaches
                // no click handler.
                switch (docType)
                {
                    case "Part":
                        _ButtonEventPart = (DISECommandBarButtonEvents_Event)events;
                        AddButtonEventHandlers(_ButtonEventPart, ButtonClickAction);
                        break;
                    case "DMPart":
                        _ButtonEventDMPart = (DISECommandBarButtonEvents_Event)events;
                        AddButtonEventHandlers(_ButtonEventDMPart, ButtonClickAction);
                        break;
                    case "Assembly":
                        _ButtonEventAssembly = (DISECommandBarButtonEvents_Event)events;
                        AddButtonEventHandlers(_ButtonEventAssembly, ButtonClickAction);
                        break;
                    case "SheetMetal":
                        _ButtonEventSheetMetal = (DISECommandBarButtonEvents_Event)events;
                        AddButtonEventHandlers(_ButtonEventSheetMetal, ButtonClickAction);
                        break;
                    case "DMSheetMetal":
                        _ButtonEventDMSheetMetal = (DISECommandBarButtonEvents_Event)events;
                        AddButtonEventHandlers(_ButtonEventDMSheetMetal, ButtonClickAction);
                        break;
                }
            }
        }

        #region Ribbon UI events

        /// <summary>
        /// Reapplies the stored flag, keeping the button's state in step with Enabled.
        /// </summary>
        private void buttonEvent_UpdateUI()
        {
            _PopupButton.Enabled = _enabled;
        }

        #endregion

    }

}
