/*
 * A view-model node that mirrors an NTreeItem for a tree view: labels, icon, tooltip, flags and an
 * observable Children list. Each node knows its Parent and its Position among its siblings; Depth
 * counts ancestors and SortKey is the path of Positions from the top. A node whose children are
 * not loaded holds the single shared dummy child as a placeholder. AddChildren rebuilds a subtree
 * recursively, while AddChild, RemoveChild and MoveChild apply one change and renumber Position on
 * the siblings affected.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using Rennetor;
using Rennetor.NData;

namespace IxteTia.Controls
{
	public class TreeViewItemModel : INotifyPropertyChanged, ITreeViewItemModelContainer
	{
		//===========================================================================
		// constructor
		// TreeViewItemModel
		//===========================================================================
		public TreeViewItemModel(ITreeViewItemModelContainer parent, NTreeItem treeItem)
		{
			Parent = parent;
			Children = new ObservableCollection<TreeViewItemModel>();

			// Values are copied from the source item, and the labels and icon go through the same
			// update methods used for later changes.
			Tag = treeItem.Tag;
			IsExpanded = treeItem.Expanded;
			IsRemovable = treeItem.Removable;
			ToolTipText = treeItem.ToolTip;
			UpdateLabel(treeItem.Label);
			UpdateIcon(treeItem.Icon);
		}

		//===========================================================================
		// private construtor
		// TreeViewItemModel
		//===========================================================================
		private TreeViewItemModel()
		{
			// Only used for DUMMY_CHILD; Children and Parent stay null and Position stays 0.
			Tag = "DUMMY";
			IsDummy = true;
		}

		public ITreeViewItemModelContainer Parent { get; protected set; }
		public int Position { get; set;  }
		public string Tag { get; protected set; }
		public bool IsDummy { get; protected set; }

		public ObservableCollection<TreeViewItemModel> Children { get; protected set; }
		public event PropertyChangedEventHandler PropertyChanged;

		public ImageSource Icon
		{
			get { return icon; }
			private set
			{
				// Icon, MainLabel, IdentifierLabel and AdditionalLabel notify on every set, even
				// when the value is unchanged, unlike the flag properties below.
				icon = value;
				FirePropertyChanged("Icon");
			}
		}

		public string MainLabel
		{
			get { return mainLabel; }
			private set
			{
				mainLabel = value;
				FirePropertyChanged("MainLabel");
			}
		}

		public string IdentifierLabel
		{
			get { return identifierLabel; }
			private set
			{
				identifierLabel = value;
				FirePropertyChanged("IdentifierLabel");
			}
		}

		public string AdditionalLabel
		{
			get { return additionalLabel; }
			private set
			{
				additionalLabel = value;
				FirePropertyChanged("AdditionalLabel");
			}
		}
		private bool isLabelEnabled = true;
		public bool IsLabelEnabled
		{
			get { return isLabelEnabled; }
			set
			{
				if (!value.Equals(isLabelEnabled))
				{
					isLabelEnabled = value;
					FirePropertyChanged("IsLabelEnabled");
				}
			}
		}

		public string ToolTipText
		{
			get { return toolTip; }
			set
			{
				if (value != toolTip)
				{
					toolTip = value;
					FirePropertyChanged("ToolTipText");
				}
			}
		}

		public bool IsExpanded
		{
			get { return isExpanded; }
			set
			{
				if (value != isExpanded)
				{
					isExpanded = value;
					FirePropertyChanged("IsExpanded");
				}
			}
		}

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				if (value != isSelected)
				{
					isSelected = value;
					FirePropertyChanged("IsSelected");
				}
			}
		}

		//===========================================================================
		// public
		// void ForceSelection     
		//===========================================================================
		public void ForceSelection()
		{
			// Raises the IsSelected notification without changing the value, so bound views
			// re-read it even when the node is already selected.
			FirePropertyChanged("IsSelected");
		}

		public bool IsRemovable
		{
			get { return isRemovable; }
			set
			{
				if (value != isRemovable)
				{
					isRemovable = value;
					FirePropertyChanged("IsRemovable");
				}
			}
		}

		//===========================================================================
		// public
		// property int Depth     
		//===========================================================================
		public int Depth
		{
			get
			{
				// Counts steps up the Parent chain until Parent is null. A node whose parent
				// container has a null Parent therefore has depth 1.
				int depth = 0;
				ITreeViewItemModelContainer tiMdl = Parent;
				while (null != tiMdl)
				{
					depth++;
					tiMdl = tiMdl.Parent;
				}
				return depth;
			}
		}

		//===========================================================================
		// public
		// property int[] SortKey     
		//===========================================================================
		public int[] SortKey
		{
			get
			{
				// Computed on first read and then cached; later Position changes are not reflected
				// unless the setter replaces the key, for example with null to force a new
				// computation.
				if (null == key)
				{
					int dep = Depth;
					key = new int[dep];

					ITreeViewItemModelContainer item = this;
					// Fills the key from the deepest level up. For a node at Position 0 under a
					// parent at Position 2, Depth is 2 and the key is [2, 0]. The top container's
					// own Position is never included.
					for (int i = dep - 1; i >= 0; i--)
					{
						key[i] = item.Position;
						item = item.Parent;
					}
				}

				return key;
			}
			set
			{
				key = value;
			}
		}


		public void UpdateLabel(NTreeLabel nTreeLabel)
		{
			// IsLabelEnabled notifies only on change, while the three text labels always notify.
			MainLabel = nTreeLabel.MainText;
			IdentifierLabel = nTreeLabel.IdentifierText;
			IsLabelEnabled = nTreeLabel.Enabled;
			AdditionalLabel = nTreeLabel.AdditionalText;
		}

		public void UpdateIcon(NIcon nIcon)
		{
			Icon = WidgetUtil.GetImageSource(nIcon);
		}

		public void AddChildren(NTreeItem treeItem)
		{
			// Remove existing dummy or children
			Children.Clear();

			// Variables to limit memory usage
			TreeViewItemModel tvItem;

			// An unloaded item gets the shared dummy as its only child, standing in for children
			// that are not loaded yet.
			if (treeItem.Unloaded)
			{
				Children.Add(DUMMY_CHILD);
			}
			else
			{
				foreach (NTreeItem item in treeItem.Children)
				{
					tvItem = new TreeViewItemModel(this, item);
					// Position is set to the index the child is about to take. The recursive call
					// that follows builds the tree depth-first.
					tvItem.Position = Children.Count;
					Children.Add(tvItem);
					tvItem.AddChildren(item);
				}
			}
		}

		public void AddChild(NAddedTreeItem nAddedItem)
		{
			// Remove existing dummy or children
			if ((Children.Count == 1) && (Children[0] == DUMMY_CHILD))
			{
				// Only a lone dummy is cleared; real children are kept and the new one is inserted
				// among them.
				Children.Clear();
			}

			TreeViewItemModel tvItem = new TreeViewItemModel(this, nAddedItem);
			tvItem.Position = nAddedItem.Position;
			// nAddedItem.Position must lie between 0 and Children.Count, or Insert throws
			// ArgumentOutOfRangeException.
			Children.Insert(nAddedItem.Position, tvItem);
			// Renumbers the later siblings: inserting at 1 into Positions 0, 1, 2 leaves the old
			// items 1 and 2 at Positions 2 and 3.
			for (int i = nAddedItem.Position + 1; i < Children.Count; i++) { Children[i].Position = i; }
			tvItem.AddChildren(nAddedItem);
		}

		public void RemoveChild(NRemovedTreeItem nRemovedItem)
		{
			Children.RemoveAt(nRemovedItem.Position);
			// Every sibling after the removed index moves down by one.
			for (int i = nRemovedItem.Position; i < Children.Count; i++) { Children[i].Position = i; }
		}

		public void MoveChild(NMovedTreeItem nMovedItem)
		{
			Children.Move(nMovedItem.OldPosition, nMovedItem.NewPosition);
			int start, end;
			if (nMovedItem.OldPosition < nMovedItem.NewPosition)
			{
				start = nMovedItem.OldPosition;
				end = nMovedItem.NewPosition;
			}
			else
			{
				start = nMovedItem.NewPosition;
				end = nMovedItem.OldPosition;
			}
			// Only the range between the old and new index changes. Moving from 1 to 3 renumbers
			// the items now at 1, 2 and 3.
			for (int i = start; i <= end; i++) { Children[i].Position = i; }
		}

		public void ReplaceChildrenWithDummy()
		{
			// Drops all loaded children and puts back the placeholder, so the node looks unloaded
			// again.
			Children.Clear();
			Children.Add(DUMMY_CHILD);
		}

		public TreeViewItemModel GetChild(string tag)
		{
			foreach (TreeViewItemModel item in Children)
			{
				// Returns the first child whose Tag matches by ordinal string comparison, or null
				// when there is none.
				if (item.Tag.Equals(tag))
				{
					return item;
				}
			}
			return null;
		}

		private void FirePropertyChanged(string propertyName)
		{
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		//===========================================================================
		// public
		// override string ToString     
		//===========================================================================
		public override string ToString()
		{
			// The placeholder prints as "DUMMY".
			return Tag;
		}


		#region private fields
		/// <summary>
		/// One instance is shared by every unloaded node, so AddChild detects it by reference
		/// equality; its Parent is null.
		/// </summary>
		private static readonly TreeViewItemModel DUMMY_CHILD = new TreeViewItemModel();    // Only one instance of DUMMY_CHILD

		// Tree item properties
		private System.Windows.Media.ImageSource icon;
		private string mainLabel, identifierLabel, additionalLabel;
		private bool isExpanded, isSelected, isRemovable;
		private string toolTip;
		private int[] key;
	#endregion
	}
}
