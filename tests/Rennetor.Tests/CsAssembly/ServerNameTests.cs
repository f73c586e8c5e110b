using System;
using System.Collections.Generic;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// The change and widget names the server sends parse, in any letter case, to the members the
    /// desktop's WidgetUpdateManager switches on; an unknown name is refused.
    /// </summary>
    public class ServerNameTests
    {
        [Fact]
        public void ServerNamesParseToTheDesktopsMembers()
        {
            NWidgetChange widgetChange = new NWidgetChange { Change = "close_dialog", Type = "canvas3d" };

            Assert.Equal(NWidgetChange.ChangeType.CLOSE_DIALOG, widgetChange.GetChangeType());
            Assert.Equal(NWidgetChange.WidgetType.CANVAS3D, widgetChange.GetWidgetType());
        }

        [Fact]
        public void DecorationsDrawnWithoutOverlayHaveNoOverlayIcon()
        {
            NIcon icon = new NIcon { Name = "study.png", DecorationStrs = { "inactive", "error" } };

            Assert.Equal(new List<NIcon.Decoration> { NIcon.Decoration.INACTIVE, NIcon.Decoration.ERROR }, icon.Decorations());
            Assert.Null(NIcon.DecorationIcon(NIcon.Decoration.INACTIVE));
            Assert.Equal("fail.png", NIcon.DecorationIcon(NIcon.Decoration.ERROR));
        }

        [Fact]
        public void UnknownChangeNameIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new NWidgetChange { Change = "SET_NOTHING" }.GetChangeType());
        }
    }
}
