/*
 * Progress value, message and WPF visibility, plus an OnProgressChange callback.
 */
using System;
using System.Windows;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IProgressPresenter
    {
        double ProgressValue { get; set; }
        string ProgressMessage { get; set; }
        Visibility ProgressVisibility { get; set; }
        Action OnProgressChange { get; set; }
    }
}
