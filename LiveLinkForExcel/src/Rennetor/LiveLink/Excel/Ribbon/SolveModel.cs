namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Core.Interfaces;
    using System;
    using System.Diagnostics;

    public class SolveModel : ISolveModel
    {
        private readonly IExcelAddinSettings _Settings;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IModelUtil _ModelUtil;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IRennetorModelService _RennetorModelService;

        public SolveModel(IRibbonServiceBuilder ribbonServiceBuilder, ILiveLinkRibbon ribbon, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = ribbonServiceBuilder;
            _Ribbon = ribbon;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;
            _ModelUtil = _Builder.CreateModelUtility();
        }

        public void Solve(string tag, bool isstudy)
        {
            _ModelUtil.ShowProgress(_Settings.ShowProgress);
            //solving the model 
            if (isstudy)
            {
#if DEBUG
                Debug.WriteLine("study solving...");
#endif
                _RennetorModelService.Model.study(tag).run();
#if DEBUG
                Debug.WriteLine("study solving Done");
#endif
            }
            else
            {
#if DEBUG
                Debug.WriteLine("sol solving...");
#endif
                _RennetorModelService.Model.sol(tag).run();
#if DEBUG
                Debug.WriteLine("sol solving Done");
#endif
            }
            //update ribbon gui
#if DEBUG
            Debug.WriteLine("update GUI");
#endif
            _Ribbon.SetMenusAndButtons(_RennetorModelService);
            //update graphics
#if DEBUG
            Debug.WriteLine("update graphics");
#endif
            var pgTags = _RennetorModelService.Model.result().tags();
            if (pgTags.Length > 0)
            {
                var first = pgTags[0];
                var pgFeature = (VelteLix.PropFeature) _RennetorModelService.Model.result(first);
                pgFeature.set("window", "window1");
                string windowtitle = pgFeature.getString("title");
                pgFeature.set("windowtitle", windowtitle);
                _RennetorModelService.Model.result(first).run();
            }
        }
    }
}
