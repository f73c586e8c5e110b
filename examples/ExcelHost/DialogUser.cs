// The user at the modal dialogs that the add-in opens (message boxes and file dialogs too): each is
// reported, gets what the user was told to do in it, in the order told (what a dialog does not hold
// waits for a later one), and is closed with its default (OK) button, as a user who accepts what it
// shows; one that stays open after that, or every one when Cancel is set, with its cancel button. A
// button the user was told to press closes it instead, or leaves it open for what comes next. The
// click is posted, so that a dialog it opens is answered in turn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ExcelHost
{
    public sealed class DialogUser : IDisposable
    {
        private const string SelectItem = "\0select", PressText = "\0press";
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

        /// <summary>The item, in a grid, tree, list or combo box of the next dialog, whose text starts with the text.</summary>
        public void Select(string text)
        {
            Enter(SelectItem, text);
        }

        /// <summary>The button of that text that the user presses (or the check box ticked, the radio button chosen).</summary>
        public void Press(string text)
        {
            Enter(PressText, text);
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

            IButtonControl button = null;
            foreach (var entry in _Entries.ToArray())
            {
                if (Do(form, entry, ref button))
                {
                    _Entries.Remove(entry);
                }

                if (button != null)
                {
                    break;
                }
            }

            if (button == null)
            {
                button = Cancel || !_Answered.Add(form) ? form.CancelButton : form.AcceptButton ?? form.CancelButton;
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

        /// <summary>Does the entry in the form, if the form holds its control; a button to press is handed back.</summary>
        private static bool Do(Form form, string[] entry, ref IButtonControl button)
        {
            var controls = Descendants(form).ToList();
            if (entry[0] == SelectItem)
            {
                return Select(controls, entry[1]);
            }

            // A file dialog's name box is its editable combo box.
            var control = entry[0] == null
                ? controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                : entry[0] == PressText
                    ? controls.OfType<ButtonBase>().FirstOrDefault(b => b.Text == entry[1])
                    : controls.FirstOrDefault(c => c.Name == entry[0]);
            if (control == null)
            {
                return false;
            }

            if (control is Button)
                button = (Button)control;
            else if (entry[0] == PressText)
                Set(control, control is CheckBox ? (!((CheckBox)control).Checked).ToString() : "true");
            else
                Set(control, entry[1]);
            return true;
        }

        private static bool Select(List<Control> controls, string value)
        {
            bool found = false;
            foreach (var grid in controls.OfType<DataGridView>())
            {
                var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[0].Value).StartsWith(value));
                if (row != null)
                {
                    grid.CurrentCell = row.Cells[0];
                    found = true;
                }
            }

            foreach (var tree in controls.OfType<TreeView>())
            {
                var node = Nodes(tree.Nodes).FirstOrDefault(n => n.Text.StartsWith(value));
                if (node != null)
                {
                    tree.SelectedNode = node;
                    found = true;
                }
            }

            foreach (var list in controls.OfType<ListBox>().Where(l => l.FindString(value) >= 0))
            {
                list.SetSelected(list.FindString(value), true);
                found = true;
            }

            foreach (var combo in controls.OfType<ComboBox>().Where(c => c.FindString(value) >= 0))
            {
                combo.SelectedIndex = combo.FindString(value);
                found = true;
            }

            return found;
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

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Nodes(node.Nodes))
                {
                    yield return child;
                }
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
