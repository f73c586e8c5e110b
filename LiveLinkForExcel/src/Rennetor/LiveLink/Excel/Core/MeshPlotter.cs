/*
 * Shows an existing mesh sequence of a model as a gray mesh plot. Plot runs the given mesh and
 * checks its dimension. It then rebuilds a Mesh dataset and a plot group under the one tag from
 * the constants and runs the plot. GeometryPlotter uses the same tag, so each plot replaces the
 * other.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core
{
    public class MeshPlotter : IMeshPlotter
    {
        private readonly IConstants _Constants;
        private readonly bool _ShowProgress;
        private readonly ICoreServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly IModelUtil _ModelUtil;
        private IRennetorConnectionServiceCore _ConnectionService;

        public string PlotGroupTag
        {
            get;
            private set;
        }

        /// <summary>
        /// The language picks the localisation used for error text; only the builder is checked for
        /// null.
        /// </summary>
        public MeshPlotter(ICoreServiceBuilder coreServiceBuilder, bool showProgress, string language)
        {
            if (coreServiceBuilder == null)
            {
                throw new ArgumentNullException("coreServiceBuilder");
            }
            _Builder = coreServiceBuilder;
            _ShowProgress = showProgress;
            _Localisation = _Builder.CreateLocalisationResolver(language);
            _ModelUtil = _Builder.CreateModelUtility();
            _ConnectionService = _Builder.CreateRennetorConnectionServiceCore();
            _Constants = _Builder.CreateConstants();
        }

        /// <summary>
        /// The mesh named by tag is run before its dimension is read; the model service is not
        /// checked for null.
        /// </summary>
        public void Plot(IRennetorModelService rennetorModelService, string tag)
        {
            _ModelUtil.ShowProgress(_ShowProgress);
            rennetorModelService.Model.mesh(tag).run();
            int sdim = rennetorModelService.Model.mesh(tag).getSDim();
            // Meshes with a dimension below 2 throw, with the '#' in the localized text replaced
            // by the dimension.
            if (sdim < 2)
            {
                throw new LiveLinkException(_Localisation.LocalizeError("Mesh_display_of_xD_models_is_not_supported").Replace("#", sdim.ToString()));
            }
            string meshTag = _Constants.MeshTag;
            rennetorModelService.Model.result().dataset().remove(meshTag);
            rennetorModelService.Model.result().dataset().create(meshTag, "Mesh");
            // The dataset reads the caller's mesh, not a mesh under the shared tag.
            rennetorModelService.Model.result().dataset(meshTag).set("mesh", tag);
            // The plot group is removed before it is created too, so that a plot made earlier
            // under the same tag (a geometry or mesh plot) does not make this one fail.
            rennetorModelService.Model.result().remove(meshTag);
            rennetorModelService.Model.result().create(meshTag, sdim);
            rennetorModelService.Model.result(meshTag).set("data", meshTag);
            // A new "mesh1" feature can be created without removing one first, because the plot
            // group was just recreated.
            rennetorModelService.Model.result(meshTag).feature().create("mesh1", "Mesh");
            rennetorModelService.Model.result(meshTag).feature("mesh1").set("elemcolor", "gray");

            if(_ConnectionService.IsGraphicsServer())
            {
                rennetorModelService.Model.result(meshTag).set("window", "window1");
            } 

            rennetorModelService.Model.result(meshTag).set("windowtitle", "Mesh");
            rennetorModelService.Model.result(meshTag).run();
            // Set only after the plot has run, so a failure leaves the previous tag in place.
            PlotGroupTag = meshTag;
        }
    }
}
