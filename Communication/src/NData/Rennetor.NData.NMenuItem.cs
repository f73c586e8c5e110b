/*
 * Defines the tree of menu data: plain items with a tag and a target GUI filter, containers that
 * hold child items with context and visibility settings, and sections, menus and action menus
 * built on those containers. IsTargetGUI calls TargetGuiType.IsTargetGuiType, so an item whose
 * TargetGuiTypeStr is null, "ALL" or "DOTNET" counts as targeted and any other value does not.
 * Each constructor runs its base constructor first, so a menu gets the container defaults and then
 * its own.
 */
using System.Collections.Generic;
using System;
using Communication.NData;

namespace Rennetor.NData
{
    public class NMenuItem {
        public string Tag{get;set;}
        public bool ForceText {get;set;}
        public string TargetGuiTypeStr { get; set; }
        public bool IsRibbonItemToBeBlocked { get; set; } // used for the enabled state of the inner section items
        public bool IsTargetGUI() {
            return TargetGuiType.IsTargetGuiType (this.TargetGuiTypeStr);
        }

        public NMenuItem(){
            // This starts true and changes only when the sender sets it to false.
            IsRibbonItemToBeBlocked = true;
        }
    }
    
    public abstract class NMenuItemContainer : NMenuItem{

        public string Context{get;set;}
        public string ContextTag { get;set;}
        public string ContextPathTag {get;set;}
        public string Manager {get;set;}
		public string FullName { get; set; }
		public bool IsEnabled { get; set; }
		public bool IsVisible { get; set; }
        public List<NMenuItem> Items {get;set;}
        public bool WideIcons { get; set; }
        public int MaxDepth { get; set; }

        /// <summary>
        /// A container starts enabled, visible, with no items, in the DEFAULT context and with
        /// MaxDepth 2.
        /// </summary>
        public NMenuItemContainer() {
            this.IsEnabled = true;
            this.IsVisible = true;
            this.Items = new List<NMenuItem>();
            // Context holds the enum name as a string. GetContextType parses it back
            // case-insensitively and throws if the name is null or unknown.
            this.Context = NAction.ActionContextType.DEFAULT.ToString ();
            this.MaxDepth = 2;
        }

        public NAction.ActionContextType GetContextType(){
            return (NAction.ActionContextType) System.Enum.
                Parse (typeof (NAction.ActionContextType), this.Context, true);
        }
    }

    public class NMenuSection : NMenuItemContainer {   
        public string Text { get; set;}
        public string Icon { get; set;}
    }

    public class NMenu : NMenuItemContainer{        
        public string Text {get;set;}
        public NIcon Icon { get; set;}
		
		public string ContextualTab { get; set; }
		public string ContextualTabText { get; set; }
        public bool IsGallery { get; set; }
        public string ColorGroup { get; set; }
        public bool ShowAsExpressionTree { get; set; }
        public bool DefaultExpandedInTree { get; set; }
        public bool HasBlockingGet { get; set; }

		//Ribbon
		public string PreferredSize { get; set; }
        public bool Append { get; set; }
        //Only used on server side
        public int ContextMenuCounter { get; set; }

        /// <summary>
        /// A menu starts as a large, non-gallery menu that does not append, with HasBlockingGet
        /// true and ContextMenuCounter set to -1.
        /// </summary>
        public NMenu():base() {
            this.IsGallery = false;
            this.Append = false;
            this.HasBlockingGet = true;		
            this.PreferredSize = "LARGE";
            this.ContextMenuCounter = -1;
        }        
    }

    /// <summary>
    /// Adds an NAction and a ForceSwitcher flag to a menu; the constructor only chains to the NMenu
    /// defaults.
    /// </summary>
    public class NMenuWithAction :NMenu{        
        public NAction Action{get;set;}
        public bool ForceSwitcher { get; set; }
        public NMenuWithAction():base() {
        }
    }
}
