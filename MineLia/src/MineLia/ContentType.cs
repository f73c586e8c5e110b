/*
 * Names the kinds of content a desktop view can carry: plain, toolbar, canvas, full-window,
 * progress, grid, widget variants, custom views and settings.
 */
using System.Windows.Controls;

namespace MineLia
{
    public enum ContentType
    {
        NONE,
        VIEW_WITH_TOOLBAR,
        CANVAS_VIEW,
        FULL_WINDOW_VIEW,
        PROGRESS_VIEW,
        STRETCH_VIEW,
        GRID_VIEW,
        Widget,
        SlimWidget,
        BlockingWidget,
        ExistingWidget,
        CustomView,
        SETTINGS
    }
}
