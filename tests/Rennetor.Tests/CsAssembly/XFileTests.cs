extern alias desktop;
using System;
using desktop::IxteTia.XFiles.XML;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// XMLPlayer dispatches each element of an XML X-file by its name (XMLX.GetElement). The
    /// player and its statements hold the X-file's X, whose MainWindow holds WPF fields, so they do
    /// not load under Mono: their reading of the file is followed through the code.
    /// </summary>
    public class XFileTests
    {
        [Fact]
        public void EveryStatementIsFoundUnderItsXmlName()
        {
            foreach (XMLX.Element element in Enum.GetValues(typeof(XMLX.Element)))
            {
                Assert.Equal(element, XMLX.GetElement(element.GetName()));
            }
            Assert.Equal(XMLX.Element.FORMEDITORSELECTGRIDROW, XMLX.GetElement("formeditorselectgridrow"));
        }

        [Fact]
        public void AnUnknownElementIsRefused()
        {
            Assert.Throws<ArgumentException>(() => XMLX.GetElement("FormEditorSelectGridCell"));
        }
    }
}
