namespace Rennetor.NData
{
    public class NHasModelLibraryChildren : NFileTransfer
    {
        /// <summary>
        /// Containing directory of the library.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// Full name of the library.
        /// </summary>
        public string LibraryName { get; set; }

        /// <summary>
        /// Both strings start null.
        /// </summary>
        public NHasModelLibraryChildren() { }
    }
}
