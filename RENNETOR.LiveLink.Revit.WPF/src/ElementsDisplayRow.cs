using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using RENNETOR.LiveLink.Revit.WPF.ViewModels;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF
{
    /// <summary>
    /// A grid row that stands for either an element or a level group row. IsElement tells which,
    /// and it defaults to true.
    /// </summary>
    public class ElementsDisplayRow : INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// World level of the element
        /// </summary>
        public int Level { get; set; }

        private string toRoom;
        private string fromRoom;

        private string levelUniqueId;
        private string roomId;
        private string uniqueId;

        /// <summary>
        /// Roomname or elementname. Roomname for group rows
        /// </summary>
        private string displayText;

        private CategoryInfo category;

        /// <summary>
        /// The category integer id corresponding to the revitcategory
        /// </summary>
        private int categoryId;

        /// <summary>
        /// Checkbox value whether a paramateric selection should be created in rennetor for the element
        /// </summary>
        private bool createSelection;

        /// <summary>
        /// The compontent detail level for the element
        /// </summary>
        private DetailLevel detailLevel;

        /// <summary>
        /// Boolean value whether to export the element
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Unique id for the element in the IFC file
        /// </summary>
        public string UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }

        /// <summary>
        /// Unique id for the room containing the element
        /// </summary>
        public string RoomId
        {
            get { return roomId; }
            set { roomId = value; }
        }

        // Data regarding the level of the element

        /// <summary>
        /// Name of the from room
        /// </summary>
        public string FromRoom { get => fromRoom;  set => fromRoom = value; }

        /// <summary>
        /// Name of the to room
        /// </summary>
        public string ToRoom { get => toRoom; set => toRoom = value; }

        /// <summary>
        /// The unique id corresponding to the level if the element is in a level
        /// </summary>
        public string LevelUniqueId { get => levelUniqueId; set { levelUniqueId = value; } }

        /// <summary>
        /// The element category as defined by Revit
        /// </summary>
        public CategoryInfo Category
        {
            get { return category; }
            set
            {
                category = value;
                NotifyPropertyChanged("Category");
            }
        }

        /// <summary>
        /// The category integer id corresponding to the revitcategory. A revit property
        /// </summary>
        public int CategoryId
        {
            get { return categoryId; }
            set
            {
                categoryId = value;
                NotifyPropertyChanged("CategoryId");
            }
        }

        /// <summary>
        /// Checkbox value whether a paramateric selection should be created in rennetor for the element
        /// </summary>
        public bool CreateSelection
        {
            get { return createSelection; }
            set
            {
                createSelection = value;
                NotifyPropertyChanged("CreateSelection");
            }
        }

        /// <summary>
        /// These are static, so subscribers hear about every row. They stay referenced until they
        /// unsubscribe.
        /// </summary>
        public static event Action<ElementsDisplayRow> RowExpanded;
        public static event Action<ElementsDisplayRow> RowCollapsed;

        private bool isVisible;
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                // Fires only on an actual change: RowExpanded when the value becomes true,
                // RowCollapsed when it becomes false.
                if(isVisible != value)
                {
                    isVisible = value;
                    if(isVisible)
                    {
                        RowExpanded?.Invoke(this);

                    }
                    if(!isVisible)
                    {
                        RowCollapsed?.Invoke(this);

                    }
                }

            }
        }

        /// <summary>
        /// Showing roomname if level, showing element id if element
        /// </summary>
        public string DisplayText
        {
            get { return displayText; }
            set
            {
                displayText = value;
                NotifyPropertyChanged("DisplayText");
            }
        }

        /// <summary>
        /// Enum for element detail level
        /// </summary>
        public DetailLevel DetailLevel
        {
            get
            {
                return detailLevel;
            }
            set
            {
                detailLevel = value;
                NotifyPropertyChanged("DetailLevel");
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Notifies only when the value changes.
                if (enabled != value)
                {
                    enabled = value;
                    NotifyPropertyChanged("Enabled");
                }
            }
        }
        /// <summary>
        /// Whether the row is an element or a level
        /// </summary>
        public bool IsElement { get => isElement; set { isElement = value; NotifyPropertyChanged("IsElement"); } }

        private bool isElement = true;

        public ElementsDisplayRow()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string info = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// For cancelling edit
        /// </summary>
        private struct BackupData
        {
            public bool Enabled;
            public bool IsVisible;
            public string DisplayText;
        }

        private BackupData backupData;

        /// <summary>
        /// Flag variable for the inedit state
        /// </summary>
        private bool inEdit;

        /// <summary>
        /// Only Enabled, IsVisible and DisplayText are backed up. A repeated BeginEdit replaces the
        /// backup with the current values.
        /// </summary>
        public void BeginEdit()
        {
            backupData = new BackupData();
            backupData.DisplayText = DisplayText;
            backupData.Enabled = enabled;
            backupData.IsVisible = isVisible;

            inEdit = true;
        }

        public void CancelEdit()
        {
            // Without a preceding BeginEdit nothing is restored.
            if(inEdit)
            {
                // DisplayText is restored through its property, so it notifies. Enabled is
                // restored through its property and notifies on a change. isVisible is restored
                // through its field, so neither RowExpanded nor RowCollapsed fires.
                DisplayText = backupData.DisplayText;
                Enabled = backupData.Enabled;
                isVisible = backupData.IsVisible;
                inEdit = false;
            }
        }

        public void EndEdit()
        {
            // Drops the backup. A later CancelEdit does nothing until the next BeginEdit.
            backupData = new BackupData();
            inEdit = false;
        }
    }
}
