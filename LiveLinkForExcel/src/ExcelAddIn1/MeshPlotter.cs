/*
 * Builds a named mesh in a loaded model and shows it as a mesh plot. Plot meshes the given tag and
 * reads its spatial dimension. It then recreates a dataset and a plot group that both use the
 * constant MeshTag, and runs the plot. The constructor takes localisation, the model utility,
 * diagnostics and constants from the service builder. The diagnostics object only decides whether
 * the plot targets the graphics server window, and it is disposed at the end of every Plot.
 */
using System;
using VelteLix;
using LLutil;

namespace ExcelAddIn1
{
    /// <summary>
    /// Class to plot the mesh of the model.
    /// </summary>
    public class MeshPlotter : IMeshPlotter
    {
        #region Private Fields

        private readonly IConstants _Constants;
        private readonly IExcelAddinSettings _Settings;
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly IModelUtil _ModelUtil;
        /// <summary>
        /// Not readonly, because Plot disposes and clears it and recreates it when it finds it
        /// null.
        /// </summary>
        private IRennetorDiagnostics _Rennetor;

        #endregion


        #region Public Properties

        /// <summary>
        /// Tag of the plot group shown by the last successful Plot. It stays unchanged when Plot
        /// throws.
        /// </summary>
        public string PlotGroupTag { get; private set; }

        #endregion


        #region Constructors

        public MeshPlotter(ICommonServiceBuilder commonServiceBuilder, IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = commonServiceBuilder;
            _Settings = settings;

            _Localisation = _Builder.CreateLocalisationResolver();
            _ModelUtil = _Builder.CreateModelUtility();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Constants = _Builder.CreateConstants();
        }

        #endregion


        #region Public Methods

        public void Plot(IRennetorModelService rennetorModelService, string tag)
        {
            try
            {
                // Hands the add-in's progress setting to the model utility before the mesh is
                // built.
                _ModelUtil.ShowProgress(_Settings.ShowProgress);

                #region Build the mesh

                rennetorModelService.Model.mesh(tag).run();

                #endregion


                #region Determine the geometry

                // Spatial dimension of the mesh. 0D and 1D meshes are rejected here, before any
                // dataset or plot group is touched.
                int dim = rennetorModelService.Model.mesh(tag).getSDim();

                if (dim < 2)
                {
                    // The localized text contains a # placeholder that is replaced by the
                    // dimension; for dim 1 the message shows 1 in its place.
                    throw new Exception(_Localisation.LocalizeError("Mesh_display_of_xD_models_is_not_supported").Replace("#", dim.ToString()));
                }

                #endregion


                #region Display the mesh

                // delete the default tag
                rennetorModelService.Model.result().dataset().remove(_Constants.MeshTag);

                // create the new dataset
                rennetorModelService.Model.result().dataset().create(_Constants.MeshTag, "Mesh");
                rennetorModelService.Model.result().dataset(_Constants.MeshTag).set("mesh", tag);

                // The plot group reuses the MeshTag name and is created with the mesh's dimension,
                // so a 3D mesh gets a 3D plot group. Its data setting then points it at the
                // dataset of the same tag.
                rennetorModelService.Model.result().create(_Constants.MeshTag, dim);
                rennetorModelService.Model.result(_Constants.MeshTag).set("data", _Constants.MeshTag);

                // create the mesh plot
                rennetorModelService.Model.result(_Constants.MeshTag).feature().create("mesh1", "Mesh");
                rennetorModelService.Model.result(_Constants.MeshTag).feature("mesh1").set("elemcolor", "gray");

                // set the display window for the graphics server
                if (_Rennetor == null)
                {
                    _Rennetor = _Builder.CreateRennetorDiagnostics();
                }
                // The plot is sent to window1 only when the graphics server is in use.
                if (_Rennetor.IsGraphicsServer())
                {
                    rennetorModelService.Model.result(_Constants.MeshTag).set("window", "window1");
                }

                // set the window title
                rennetorModelService.Model.result(_Constants.MeshTag).set("windowtitle", "Mesh");

                // run
                rennetorModelService.Model.result(_Constants.MeshTag).run();

                // Recorded only after run returns, so callers see a tag only for a plot that was
                // actually produced.
                PlotGroupTag = _Constants.MeshTag;

                #endregion
            }
            finally
            {
                // The diagnostics object is disposed after each call and set to null, so a
                // later Plot on the same instance creates a new one for the graphics server check.
                if (_Rennetor != null)
                {
                    _Rennetor.Dispose();
                    _Rennetor = null;
                }
            }
        }

        #endregion
    }
}
