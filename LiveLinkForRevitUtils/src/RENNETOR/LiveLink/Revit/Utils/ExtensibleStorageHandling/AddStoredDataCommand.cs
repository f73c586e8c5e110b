/*
 * Merges stored XML text into a CurrentAssoc as a command. Configurations are added by Id and
 * parameter entries by Id and TransferName, and ones already held are skipped. CanExecute requires
 * non-blank text and a target; Execute does no checks of its own, so it should run only when
 * CanExecute is true.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Input;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    public class AddStoredDataCommand : ICommand
    {
        private readonly string _StoredData;

        private readonly CurrentAssoc _CurrentAssoc;

        public AddStoredDataCommand(string storedData, CurrentAssoc currentAssoc)
        {
            _CurrentAssoc = currentAssoc;
            _StoredData = storedData;
        }

        #region ICommand Members

        /// <summary>
        /// The parameter is ignored; the answer depends only on the values fixed in the
        /// constructor.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (string.IsNullOrWhiteSpace(_StoredData) == false && _CurrentAssoc != null)
            {
                return true;
            }

            return false;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Malformed text makes XElement.Parse throw before anything is changed.
            var stringXmlDocument = XElement.Parse(_StoredData);

            if (_CurrentAssoc.Configurations == null)
            {
                _CurrentAssoc.Configurations = new System.Collections.Generic.Dictionary<string, LiveLinkForRevitUtils.AssocHandling.Configuration>();
            }

            // Configuration elements are found at any depth. When an Id is already present, the
            // held configuration is kept and the stored one is dropped, so duplicates within the
            // data keep their first occurrence. The optional callback runs only for configurations
            // that are actually added, and it runs before insertion.
            foreach (var configuration in stringXmlDocument.Descendants("Configuration"))
            {
                var configurationObject = new LiveLinkForRevitUtils.AssocHandling.Configuration(configuration);

                if (_CurrentAssoc.Configurations.ContainsKey(configurationObject.Id) == false)
                {
                    if (_CurrentAssoc.AddSpatialElementsBoundaryAdjacencyForSelectedRooms!= null)
                    {
                        _CurrentAssoc.AddSpatialElementsBoundaryAdjacencyForSelectedRooms(configurationObject);
                    }

                    _CurrentAssoc.Configurations.Add(configurationObject.Id, configurationObject);
                }
            }

            // Parameters must already be set, since it is not created here. A link already held,
            // with the same Id and TransferName, is skipped, so data read again or stored under
            // both the current and an older schema adds each link once.
            foreach (XElement parameterElement in stringXmlDocument.Descendants("Parameters"))
            {
                foreach (XElement paramterAssocInfo in parameterElement.Descendants("ParameterAssocInfo"))
                {
                    var parameXmleter = new AssocHandling.ParameterAssocInfo(paramterAssocInfo);

                    if (!_CurrentAssoc.Parameters.Any(p => p.Id == parameXmleter.Id && p.TransferName == parameXmleter.TransferName))
                    {
                        _CurrentAssoc.Parameters.Add(parameXmleter);
                    }
                }
            }
        }

        #endregion
    }
}
