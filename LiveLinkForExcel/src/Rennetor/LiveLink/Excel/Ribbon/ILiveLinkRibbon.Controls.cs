namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Multiple interfaces for the Ribbon Controller class.
    /// </summary>
    public partial interface ILiveLinkRibbon
    {
        /// <summary>
        /// By default the ribbon is invalidated at once; pass false to batch several changes and
        /// call Invalidate once at the end.
        /// </summary>
        void SetVisible(string controlId, bool visible, bool invalidate = true);
        void SetEnable(bool enable, bool invalidate = true);
        void Invalidate();
        void InvalidateControl(string controlId);
        /// <summary>
        /// Label changes take effect on the control with this id.
        /// </summary>
        void ChangeButtonLabel(string controlId, string label);
    }
}
