/*
 * Holds one string that is never null, because null becomes an empty string. PropertyChanged for
 * "Text" is raised only when the stored value actually changes.
 */
using System.ComponentModel;

namespace IxteTia.Controls
{
	public class TextModel : INotifyPropertyChanged
	{
		public TextModel(string text)
		{
			if (null == text)
			{
				Text = "";
			}
			else
			{
				Text = text;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string Text
		{
			get { return text; }
			set
			{
				if (null == value)
				{
					value = "";
				}

				if (value != text)
				{
					text = value;
					FirePropertyChanged("Text");
				}
			}
		}

		protected void FirePropertyChanged(string propertyName)
		{
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private string text;
	}
}
