using System;
namespace Communication.NData
{
    /// <summary>
    /// The next gen NGui menu interface will always include an targeted gui type.
    /// This targeted gui type is either <code>null</code>, <code>ALL</code> or
    /// <code>DOTNET</code>. Only menu elements with the corresponding targeted
    /// gui type will be shown in the current gui, allowing different guis to
    /// provide different menu contents in contrast to the currently existing
    /// 'java_only' attribute.
    /// </summary>
    public class TargetGuiType {

        /// <summary>
        /// Null counts as a match, as do "ALL" and "DOTNET". The comparison is case-sensitive, so
        /// "dotnet" is rejected.
        /// </summary>
        public static bool IsTargetGuiType (String targetGuiTypeStr) {
            return (targetGuiTypeStr == null || targetGuiTypeStr.Equals("ALL") || targetGuiTypeStr.Equals("DOTNET"));
        }
    }
}
