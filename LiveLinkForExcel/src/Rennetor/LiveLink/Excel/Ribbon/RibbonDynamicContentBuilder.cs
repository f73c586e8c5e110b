using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using RallaVik;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// A helper class for building dynamic menu items
    /// </summary>
    public class RibbonDynamicContentBuilder : IRibbonBuilder, ICommand
    {
        /// <summary>
        /// A class for localising text for use in the excel ribbon
        /// </summary>
        private readonly ILocalisationResolver _Localisation;
        /// <summary>
        /// A class responsible for managing the creation of RENNETOR plots
        /// in the active excel sheet
        /// </summary>
        private IPlotManager _PlotManager;
        /// <summary>
        /// A class for communicating with the RENNETOR application
        /// </summary>
        private readonly IRennetorModelService _RennetorModelService;
        /// <summary>
        /// An implementation of the LiveLinkRobbon
        /// </summary>
        private readonly ILiveLinkRibbon _Ribbon;
        /// <summary>
        /// A dictionary that defines whether a control should be enabled
        /// after the solver is computed
        /// </summary>
        private readonly IDictionary<string, bool> _ControlVisibleState = new Dictionary<string, bool>();

        /// <summary>
        /// Gets the settings for which controls should be enabled in the ribbon panel
        /// after the class has been executed
        /// </summary>
        public IDictionary<string, bool> ControlVisibleState
        {
            get
            {
                return _ControlVisibleState;
            }
        }

        /// <summary>
        /// A dictionary of dynamically generated menu items
        /// </summary>
        private readonly DynamicMenuContent _DynamicMenuContent = new DynamicMenuContent();
        /// <summary>
        /// Gets the <see cref="DynamicMenuContent"/> to use to update the 
        /// dynamically generated menu content of the Excel ribbon.
        /// </summary>
        /// <value>Contains information about iventories,geometries,studies and plot groups</value>
        public DynamicMenuContent DynamicMenuContent
        {
            get
            {
                return _DynamicMenuContent;
            }
        }
        /// <summary>
        /// An object that contains a string representation for a part in an
        /// xml representation of the ribbon
        /// </summary>
        private readonly IConstants _Constants = new Constants();
        /// <summary>
        /// An implementation of the <see cref="RibbonDynamicContentBuilder"/> class
        /// </summary>
        /// <param name="rennetorModelService">A service class that enables model communication with RENNETOR</param>
        /// <param name="plotmanager">A class that creates RENNETOR plots in the active excel sheet </param>
        /// <param name="localisationResolver">The <see cref="ILocalisationResolver"/> instance used to utilise the Excel resource files.</param>
        /// <param name="ribbon">An implementation of an ilivelinkribbon</param>
        public RibbonDynamicContentBuilder(
            IRennetorModelService rennetorModelService,
            IPlotManager plotmanager,
            ILocalisationResolver localisationResolver,
            ILiveLinkRibbon ribbon)
        {

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (plotmanager == null)
            {
                throw new ArgumentNullException("plotmanager");
            }
            if (localisationResolver == null)
            {
                throw new ArgumentNullException("localisationResolver");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            _PlotManager = plotmanager;
            _Localisation = localisationResolver;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
        }

        /// <summary>
        /// Executes the building of dynamic menu items found in the Excel ribbon panel
        /// </summary>
        public void Execute( )
        {
            // Existing Excel plots are removed before the first plot is shown, so the plot group
            // tag read below belongs to the plot just shown.
            _PlotManager.RemoveExcelPlots();
            _PlotManager.ShowFirstPlot();
            _Ribbon.PlotGroupTag = _PlotManager.PlotGroupTag;


            // The mesh count, less one when a mesh tag matches the mesh constant.
            var tags = _RennetorModelService.Model.mesh().size();
            // verification necessary to avoid considering the mesh = "none" variable
            if (((VelteLix.ModelEntityList<VelteLix.MeshSequence>) _RennetorModelService.Model.mesh()).tags().Any(_Constants.MeshTag.Contains))
            {
                tags -= 1;
            }
            

            // With zero or one mesh there is nothing to choose, so the plain plot_mesh button is
            // shown and the dynamic menu is hidden.
            if (tags <= 1)
            {
                _ControlVisibleState["dynamicmenu_mesh"] = false;
                _ControlVisibleState["plot_mesh"] = true;
            }
            else
            {
                _ControlVisibleState["dynamicmenu_mesh"] = true;
                _ControlVisibleState["plot_mesh"] = false;
                var tags2 = ((VelteLix.ModelEntityList<VelteLix.MeshSequence>) _RennetorModelService.Model.mesh()).tags();
                // The menu content is reset to an empty string first, so a model without mesh tags
                // leaves no stale menu from an earlier run.
                _DynamicMenuContent["dynamicmenu_mesh"] = "";
                if (tags2.Length > 0)
                {
                    var sb = new StringBuilder(_Constants.ExcelCustomUIXMLSchema);
                    foreach (var t in tags2)
                    {
                        // The mesh constant is skipped here by exact match, while the count above
                        // used a contains test.
                        if (t != _Constants.MeshTag)
                        {
                            var name = _RennetorModelService.Model.mesh(t).name();
                            var scope = _RennetorModelService.Model.mesh(t).scope();
                            // A named entry gets a label like "Mesh 1 (comp1.mesh1)"; an unnamed
                            // one shows only its tag.
                            var label = name.Length != 0
                                ? string.Format("{0} ({1}.{2})", name, scope, t)
                                : t;

                            // The tag is used in both the button id and its tag attribute, so tags
                            // must be unique within the menu for the ids to stay distinct.
                            sb.Append(string.Format("<button id=\"dynamicmenu_mesh_{0}\" label=\"{1}\" onAction=\"DynamicMenuItemSelected\" tag=\"{0}\" />", t, label));
                        }
                    }

                    // The closing menu element pairs with the opening one in the schema prefix, so
                    // every branch that starts from that prefix has to append it.
                    sb.Append("</menu>");
                    _DynamicMenuContent["dynamicmenu_mesh"] = sb.ToString();
                }
            }

            var tags3 = _RennetorModelService.Model.geom().size();
            // Geometries follow the same rule as meshes: two or more are needed before the dynamic
            // menu replaces the plot_geom button.
            if (tags3 <= 1)
            {
                _ControlVisibleState["dynamicmenu_geom"] = false;
                _ControlVisibleState["plot_geom"] = true;
            }
            else
            {
                _ControlVisibleState["dynamicmenu_geom"] = true;
                _ControlVisibleState["plot_geom"] = false;
                var tags3_1 = _RennetorModelService.Model.geom().tags();
                _DynamicMenuContent["dynamicmenu_geom"] = "";

                if (tags3_1.Length > 0)
                {
                    var sb = new StringBuilder(_Constants.ExcelCustomUIXMLSchema);
                    foreach (var t in tags3_1)
                    {
                        var name = _RennetorModelService.Model.geom(t).name();
                        var scope = _RennetorModelService.Model.geom(t).scope();
                        var label = name.Length != 0
                            ? string.Format("{0} ({1}.{2})", name, scope, t)
                            : t;

                        sb.Append(string.Format("<button id=\"dynamicmenu_geom_{0}\" label=\"{1}\" onAction=\"DynamicMenuItemSelected\" tag=\"{0}\" />", t, label));
                    }

                    sb.Append("</menu>");
                    _DynamicMenuContent["dynamicmenu_geom"] = sb.ToString();
                }
            }

            var tags4 = _RennetorModelService.Model.study();
            // Studies always rebuild their menu and set no visibility flags, so even a single
            // study appears as a menu item.
            _DynamicMenuContent["dynamicmenu_study"] = "";
            if (tags4.tags().Length != 0)
            {
                var sb = new StringBuilder(_Constants.ExcelCustomUIXMLSchema);
                var compute = _Localisation.Localize("Compute");
                foreach (var t in tags4.tags())
                {
                    var name = _RennetorModelService.Model.study(t).name();
                    // Named studies are labelled with the localised "Compute" word, e.g. "Compute
                    // Study 1 (std1)"; unnamed ones show only the tag.
                    var label = name.Length == 0
                        ? t
                        : string.Format("{0} {1} ({2})", compute, name, t);
                    sb.Append( string.Format("<button id=\"dynamicmenu_study_{0}\" label=\"{1}\" onAction=\"DynamicMenuItemSelected\" tag=\"{0}\" />",t,label ));
                }

                sb.Append("</menu>");
                _DynamicMenuContent["dynamicmenu_study"] = sb.ToString();
            }

            var tags5 = _RennetorModelService.Model.result().tags();
            _DynamicMenuContent["dynamicmenu_plotgroups"] = "";
            // The menu is built only when at least one tag other than the mesh constant exists,
            // e.g. tags {mesh, pg1} build it but {mesh} alone does not.
            if ((tags5.Contains(_Constants.MeshTag) && tags5.Length > 1)
                || !tags5.Contains(_Constants.MeshTag) && tags5.Length > 0)
            {
                var sb = new StringBuilder(_Constants.ExcelCustomUIXMLSchema);
                foreach (var t in tags5)
                {
                    // Result entries matching the mesh constant are left out of the plot group
                    // menu.
                    if (!t.Equals(_Constants.MeshTag))
                    {
                        var name = _RennetorModelService.Model.result(t).name();
                        var label = name.Length == 0
                            ? t
                            : string.Format("{0} ({1})", name, t);
                        sb.Append(string.Format("<button id=\"dynamicmenu_plotgroups_{0}\" label=\"{1}\" onAction=\"DynamicMenuItemSelected\" tag=\"{0}\" />",t,label ));
                    }
                }

                sb.Append("</menu>");
                _DynamicMenuContent["dynamicmenu_plotgroups"] = sb.ToString();
            }
            
        }
    }
}
