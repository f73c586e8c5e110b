/*
 * Ribbon toggle button that declares a template part named CsRibbonButton of type Image and
 * carries a ControlSize string it never reads itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Runtime.CompilerServices;

using System;
using System.Windows.Controls.Ribbon;

namespace IxteTia
{
    [TemplatePart(Name = "CsRibbonButton", Type = typeof(Image))]
    public class CsRibbonToggleButton : RibbonToggleButton
    {
        public string ControlSize { get; set; }
    }
}
