using System.Text.RegularExpressions;

namespace RallaVik
{
	/**
	 * Utility class with methods related to the command line or the Windows shell.
	 */
	public static class CommandLineUtil
	{
        /**
         * Escape a single command line argument. If the argument is null,
         * return the empty string.
         *
         * @param original  the original command line argument
         * @return the escaped command line argument
         */
        public static string escapeCommandLineArgument(this string original)
        {
            // Null and empty both give an empty string, so the caller's leading space and option
            // name are followed by nothing and the option gets no value.
            if (string.IsNullOrEmpty(original))
            {
                return string.Empty;
            }

            // We must escape backslashes that immediately precede a quote
            // character by a normal '\'. These backslashes are not escaped by
            // Process.Start, but are needed to escape the quote
            // character in the called WinMain.
            string escaped = Regex.Replace(original, @"(\\*)""", @"$1\$0");

            // If the argument contains spaces, surround it by quotes, and make
            // sure that trailing backslashes are escaped, to avoid disaster when
            // Process.Start separates the arguments and escapes quotes (but not
            // backslashes).
            escaped = Regex.Replace(escaped, @"^(.*\s.*?)(\\*)$", "\"$1$2$2\"");

            // Example: a b\ becomes "a b\\", and say "hi" becomes "say \"hi\"" with quotes added
            // around it.
            return escaped;
        }
    }
}
