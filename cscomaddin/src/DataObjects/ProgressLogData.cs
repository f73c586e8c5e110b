/*
 * Holds the progress log text and a scroll-lock flag as bindable state. Each property setter
 * stores the value and raises PropertyChanged with the property's name, so bound views refresh.
 */
using System.ComponentModel;

namespace Rennetor.ComAddIn.AddIn.DataObjects
{
    public class ProgressLogData : INotifyPropertyChanged
    {
        #region Private members

        private string text;
        private bool scrollLock;

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                OnPropertyChanged("Text");
            }
        }

        public bool IsScrollLocked
        {
            get { return scrollLock; }
            set
            {
                scrollLock = value;
                OnPropertyChanged("IsScrollLocked");
            }
        }

        #endregion

        #region Protected methods

        protected void OnPropertyChanged(string text)
        {
            // The event is raised only when a handler is attached. The name passed in must match
            // the property name for bindings to update.
            if (PropertyChanged!=null)
            {
                PropertyChanged.Invoke(this,new PropertyChangedEventArgs(text));
            }
        }
        #endregion
    }
}
