/*
 * Builds and maintains a WPF Ribbon from menu descriptions made of NRibbon, NMenu, NAction and
 * related items. FillRibbon clears the tabs and sends each top-level menu, by its tag, to the
 * application menu, the quick access toolbar, that toolbar's customize button, or a ribbon tab
 * filled group by group. Menu buttons, split-button drop-downs and empty tabs load their content
 * only when opened or shown, by running a GetContextMenuCommand. Clicks are forwarded to
 * WidgetUtil.RunAction. The class also keeps per-button enable states for the quick access
 * toolbar, writes the ribbon's minimized state into a preference, and remembers and restores the
 * selected tab across refills; OnLoad attaches the minimize listener that Dispose removes.
 */
using IxteTia.Bridge;
using IxteTia.Controls;
using IxteTia.Help;
using IxteTia.XFiles;
using IxteTia.XFiles.XML;
using Communication.Communication.DocClient;
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxteTia.ControlsImpl
{
  /// <summary>
  /// Holds one Ribbon for its whole lifetime. The constructor registers the contextual tab groups
  /// and the selection handler straight away, so the ribbon passed in must already exist.
  /// </summary>
  public class RibbonManager
  {
    // Enable this to get all-upper-case representation of ribbon tab names.
    public const bool UPPER_CASE_RIBBON_TABS = false;

    /// <summary>
    /// Root name used as the first part of every WidgetPath this class creates, and passed as the
    /// toolbar id in the context-menu commands it sends.
    /// </summary>
    public const String MAINCORETOOLBAR = "maincoretoolbar";
    /// <summary>
    /// FILEMENU, QUICKMENU, QUICKCUSTOM and RIBBONCONTEXTMENU are compared against NMenu.Tag in
    /// FillRibbon to decide where each top-level menu goes. GetControl also routes names that start
    /// with FILEMENU or QUICKMENU, optionally after the WIDGET context type, away from the tab
    /// search.
    /// </summary>
    public const String FILEMENU = "mainfilemenu";
    public const String QUICKMENU = "quickmenu";
    public const String QUICKCUSTOM = "quickcustom";
    public const String RIBBONCONTEXTMENU = "ribboncontextmenu";
    public const String MAINMENU = "mainmenu";

    public const String APPLICATION_MENU = "application_menu%";
    public const String APPLICATION_TOOLBAR = "application_toolbar";
    public const String APPLICATION_TAB = "application_tab%";
    /// <summary>
    /// When any top-level menu has this tag, FillRibbon skips every plain mainfilemenu tab, so only
    /// one source fills the application menu.
    /// </summary>
    public const String APPLICATION_FILEMENU = "application_filemenu";

    /// <summary>
    /// Counter advanced on each click of the develop tab's Remote Doc Client button. Its value
    /// modulo 6 picks the next entry in TEST_TOPICS, so the seventh click (drCtr 6) wraps back to
    /// index 0.
    /// </summary>
    private int drCtr = 0;

    /// <summary>
    /// Handler that the latest FillApplicationMenu attached to the application menu's
    /// DropDownOpened. It is kept so the next fill can detach it before attaching its own.
    /// </summary>
    private EventHandler applicationMenuDropDownHandler = null;
    /// <summary>
    /// Set once the ribbon-wide ContextMenuOpening handler is attached, so repeated FillRibbon
    /// calls do not stack several handlers on the ribbon.
    /// </summary>
    private bool ribbonContextMenuAdded = false;

    /// <summary>
    /// Parallel arrays: index i pairs a contextual tab group name with the locale key of its title.
    /// The constructor creates one RibbonContextualTabGroup per pair, so both arrays must keep the
    /// same length and order.
    /// </summary>
    private readonly String[] CONTEXTUALTABS = new String[] { "plottools", "reporttools", "viewtools", "designFeature", "designFeaturePair", "designProperty", "designComponent" };
    private readonly String[] CONTEXTUALTITLES = new String[] { "Plot_tools", "Report_tools", "View_tools", "Feature", "Pair_feature", "Property", "Component" };

    private readonly MainWindow mainWindow;
    private readonly MainWindowView mainWindowView;
    private System.Windows.Controls.Ribbon.Ribbon ribbon;

    /// <summary>
    /// Name of the tab recorded by StoreCurrentSelection; null when no CsRibbonTab was selected at
    /// that moment.
    /// </summary>
    private String selectedTab = null;
    /// <summary>
    /// Set by a tab's visibility handler when the remembered tab becomes hidden.
    /// RestoreCurrentSelection acts only while it is true and clears it afterwards.
    /// </summary>
    private bool restoreSelectedTab = false;

    /// <summary>
    /// True after FillRibbon when at least one visible tab was filled; when it is false, FillRibbon
    /// forces the ribbon to minimize.
    /// </summary>
    internal bool HasOpenTabs = false;

    /// <summary>
    /// One-shot permission: on the next visibility change of a contextual tab, the tab is selected
    /// if it became visible. The handler resets this to false on any such change, visible or not.
    /// </summary>
    internal bool AllowNextContextualTabSwitch = false;

    /// <summary>
    /// Whether the quick access toolbar as a whole is enabled. It is combined with each button's
    /// stored state to compute that button's actual IsEnabled.
    /// </summary>
    private bool IsQuickAccessToolBarEnabled = true;
    /// <summary>
    /// Per-button record: IsReallyEnabled is the state the action asked for, and
    /// AllowsEnableWhileToolBarDisabled lets the button stay enabled while the toolbar itself is
    /// disabled.
    /// </summary>
    private class QuickAccessEnabledState
    {
      internal bool IsReallyEnabled;
      internal bool AllowsEnableWhileToolBarDisabled;
      internal QuickAccessEnabledState(bool isReallyEnabled, bool allowsEnableWhileToolBarDisabled)
      {
        IsReallyEnabled = isReallyEnabled;
        AllowsEnableWhileToolBarDisabled = allowsEnableWhileToolBarDisabled;
      }
    }
    /// <summary>
    /// Keyed by button Name and rebuilt in CreateQuickAccessToolBar. SetQuickAccessMenuItemEnable
    /// and SetQuickAccessToolBarEnabled index it directly, so a toolbar button whose name is
    /// missing here raises KeyNotFoundException.
    /// </summary>
    private Dictionary<string, QuickAccessEnabledState> QuickAccessToolBarEnableStates = new Dictionary<string, QuickAccessEnabledState>();

    public RibbonManager(MainWindow mainWindow, MainWindowView mainWindowView, System.Windows.Controls.Ribbon.Ribbon ribbon)
    {
      this.mainWindow = mainWindow;
      this.mainWindowView = mainWindowView;
      this.ribbon = ribbon;

      // Each group is named after the CONTEXTUALTABS entry and titled with the FlLocale string for
      // the matching CONTEXTUALTITLES key.
      for (int i = 0; i < CONTEXTUALTABS.Count(); i++)
      {
        String title = RallaVik.FlLocale.getString(CONTEXTUALTITLES[i], true);
        addTabGroup(CONTEXTUALTABS[i], title);
      }

      // Attaches the SelectionChanged handler that records tab switches and leaves full-window
      // mode.
      addEventHandlers();
    }

    /// <summary>
    /// Resolves a widget by name, checking in this order: quick access items (prefix WIDGET +
    /// quickmenu), the toolbar itself (exact quickmenu), file-menu prefixes in the application
    /// menu, then every tab. Names matching one of the earlier prefixes are never searched in the
    /// tabs, and null is returned when nothing matches.
    /// </summary>
    public FrameworkElement GetControl(String name)
    {
      // The prefix is the enum name of the WIDGET context type followed by quickmenu, so a name
      // such as WIDGETquickmenuSave is looked up inside the quick access toolbar.
      if (name.StartsWith(Rennetor.NData.NAction.ActionContextType.WIDGET.ToString() + QUICKMENU))
      {
        return LogicalTreeHelper.FindLogicalNode(ribbon.QuickAccessToolBar, name) as FrameworkElement;
      }

      if (name == QUICKMENU)
      {
        return ribbon.QuickAccessToolBar;
      }

      if (name.StartsWith(Rennetor.NData.NAction.ActionContextType.WIDGET.ToString() + FILEMENU)
       || name.StartsWith(FILEMENU)
       || name.StartsWith(Rennetor.NData.NAction.ActionContextType.WIDGET.ToString() + APPLICATION_FILEMENU)
       || name.StartsWith(APPLICATION_FILEMENU))
      {
        // Before the first fill there may be no application menu. File-menu names then resolve to
        // null instead of falling through to the tab search.
        if (ribbon.ApplicationMenu != null)
        {
          return LogicalTreeHelper.FindLogicalNode(ribbon.ApplicationMenu, name) as FrameworkElement;
        }
        else
        {
          return null;
        }
      }

      return GetControlInTabs(name);
    }

    /// <summary>
    /// Searches each CsRibbonTab's logical tree, starting with the tab itself, and returns the
    /// first element whose Name equals name. Items in ribbon.Items that are not CsRibbonTab are
    /// skipped, and null means no tab contains the name.
    /// </summary>
    private FrameworkElement GetControlInTabs(String name)
    {
      foreach (CsRibbonTab tab in ribbon.Items.OfType<CsRibbonTab>())
      {
        var item = LogicalTreeHelper.FindLogicalNode(tab, name) as FrameworkElement;
        if (item != null)
        {
          return item;
        }
      }
      return null;
    }

    /// <summary>
    /// A menu without a KeyTip is treated as temporary, so it is discarded and rebuilt. A
    /// non-temporary menu gets KeyTip F and the Loaded handler that swaps its image for text; a
    /// temporary one gets neither, so the next call replaces it again. An existing permanent menu
    /// is kept and only emptied.
    /// </summary>
    public void ensureApplicationMenuCreated(bool temporary)
    {
      if (ribbon.ApplicationMenu != null
          && ribbon.ApplicationMenu.KeyTip == null)
      {
        ribbon.ApplicationMenu = null;
      }

      if (ribbon.ApplicationMenu == null)
      {
        var menu = new RibbonApplicationMenu();
        if (!temporary)
        {
          menu.KeyTip = "F";
          menu.Loaded += new RoutedEventHandler(ApplicationMenu_Loaded);
        }
        ribbon.ApplicationMenu = menu;
      }
      else
      {
        // Reusing the same menu object means its Loaded handler and the image replacement are not
        // attached a second time.
        ribbon.ApplicationMenu.Items.Clear();
      }
    }

    void ApplicationMenu_Loaded(object sender, RoutedEventArgs e)
    {
      ReplaceApplicationMenuImage();
    }

    /// <summary>
    /// While true, minimizeChanged ignores IsMinimized changes, so changes made by the code are not
    /// written back as the user's preference.
    /// </summary>
    private bool minimizeMute = false;

    public void MuteMinimizeListener(bool mute)
    {
      minimizeMute = mute;
    }

    /// <summary>
    /// Subscribes minimizeChanged to IsMinimized changes through a DependencyPropertyDescriptor;
    /// Dispose removes the same handler from the same ribbon.
    /// </summary>
    public void OnLoad()
    {
      DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.Ribbon.Ribbon.IsMinimizedProperty, typeof(System.Windows.Controls.Ribbon.Ribbon)).AddValueChanged(ribbon, minimizeChanged);
    }

    public void Dispose()
    {
      DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.Ribbon.Ribbon.IsMinimizedProperty, typeof(System.Windows.Controls.Ribbon.Ribbon)).RemoveValueChanged(ribbon, minimizeChanged);
    }

    /// <summary>
    /// Writes the new state into preference general.custom.minimizeribbon through a
    /// SetPreferenceCommand. It does so only when not muted and when the state differs from the
    /// stored value, so unchanged states send no command.
    /// </summary>
    private void minimizeChanged(Object o, EventArgs args)
    {
      bool minimized = ribbon.IsMinimized;
      if (!minimizeMute && Preferences.GetInstance().GetBoolean("general.custom.minimizeribbon") != minimized)
      {
        BridgeCommand command = new SetPreferenceCommand("general.custom.minimizeribbon", minimized);
        mainWindow.CommandManager.Run(command);
      }
    }

    /// <summary>
    /// Workaround to replace ribbon menu icon with text.
    /// </summary>
    private void ReplaceApplicationMenuImage()
    {
      // Walks the application menu's template by fixed positions. Child 0 must be a Grid with at
      // least three children, whose child 0 is the toggle button and child 2 the popup. Any
      // mismatch returns silently and leaves the default image in place.
      RibbonApplicationMenu applicationMenu = ribbon.ApplicationMenu;
      if (VisualTreeHelper.GetChildrenCount(applicationMenu) == 0)
      {
        return;
      }
      Grid grid = VisualTreeHelper.GetChild(applicationMenu, 0) as Grid;
      if (grid == null || grid.Children.Count < 3)
      {
        return;
      }
      RibbonToggleButton toggleButton = grid.Children[0] as RibbonToggleButton;
      if (toggleButton == null)
      {
        return;
      }

      ReplaceImage(toggleButton, applicationMenu.Label);

      // The popup contains its own copy of the toggle button, which is patched from the Opened
      // event rather than here.
      Popup popup = grid.Children[2] as Popup;
      if (popup == null)
      {
        return;
      }

      // Declared before it is assigned so the lambda can unsubscribe itself. It stays attached
      // through every open until the inner toggle button is found and patched, and then it no
      // longer runs.
      EventHandler popupOpenedHandler = null;
      popupOpenedHandler = (param0, param1) =>
      {
        Decorator decorator = popup.Child as Decorator;
        if (decorator == null)
        {
          return;
        }
        Grid popupGrid = decorator.Child as Grid;
        if (popupGrid == null || popupGrid.Children.Count <= 0)
        {
          return;
        }
        // Child 1 of the popup grid is expected to be the canvas that holds the popup's toggle
        // button.
        Canvas popupCanvas = popupGrid.Children[1] as Canvas;
        if (popupCanvas == null)
        {
          return;
        }
        RibbonToggleButton tb = popupCanvas.Children[0] as RibbonToggleButton;
        if (tb != null)
        {
          ReplaceImage(tb, applicationMenu.Label);
          popup.Opened -= popupOpenedHandler;
        }
      };

      popup.Opened += popupOpenedHandler;
    }

    /// <summary>
    /// Fades the toggle button's Border (child 1 of its template grid) to 0.6 opacity. It then
    /// replaces the first element of the StackPanel at child 2 with a white TextBlock showing the
    /// localized File string.
    /// </summary>
    private void ReplaceImage(RibbonToggleButton toggleButton, String text)
    {
      if (VisualTreeHelper.GetChildrenCount(toggleButton) == 0)
      {
        return;
      }
      Grid innerGrid = VisualTreeHelper.GetChild(toggleButton, 0) as Grid;
      if (innerGrid == null || innerGrid.Children.Count < 3)
      {
        return;
      }
      Border border = innerGrid.Children[1] as Border;
      if (border != null)
      {
        border.Opacity = 0.6;
      }
      StackPanel panel = innerGrid.Children[2] as StackPanel;
      if (panel == null || panel.Children.Count < 0)
      {
        return;
      }
      UIElementCollection children = panel.Children;
      // Child 0 of the panel is taken to be the image. Removing it and inserting the text at index
      // 0 puts the label where the image was.
      children.RemoveAt(0);
      TextBlock textBlock = new TextBlock();
      textBlock.Text = FlLocale.getString("File");
      textBlock.Foreground = Brushes.White;
      children.Insert(0, textBlock);
    }

    /// <summary>
    /// FillRibbon calls this with preference general.custom.quickaccessabove on every refill.
    /// </summary>
    public void UpdateQuickAccessPosition(bool above)
    {
      ribbon.ShowQuickAccessToolBarOnTop = above;
    }

    /// <summary>
    /// When the ribbon is expanded with no tab selected (SelectedIndex -1), SelectRibbonTab with an
    /// empty name selects the first visible tab, because every name starts with the empty string.
    /// </summary>
    public void UpdateRibbonMinimize(bool minimized)
    {
      ribbon.IsMinimized = minimized;
      int selectedTab = ribbon.SelectedIndex;
      if (!minimized && selectedTab == -1)
      {
        SelectRibbonTab("");
      }
    }

    /// <summary>
    /// Appends one application-menu entry per GUI-targeted item: actions become menu items,
    /// NMenuWithAction a split item with its submenu, NMenu a submenu item, and separators a
    /// RibbonSeparator. NMenuWithAction is tested before NMenu because it is also an NMenu. Returns
    /// the number of entries added, and FillRibbon collapses the application menu when it is 0. The
    /// application menu must already exist.
    /// </summary>
    private int FillApplicationMenu(NMenu nMenu)
    {
      int nrOfItems = 0;
      RibbonApplicationMenu applicationMenu = ribbon.ApplicationMenu;

      foreach (NMenuItem item in nMenu.Items)
      {
        // Items not targeted at the GUI are skipped and are not counted.
        if (!item.IsTargetGUI()) continue;
        if (item is NAction)
        {
          nrOfItems++;
          NAction nAction = (NAction)item;
          RibbonApplicationMenuItem appMenuItem = new RibbonApplicationMenuItem();
          SetupRibbonMenuItem(nMenu, appMenuItem, nAction);
          decorateApplicationMenuText(appMenuItem, nAction.Text);
          applicationMenu.Items.Add(appMenuItem);
        }
        else if (item is NMenuWithAction)
        {
          nrOfItems++;
          NMenuWithAction nSplitButton = (NMenuWithAction)item;
          NAction nAction = nSplitButton.Action;
          RibbonApplicationSplitMenuItem splitAppMenuItem = new RibbonApplicationSplitMenuItem();
          SetupRibbonMenuItem(nMenu, splitAppMenuItem, nAction);
          decorateApplicationMenuText(splitAppMenuItem, nSplitButton.Text);
          GetApplicationSubMenu(nSplitButton, splitAppMenuItem);
          applicationMenu.Items.Add(splitAppMenuItem);
        }
        else if (item is NMenu)
        {
          nrOfItems++;
          NMenu nMenuButton = (NMenu)item;
          RibbonApplicationMenuItem appMenuItem = new RibbonApplicationMenuItem();
          appMenuItem.Name = WidgetUtil.GetWidgetName(nMenuButton.FullName);
          appMenuItem.Tag = new WidgetPath(MAINCORETOOLBAR, nMenuButton.Tag, nMenuButton.Tag);
          // A trailing ... is stripped from the header, so Open... becomes Open.
          appMenuItem.Header = decorateApplicationMenuText(nMenuButton.Text);

          if (nMenuButton.Icon != null)
          {
            appMenuItem.ImageSource = WidgetUtil.GetLargeImageSource(nMenuButton.Icon);
          }
          GetApplicationSubMenu(nMenuButton, appMenuItem);
          appMenuItem.IsEnabled = nMenuButton.IsEnabled;
          if (nMenuButton.IsVisible)
          {
            appMenuItem.Visibility = Visibility.Visible;
          }
          else
          {
            appMenuItem.Visibility = Visibility.Collapsed;
          }
          applicationMenu.Items.Add(appMenuItem);
        }
        else if (item is NMenuSeparator)
        {
          nrOfItems++;
          RibbonSeparator appMenuItem = new RibbonSeparator();
          applicationMenu.Items.Add(appMenuItem);
        }
      }

      // The DropDownOpened handler of the previous fill is replaced, so a reused menu runs one
      // refresh per open.
      if (applicationMenuDropDownHandler != null)
      {
        ribbon.ApplicationMenu.DropDownOpened -= applicationMenuDropDownHandler;
      }
      applicationMenuDropDownHandler = new EventHandler((object s, EventArgs e) =>
      {
        // Each opening waits for an UpdateDesktopMenuCommand for this menu's tag before the
        // drop-down shows.
        mainWindow.CommandManager.RunAndWait(new UpdateDesktopMenuCommand(mainWindow, nMenu.Tag));
      });
      ribbon.ApplicationMenu.DropDownOpened += applicationMenuDropDownHandler;
      return nrOfItems;
    }

    /// <summary>
    /// Writes only when stripping changed the text. If the header already holds a TextBlock, only
    /// its Text is updated, so the header element and its foreground handling stay in place.
    /// </summary>
    private void decorateApplicationMenuText(RibbonMenuItem menuItem, String text)
    {
      String newText = decorateApplicationMenuText(text);
      if (text != newText)
      {
        if (menuItem.Header is TextBlock)
        {
          ((TextBlock)menuItem.Header).Text = newText;
        }
        else
        {
          menuItem.Header = newText;
        }
      }
    }

    /// <summary>
    /// Strips one trailing ..., so Save As... gives Save As. Null, and texts without the ending,
    /// are returned unchanged.
    /// </summary>
    private String decorateApplicationMenuText(String text)
    {
      if (text != null && text.EndsWith("..."))
      {
        return text.Substring(0, text.Length - 3);
      }
      return text;
    }

    /// <summary>
    /// Adds only actions and separators to the submenu. Nested menus and split items inside it are
    /// not added.
    /// </summary>
    private void GetApplicationSubMenu(NMenu nMenu, RibbonMenuItem menuItem)
    {
      foreach (NMenuItem item in nMenu.Items)
      {
        if (!item.IsTargetGUI()) continue;
        if (item is NAction)
        {
          NAction nAction = (NAction)item;
          RibbonApplicationMenuItem appMenuItem = new RibbonApplicationMenuItem();
          SetupRibbonMenuItem(nMenu, appMenuItem, nAction);
          decorateApplicationMenuText(appMenuItem, nAction.Text);
          menuItem.Items.Add(appMenuItem);
        }
        else if (item is NMenuSeparator)
        {
          RibbonSeparator appMenuItem = new RibbonSeparator();
          menuItem.Items.Add(appMenuItem);
        }
      }
    }

    /// <summary>
    /// Rebuilds the toolbar buttons and the enable-state map together, so every button gets a map
    /// entry keyed by its Name. Only NAction items become buttons. Each is set up through
    /// NWidgetToWpf.setAction, gets the quickaccesstoolbarbutton style and has no context menu.
    /// </summary>
    public void CreateQuickAccessToolBar(NMenu nMenu)
    {
      EnsureQuickAccessCreated();


      ribbon.QuickAccessToolBar.Items.Clear();
      QuickAccessToolBarEnableStates.Clear();
      foreach (NMenuItem item in nMenu.Items)
      {
        if (item is NAction)
        {
          NAction nAction = (NAction)item;
          NWidgetToWpf widget2Wpf = new NWidgetToWpf(mainWindow, null, MAINCORETOOLBAR, MAINCORETOOLBAR, false);
          RibbonToolBarButton button = new RibbonToolBarButton();
          widget2Wpf.setAction(button, nMenu.Tag, nAction, item, nMenu);
          button.Style = (Style)mainWindowView.FindResource("quickaccesstoolbarbutton");
          button.ContextMenu = null;
          ribbon.QuickAccessToolBar.Items.Add(button);

          // Dictionary.Add throws if two actions produce the same button name.
          QuickAccessToolBarEnableStates.Add(button.Name, new QuickAccessEnabledState(nAction.IsEnabled, nAction.AllowEnabledWhileParentDisabled));
        }
      }
    }
    /// <summary>
    /// Records the requested state even while the toolbar is disabled, so a later
    /// SetQuickAccessToolBarEnabled(true) can restore it. The control itself changes now only if
    /// the toolbar is enabled or the button may be enabled regardless.
    /// </summary>
    internal void SetQuickAccessMenuItemEnable(FrameworkElement control, bool enabled)
    {
      QuickAccessToolBarEnableStates[control.Name].IsReallyEnabled = enabled;
      if (IsQuickAccessToolBarEnabled || QuickAccessToolBarEnableStates[control.Name].AllowsEnableWhileToolBarDisabled)
        control.IsEnabled = enabled;
    }
    /// <summary>
    /// Creates the toolbar with a quickmenu WidgetPath tag, or tags a toolbar that already exists.
    /// A null Tag marks a toolbar not yet set up here, so the IsEnabledChanged handler is attached
    /// once per toolbar object.
    /// </summary>
    public void EnsureQuickAccessCreated()
    {
      if (ribbon.QuickAccessToolBar == null)
      {
        RibbonQuickAccessToolBar quickAccessToolBar = new RibbonQuickAccessToolBar();
        quickAccessToolBar.Tag = new WidgetPath(MAINCORETOOLBAR, QUICKMENU, QUICKMENU);
        ribbon.QuickAccessToolBar = quickAccessToolBar;

        ribbon.QuickAccessToolBar.IsEnabledChanged += new DependencyPropertyChangedEventHandler(BlockedRibbonElement_IsEnabledChanged);
      }
      else if(ribbon.QuickAccessToolBar.Tag == null)
      {
        ribbon.QuickAccessToolBar.Tag = new WidgetPath(MAINCORETOOLBAR, QUICKMENU, QUICKMENU);
        ribbon.QuickAccessToolBar.IsEnabledChanged += new DependencyPropertyChangedEventHandler(BlockedRibbonElement_IsEnabledChanged);
      }
    }
    /// <summary>
    /// Reapplies the current toolbar flag to every button, recomputing each button's enabled state
    /// from the map.
    /// </summary>
    internal void ResetQuickAccessToolBarEnabled()
    {
      SetQuickAccessToolBarEnabled(IsQuickAccessToolBarEnabled);
    }
    /// <summary>
    /// Button enabled = IsReallyEnabled &amp;&amp; (AllowsEnableWhileToolBarDisabled || enabled). A
    /// button requested enabled but without the allowance is turned off when enabled is false and
    /// back on when it is true. Items that are not ButtonBase are skipped. The toolbar must exist
    /// and every button name must be in the map.
    /// </summary>
    internal void SetQuickAccessToolBarEnabled(bool enabled)
    {
      IsQuickAccessToolBarEnabled = enabled;
      foreach (Object item in ribbon.QuickAccessToolBar.Items)
      {
        ButtonBase button = item as ButtonBase;
        if (button != null)
        {
          button.IsEnabled = QuickAccessToolBarEnableStates[button.Name].IsReallyEnabled && (QuickAccessToolBarEnableStates[button.Name].AllowsEnableWhileToolBarDisabled || enabled);
        }
      }
      // The customize menu button follows the toolbar flag directly, with no stored state of its
      // own.
      ribbon.QuickAccessToolBar.CustomizeMenuButton.IsEnabled = enabled;
    }

    /// <summary>
    /// Builds the customize drop-down as a lazily filled RibbonMenuButton from the quickcustom menu
    /// and installs it as the toolbar's CustomizeMenuButton.
    /// </summary>
    private void CreateQuickCustomMenu(NMenu nMenu)
    {
      EnsureQuickAccessCreated();

      RibbonMenuButton menuButton = new RibbonMenuButton();
      SetupRibbonMenuButton(nMenu, menuButton);


      ribbon.QuickAccessToolBar.CustomizeMenuButton = menuButton;
    }

    /// <summary>
    /// The help button is set as HelpPaneContent, replacing any earlier one, and asks HelpManager
    /// for context help on click. When not visible it is Hidden rather than Collapsed, so it keeps
    /// its layout space.
    /// </summary>
    private void addHelpButton(bool visible)
    {
      RibbonButton helpButton = new CsRibbonButton();
      helpButton.HorizontalAlignment = HorizontalAlignment.Right;
      helpButton.Name = "HelpButton";
      helpButton.SmallImageSource = WidgetUtil.GetImageSource("dynamic_help.png");
      helpButton.ToolTip = FlLocale.getString("Help");
      helpButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        mainWindow.HelpManager.GetContextHelp(false);
      });
      helpButton.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
      ribbon.HelpPaneContent = helpButton;
    }

    /// <summary>
    /// Rebuilds the ribbon from an NRibbon. A first pass only checks whether any top-level menu has
    /// tag application_filemenu; if one does, the second pass skips plain mainfilemenu menus. The
    /// first visible tab filled becomes selected. ribbon.ApplicationMenu must exist by the end,
    /// because its Visibility is set without a null check.
    /// </summary>
    public void FillRibbon(NRibbon nRibbon)
    {
      if (!ribbonContextMenuAdded)
      {
        AddRibbonContextMenu(ribbon); // add context menu to the whole ribbon control
        ribbonContextMenuAdded = true;
      }

      bool addStandardFileMenu = false;
      {
        List<NMenu> tabs = nRibbon.Tabs;
        foreach (NMenu nMenu in tabs)
        {
          if (APPLICATION_FILEMENU.Equals(nMenu.Tag))
          {
            addStandardFileMenu = true;
          }
        }
      }

      // After clearing, GetTab finds no tab from earlier fills and creates fresh ones. A tag that
      // appears twice in one NRibbon reuses the tab made earlier in this pass, which is then
      // cleared and refilled.
      ribbon.Items.Clear();
      HasOpenTabs = false;

      TimerGroup timerGroup = new TimerGroup("RibbonManager.FillRibbon");
      {
        bool selectedTabHasBeenSet = false;
        int tabsCount = 0;
        List<NMenu> tabs = nRibbon.Tabs;
        int appMenuItemsCount = 0;
        foreach (NMenu nMenu in tabs)
        {
          if (!nMenu.IsTargetGUI()) continue;

          if (FILEMENU.Equals(nMenu.Tag) && addStandardFileMenu)
          {
            continue;
          }

          if (FILEMENU.Equals(nMenu.Tag) || APPLICATION_FILEMENU.Equals(nMenu.Tag))
          {
            timerGroup.Start("FillApplicationMenu");
            appMenuItemsCount = FillApplicationMenu(nMenu);
            timerGroup.StopLast();
            continue;
          }

          if (QUICKMENU.Equals(nMenu.Tag))
          {
            timerGroup.Start("CreateQuickAccessToolBar");
            CreateQuickAccessToolBar(nMenu);
            timerGroup.StopLast();
            continue;
          }

          if (QUICKCUSTOM.Equals(nMenu.Tag))
          {
            timerGroup.Start("CreateQuickCustomMenu");
            CreateQuickCustomMenu(nMenu);
            timerGroup.StopLast();
            continue;
          }

          // Ribbon context menu is used in all widgets and need not be handled here.
          if (RIBBONCONTEXTMENU.Equals(nMenu.Tag))
          {
            continue;
          }

          timerGroup.Start("FillTab." + nMenu.Tag);
          CsRibbonTab tab = GetTab(nMenu);
          tab.Items.Clear();
          FillTab(tab, nMenu);
          // Hidden tabs are never selected here and do not count in tabsCount.
          if (!selectedTabHasBeenSet && nMenu.IsVisible)
          {
            tab.IsSelected = true;
            selectedTabHasBeenSet = true;
          }
          timerGroup.StopLast();

          tabsCount += nMenu.IsVisible ? 1 : 0;
        }

        // The develop tab is added only in develop mode, with at least one visible tab, and when
        // standard menus are requested.
        if (SystemUtil.IsDevelop() && tabsCount > 0 && nRibbon.ShowStandardMenus)
        {
          addDevelopTab();
        }

        timerGroup.Start("addHelpButton");
        addHelpButton(nRibbon.ShowHelpButton);
        timerGroup.StopLast();

        timerGroup.Stop();
        TimerUtil.GetInstance().UpdateLog(timerGroup, "\n");

        HasOpenTabs = tabsCount > 0;

        // A file menu whose items are all non-GUI gives a count of 0 and a collapsed application
        // menu. The count is also 0 when this NRibbon has no file menu at all.
        bool appMenuVisible = appMenuItemsCount > 0;
        ribbon.ApplicationMenu.Visibility = appMenuVisible ? Visibility.Visible : Visibility.Collapsed;

        // The ribbon is minimized if the preference says so or if there are no visible tabs. The
        // listener is muted around the assignment, so a forced minimize is not saved as the user's
        // preference.
        bool minimized = Preferences.GetInstance().GetBoolean("general.custom.minimizeribbon");
        minimized |= !HasOpenTabs;
        MuteMinimizeListener(true);
        ribbon.IsMinimized = minimized;
        MuteMinimizeListener(false);

        UpdateQuickAccessPosition(Preferences.GetInstance().GetBoolean("general.custom.quickaccessabove"));
      }
    }



    /// <summary>
    /// Rebuilds the context menu at every ContextMenuOpening by fetching the ribbon context menu
    /// and waiting for the answer. When the answer carries no menu, whatever context menu the
    /// element already has is left untouched.
    /// </summary>
    private void AddRibbonContextMenu(FrameworkElement elem)
    {
      elem.ContextMenuOpening += new ContextMenuEventHandler((object s, ContextMenuEventArgs e) =>
      {
        BridgeCommand command = new GetContextMenuCommand(mainWindow, RIBBONCONTEXTMENU, MAINCORETOOLBAR, null, null, NAction.ActionContextType.WIDGET.ToString(), null, RIBBONCONTEXTMENU, true);
        CommandAnswer answer = mainWindow.CommandManager.RunAndWait(command);
        if (answer.Menu != null)
        {
          WidgetUtil.AddContextMenu(elem);
          WidgetUtil.GetContextMenu(mainWindow, elem.ContextMenu, answer.Menu, MAINCORETOOLBAR);
        }
      });
    }

    /// <summary>
    /// Only NMenuSection items directly under the tab become groups; other item kinds at that level
    /// are ignored. Each group gets its own context menu handler and is filled before its enabled
    /// and visibility state is applied.
    /// </summary>
    public void FillTab(CsRibbonTab tab, NMenu menu)
    {
      CsRibbonSection section = null;
      foreach (NMenuItem item in menu.Items)
      {
        NMenuSection nSection = item as NMenuSection;

        if (nSection != null)
        {
          section = new CsRibbonSection();
          {
            AddRibbonContextMenu(section);
            section.Tag = new WidgetPath(MAINCORETOOLBAR, nSection.Tag, nSection.Tag);
            section.Name = WidgetUtil.GetWidgetName(nSection.FullName);
            section.Header = nSection.Text;
            section.BlockWithGUI = nSection.IsRibbonItemToBeBlocked;

            if (nSection.Icon != null)
            {
              section.SmallImageSource = WidgetUtil.GetSmallImageSource(nSection.Icon);
              section.LargeImageSource = WidgetUtil.GetLargeImageSource(nSection.Icon);
            }

            // The tab menu is passed along so split buttons can report the tab's full name when
            // they run their action.
            FillSection(section, menu, nSection);
            section.IsEnabled = nSection.IsEnabled;
            if (nSection.IsVisible)
            {
              section.Visibility = Visibility.Visible;
            }
            else
            {
              section.Visibility = Visibility.Collapsed;
            }
          }
          tab.Items.Add(section);
        }
      }
    }

    /// <summary>
    /// Maps each GUI-targeted section item. Actions become ribbon or toggle buttons;
    /// NMenuWithAction becomes a split button whose main part runs the action and whose drop-down
    /// loads lazily; NMenu becomes a lazily filled menu button; separators become vertical
    /// separators. NMenuWithAction is tested before NMenu because it is also an NMenu.
    /// </summary>
    public void FillSection(RibbonGroup ribbonGroup, NMenu nMenu, NMenuSection section)
    {
      foreach (NMenuItem item in section.Items)
      {
        if (!item.IsTargetGUI()) continue;
        if (item is NAction)
        {
          NAction nAction = (NAction)item;
          ButtonBase button = SetupRibbonButton(section, nAction, item);
          ribbonGroup.Items.Add(button);
        }
        else if (item is NMenuWithAction)
        {
          NMenuWithAction nSplitButton = (NMenuWithAction)item;
          RibbonSplitButton splitButton = new RibbonSplitButton();
          SetupRibbonMenuButton(nSplitButton, splitButton);
          NAction nAction = nSplitButton.Action;
          // SetupRibbonMenuButton set Tag, Name and Label from the submenu. These lines overwrite
          // them with the action's values, so the split button is identified as the action while
          // its drop-down still loads the submenu's tag.
          splitButton.Tag = new WidgetPath(MAINCORETOOLBAR, nAction.Tag, nAction.Tag);
          splitButton.Name = WidgetUtil.GetWidgetName(nAction, section.FullName, item);
          splitButton.Label = nAction.Text;
          splitButton.IsEnabled = nAction.IsEnabled;
          if (nAction.IsVisible)
          {
            splitButton.Visibility = Visibility.Visible;
          }
          else
          {
            splitButton.Visibility = Visibility.Collapsed;
          }
          SetupSize(splitButton, GetControlSize(nAction.PreferredSize), nAction.Icon != null ? nAction.Icon.Name : null);
          splitButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
          {
            WidgetUtil.RunAction(mainWindow, nAction.Tag, null, nAction.Context, nAction.WidgetPathTag, nMenu.FullName);
          });
          ribbonGroup.Items.Add(splitButton);
        }
        else if (item is NMenu)
        {
          NMenu nMenuButton = (NMenu)item;
          RibbonMenuButton menuButton = new RibbonMenuButton();
          SetupRibbonMenuButton(nMenuButton, menuButton);
          ribbonGroup.Items.Add(menuButton);
        }
        else if (item is NMenuSeparator)
        {
          RibbonSeparator separator = new RibbonSeparator();
          separator.Style = (Style)mainWindowView.FindResource("RibbonVerticalSeparator");
          ribbonGroup.Items.Add(separator);
        }
      }
    }

    /// <summary>
    /// Applies the size definition and images only when an icon name is given. Buttons without an
    /// icon keep default sizing and get no context menu. The large image is loaded only for large
    /// sizes, and each sized button is kept from being added to the quick access toolbar directly.
    /// </summary>
    private void SetupSize(FrameworkElement button, RibbonControlSizeDefinition size, String icon)
    {
      if (icon == null || icon.Length == 0)
      {
        return;
      }

      if (button is System.Windows.Controls.Ribbon.RibbonButton)
      {
        System.Windows.Controls.Ribbon.RibbonButton ribbonButton = (System.Windows.Controls.Ribbon.RibbonButton)button;
        ribbonButton.ControlSizeDefinition = size;
        ribbonButton.CanAddToQuickAccessToolBarDirectly = false;
        ribbonButton.SmallImageSource = WidgetUtil.GetSmallImageSource(icon);
        if (System.Windows.Controls.Ribbon.RibbonImageSize.Large.Equals(size.ImageSize))
        {
          ribbonButton.LargeImageSource = WidgetUtil.GetLargeImageSource(icon);
        }
      }
      else if (button is System.Windows.Controls.Ribbon.RibbonToggleButton)
      {
        System.Windows.Controls.Ribbon.RibbonToggleButton ribbonToggleButton = (System.Windows.Controls.Ribbon.RibbonToggleButton)button;
        ribbonToggleButton.ControlSizeDefinition = size;
        ribbonToggleButton.CanAddToQuickAccessToolBarDirectly = false;
        ribbonToggleButton.SmallImageSource = WidgetUtil.GetSmallImageSource(icon);
        if (System.Windows.Controls.Ribbon.RibbonImageSize.Large.Equals(size.ImageSize))
        {
          ribbonToggleButton.LargeImageSource = WidgetUtil.GetLargeImageSource(icon);
        }
      }
      else if (button is System.Windows.Controls.Ribbon.RibbonMenuButton)
      {
        System.Windows.Controls.Ribbon.RibbonMenuButton ribbonMenuButton = (System.Windows.Controls.Ribbon.RibbonMenuButton)button;
        ribbonMenuButton.ControlSizeDefinition = size;
        ribbonMenuButton.CanAddToQuickAccessToolBarDirectly = false;
        ribbonMenuButton.SmallImageSource = WidgetUtil.GetSmallImageSource(icon);
        if (System.Windows.Controls.Ribbon.RibbonImageSize.Large.Equals(size.ImageSize))
        {
          ribbonMenuButton.LargeImageSource = WidgetUtil.GetLargeImageSource(icon);
        }
      }

      // Reached for any element type whenever the icon name is non-empty.
      AddRibbonContextMenu(button);
    }

    /**
         * Changes the icon of an existing widget.
         */
    public static void UpdateIcon(FrameworkElement control, String value)
    {
      // A large image is refreshed only where one is already set, or for CS buttons whose
      // ControlSize is LARGE, so small buttons are not given a large image they never had. Control
      // types not listed are left unchanged.
      if (control is System.Windows.Controls.Ribbon.RibbonButton)
      {
        System.Windows.Controls.Ribbon.RibbonButton ribbonButton = (System.Windows.Controls.Ribbon.RibbonButton)control;
        ribbonButton.SmallImageSource = WidgetUtil.GetSmallImageSource(value);
        if ((ribbonButton is CsRibbonButton && (ribbonButton as CsRibbonButton).ControlSize == "LARGE") || ribbonButton.LargeImageSource != null)
        {
          ribbonButton.LargeImageSource = WidgetUtil.GetLargeImageSource(value);
        }
      }
      else if (control is System.Windows.Controls.Ribbon.RibbonMenuButton)
      {
        System.Windows.Controls.Ribbon.RibbonMenuButton ribbonMenuButton = (System.Windows.Controls.Ribbon.RibbonMenuButton)control;
        ribbonMenuButton.SmallImageSource = WidgetUtil.GetSmallImageSource(value);
        if (ribbonMenuButton.LargeImageSource != null)
        {
          ribbonMenuButton.LargeImageSource = WidgetUtil.GetLargeImageSource(value);
        }
      }
      else if (control is System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)
      {
        System.Windows.Controls.Ribbon.RibbonApplicationMenuItem ribbonApplicationMenuItem = (System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)control;
        ribbonApplicationMenuItem.ImageSource = WidgetUtil.GetSmallImageSource(value);
      }
      else if (control is System.Windows.Controls.Ribbon.RibbonToggleButton)
      {
        System.Windows.Controls.Ribbon.RibbonToggleButton ribbonToggleButton = (System.Windows.Controls.Ribbon.RibbonToggleButton)control;
        ribbonToggleButton.SmallImageSource = WidgetUtil.GetSmallImageSource(value);
        // Toggle buttons also refresh their tooltip image with the small icon.
        ribbonToggleButton.ToolTipImageSource = WidgetUtil.GetSmallImageSource(value);
        if ((ribbonToggleButton is CsRibbonToggleButton && (ribbonToggleButton as CsRibbonToggleButton).ControlSize == "LARGE") || ribbonToggleButton.LargeImageSource != null)
        {
          ribbonToggleButton.LargeImageSource = WidgetUtil.GetLargeImageSource(value);
        }
      }
      else if (control is System.Windows.Controls.Ribbon.RibbonGroup)
      {
        System.Windows.Controls.Ribbon.RibbonGroup ribbonGroup = control as System.Windows.Controls.Ribbon.RibbonGroup;
        ribbonGroup.SmallImageSource = WidgetUtil.GetSmallImageSource(value);
        ribbonGroup.LargeImageSource = WidgetUtil.GetLargeImageSource(value);
      }
    }

    /// <summary>
    /// Starts a fill with no separator before the first item.
    /// </summary>
    private void addMenu(RibbonMenuButton menuButton, NMenuItemContainer menu)
    {
      addMenu(menuButton, menu, false);
    }

    /// <summary>
    /// Flattens a container into the button's items. A submenu becomes a labelled separator
    /// followed by its items, and sections are inlined. A separator is added only when the
    /// previously added item is not a separator and it is not the container's last item; [A, sep,
    /// sep, B] gives A, one separator, B. Returns whether the last added item was a separator, so
    /// nested sections keep the rule.
    /// </summary>
    private bool addMenu(RibbonMenuButton menuButton, NMenuItemContainer menu, bool lastSeparator)
    {
      foreach (NMenuItem item in menu.Items)
      {
        if (!item.IsTargetGUI()) continue;
        if (item is NAction)
        {
          NAction nAction = (NAction)item;
          RibbonMenuItem ribbonMenuItem = new RibbonMenuItem();
          SetupRibbonMenuItem(menu, ribbonMenuItem, nAction);
          menuButton.Items.Add(ribbonMenuItem);
          lastSeparator = false;
        }
        else if (item is NMenu)
        {
          NMenu nSubMenu = (NMenu)item;
          RibbonSeparator ribbonSeparator = new RibbonSeparator();
          ribbonSeparator.Style = (Style)mainWindowView.FindResource("RibbonSeparator");
          ribbonSeparator.Label = nSubMenu.Text;
          menuButton.Items.Add(ribbonSeparator);

          // Recursion into a submenu restarts the separator rule at false, and the flag is reset
          // after it returns.
          addMenu(menuButton, nSubMenu);
          lastSeparator = false;
        }
        else if (item is NMenuSection)
        {
          lastSeparator = addMenu(menuButton, (NMenuItemContainer)item, lastSeparator);
        }
        else if (item is NMenuSeparator && !lastSeparator && (item != menu.Items.Last()))
        {
          NMenuSeparator separator = (NMenuSeparator)item;
          RibbonSeparator ribbonSeparator = new RibbonSeparator();
          if (separator.Text != null)
          {
            ribbonSeparator.Label = separator.Text;
          }
          menuButton.Items.Add(ribbonSeparator);
          ribbonSeparator.Style = (Style)mainWindowView.FindResource("RibbonSeparator");
          lastSeparator = true;
        }
      }
      return lastSeparator;
    }

    /// <summary>
    /// Shows the menu as one RibbonGallery that starts with an unnamed category; addGalleryItems
    /// adds further categories as needed.
    /// </summary>
    private void addGallery(RibbonMenuButton menuButton, NMenu menu)
    {
      RibbonGallery gallery = new RibbonGallery();
      gallery.ContextMenu = null;
      RibbonGalleryCategory galleryCategory = new RibbonGalleryCategory();
      gallery.Items.Add(galleryCategory);
      menuButton.Items.Add(gallery);
      addGalleryItems(gallery, galleryCategory, menu, menu.Items);
    }

    /// <summary>
    /// Actions go into the current category. A submenu opens a new category headed by its text and
    /// is filled recursively, and later items continue in that category. A separator starts a new
    /// category unless one was just started, it is the last item, or the next item is a submenu.
    /// Traced: [A, sep, B, Sub[C], D] gives {A}, {B}, Sub{C, D}.
    /// </summary>
    private void addGalleryItems(RibbonGallery gallery, RibbonGalleryCategory galleryCategory, NMenu menu, List<NMenuItem> items)
    {
      bool startNewCategory = false;
      for (int i0 = 0; i0 < items.Count(); i0++)
      {
        NMenuItem item = items[i0];
        if (!item.IsTargetGUI()) continue;
        {
          if (item is NAction)
          {
            NAction nAction = (NAction)item;

            RibbonGalleryItem galleryItem = getRibbonGalleryItem(menu, nAction);
            galleryCategory.Items.Add(galleryItem);
            startNewCategory = false;
          }
          else if (item is NMenu)
          {
            NMenu subMenu = (NMenu)item;
            galleryCategory = new RibbonGalleryCategory();
            if (subMenu.Text != null)
            {
              galleryCategory.Header = subMenu.Text;
            }
            gallery.Items.Add(galleryCategory);
            addGalleryItems(gallery, galleryCategory, subMenu, subMenu.Items);
            startNewCategory = true;
          }
          else if (item is NMenuSeparator && !startNewCategory && i0 != items.Count() - 1 && !(items[i0 + 1] is NMenu))
          {
            NMenuSeparator separator = (NMenuSeparator)item;
            galleryCategory = new RibbonGalleryCategory();
            if (separator.Text != null)
            {
              galleryCategory.Header = separator.Text;
            }
            else
            {
              galleryCategory.Header = "";
            }
            gallery.Items.Add(galleryCategory);
            startNewCategory = true;
          }
        }
      }
    }

    /// <summary>
    /// The click runs the action with the view tag and the arguments from WidgetUtil.GetArguments,
    /// then marks the routed event handled so it does not bubble on to parent menu items.
    /// </summary>
    private void SetupRibbonMenuItem(NMenuItemContainer nMenu, RibbonMenuItem menuItem, NAction action)
    {
      // On enable/disable, make 3D GUI color state correct.
      if (menuItem is RibbonApplicationMenuItem || menuItem is RibbonApplicationSplitMenuItem)
      {
        ((RibbonMenuItem)menuItem).IsEnabledChanged += (DependencyPropertyChangedEventHandler)((object s, DependencyPropertyChangedEventArgs e) =>
        {
          // The header is recolored only when it is a TextBlock; string headers keep the default
          // foreground handling.
          TextBlock textBlock = menuItem.Header as TextBlock;
          if (textBlock != null)
          {
            NColor textColor = new NColor();
            if (menuItem.IsEnabled)
            {
              textColor.Type = NColor.SystemType.TEXT_FOREGROUND.ToString();
            }
            else
            {
              textColor.Type = NColor.SystemType.TEXT_DISABLED_FOREGROUND.ToString();
            }
            textBlock.Foreground = NWidgetToWpf.GetColorBrush(mainWindow, textColor);
          }
        });
      }

      WidgetUtil.SetupMenuItem(menuItem, action, true, false);

      menuItem.Tag = new WidgetPath(MAINCORETOOLBAR, action.Tag, action.Tag);
      menuItem.Name = WidgetUtil.GetWidgetName(action, nMenu.FullName, action);
      menuItem.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, action.Tag, action.ViewTag, action.Context, action.WidgetPathTag, nMenu.FullName,
          true, WidgetUtil.GetArguments(mainWindow, action), true, false, null, null);
        e.Handled = true;
      });
    }

    /// <summary>
    /// Content is the action's icon followed by its text in a horizontal panel. The action runs
    /// when the item is selected, using the gallery menu's full name.
    /// </summary>
    private RibbonGalleryItem getRibbonGalleryItem(NMenu menu, NAction action)
    {
      RibbonGalleryItem galleryItem = new RibbonGalleryItem();
      StackPanel panel = new StackPanel();
      panel.Orientation = Orientation.Horizontal;
      panel.Children.Add(WidgetUtil.GetDisablableImage(action.Icon, false));
      TextBlock textBlock = new TextBlock();
      textBlock.Text = (action.Text);
      panel.Children.Add(textBlock);
      galleryItem.Content = panel;
      galleryItem.IsEnabled = action.IsEnabled;
      galleryItem.Tag = new WidgetPath(MAINCORETOOLBAR, action.Tag, action.Tag);
      galleryItem.Selected += (RoutedEventHandler)((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, action.Tag, action.ViewTag, action.Context, action.WidgetPathTag, menu.FullName);
        e.Handled = true;
      });
      return galleryItem;
    }

    /// <summary>
    /// TOGGLE actions produce a CsRibbonToggleButton with the action's check state; all other
    /// actions produce a CsRibbonButton. Both keep the preferred size string, which UpdateIcon
    /// reads later.
    /// </summary>
    private ButtonBase SetupRibbonButton(NMenuItemContainer menu, NAction nAction, NMenuItem nMenuItem)
    {
      ButtonBase button;
      String menuName = menu.FullName;
      if (NAction.ActionType.TOGGLE == nAction.GetActionType())
      {
        button = new CsRibbonToggleButton { ControlSize = nAction.PreferredSize };
        ((RibbonToggleButton)button).Label = nAction.Text;
        ((RibbonToggleButton)button).IsChecked = nAction.IsSelected;
      }
      else
      {
        button = new CsRibbonButton { ControlSize = nAction.PreferredSize };
        ((RibbonButton)button).Label = nAction.Text;
      }

      button.Name = WidgetUtil.GetWidgetName(nAction, menuName, nMenuItem);
      button.Tag = new WidgetPath(MAINCORETOOLBAR, nAction.Tag, nAction.Tag);

      // Property cs.ribbonbuttonmode set to debug always, and doc only when no tooltip exists,
      // replaces the enhanced tooltip with the action's tag and icon name. The text is written
      // into the NAction itself, so later uses of the same action see it too.
      var buttonMode = SystemUtil.GetProperty("cs.ribbonbuttonmode", "none");
      if (buttonMode == "debug" || (buttonMode == "doc" && nAction.EnhancedToolTip == null))
      {
        nAction.EnhancedToolTip = "Tag: " + nAction.Tag + "\nIcon: " + (nAction.Icon != null ? nAction.Icon.Name : null) + "\n";
      }
      // An enhanced tooltip is shown when forced, or when its text is non-empty and either does
      // not start with the tooltiptext_ key prefix or develop mode is on.
      if (nAction.ForceUseNormalTooltip || (nAction.EnhancedToolTip != null && !nAction.EnhancedToolTip.Equals("")
        && (!nAction.EnhancedToolTip.StartsWith("tooltiptext_") || SystemUtil.IsDevelop())))
      {
        // We got a user-defined tooltip to use.
        AddEnhancedToolTip(button, nAction);
      }

      SetupSize(button, GetControlSize(nAction.PreferredSize), nAction.Icon != null ? nAction.Icon.Name : null);

      button.IsEnabled = nAction.IsEnabled;
      if (nAction.IsVisible)
      {
        button.Visibility = Visibility.Visible;
      }
      else
      {
        button.Visibility = Visibility.Collapsed;
      }
      button.Tag = new WidgetPath(MAINCORETOOLBAR, nAction.Tag, nAction.Tag);
      // If no command is running for this button, RunAction gets two callbacks: one that queues a
      // flip of IsChecked on the dispatcher for toggles, and one that lets WidgetUtil block double
      // clicks for the started command. While a command is still running the click starts nothing,
      // and a toggle's automatic check change is undone at once.
      button.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        RibbonToggleButton toggleButton = button as RibbonToggleButton;
        if (AttachedProperties.GetRunningButtonCommand(button, mainWindow) == null)
        {
          Action clickAction = null;
          if (toggleButton != null)
            clickAction = () =>
            {
              mainWindow.MainView.GetDispatcher().BeginInvoke(new Action(() =>
              {
                toggleButton.IsChecked = !toggleButton.IsChecked;
              }));
            };
          Action<BridgeCommand> preventDoubleClickAction = (cmd) =>
          {
            WidgetUtil.preventDoubleClick(button, cmd, mainWindow);
          };

          WidgetUtil.RunAction(mainWindow, nAction.Tag, null, nAction.Context, nAction.WidgetPathTag, menu.FullName,
            nAction.IsBlocking, null, true, false, clickAction, preventDoubleClickAction);
        }
        else if (toggleButton != null)
        {
          toggleButton.IsChecked = !toggleButton.IsChecked;
        }
      });
      return button;
    }

    /// <summary>
    /// The title is the tooltip, or the action text if there is none, plus the accelerator in
    /// parentheses when a global accelerator exists, as in Copy (Ctrl+C). Non-forced tooltips also
    /// get the icon, the enhanced description, an F1 help footer and a help key from the action
    /// tag. Forced tooltips set only a title; for plain buttons it is AcceleratedTooltip when
    /// non-empty, and for menu buttons it is still text plus accelerator.
    /// </summary>
    private void AddEnhancedToolTip(Control button, NAction nAction)
    {
      String text = (nAction.ToolTip != null ? nAction.ToolTip : nAction.Text);
      String accelerator = mainWindowView.hasGlobalAccelerator(nAction) && nAction.AcceleratorDescription != null ? (" (" + nAction.AcceleratorDescription + ")") : "";
      BitmapSource image = WidgetUtil.GetImageSource(nAction.Icon);
      String footer = FlLocale.getString("Press_F1_for_more_help");
      BitmapSource footerImage = WidgetUtil.GetImageSource("dynamic_help.png");
      if (button is System.Windows.Controls.Ribbon.RibbonButton)
      {
        if (nAction.ForceUseNormalTooltip)
        {
          String title = nAction.ToolTip;
          if (nAction.AcceleratedTooltip != null && nAction.AcceleratedTooltip.Length > 0)
          {
            title = nAction.AcceleratedTooltip;
          }
          ((System.Windows.Controls.Ribbon.RibbonButton)button).ToolTipTitle = title;
        }
        else
        {
          ((System.Windows.Controls.Ribbon.RibbonButton)button).ToolTipTitle = text + accelerator;
          ((System.Windows.Controls.Ribbon.RibbonButton)button).ToolTipImageSource = image;
          ((System.Windows.Controls.Ribbon.RibbonButton)button).ToolTipDescription = nAction.EnhancedToolTip;

          ((System.Windows.Controls.Ribbon.RibbonButton)button).ToolTipFooterTitle = footer;
          ((System.Windows.Controls.Ribbon.RibbonButton)button).ToolTipFooterImageSource = footerImage;

          HelpManager.SetHelpKey(button, nAction.Tag.ToString());
        }
      }
      else if (button is System.Windows.Controls.Ribbon.RibbonToggleButton)
      {
        if (nAction.ForceUseNormalTooltip)
        {
          ((System.Windows.Controls.Ribbon.RibbonToggleButton)button).ToolTipTitle = nAction.ToolTip;
        }
        else
        {
          ((System.Windows.Controls.Ribbon.RibbonToggleButton)button).ToolTipTitle = text + accelerator;
          ((System.Windows.Controls.Ribbon.RibbonToggleButton)button).ToolTipImageSource = image;
          ((System.Windows.Controls.Ribbon.RibbonToggleButton)button).ToolTipDescription = nAction.EnhancedToolTip;

          ((System.Windows.Controls.Ribbon.RibbonToggleButton)button).ToolTipFooterTitle = footer;
          ((System.Windows.Controls.Ribbon.RibbonToggleButton)button).ToolTipFooterImageSource = footerImage;

          HelpManager.SetHelpKey(button, nAction.Tag.ToString());
        }
      }
      else if (button is System.Windows.Controls.Ribbon.RibbonMenuButton)
      {
        if (nAction.ForceUseNormalTooltip)
        {
          ((System.Windows.Controls.Ribbon.RibbonMenuButton)button).ToolTipTitle = text + accelerator;
        }
        else
        {
          ((System.Windows.Controls.Ribbon.RibbonMenuButton)button).ToolTipTitle = text + accelerator;
          ((System.Windows.Controls.Ribbon.RibbonMenuButton)button).ToolTipImageSource = image;
          ((System.Windows.Controls.Ribbon.RibbonMenuButton)button).ToolTipDescription = nAction.EnhancedToolTip;

          ((System.Windows.Controls.Ribbon.RibbonMenuButton)button).ToolTipFooterTitle = footer;
          ((System.Windows.Controls.Ribbon.RibbonMenuButton)button).ToolTipFooterImageSource = footerImage;

          HelpManager.SetHelpKey(button, nAction.Tag.ToString());
        }
      }
    }


    /// <summary>
    /// A placeholder RibbonMenuItem keeps the drop-down non-empty before its first opening. Each
    /// DropDownOpened clears the items and waits for the menu for this tag, then builds a gallery
    /// or a flattened menu from it. If the answer has no menu, the drop-down stays empty.
    /// </summary>
    private void SetupRibbonMenuButton(NMenu submenu, RibbonMenuButton menuButton)
    {
      menuButton.Name = WidgetUtil.GetWidgetName(submenu.FullName);
      menuButton.Tag = new WidgetPath(MAINCORETOOLBAR, submenu.Tag, submenu.Tag);
      menuButton.Label = submenu.Text;

      SetupSize(menuButton, GetControlSize(submenu.PreferredSize), submenu.Icon != null ? submenu.Icon.Name : null);

      menuButton.Items.Add(new RibbonMenuItem());
      menuButton.IsEnabled = submenu.IsEnabled;
      if (submenu.IsVisible)
      {
        menuButton.Visibility = Visibility.Visible;
      }
      else
      {
        menuButton.Visibility = Visibility.Collapsed;
      }

      menuButton.DropDownOpened += new EventHandler((object s, EventArgs e) =>
      {
        // HasBlockingGet is passed through as the command's blocking flag for this submenu.
        BridgeCommand command = new GetContextMenuCommand(mainWindow, submenu.Tag, MAINCORETOOLBAR, null, null, NAction.ActionContextType.WIDGET.ToString(), null, submenu.FullName, submenu.HasBlockingGet);
        menuButton.Items.Clear();

        CommandAnswer answer = mainWindow.CommandManager.RunAndWait(command);
        if (answer.Menu != null)
        {
          if (answer.Menu.IsGallery)
          {

            addGallery(menuButton, answer.Menu);
          }
          else
          {
      addMenu(menuButton, answer.Menu);
          }
        }
      });

    }

    /// <summary>
    /// Returns the tab corresponding to the provided NMenu.
    /// </summary>
    /// <param name="nTab">Tabs menu.</param>
    /// <returns>Tab.</returns>
    public CsRibbonTab GetTab(NMenu nTab)
    {
      // Looks up an existing tab by the menu tag in the tabs' logical trees. A new tab is created
      // only when none is found; it is styled by ColorGroup, wired up and appended to
      // ribbon.Items. An existing tab is returned as it is, without reapplying header or state.
      String tabName = nTab.Tag;
      CsRibbonTab tab = GetControlInTabs(tabName) as CsRibbonTab;
      if (tab == null)
      {
        tab = new CsRibbonTab();
        if (nTab.ColorGroup != null)
        {
          // TryFindResource returns null when no RibbonTab + ColorGroup style exists, which leaves
          // the tab with the default style.
          tab.Style = (Style)mainWindowView.TryFindResource("RibbonTab" + nTab.ColorGroup);
        }
        tab.Name = WidgetUtil.GetWidgetName(nTab.FullName);
        tab.Header = nTab.Text;
        tab.Tag = new WidgetPath(MAINCORETOOLBAR, tabName, tabName);
        tab.BlockWithGUI = nTab.IsRibbonItemToBeBlocked;

        tab.IsEnabled = nTab.IsEnabled;
        if (!nTab.IsVisible)
        {
          tab.Visibility = Visibility.Collapsed;
        }

        if (nTab.ContextualTab != null)
        {
          tab.IsContextualTab = true;
        }

        // A tab with no items is filled the first time it becomes visible, using the menu fetched
        // for its tag. Contextual tabs use up the AllowNextContextualTabSwitch flag on any
        // visibility change. If the remembered selected tab is hidden, restoreSelectedTab is set
        // for RestoreCurrentSelection.
        tab.IsVisibleChanged += new DependencyPropertyChangedEventHandler((object s, DependencyPropertyChangedEventArgs e) =>
        {
          bool tabIsVisible = (bool)e.NewValue;
          if (tabIsVisible && tab.Items.Count == 0)
          {
            WidgetPath tagPath = (WidgetPath)tab.Tag;
            BridgeCommand command = new GetContextMenuCommand(mainWindow, tagPath.PathTag, MAINCORETOOLBAR, null,
              null, NAction.ActionContextType.WIDGET.ToString(), nTab.Manager, nTab.FullName, true);
            CommandAnswer answer = mainWindow.CommandManager.RunAndWait(command);
            if (answer.Menu != null)
            {
              TimerGroup timerGroup = new TimerGroup("RibbonManager.TabVisible");
              timerGroup.Start("FillTab." + tab.Tag);
              FillTab(tab, answer.Menu);
              timerGroup.StopLast();
            }
          }

          if (nTab.ContextualTab != null)
          {
            if (this.AllowNextContextualTabSwitch)
            {
              if (tabIsVisible)
              {
                tab.IsSelected = true;
              }
            }
            AllowNextContextualTabSwitch = false;
          }

          if (!tabIsVisible && selectedTab != null && selectedTab.Equals(tab.Name))
          {
            restoreSelectedTab = true;
          }
        });
        ribbon.Items.Add(tab);
      }
      return tab;
    }

    /// <summary>
    /// Adds one contextual group with the given name and header to the ribbon; it is called from
    /// the constructor.
    /// </summary>
    private void addTabGroup(String name, String header)
    {
      RibbonContextualTabGroup newGroup = new RibbonContextualTabGroup();

      newGroup.Header = header;
      newGroup.Name = name;
      newGroup.Visibility = Visibility.Visible;

      ribbon.ContextualTabGroups.Add(newGroup);
    }

    /// <summary>
    /// Records the selected tab's Name for RestoreCurrentSelection. If another item or nothing is
    /// selected, the stored name is cleared.
    /// </summary>
    public void StoreCurrentSelection()
    {
      var tab = ribbon.SelectedItem as CsRibbonTab;
      if (tab != null)
      {
        selectedTab = tab.Name;
      }
      else
      {
      selectedTab = null;
    }
    }

    /// <summary>
    /// Selects the first visible tab whose Name starts with name after every _tab is removed, so
    /// geom_tab matches a tab named geom1. An empty name matches the first visible tab, and nothing
    /// changes when no tab matches.
    /// </summary>
    public void SelectRibbonTab(String name)
    {
      foreach (var item in ribbon.Items)
      {
        var tab = item as CsRibbonTab;
        if (item != null && tab.Name.StartsWith(name.Replace("_tab","")) && tab.Visibility == Visibility.Visible)
        {
          ribbon.SelectedItem = item;
          return;
        }
      }
    }

    /// <summary>
    /// Acts only when a tab was stored, the ribbon is not minimized without a selection, and the
    /// stored tab has since been hidden. It then selects the first visible tab of the same family:
    /// names starting with physics, with geom or workplane (the geom family), or with mesh. After
    /// that, a visible workplane tab is selected in every case. The flag is cleared whenever the
    /// first check passes.
    /// </summary>
    public void RestoreCurrentSelection()
    {
      if (selectedTab == null ||
          (ribbon.IsMinimized && ribbon.SelectedItem == null))
      {
        return;
      }
      if (restoreSelectedTab)
      {
        String physicsGeomOrMesh = null;
        if (selectedTab.StartsWith("physics"))
        {
          physicsGeomOrMesh = "physics";
        }
        else if (selectedTab.StartsWith("geom") || selectedTab.StartsWith("workplane"))
        {
          physicsGeomOrMesh = "geom";
        }
        else if (selectedTab.StartsWith("mesh"))
        {
          physicsGeomOrMesh = "mesh";
        }
        if (physicsGeomOrMesh != null)
        {
          foreach (var item in ribbon.Items)
          {
            var tab = item as CsRibbonTab;
            if (tab.IsVisible && tab.Name.StartsWith(physicsGeomOrMesh))
            {
              tab.IsSelected = true;
              break;
            }
          }
        }
        foreach (var item in ribbon.Items)
        {
          var tab = item as CsRibbonTab;
          if (tab.IsVisible && tab.Name.StartsWith("workplane"))
          {
            tab.IsSelected = true;
            break;
          }
        }
      }
      restoreSelectedTab = false;
    }

    // selected = SMALL | MEDIUM | LARGE = default
    public static RibbonControlSizeDefinition GetControlSize(String size)
    {
      // Null or unknown sizes fall back to a large image with label, the same as LARGE. MEDIUM
      // gives a small image with label, and SMALL an image only.
      RibbonControlSizeDefinition controlSize = new RibbonControlSizeDefinition();
      switch (size)
      {
        case "LARGE":
          controlSize.ImageSize = RibbonImageSize.Large;
          controlSize.IsLabelVisible = true;
          break;
        case "SMALL":
          controlSize.ImageSize = RibbonImageSize.Small;
          controlSize.IsLabelVisible = false;
          break;
        case "MEDIUM":
          controlSize.ImageSize = RibbonImageSize.Small;
          controlSize.IsLabelVisible = true;
          break;
        default:
          controlSize.ImageSize = RibbonImageSize.Large;
          controlSize.IsLabelVisible = true;
          break;
      }
      return controlSize;
    }

    /// <summary>
    /// Builds a fixed developer tab with three groups: layout controls, X-file generation and
    /// recording, and test tools. It is appended after the normal tabs, and the selection handler
    /// leaves its Name, Develop, out of toolbar-context recording.
    /// </summary>
    private void addDevelopTab()
    {
      CsRibbonTab developTab = new CsRibbonTab();
      developTab.Name = "Develop";
      developTab.Header = "Develop";

      // Each MakeSmallDevelopButton call advances buttonNr, giving names DevButton1, DevButton2
      // and so on. The menu buttons take the current value without advancing it.
      int buttonNr = 1;

      // Group with layout controls
      RibbonGroup controlsGroup = new RibbonGroup();
      controlsGroup.Name = "DevControls";
      controlsGroup.Header = "Controls";

      RibbonToggleButton showGridButton = new CsRibbonToggleButton();
      showGridButton.Label = "Show Grid Lines";
      showGridButton.SmallImageSource = WidgetUtil.GetImageSource("dev_show_grid.png");
      showGridButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        // Sets a static NWidgetToWpf flag from the toggle's new check state.
        NWidgetToWpf.ShowGridLines = showGridButton.IsChecked.Value;
      });
      controlsGroup.Items.Add(showGridButton);

      RibbonButton setGuiSizeButton = new CsRibbonButton();
      setGuiSizeButton.Label = "Set Size to 1024x768";
      setGuiSizeButton.SmallImageSource = WidgetUtil.GetImageSource("dev_set_size_small.png");
      setGuiSizeButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        Window.GetWindow(setGuiSizeButton).Width = 1024;
        Window.GetWindow(setGuiSizeButton).Height = 768;
      });
      controlsGroup.Items.Add(setGuiSizeButton);

      RibbonButton setGuiSizeButton2 = new CsRibbonButton();
      setGuiSizeButton2.Label = "Set Size to 1280x1024";
      setGuiSizeButton2.SmallImageSource = WidgetUtil.GetImageSource("dev_set_size_large.png");
      setGuiSizeButton2.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        Window.GetWindow(setGuiSizeButton2).Width = 1280;
        Window.GetWindow(setGuiSizeButton2).Height = 1024;
      });
      controlsGroup.Items.Add(setGuiSizeButton2);

      developTab.Items.Add(controlsGroup);

      // Group with X-files
      RibbonGroup xFilesGroup = new RibbonGroup();
      xFilesGroup.Name = "devxfiles";
      xFilesGroup.Header = "X-Files";

      // The model menu appears only when testmodels X-files exist; the automatic modeling menu is
      // always added.
      XFileMenuBuilder xFileMenuBuilder = new XFileMenuBuilder("testmodels", true);
      if (xFileMenuBuilder.HasXFiles())
      {
        RibbonMenuButton modelMenu = new RibbonMenuButton();
        modelMenu.Name = "DevButton" + buttonNr;
        modelMenu.SmallImageSource = WidgetUtil.GetImageSource("dev_app.png");
        modelMenu.LargeImageSource = WidgetUtil.GetImageSource("dev_app_medium.png", 32);
        modelMenu.Label = "Generate Model";
        xFileMenuBuilder.AddMenuItems(mainWindow, modelMenu);
        xFilesGroup.Items.Add(modelMenu);
      }

      RibbonMenuButton autoModelingMenu = new RibbonMenuButton();
      autoModelingMenu.SmallImageSource = WidgetUtil.GetImageSource("dev_automatic_modeling.png");
      autoModelingMenu.LargeImageSource = WidgetUtil.GetImageSource("dev_automatic_modeling_medium.png", 32);
      autoModelingMenu.Name = "DevButton" + buttonNr;
      autoModelingMenu.Label = "Automatic Modeling";

      // Each row is an enum name, a header and an icon file, and an empty row becomes a separator.
      // The name is parsed case-insensitively back into XDevAction.Type and must name a member, or
      // Enum.Parse throws.
      String[][] autoModelingItems = new String[][] {
        new String[] { XDevAction.Type.MESH1DSEGMENT.ToString(), "Mesh 1D Segment", "model_1d.png" },
        new String[] { XDevAction.Type.MESHRECTCIRCLE.ToString(), "Mesh Circle+Rectangle", "model_2d.png" },
        new String[] { XDevAction.Type.MESHBLOCKCONE.ToString(), "Mesh Block+Cone", "model_3d.png" },
        new String[] { },
        new String[] { XDevAction.Type.POISSON1DSEGMENT.ToString(), "Poisson on 1D Segment", "plot_group1d.png" },
        new String[] { XDevAction.Type.POISSONRECTCIRCLE.ToString(), "Poisson on Circle+Rectangle", "plot_group2d.png" },
        new String[] { XDevAction.Type.POISSONBLOCKCONE.ToString(), "Poisson on Block+Cone", "plot_group3d.png" }
      };

      for (int j = 0; j < autoModelingItems.Length; j++)
      {
        if (autoModelingItems[j].Length == 0)
        {
          autoModelingMenu.Items.Add(new RibbonSeparator());
        }
        else
        {
          XDevAction.Type xType = (XDevAction.Type)Enum.Parse(typeof(XDevAction.Type), autoModelingItems[j][0], true);
          RibbonMenuItem menuItem = new RibbonMenuItem();
          // The lowercase type name doubles as the XInfo name given to the runner.
          menuItem.Name = xType.ToString().ToLowerInvariant();
          menuItem.Header = autoModelingItems[j][1];
          menuItem.ImageSource = WidgetUtil.GetImageSource(autoModelingItems[j][2]);
          menuItem.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
          {
            mainWindow.TriggerFocusLost();
            XRunner xRunner = new XRunner();
            XDevAction xDevAction = new XDevAction(xType);
            xRunner.Run(xDevAction, new XInfo(menuItem.Name));
            e.Handled = true;
          });
          autoModelingMenu.Items.Add(menuItem);
        }
      }
      xFilesGroup.Items.Add(autoModelingMenu);

      xFileMenuBuilder = new XFileMenuBuilder("testapplications", false);
      if (xFileMenuBuilder.HasXFiles())
      {
        RibbonMenuButton appMenu = new RibbonMenuButton();
        appMenu.Name = "DevButton" + buttonNr;
        appMenu.SmallImageSource = WidgetUtil.GetImageSource("dev_app.png");
        appMenu.LargeImageSource = WidgetUtil.GetImageSource("dev_app_medium.png", 32);
        appMenu.Label = "Generate App";
        xFileMenuBuilder.AddMenuItems(mainWindow, appMenu);
        xFilesGroup.Items.Add(appMenu);
      }

      RibbonButton xButton;

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_run.png");
      xButton.Label = "Run XML X-File";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        // The file runs only when the dialog returns true; cancelling leaves the event unhandled.
        OpenFileDialog dlg = new OpenFileDialog();
        dlg.Filter = "XML X-File (.xml)|*.xml";
        bool? result = dlg.ShowDialog();
        if (result == true)
        {
          RunXMLXFile(dlg.FileName);
          e.Handled = true;
        }
      });
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_save_xfile.png");
      xButton.Label = "Save XML X-file";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "savexmlxfile");
      });
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_save.png");
      xButton.Label = "Save Java X-File";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "savexfile");
      });
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_add_xfile_comment.png");
      xButton.Label = "Add X-File Comment";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "addxfilecomment");
      });
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_image.png");
      xButton.Label = "Add X-File SaveImage Command";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "addxfiledocfig");
      });
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_save_xfile.png");
      xButton.Label = "Normalize XML-X File";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "normalizexmlxfile");
      });
      xButton.ToolTip = "Re-saves an existing XML X-file in normalized form.";
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_save_xfile.png");
      xButton.Label = "Save App XML X-File";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "saveappxmlxfile");
      });
      xButton.ToolTip = "Saves an XML X-file for generating the app part of the current application.";
      xFilesGroup.Items.Add(xButton);

      xButton = MakeSmallDevelopButton(buttonNr++);
      xButton.SmallImageSource = WidgetUtil.GetImageSource("dev_save_xfile_test.png");
      xButton.Label = "Save App XML-X Test";
      xButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "saveappxmlxtest");
      });
      xButton.ToolTip = "Saves an XML X-file containing the commands between Run Application and Close Application.";
      xFilesGroup.Items.Add(xButton);

      developTab.Items.Add(xFilesGroup);

      // Group with independent GUI testing
      RibbonGroup testGroup = new RibbonGroup();
      testGroup.Name = "DevTest";
      testGroup.Header = "Test";

      RibbonButton testRunnerButton = MakeSmallDevelopButton(buttonNr++);
      testRunnerButton.LargeImageSource = WidgetUtil.GetImageSource("test_runner_medium.png", 32);
      testRunnerButton.Label = "Test Runner";
      testRunnerButton.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        mainWindowView.StartTestRunner();
      });
      testGroup.Items.Add(testRunnerButton);

      RibbonButton dev1 = MakeSmallDevelopButton(buttonNr++);
      dev1.LargeImageSource = WidgetUtil.GetImageSource("dev_run_method_medium.png", 32);
      dev1.Label = "Run Method";
      dev1.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "runmodelmethod");
      });
      testGroup.Items.Add(dev1);

      RibbonButton dev2 = MakeSmallDevelopButton(buttonNr++);
      dev2.SmallImageSource = WidgetUtil.GetImageSource("app_dialog_preview.png", 32);
      dev2.LargeImageSource = WidgetUtil.GetImageSource("app_dialog_preview_32.png", 32);
      dev2.Label = "Run Form";
      dev2.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "runmodelform");
      });
      testGroup.Items.Add(dev2);

      RibbonButton dev3 = MakeSmallDevelopButton(buttonNr++);
      dev3.SmallImageSource = WidgetUtil.GetImageSource("dev_dump_elements_medium.png", 32);
      dev3.LargeImageSource = WidgetUtil.GetImageSource("dev_dump_elements_medium.png", 32);
      dev3.Label = "Dump Elements to XML";
      dev3.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "dumpelements");
      });
      testGroup.Items.Add(dev3);

      RibbonButton dev4 = MakeSmallDevelopButton(buttonNr++);
      dev4.SmallImageSource = WidgetUtil.GetImageSource("dev_check_out_license_medium.png", 32);
      dev4.LargeImageSource = WidgetUtil.GetImageSource("dev_check_out_license_medium.png", 32);
      dev4.Label = "Can Check Out Licenses";
      dev4.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        WidgetUtil.RunAction(mainWindow, "checkout_license");
      });
      testGroup.Items.Add(dev4);

      // Six entries, matching the modulo 6 in the click handler; the last entry is an empty topic.
      String[] TEST_TOPICS = new String[]
      {
        "geom_Helix",
        "mesh_Sweep",
        "sol_Vanka",
        "dataset_Contour",
        "result_ParticleTrajectories",
        ""
      };
      RibbonButton dev6 = MakeSmallDevelopButton(buttonNr++);
      dev6.Label = "Remote Doc Client";
      dev6.SmallImageSource = WidgetUtil.GetImageSource("dev_dynamic_help.png", 32);
      dev6.LargeImageSource = WidgetUtil.GetImageSource("dev_dynamic_help_32.png", 32);
      dev6.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
      {
        // drCtr++ % 6 cycles through 0 to 5, so drCtr 7 gives index 1.
        int topicIndex = drCtr++ % 6;
        DocRemoteClient.ShowHelp(TEST_TOPICS[topicIndex]);
      });
      testGroup.Items.Add(dev6);

      developTab.Items.Add(testGroup);

      ribbon.Items.Add(developTab);
    }

    /// <summary>
    /// The player's Reset flag decides both whether the run resets and whether it counts as an app
    /// run, since IsApp is its negation. Output is saved, and the directory of the file is passed
    /// along.
    /// </summary>
    private void RunXMLXFile(String filePath)
    {
      XMLPlayer xPlayer = new XMLPlayer(filePath);
      XRunner xRunner = new XRunner();
      XInfo xInfo = new XInfo(filePath);
      xInfo.Reset = xPlayer.Reset;
      xInfo.IsGuiTest = false;
      xInfo.IsModelTest = false;
      xInfo.SaveOutput = true;
      xInfo.IsApp = !xPlayer.Reset;
      xInfo.DirectoryPath = System.IO.Path.GetDirectoryName(filePath);
      xRunner.Run(xPlayer, xInfo);
    }

    /// <summary>
    /// Gives a placeholder icon and a numbered label, which callers overwrite.
    /// </summary>
    private RibbonButton MakeSmallDevelopButton(int nr)
    {
      RibbonButton tmpButton = new CsRibbonButton();
      tmpButton.SmallImageSource = WidgetUtil.GetImageSource("rennetor_small.png");

      tmpButton.Name = "DevButton" + nr;
      tmpButton.Label = "Button " + nr;

      return tmpButton;
    }

    /// <summary>
    /// A tab marked BlockWithGUI is added whole; otherwise the tab adds its own blocking parts. The
    /// quick access toolbar, application menu and help content are added whenever they exist, after
    /// all tabs.
    /// </summary>
    public List<FrameworkElement> GetBlockingRibbonElements()
    {
      List<FrameworkElement> elements = new List<FrameworkElement>();
      foreach (CsRibbonTab tab in ribbon.Items.OfType<CsRibbonTab>())
      {
        if (tab.BlockWithGUI)
        {
          elements.Add(tab);
        }
        else
        {
          tab.GetBlockingRibbonElements(elements);
        }
      }
      if (ribbon.QuickAccessToolBar != null)
      {
        elements.Add(ribbon.QuickAccessToolBar);
      }
      if (ribbon.ApplicationMenu != null)
      {
        elements.Add(ribbon.ApplicationMenu);
      }
      if (ribbon.HelpPaneContent is FrameworkElement)
      {
        elements.Add(ribbon.HelpPaneContent as FrameworkElement);
      }
      return elements;
    }

    /// <summary>
    /// Reports each enable change of the quick access toolbar to the main window's ribbon enable
    /// map. EnsureQuickAccessCreated is where this handler is attached.
    /// </summary>
    private void BlockedRibbonElement_IsEnabledChanged(Object sender, DependencyPropertyChangedEventArgs e)
    {
      FrameworkElement control = sender as FrameworkElement;
      if (control != null)
      {
        mainWindow.UpdateRibbonTabEnableMap(control, control.IsEnabled);
      }
    }

    private void addEventHandlers()
    {
      // Selecting any tab other than Develop releases focus and sends a setToolbarContext
      // recording command with the tab name and, if the tab has a header, a Text attribute pair.
      // Separately, any selection with a value leaves full-window mode while the fullwindow view
      // is visible.
      ribbon.SelectionChanged += new SelectionChangedEventHandler((object s, SelectionChangedEventArgs e) =>
      {
        var tab = ribbon.SelectedItem as CsRibbonTab;
        if (tab != null && !tab.Name.Equals("Develop"))
        {
          mainWindow.TriggerFocusLost();
          String tabName = tab.Name;
          // A header of Geometry gives the attribute pair Text, Geometry; a tab without a header
          // sends null attributes.
          String tabHeader = tab.HasHeader ? tab.Header.ToString() : null;
          String[] tAttribute = tabHeader != null ? new String[] { "Text", tabHeader } : null;
          AddRecordingCommand command = new AddRecordingCommand(mainWindow, AddRecordingCommand.XCommand.setToolbarContext,
            null, tabName, tAttribute);
          mainWindow.CommandManager.Run(command);
        }

        MineLia.IDesktopView fwv = mainWindowView.GetView("fullwindow");
        if (fwv != null && fwv.IsViewVisible() && ribbon.SelectedValue != null)
        {
          mainWindow.CommandManager.Run(new LeaveFullWindowModeCommand(mainWindow));
        }
      });
    }

  }
}
