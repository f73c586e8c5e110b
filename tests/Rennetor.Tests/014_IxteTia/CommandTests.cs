extern alias desktop;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using desktop::Rennetor.Command;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// What the desktop's answers to the server's requests carry on the wire.
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void ClipboardTextGoesAsAnAttachmentOfTheAnnouncedSize()
        {
            var command = new ClipboardResponseCommand("x = é");
            XElement wire = XElement.Parse(command.ToCommandString());

            Assert.Equal("CLIPBOARDRESPONSE", (string)wire.Attribute("type"));
            Assert.Equal("false", (string)wire.Attribute("blocking"));
            Assert.Equal("1", (string)wire.Attribute("attachments"));
            byte[] attachment = command.GetAttachmentBlock("ClipBoardText", 1000);
            Assert.Equal(attachment.Length.ToString(), wire.Element("ClipBoardSize").Value);
            Assert.Equal(1, attachment[0]);
            Assert.Equal(6, BitConverter.ToInt32(attachment.Skip(1).Take(4).Reverse().ToArray(), 0));
            Assert.Equal("x = é", Encoding.UTF8.GetString(attachment, 5, attachment.Length - 5));
            Assert.Empty(command.GetAttachmentBlock("ClipBoardText", 1000));
        }
    }
}
