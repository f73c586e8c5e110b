/*
 * Checks the XML that desktop commands put on the wire by parsing ToCommandString and reading
 * element names and values. It covers which graphics-initialisation arguments are sent, the
 * element each preference value kind goes under, the layout of parse text and matrices, and how
 * clipboard text moves into an attachment. The extern alias keeps the desktop assembly's command
 * types apart from same-named namespaces the test also imports.
 */
extern alias desktop;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using desktop::IxteTia.Bridge;
using desktop::Rennetor.Command;
using Rennetor.Command;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// What the desktop's commands and its answers to the server's requests carry on the wire.
    /// The commands of a window (MainWindowCommand: widgets, form editor, X-files) need a
    /// MainWindow, which holds WPF fields and does not load under Mono.
    /// </summary>
    public class CommandTests
    {
        private static XElement Wire(BridgeCommand command)
        {
            return XElement.Parse(command.ToCommandString());
        }

        /// <summary>
        /// Each parameter is an element whose children are its values, one per array item; the
        /// named element must exist, since Element returns null for a missing name.
        /// </summary>
        private static string[] Values(XElement wire, string name)
        {
            return wire.Element(name).Elements().Select(e => e.Value).ToArray();
        }

        [Fact]
        public void GraphicsStagesSendOnlyTheArgumentsGiven()
        {
            // With null arguments and NewModel false only Step is written, so unset arguments and
            // a false flag stay off the wire.
            Assert.Equal(new[] { "Step" }, Wire(LocalServerTests.Graphics(1, null, null, null, false)).Elements().Select(e => e.Name.LocalName));

            XElement third = Wire(LocalServerTests.Graphics(3, new[] { "Arial" }, "geom1", "N1", true));
            Assert.Equal("INITIALIZE_GRAPHICS", (string)third.Attribute("type"));
            // Once given, the arguments appear in the constructor's order.
            Assert.Equal(new[] { "Step", "SystemFonts", "ObjectToSelect", "DesktopTag", "NewModel" }, third.Elements().Select(e => e.Name.LocalName));
            Assert.Equal(new[] { "true" }, Values(third, "NewModel"));
        }

        [Fact]
        public void PreferencesGoUnderTheirValueKind()
        {
            Assert.Equal(new[] { "x" }, Values(Wire(new SetPreferenceCommand("a.b", "x")), "String"));
            Assert.Equal(new[] { "true" }, Values(Wire(new SetPreferenceCommand("general.custom.minimizeribbon", true)), "Boolean"));
            XElement array = Wire(new SetPreferenceCommand("a.b", new[] { "x", "y" }));
            Assert.Equal("SETPREFERENCE", (string)array.Attribute("type"));
            Assert.Equal(new[] { "a.b" }, Values(array, "Name"));
            Assert.Equal(new[] { "x", "y" }, Values(array, "StringArray"));
        }

        [Fact]
        public void ParsedTextGoesUnderItsShape()
        {
            XElement single = Wire(new ParseCommand(ParseCommand.ReturnType.DOUBLE, "1+2"));
            Assert.Equal(new[] { "DOUBLE" }, Values(single, "ReturnType"));
            Assert.Equal(new[] { "1+2" }, Values(single, "Data"));
            Assert.Null(single.Element("Property"));

            // A matrix: its row count, each row's length, then the values row by row.
            XElement matrix = Wire(new ParseCommand(ParseCommand.ReturnType.COMPLEXMATRIX, new[] { new[] { "1", "2i" }, new[] { "3" } }, "p"));
            // For rows {1, 2i} and {3}: 2 rows, lengths 2 and 1, then 1, 2i and 3.
            Assert.Equal(new[] { "2", "2", "1", "1", "2i", "3" }, Values(matrix, "Data2DArray"));
            Assert.Equal(new[] { "p" }, Values(matrix, "Property"));
        }

        [Fact]
        public void ClipboardTextGoesAsAnAttachmentOfTheAnnouncedSize()
        {
            var command = new ClipboardResponseCommand("x = é");
            XElement wire = XElement.Parse(command.ToCommandString());

            Assert.Equal("CLIPBOARDRESPONSE", (string)wire.Attribute("type"));
            Assert.Equal("false", (string)wire.Attribute("blocking"));
            Assert.Equal("1", (string)wire.Attribute("attachments"));
            // With room for 1000 bytes the whole attachment comes in this first block, so the
            // repeated call at the end finds nothing left.
            byte[] attachment = command.GetAttachmentBlock("ClipBoardText", 1000);
            Assert.Equal(attachment.Length.ToString(), wire.Element("ClipBoardSize").Value);
            Assert.Equal(1, attachment[0]);
            // The next four bytes hold the text length big-endian, reversed for BitConverter on a
            // little-endian machine. "x = é" is 6 UTF-8 bytes because é takes two, so the block is
            // 1 + 4 + 6 = 11 bytes, the size ClipBoardSize announces.
            Assert.Equal(6, BitConverter.ToInt32(attachment.Skip(1).Take(4).Reverse().ToArray(), 0));
            Assert.Equal("x = é", Encoding.UTF8.GetString(attachment, 5, attachment.Length - 5));
            Assert.Empty(command.GetAttachmentBlock("ClipBoardText", 1000));
        }
    }
}
