// Stands in for Solid Edge's add-in object and its command bars (SolidEdgeFramework): the bars an
// add-in adds to an environment, their buttons, and the button events. Press() is the user's
// click; Application.DoIdle asks each button to update its state.
using System;
using System.Collections.Generic;

namespace SolidEdgeFramework
{
    public class AddIn
    {
        private readonly Application _application;

        public AddIn(Application application) { _application = application; }

        /// <summary>The add-in's automation object, as the add-in sets it.</summary>
        public object Object { get; set; }
        public int GuiVersion { get; set; }

        /// <summary>A new command bar of the add-in in the named environment ("Part", "Assembly" ...).</summary>
        public CommandBar AddCommandBar(string EnvironmentName, string CommandBarName)
        {
            var bar = new CommandBar(EnvironmentName, CommandBarName);
            _application.CommandBars.Add(bar);
            return bar;
        }

        /// <summary>The add-in's command bars in one environment.</summary>
        public List<CommandBar> GetCommandBars(string EnvironmentName)
        {
            return _application.CommandBars.FindAll(bar => bar.EnvironmentName == EnvironmentName);
        }
    }

    public class CommandBar
    {
        internal CommandBar(string environmentName, string name)
        {
            EnvironmentName = environmentName;
            Name = name;
            Controls = new CommandBarControls();
        }

        public string EnvironmentName { get; private set; }
        public string Name { get; private set; }
        public CommandBarControls Controls { get; private set; }
    }

    public class CommandBarControls
    {
        internal readonly List<CommandBarButton> Buttons = new List<CommandBarButton>();

        public int Count { get { return Buttons.Count; } }
        public CommandBarButton Item(int Index) { return Buttons[Index - 1]; }

        public object Add(SeControlType Type, object Id, object Before, bool Temporary)
        {
            var button = new CommandBarButton();
            Buttons.Add(button);
            return button;
        }
    }

    public interface ISECommandBarButton
    {
        SeButtonStyle Style { get; set; }
        SeButtonState State { get; set; }
        string Caption { get; set; }
        string DescriptionText { get; set; }
        string TooltipText { get; set; }
        string Tag { get; set; }
        bool BuiltInFace { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        bool BeginGroup { get; set; }
        object CommandBarButtonEvents { get; }
        void LoadFace(string Filename);
    }

    public delegate void DISECommandBarButtonEvents_ClickEventHandler();
    public delegate void DISECommandBarButtonEvents_UpdateUIEventHandler();

    public interface DISECommandBarButtonEvents_Event
    {
        event DISECommandBarButtonEvents_ClickEventHandler Click;
        event DISECommandBarButtonEvents_UpdateUIEventHandler UpdateUI;
    }

    public class CommandBarButton : ISECommandBarButton, DISECommandBarButtonEvents_Event
    {
        public event DISECommandBarButtonEvents_ClickEventHandler Click;
        public event DISECommandBarButtonEvents_UpdateUIEventHandler UpdateUI;

        public SeButtonStyle Style { get; set; }
        public SeButtonState State { get; set; }
        public string Caption { get; set; }
        public string DescriptionText { get; set; }
        public string TooltipText { get; set; }
        public string Tag { get; set; }
        public bool BuiltInFace { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool BeginGroup { get; set; }
        public string FaceFile { get; private set; }
        public object CommandBarButtonEvents { get { return this; } }

        public void LoadFace(string Filename) { FaceFile = Filename; }

        /// <summary>The user clicks the button; a disabled button does nothing.</summary>
        public void Press()
        {
            if (Enabled && Click != null) Click();
        }

        internal void RaiseUpdateUI()
        {
            if (UpdateUI != null) UpdateUI();
        }
    }
}
