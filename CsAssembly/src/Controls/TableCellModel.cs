/*
 * View models for table cells, each raising PropertyChanged so that bound views refresh when a
 * cell changes. An abstract base holds editability, the foreground brush and the tooltip, and a
 * data subclass adds a string value. Concrete subclasses cover text, check-box, combo-box and
 * image cells. Incoming NTableCellUpdate objects carry a Type bit mask, and each ApplyChanges
 * applies only the fields whose bits are set, with subclasses also handling VALUE.
 * getDataChangeType tells callers which WidgetTableChangeCommand change kind an edit to the cell
 * maps to.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Rennetor.NData;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using IxteTia.Bridge;

namespace IxteTia.Controls
{
    /// <summary>
    /// Every cell keeps its tableModel so that it and its subclasses can resolve colour brushes and
    /// build choice models from it.
    /// </summary>
    public abstract class TableCellModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public int ColumnIndex { get; set; }

        /// <summary>
        /// Notifies only on a real change, so repeated updates carrying the same flag raise no
        /// extra events.
        /// </summary>
        public bool IsEditable
        {
            get { return isEditable; }
            set
            {
                if (isEditable != value)
                {
                    isEditable = value;
                    FirePropertyChanged("IsEditable");
                }
            }
        }

        /// <summary>
        /// Unlike IsEditable, this raises PropertyChanged on every set, even when the brush is the
        /// same.
        /// </summary>
        public Brush Foreground
        {
            get { return foreground; }
            set
            {
                foreground = value;
                FirePropertyChanged("Foreground");
            }
        }

        /// <summary>
        /// Hook for subclasses to derive a tooltip from the cell's content; null here means no
        /// tooltip.
        /// </summary>
        protected virtual string GetToolTipFromContent()
        {
            return null;
        }

        /// <summary>
        /// An explicitly set tooltip takes precedence; while it is null the getter falls back to
        /// GetToolTipFromContent, so setting null restores the content-derived tooltip.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTip ?? GetToolTipFromContent();
            }
            set
            {
                if (toolTip != value)
                {
                    toolTip = value;
                    FirePropertyChanged("ToolTip");
                }
            }
        }

        /// <summary>
        /// True only for a tooltip that was set explicitly, as opposed to one derived from content.
        /// </summary>
        public bool IsUserToolTip
        {
            get
            {
                return toolTip != null;
            }
        }


        private Brush foreground = SystemColors.ControlTextBrush;
        private bool isEditable;
        private string toolTip;
        protected TableModel tableModel;

        /// <summary>
        /// The brush is written to the field directly, so construction raises no Foreground
        /// notification.
        /// </summary>
        public TableCellModel(TableModel tableModel, bool isEditable, Brush foreground)
        {
            this.tableModel = tableModel;
            this.foreground = foreground;
            IsEditable = isEditable;
        }

        /// <summary>
        /// Each section is applied only when its bit is set in Type; for example, a Type with only
        /// EDITABLE and TOOLTIP set changes those two and leaves the brush alone. The foreground
        /// value is turned into a brush through tableModel.GetColorBrush.
        /// </summary>
        public virtual void ApplyChanges(NTableCellUpdate nTableCellUpdate)
        {
            if ((nTableCellUpdate.Type & NTableCellUpdate.EDITABLE) > 0)
            {
                IsEditable = nTableCellUpdate.Editable;
            }
            if ((nTableCellUpdate.Type & NTableCellUpdate.FOREGROUND) > 0)
            {
                Foreground = tableModel.GetColorBrush(nTableCellUpdate.Foreground);
            }
            if ((nTableCellUpdate.Type & NTableCellUpdate.TOOLTIP) > 0)
            {
                ToolTip = nTableCellUpdate.ToolTip;
            }
        }

        /// <summary>
        /// Default change kind is DATA; check-box cells report BOOLDATA instead.
        /// </summary>
        public virtual WidgetTableChangeCommand.ChangeType getDataChangeType()
        {
            return WidgetTableChangeCommand.ChangeType.DATA;
        }

        /// <summary>
        /// The event is raised only when at least one handler is subscribed.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public abstract class TableCellDataModel : TableCellModel
    {
        /// <summary>
        /// Assigning through the Data property makes the initial value go through the same
        /// backspace stripping as later updates.
        /// </summary>
        public TableCellDataModel(TableModel tableModel, string data, bool editable, Brush foreground) : base(tableModel, editable, foreground)
        {
            Data = data;
        }
        private String data;

        public string Data
        {
            get { return data; }
            set
            {
                if (data != value)
                {
                    // Backspace characters are removed, so "a\bb" is stored as "ab". ToolTip is
                    // notified too, because a content-derived tooltip follows Data.
                    data = value != null ? value.Replace("\b", "") : null;
                    FirePropertyChanged("Data");
                    FirePropertyChanged("ToolTip");
                }
            }
        }

        /// <summary>
        /// Null or empty Data falls back to the base, so empty cells show no tooltip.
        /// </summary>
        protected override string GetToolTipFromContent()
        {
			if(Data != null && Data != null && Data.Length > 0)
			{
				return data;
			}
			else
			{
				return base.GetToolTipFromContent();
			}
        }

        /// <summary>
        /// Base fields are applied first, then VALUE is passed through the ApplyValue hook so
        /// subclasses can interpret the string their own way.
        /// </summary>
        public override void ApplyChanges(NTableCellUpdate nTableCellUpdate)
        {
            base.ApplyChanges(nTableCellUpdate);
            if ((nTableCellUpdate.Type & NTableCellUpdate.VALUE) > 0)
            {
                ApplyValue(nTableCellUpdate.Value);
            }
        }

        /// <summary>
        /// The default stores the string as the cell's Data.
        /// </summary>
        protected virtual void ApplyValue(string value)
        {
            Data = value;
        }
    }

    public class TableCellTextModel : TableCellDataModel
    {
        public TableCellTextModel(TableModel tableModel, string data, bool editable, Brush foreground) : base(tableModel, data, editable, foreground)
        {
        }
    }

    public class TableCellCheckBoxModel : TableCellDataModel
    {
        /// <summary>
        /// Each icon name is resolved once here; a null name leaves that icon null.
        /// </summary>
        public TableCellCheckBoxModel(TableModel tableModel, string data, bool editable, string checkedIcon, string uncheckedIcon, Brush foreground) : base(tableModel, data, editable, foreground)
        {
            CheckedIcon = checkedIcon != null ? WidgetUtil.GetImageSource(checkedIcon) : null;
            UncheckedIcon = uncheckedIcon != null ? WidgetUtil.GetImageSource(uncheckedIcon) : null;
        }

        private BitmapSource checkedIcon;
        public BitmapSource CheckedIcon
        {
            get { return checkedIcon; }
            set
            {
                checkedIcon = value;
                FirePropertyChanged("CheckedIcon");
            }
        }

        private BitmapSource uncheckedIcon;
        public BitmapSource UncheckedIcon
        {
            get { return uncheckedIcon; }
            set
            {
                uncheckedIcon = value;
                FirePropertyChanged("UncheckedIcon");
            }
        }

        public override WidgetTableChangeCommand.ChangeType getDataChangeType()
        {
            return WidgetTableChangeCommand.ChangeType.BOOLDATA;
        }
    }

    public class TableCellComboBoxModel : TableCellDataModel
    {
        private TableCellChoiceModel selectedChoice;
        /// <summary>
        /// Selecting a choice copies its Value into Data, and clearing the selection sets Data to
        /// null. The Data and ToolTip notifications fire before SelectedChoice's own.
        /// </summary>
        public TableCellChoiceModel SelectedChoice
        {
            get { return selectedChoice; }
            set
            {
                if (selectedChoice != value)
                {
                    selectedChoice = value;
                    if (selectedChoice != null)
                    {
                        Data = selectedChoice.Value;
                    }
                    else
                    {
                        Data = null;
                    }
                    FirePropertyChanged("SelectedChoice");
                }
            }
        }

        public ObservableCollection<TableCellChoiceModel> Choices { get; private set; }

        /// <summary>
        /// The initial selection is the choice whose Value equals data; if several match, the last
        /// wins. With no match, SelectedChoice stays null while Data keeps the given string.
        /// </summary>
        public TableCellComboBoxModel(TableModel tableModel, string data, bool editable, List<TableCellChoiceModel> choices, Brush foreground) : base(tableModel, data, editable, foreground)
        {
            Choices = new ObservableCollection<TableCellChoiceModel>(choices);
            foreach (TableCellChoiceModel choice in Choices)
            {
                if (choice.Value == data)
                {
                    SelectedChoice = choice;
                }
            }
        }

        public override void ApplyChanges(NTableCellUpdate nTableCellUpdate)
        {
            // Descriptions are read by index up to Values.Count, so there must be at least as many
            // descriptions as values. Data is saved before Clear so that, when the update has no
            // VALUE, the old value is selected again among the new choices. The base call
            // afterwards handles VALUE, whose ApplyValue then searches the rebuilt list.
            if ((nTableCellUpdate.Type & NTableCellUpdate.CHOICES) > 0)
            {
                var oldValue = Data;
                Choices.Clear();
                for (int i = 0; i < nTableCellUpdate.Values.Count; ++i)
                {
                    Choices.Add(new TableCellChoiceModel(tableModel, nTableCellUpdate.Descriptions[i], nTableCellUpdate.Values[i]));
                }
                if ((nTableCellUpdate.Type & NTableCellUpdate.VALUE) == 0)
                {
                    ApplyValue(oldValue);
                }
            }
            base.ApplyChanges(nTableCellUpdate);
        }

        /// <summary>
        /// The string is matched against the choices rather than stored directly; a value with no
        /// matching choice leaves SelectedChoice and Data unchanged, and among several matches the
        /// last wins.
        /// </summary>
        protected override void ApplyValue(string value)
        {
            foreach (TableCellChoiceModel choice in Choices)
            {
                if (choice.Value == value)
                {
                    SelectedChoice = choice;
                }
            }
        }
    }

    public class TableCellImageModel : TableCellModel
    {
        private BitmapSource icon;
        public BitmapSource Icon
        {
            get { return icon; }
            set {
                icon = value;
                FirePropertyChanged("Icon");
            }
        }
        /// <summary>
        /// Image cells are always created editable.
        /// </summary>
        public TableCellImageModel(TableModel tableModel, BitmapSource icon, Brush foreground) : base(tableModel, true, foreground)
        {
            Icon = icon;
        }

        public override void ApplyChanges(NTableCellUpdate nTableCellUpdate)
        {
            base.ApplyChanges(nTableCellUpdate);
            // The VALUE string is taken as an image name: null clears Icon, and anything else is
            // resolved through WidgetUtil.GetImageSource.
            if((nTableCellUpdate.Type & NTableCellUpdate.VALUE)>0)
            {
                if (nTableCellUpdate.Value == null)
                {
                    Icon = null;
                }
                else
                {
                    Icon = WidgetUtil.GetImageSource(nTableCellUpdate.Value);
                }
            }
        }
    }
}
