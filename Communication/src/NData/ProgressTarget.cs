/*
 * Progress destinations; NONE comes first, so it is the default value.
 */
namespace Rennetor.NData
{
    public enum ProgressTarget
    {
        NONE, PROGRESS_VIEW, PROGRESS_WINDOW, USER_PROGRESS_WINDOW, PROGRESS_WIDGET
    }
}
