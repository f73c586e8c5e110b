using System.Linq;
using Autodesk.Revit.DB;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit;
using RevitHost;
using Xunit;

namespace Rennetor.Tests.RevitAddIn
{
    public class DocumentTrackingTests
    {
        /// <summary>
        /// Created, configured (stored by the Synchronization Settings command's OK steps), saved as,
        /// closed (which drops the settings) and opened again: the settings are read back from the
        /// document; a change of units is followed.
        /// </summary>
        [Fact]
        public void StoredSettingsFollowTheDocumentThroughSaveCloseAndOpen()
        {
            using (var revit = new StartedRevit(withProject: false))
            {
                var document = Program.TrackProject(revit.Host).Document;

                Assert.Equal(document.PathName, AssocHandler.CurrentAssocHandlerId);
                var configuration = AssocHandler.Configurations.Values.Single(c => c.Selected);
                Assert.Equal(Program.ConfigurationName, configuration.Name);
                Assert.Equal(configuration.Settings.SelectedRooms, BidirectionalHandler.ActiveConfiguration.SelectedRooms);

                using (var t = new Transaction(document, "Units"))
                {
                    t.Start();
                    var units = document.GetUnits();
                    units.SetFormatOptions(UnitType.UT_Length, new FormatOptions(DisplayUnitType.DUT_DECIMAL_FEET));
                    document.SetUnits(units);
                    t.Commit();
                }
                Assert.Equal("ft", UnitHandler.CurrentRennetorDocumentLengthUnit);
            }
        }
    }
}
