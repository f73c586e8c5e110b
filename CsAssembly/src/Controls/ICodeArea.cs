namespace IxteTia.Controls
{
    using Rennetor.Command;
    using Rennetor.Communication;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a code area
    /// </summary>
    public interface ICodeArea
    {
        /// <summary>
        /// Test-prefixed members below exist for test scripts to drive and inspect the editor.
        /// </summary>
        string GetContent();

        void SetContent(string text);

        void SetBlocked(bool blocked);

        /// <summary>
        /// Each entry is a string array that describes one error.
        /// </summary>
        void SetErrors(List<string[]> errors);

        string TestGetContent();

        /// <summary>
        /// Each inner array describes one error in numeric form.
        /// </summary>
        int[][] TestGetErrors();

        int[] TestGetSelection();

        void TestSetContent(string text);

        void TestInsertText(string text, int index);


        /// <summary>
        /// This method simulates native text entry, which is richer than
        /// simple text insertion because it includes auto-completion.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        void TestTypeText(string text, int index);

        /// <summary>
        /// Removes length characters starting at index.
        /// </summary>
        void TestDeleteText(int index, int length);
        
        void TestSetSelection(int index, int length);
        
        /// <summary>
        /// rows lists the rows that should carry breakpoints.
        /// </summary>
        void TestSetBreakpoints(int[] rows);
        
        int[] TestGetBreakpoints();
        
        BridgeCommand GetTestCommand(MainWindow mainWindow);
    }
}
