namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Rennetor.LiveLink.Excel.Core.Interfaces;

    /// <summary>
    /// Material new.
    /// </summary>
    public class MaterialNew : ICommand
    {
        /// <summary>
        /// The ribbon service builder.
        /// </summary>
        private readonly IRibbonServiceBuilder _Builder;

        /// <summary>
        /// The ribbon.
        /// </summary>
        private readonly ILiveLinkRibbon _Ribbon;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.MaterialNew"/> class.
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
        public MaterialNew(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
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
            _Ribbon = ribbon;
            _RennetorModelService = rennetorModelService;

            // The model service is not null-checked and is passed straight to the material helper.
            _MaterialUtil = new MaterialUtil(_Builder, _RennetorModelService, _Ribbon);
        }
        #endregion

        #region Member functions
        /// <summary>
        /// Execute this instance.
        /// </summary>
        public void Execute()
        {
            try
            {
                // False selects creating a new material sheet; MaterialAppend passes true to
                // append.
                _MaterialUtil.MaterialCreate(false);
            }
            finally
            {
                // The helper is disposed after one run, so this command serves a single Execute.
                if (_MaterialUtil != null)
                {
                    (_MaterialUtil as System.IDisposable).Dispose();
                    _MaterialUtil = null;
                }
            }
        }

        /// <summary>
        /// The material util instance.
        /// </summary>
        private IMaterialUtil _MaterialUtil;
        private readonly IRennetorModelService _RennetorModelService;
        #endregion
    }
}
