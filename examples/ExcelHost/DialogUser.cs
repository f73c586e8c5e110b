// The user at the modal dialogs that the add-in opens (message boxes and file dialogs too): each is
// reported, gets what the user was told to enter, and is closed with its default (OK) button, as a
// user who accepts what it shows; one that stays open after that, or every one when Cancel is set,
// with its cancel button. The click is posted, so that a dialog it opens is answered in turn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ExcelHost
{
    public sealed class DialogUser : IDisposable
    {
        private readonly List<string[]> _Entries = new List<string[]>();
        private readonly HashSet<Form> _Answered = new HashSet<Form>();
        private readonly Timer _Timer = new Timer { Interval = 200 };

        public DialogUser()
        {
            _Timer.Tick += (s, e) => Answer();
            _Timer.Start();
        }

        /// <summary>Each dialog as "title: text" (a message box's message, else the texts of its controls).</summary>
        public event Action<string> Shown;

        public bool Cancel { get; set; }

        /// <summary>
        /// What the user enters in the next dialog's control of that name (text, item, or true/false), or the button of
        /// that name that closes it; a null name is the name box of a file dialog.
        /// </summary>
        public void Enter(string name, string value)
        {
            _Entries.Add(new[] { name, value });
        }

        public void Dispose()
        {
            _Timer.Dispose();
        }

        private void Answer()
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null || form.Disposing || form.IsDisposed)
            {
                return;
            }

            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (Shown != null)
            {
                Shown(string.Format("{0}: {1}", form.Text, text != null ? text.GetValue(form) :
                    string.Join(" | ", Descendants(form).Where(c => !string.IsNullOrEmpty(c.Text)).Select(c => c.Text))));
            }

            var button = Cancel || !_Answered.Add(form) ? form.CancelButton : form.AcceptButton ?? form.CancelButton;
            foreach (var entry in _Entries.ToArray())
            {
                // A file dialog's name box is its editable combo box.
                var control = entry[0] == null
                    ? Descendants(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                    : Descendants(form).FirstOrDefault(c => c.Name == entry[0]);
                if (control != null)
                {
                    _Entries.Remove(entry);
                    if (control is Button)
                        button = (Button)control;
                    else
                        Set(control, entry[1]);
                }
            }

            form.BeginInvoke(new Action(() =>
            {
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    form.Close();
                }
            }));
        }

        private static void Set(Control control, string value)
        {
            var list = control as ListBox;
            var combo = control as ComboBox;
            if (control is CheckBox)
            {
                ((CheckBox)control).Checked = bool.Parse(value);
            }
            else if (control is RadioButton)
            {
                ((RadioButton)control).Checked = bool.Parse(value);
            }
            else if (combo != null && combo.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                combo.SelectedItem = value;
            }
            else if (list != null)
            {
                list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Trim() == value.Trim());
            }
            else
            {
                control.Text = value;
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in Descendants(c))
                {
                    yield return d;
                }
            }
        }
    }
}
