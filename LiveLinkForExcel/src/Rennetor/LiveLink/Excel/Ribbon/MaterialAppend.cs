namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Rennetor.LiveLink.Excel.Core.Interfaces;

    /// <summary>
    /// Material append.
    /// </summary>
    public class MaterialAppend : ICommand
    {
        /// <summary>
        /// The ribbon service builder.
        /// </summary>
        private readonly IRibbonServiceBuilder _Builder;

        /// <summary>
        /// The ribbon.
        /// </summary>
        private readonly ILiveLinkRibbon _Ribbon;
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.MaterialAppend"/> class.
        /// </summary>
        /// <param name="ribbonServiceBuilder">
        /// The ribbon service builder.
        /// </param>
        /// <param name="rennetorModelService">
        /// The rennetor model service.
        /// </param>
        /// <param name="ribbon">
        /// The ribbon.
        /// </param>
        public MaterialAppend(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
        {
            // Validate
            if (ribbonServiceBuilder == null)
            {
                throw new System.ArgumentNullException("ribbonServiceBuilder");
            }
            
            if (ribbon == null)
            {
                throw new System.ArgumentNullException("ribbon");
            }

            // Assign
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;

            // The model service is not null-checked and is passed straight to the material helper.
            _MaterialUtil = new MaterialUtil(_Builder, _RennetorModelService, _Ribbon);
        }
        #endregion

        /// <summary>
        /// Execute this instance.
        /// </summary>
        public void Execute()
        {
            try
            {
                // True selects append mode; MaterialNew passes false for a new sheet.
                _MaterialUtil.MaterialCreate(true);
            }
            finally
            {
                // The helper is disposed after one run, so Execute can only be called once per
                // instance; a second call would fail on the null helper.
                if (_MaterialUtil != null)
                {
                    (_MaterialUtil as System.IDisposable).Dispose();
                    _MaterialUtil = null;
                }
            }
        }


        /// <summary>
        /// The material util.
        /// </summary>
        private IMaterialUtil _MaterialUtil;
        private readonly IRennetorModelService _RennetorModelService;
    }
}
