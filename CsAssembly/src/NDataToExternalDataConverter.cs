/*
 * Copies the settings of a status bar object into a new StatusBarData through an extension method,
 * so callers can write nStatusBar.ToData().
 */
using Rennetor.NData;
using MineLia.Data;

namespace IxteTia
{
    static class NDataToExternalDataConverter
    {
        public static StatusBarData ToData(this NStatusBar nStatusBar)
        {
            // Every property maps to the same-named property, except ShowMouseCoordinates, which
            // fills ShowMouseInfo; a field added to either type must be mapped here by hand.
            return new StatusBarData
            {
                ShowConnection = nStatusBar.ShowConnection,
                ShowMemory = nStatusBar.ShowMemory,
                ShowProgress = nStatusBar.ShowProgress,
                ShowProgressViewButton = nStatusBar.ShowProgressViewButton,
                ServerMemory = nStatusBar.ServerMemory,
                ServerMemoryTooltip = nStatusBar.ServerMemoryTooltip,
                UpdateClientMemory = nStatusBar.UpdateClientMemory,
                ClientString = nStatusBar.ClientString,
                ServerString = nStatusBar.ServerString,
                ShowMouseInfo = nStatusBar.ShowMouseCoordinates
            };
        }
    }
}
