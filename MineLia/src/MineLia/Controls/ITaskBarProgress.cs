/*
 * Drives primary and secondary taskbar progress indicators; each is set with a work value or
 * hidden.
 */
using System;

namespace MineLia.Controls
{
    public interface ITaskBarProgress
    {
        void SetPrimaryProgress(Double work);
        void SetSecondaryProgress(Double work);
        void HidePrimaryProgress();
        void HideSecondaryProgress();
    }
}
