/*
 * A WPF command that can always run and, when executed, passes the key
 * "livelinkautocad_parameters" to OpenDocumentationRoot on a new DocumentationResolver.
 */
namespace Rennetor.LiveLink.AutoCAD
{
    using System;
    using System.Windows.Input;
  
    internal class ParamHelpCommand : ICommand
    {
        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            var docResolver = new DocumentationResolver();
            docResolver.OpenDocumentationRoot("livelinkautocad_parameters");
        }

        #endregion
    }
}
