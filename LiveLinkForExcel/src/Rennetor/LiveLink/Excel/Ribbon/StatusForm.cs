// The model status dialog (missing from the sources; written from IStatusView and
// StatusFormController): the server, port and model data of the connection as a table.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class StatusForm : Form, IStatusView
  {
    /// <summary>
    /// Created in the constructor with this form as its view; the form itself holds no status data
    /// beyond its controls.
    /// </summary>
    private readonly StatusFormController _Controller;

    public StatusForm(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      // Built after InitializeComponent so every control behind the IStatusView properties exists
      // when the controller uses them.
      _Controller = new StatusFormController(this, command);
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    /// <summary>
    /// The getter's cast to Bitmap holds for images assigned through this setter, which accepts
    /// only Bitmap.
    /// </summary>
    public Bitmap Image { get { return (Bitmap)picture.Image; } set { picture.Image = value; } }

    public string Description { get { return label_description.Text; } set { label_description.Text = value ?? string.Empty; } }

    public List<Core.KeyValue> TableData
    {
      // Reads each row's Tag rather than its cells, so it returns the KeyValue objects that were
      // assigned.
      get { return grid.Rows.Cast<DataGridViewRow>().Select(r => (Core.KeyValue)r.Tag).ToList(); }
      set
      {
        // A null value clears the grid and leaves it empty.
        grid.Rows.Clear();
        foreach (var entry in value ?? new List<Core.KeyValue>())
        {
          // Rows.Add returns the new row's index, used to attach the entry so the getter can
          // return it.
          int i = grid.Rows.Add(entry.Key, entry.Value);
          grid.Rows[i].Tag = entry;
        }
      }
    }

    public string OkButton { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    /// <summary>
    /// The heading above the grid.
    /// </summary>
    public string Label { get { return label_table.Text; } set { label_table.Text = value ?? string.Empty; } }

    public string ServerLabel { get { return label_server.Text; } set { label_server.Text = value ?? string.Empty; } }

    public string PortLabel { get { return label_port.Text; } set { label_port.Text = value ?? string.Empty; } }
  }
}
