/*
 * Looks up strings by key in plain, capitalized, all-capitalized and error forms, lists languages,
 * and reports the current one.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface ILocalization
    {
        IEnumerable<string> GetAvailableRennetorLanguages();
        ILogger Logger { get; }
        IRennetorPaths RennetorPaths { get; }
        string LocalizeAndCapitalize(string key);
        string LocalizeAndCapitalizeAll(string key);
        string LocalizeError(string key);
        string Localize(string key);
        string GetCurrentlySelectedLanguage();
    }
}
