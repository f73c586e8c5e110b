using autocad = Autodesk.AutoCAD.ApplicationServices.Core;
using ap = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Rennetor.LiveLink.AutoCAD.Common;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Rennetor.LiveLink.AutoCAD
{
	public interface IParameterRootViewModel
  {
    ICommand SaveSelectionCommand { get; }
    bool IsDarkTheme { get; }
    Collection<ConstraintParameter> ConstraintParametersList { get; set; }
    ObservableCollection<ConstraintParameter> ObservableParameters { get; set; }
    ICollectionView Parameters { get; set; }
    bool IsReadOnlyDocument { get; }
    bool AppendToDwgFile { get; set; }
  }

  /// <summary>
  /// Main view model, handles and manages action and data in UI form
  /// </summary>
  public class ParameterRootViewModel : IParameterRootViewModel, INotifyPropertyChanged
  {
    private readonly ITransactionManager _TransactionManager;

    // Backing field for ObservableParameters
    private ObservableCollection<ConstraintParameter> _ObservableParameters;

    public ICommand SaveSelectionCommand { get; private set; }
    public bool IsDarkTheme { get; private set; }
    public Collection<ConstraintParameter> ConstraintParametersList { get; set; }


    public ObservableCollection<ConstraintParameter> ObservableParameters
    {
      get { return _ObservableParameters; }
      set
      {
        _ObservableParameters = value;
        OnPropertyChanged("ObservableParameters");
      }
    }

    // For UI-purposes only
    public ICollectionView Parameters { get; set; }
    /// <summary>
    /// This is read from Active each time and raises no change notification.
    /// </summary>
    public bool IsReadOnlyDocument => Active.IsReadOnlyDocument;

		public bool AppendToDwgFile { get; set; }

    /// <summary>
    /// Structure:
    /// Getter: Get Constraints -> Pass to converter -> Parameter Class -> Set as observable collection + set readinds
    /// </summary>
    /// <param name="transactionmanager"></param>
    public ParameterRootViewModel(ITransactionManager transactionmanager)
    {
      if(transactionmanager == null)
      {
        throw new ArgumentNullException("transactionmanager");
      }

      _TransactionManager = transactionmanager;

      // Data is loaded before the command is created, so the command receives this view model
      // already populated.
      this.GetData();
      this.SetTheme();
      this.SaveSelectionCommand = new SaveSelectionCommand(_TransactionManager, this);
    }

    /// <summary>
    /// Check if we are using a light or dark theme
    /// </summary>
    private void SetTheme()
    {
      this.IsDarkTheme = false;
      // && checks the version first, so COLORTHEME is read only when Major exceeds 19; the value
      // must come back as a short for the cast to succeed, and 0 is treated as dark.
      if((ap.Version.Major > 19) && ((short)ap.GetSystemVariable("COLORTHEME") == 0))
      {
        this.IsDarkTheme = true;
      }
    }

    /// <summary>
    /// Convert controller data into viewmodel data
    /// </summary>
    private void GetData()
    {
      // Get a list of parameter controllers
      IEnumerable<Interfaces.IParameterEntity> constraints = _TransactionManager.GetConstraintParameters();

      // When no constraints are returned, the lists and Parameters stay null and AppendToDwgFile
      // stays false.
      if(constraints != null)
      {
        // Validate and synchronize constraints
        constraints = _TransactionManager.UpdateParameterSelection(constraints);
        // The converter works on the sequence returned by UpdateParameterSelection, not the
        // original one.
        ParameterConverter converter = new ParameterConverter();

        // Convert constraint controllers into view model data
        List<ConstraintParameter> list = converter.ToConstraintParameterList(constraints);
        this.ConstraintParametersList = new Collection<ConstraintParameter>(list);

        // Bind data to wpf grid and group by type
        ObservableCollection<ConstraintParameter> observablecollection = new ObservableCollection<ConstraintParameter>();
        // The items are copied into a separate collection, so adding to or removing from one
        // collection does not change the other.
        this.ConstraintParametersList.ToList().ForEach(x =>
        {
          observablecollection.Add(x);
        });

        this.ObservableParameters = observablecollection;
        // The default view is shared by every binding to this collection, so the grouping applies
        // to all of them.
        this.Parameters = CollectionViewSource.GetDefaultView(observablecollection);
        // The string must match the ParameterType property name, or the items are not grouped by
        // type.
        this.Parameters.GroupDescriptions.Add(new PropertyGroupDescription("ParameterType"));

        // An empty sequence gives false.
        this.AppendToDwgFile = constraints.Any(x => x.HasSynchronizationTag);
      }
    }

    /// <summary>
    /// PropertyChanged event implementation, required by INotifyPropertyChanged Interface
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Method to trigger PropertyChanged event, required by INotifyPropertyChanged Interface
    /// </summary>
    /// <param name="propertyname"></param>
    public void OnPropertyChanged(string propertyname)
    {
      // The local copy keeps a handler removed between the check and the call from causing a null
      // call.
      var handler = PropertyChanged;

      if(handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyname));
      }
    }
  }
}
