namespace Rennetor.NData {
    public class NProgressBar : NWidget
    {
        /// <summary>
        /// Orientation for the progress bar.
        /// </summary>
        public string Orientation { get; set; }

        /// <summary>
        /// Value for the progress bar. This is in percent,
        /// [0, 100] where -1 means indeterminate.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Width in pixels for the progress bar.
        /// </summary>
        public int Width { get; set; }


        /// <summary>
        /// CompactStop Progress Level enum.
        /// Value 3 corresponds to error
        /// </summary>
        public int CsProgressLevel { get; set; }

        /// <summary>
        /// CS_PROGRESS_LABEL.
        /// </summary>
        public string CsProgressLabelTag { get; set; }

        /// <summary>
        /// -1 marks both fields as unset: no explicit width and no progress level. The level value
        /// 3 is reserved for errors.
        /// </summary>
        public NProgressBar()
        {// Default values.
            Width = -1;
            CsProgressLevel = -1;
        }
    }
}
