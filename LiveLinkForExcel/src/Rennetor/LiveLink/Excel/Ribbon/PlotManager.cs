/*
 * Shows a first plot for a model and removes the plot data stored under a fixed mesh tag.
 * ShowFirstPlot uses the first result plot group when solution data exists, setting its window and
 * title before running it. Otherwise it plots the first geometry through a GeometryPlotter. Either
 * way it records the tag shown in PlotGroupTag. Known server errors become error dialogs, and all
 * others are rethrown.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

using VelteLix;

using RallaVik;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public sealed class PlotManager : IPlotManager
    {
        #region Properties & Fields - Non-Public

        private readonly IConstants _Constants;
        private readonly ICoreServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;

        /// <summary>
        /// Every model access goes through this wrapper; the constructor rejects null, so the
        /// methods need no check.
        /// </summary>
        private readonly IRennetorModelService _RennetorModelService;

        /// <summary>
        /// Created once from the builder and used only to report the mapped server errors.
        /// </summary>
        private IDialogService _DialogService;
        /// <summary>
        /// ShowFirstPlot replaces this with a new plotter each time it takes the geometry path.
        /// </summary>
        private IGeometryPlotter _GeometryPlotter;

        private readonly Boolean _ShowProgress;
        /// <summary>
        /// Passed unchanged to GeometryPlotter along with _ShowProgress.
        /// </summary>
        private readonly Int32 _GeometryDetail;
        #endregion

        #region Public Properties

        public String PlotGroupTag { get; private set; }
        #endregion

        #region Constructors and Destructors

        public PlotManager (ICoreServiceBuilder coreServiceBuilder, IRennetorModelService rennetorModelService, 
            Boolean showProgress, Int32 geometryDetail)
        {
            if (coreServiceBuilder == null)
            {
                throw new ArgumentNullException("coreServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            _Builder = coreServiceBuilder;
            _RennetorModelService = rennetorModelService;

            _ShowProgress = showProgress;
            _GeometryDetail = geometryDetail;

            _Localisation = _Builder.CreateLocalisationResolver ();
            _Constants = _Builder.CreateConstants();
            _DialogService = _Builder.CreateDialogService ();
        }
        #endregion
        #region Implementation of IPlotStrategy

        /// <summary>
        /// Removes the mesh, data set and result entries tagged with the mesh tag
        /// </summary>
        public void RemoveExcelPlots ()
        {
            _RennetorModelService.Model.mesh ().remove (_Constants.MeshTag);
            _RennetorModelService.Model.result ().dataset ().remove (_Constants.MeshTag);
            _RennetorModelService.Model.result().remove (_Constants.MeshTag);
        }
        #endregion

        #region Implementation of IPlotManager

        public void ShowFirstPlot ()
        {
            try
            {
                var plotGroups = _RennetorModelService.Model.result ().tags ();
                // The first result tag is used only when result tags exist and the service reports
                // solution data. Otherwise the geometry path runs, even if plot groups exist.
                if (plotGroups.Length > 0 && _RennetorModelService.AnySolutionData (true))
                {
                    ((PropFeature)_RennetorModelService.Model.result(plotGroups[0])).set("window","window1");

                    var title = ((PropFeature)_RennetorModelService.Model.result (plotGroups[0])).getString ("title");
                    ((PropFeature)_RennetorModelService.Model.result(plotGroups[0])).set("windowtitle", title);
                    _RennetorModelService.Model.result (plotGroups[0]).run ();

                    // Set only after run returns; if run throws, PlotGroupTag keeps its previous
                    // value.
                    PlotGroupTag = plotGroups[0];
                }
                else
                {
                    var geomTags = _RennetorModelService.Model.geom ().tags ();
                    // With no result shown and no geometry, nothing is plotted and PlotGroupTag
                    // stays unchanged.
                    if (geomTags.Length > 0)
                    {
                        _GeometryPlotter = new GeometryPlotter (_Builder, _RennetorModelService, 
                            geomTags[0], _ShowProgress, _GeometryDetail);
                        _GeometryPlotter.Execute ();

                        PlotGroupTag = _GeometryPlotter.PlotGeomTag;
                    }
                }
            }
            catch (CsServerException ex)
            {
                Debug.WriteLine (ex);
                // These anchored patterns match the MessageResource keys of connection,
                // open-document, missing-geometry, CAD import and active-configuration failures.
                // Each of them gets a dialog with its localized text.
                if (Regex.IsMatch(ex.MessageResource, @"^Failed_to_connect_to_.+_Please_make_sure_.+_is_running$")
                    || Regex.IsMatch(ex.MessageResource, @"^No_document_open_in_.+$")
                    || Regex.IsMatch(ex.MessageResource, @"^The_.+_document_contains_no_geometry$")
                    || Regex.IsMatch(ex.MessageResource, @"^Internal_error_CAD_import$")
                    || Regex.IsMatch(ex.MessageResource, @"^No_active_configuration_found$"))
                {
                    _DialogService.ShowErrorDialog(_Localisation.LocalizeError(ex.MessageResource));
                }
                else if (Regex.IsMatch(ex.MessageResource, @"^A_problem_occurred_when_building_mesh_feature_.+$"))
                {
                    // A mesh build failure shows the server message and its detail text, without
                    // localization.
                    var msg3 = String.Format("{0}\n{1}", ex.Message, ex.GetDetailMessage());
                    _DialogService.ShowErrorDialog(msg3);
                }
                else
                {
                    // Any other server error is rethrown with its original stack trace.
                    throw;
                }
            }
            catch (UnexpectedServerException ex)
            {
                // This exception type is only logged before being rethrown; no dialog is shown.
                Debug.WriteLine(ex);
                throw;
            }
        }

        #endregion
    }
}
