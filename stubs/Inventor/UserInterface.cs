// Stand-in for the Inventor API: the ribbon (ribbons, tabs, panels, controls) and the command
// definitions with their OnExecute event. The host example executes a button by its internal name.
using System;
using System.Linq;

namespace Inventor
{
    public class UserInterfaceManager
    {
        public UserInterfaceManager()
        {
            ActiveEnvironment = Environments.Add("Part", "PMxPartEnvironment");
            Environments.Add("Assembly", "AMxAssemblyEnvironment");
        }

        public Environments Environments { get; } = new Environments();
        public EnvironmentList ParallelEnvironments { get; } = new EnvironmentList();
        public Environment ActiveEnvironment { get; internal set; }
        public UserInterfaceEvents UserInterfaceEvents { get; } = new UserInterfaceEvents();
        public DockableWindows DockableWindows { get; } = new DockableWindows();
        /// <summary>Runs the host's pending window messages.</summary>
        public void DoEvents() { System.Windows.Forms.Application.DoEvents(); }
        public bool UserInteractionDisabled { get; set; }
        public InterfaceStyleEnum InterfaceStyle { get; set; } = InterfaceStyleEnum.kRibbonInterface;
        public Ribbons Ribbons { get; } = new Ribbons();
    }

    public class Named { public string InternalName { get; internal set; } public string DisplayName { get; set; } }

    public class NamedList<T> : InvList<T> where T : Named, new()
    {
        public T this[string internalName]
        {
            get
            {
                T item = Items.FirstOrDefault(i => i.InternalName == internalName);
                if (item == null) throw new ArgumentException("Nothing named " + internalName);
                return item;
            }
        }

        internal T GetOrAdd(string displayName, string internalName)
        {
            T item = Items.FirstOrDefault(i => i.InternalName == internalName);
            if (item == null)
            {
                item = new T { DisplayName = displayName, InternalName = internalName };
                Items.Add(item);
            }
            return item;
        }
    }

    public class Ribbons : NamedList<Ribbon>
    {
        /// <summary>
        /// This stub has only the Part and Assembly ribbons. Inventor also has ribbons such as
        /// ZeroDoc and Drawing, which this indexer rejects with ArgumentException.
        /// </summary>
        public Ribbons() { GetOrAdd("Part", "Part"); GetOrAdd("Assembly", "Assembly"); }
    }

    public class Ribbon : Named { public RibbonTabs RibbonTabs { get; } = new RibbonTabs(); }

    public class RibbonTabs : NamedList<RibbonTab>
    {
        public RibbonTab Add(string displayName, string internalName, string clientId, string targetTabInternalName = "", bool insertBeforeTargetTab = false, bool contextual = false)
        {
            if (Items.Any(t => t.InternalName == internalName)) throw new ArgumentException("The tab exists: " + internalName);
            // The client id, target tab, insert-before flag and contextual flag are ignored, so
            // the tab always goes at the end. Inventor places it by the target tab.
            return GetOrAdd(displayName, internalName);
        }
    }

    public class RibbonTab : Named { public RibbonPanels RibbonPanels { get; } = new RibbonPanels(); }

    public class RibbonPanels : NamedList<RibbonPanel>
    {
        public RibbonPanel Add(string displayName, string internalName, string clientId, string targetPanelInternalName = "", bool insertBeforeTargetPanel = false)
        {
            if (Items.Any(p => p.InternalName == internalName)) throw new ArgumentException("The panel exists: " + internalName);
            // As with tabs, the client id, target panel and insert-before flag are ignored, so the
            // panel is always appended.
            return GetOrAdd(displayName, internalName);
        }
    }

    public class RibbonPanel : Named { public CommandControls CommandControls { get; } = new CommandControls(); }

    public class CommandControl : Named
    {
        public ControlDefinition ControlDefinition { get; internal set; }
        public bool UseLargeIcon { get; internal set; }
    }

    public class CommandControls : NamedList<CommandControl>
    {
        /// <summary>Adds a button, after (or before) the control named as target when there is one.</summary>
        public CommandControl AddButton(ButtonDefinition buttonDefinition, bool useLargeIcon = false, bool showText = true, string targetControlInternalName = "", bool insertBeforeTargetControl = false)
        {
            var control = new CommandControl { ControlDefinition = buttonDefinition, InternalName = buttonDefinition.InternalName, DisplayName = buttonDefinition.DisplayName, UseLargeIcon = useLargeIcon };
            int target = Items.FindIndex(c => c.InternalName == targetControlInternalName);
            if (target < 0) Items.Add(control);
            else Items.Insert(insertBeforeTargetControl ? target : target + 1, control);
            return control;
        }
    }

    public class CommandManager
    {
        private readonly Application _application;
        internal CommandManager(Application application) { _application = application; }

        public ControlDefinitions ControlDefinitions { get; } = new ControlDefinitions();
        /// <summary>The interaction that runs, if any.</summary>
        public InteractionEvents ActiveInteraction { get; internal set; }

        public InteractionEvents CreateInteractionEvents() { return new InteractionEvents(this, _application.Documents.Active); }

        public void StopActiveCommand()
        {
            if (ActiveInteraction != null) ActiveInteraction.Stop();
        }
    }

    public class ControlDefinitions : NamedList<ControlDefinition>
    {
        public ButtonDefinition AddButtonDefinition(string displayName, string internalName, int classification, string clientId = "", string descriptionText = "", string toolTipText = "", object standardIcon = null, object largeIcon = null, int buttonDisplay = 0)
        {
            if (Items.Any(d => d.InternalName == internalName)) throw new ArgumentException("The command exists: " + internalName);
            // The classification, tool tip text and button display arguments are not stored.
            // Inventor keeps the tool tip in the definition's ToolTipText, which this stub lacks.
            var definition = new ButtonDefinition { DisplayName = displayName, InternalName = internalName, ClientId = clientId, DescriptionText = descriptionText, StandardIcon = standardIcon, LargeIcon = largeIcon };
            definition.Owner = this;
            Items.Add(definition);
            return definition;
        }
    }

    public class ControlDefinition : Named
    {
        internal ControlDefinitions Owner;
        public string ClientId { get; internal set; }
        public string DescriptionText { get; set; }
        public bool Enabled { get; set; } = true;
        public object StandardIcon { get; internal set; }
        public object LargeIcon { get; internal set; }
        public void Delete() { Owner.Items.Remove(this); }
    }

    public delegate void ButtonDefinitionExecuteEventHandler(NameValueMap Context);

    public class ButtonDefinition : ControlDefinition
    {
        public event ButtonDefinitionExecuteEventHandler OnExecute;
        public bool Pressed { get; set; }

        /// <summary>Runs the command as a click does; a disabled button does nothing.</summary>
        public void Execute()
        {
            if (Enabled && OnExecute != null)
                OnExecute(new NameValueMap());
        }
    }
}
