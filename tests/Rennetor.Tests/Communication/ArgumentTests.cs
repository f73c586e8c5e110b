/*
 * Checks how command arguments are encoded for the server. Packed object arguments must round-trip
 * through the server's Echo operation, and rectangular arrays are refused before sending. Numbers
 * keep a decimal point under any thread culture, an admin command places its id parts, and the
 * value decoder refuses malformed bytes. Only the round-trip test uses the shared server
 * connection; the others read the command's XML or decode bytes locally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Rennetor.Command;
using Rennetor.CommunicationUtil;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.CommunicationTests
{
    /// <summary>
    /// Joins the collection that shares one StandInServer; xUnit runs the tests of a collection one
    /// at a time.
    /// </summary>
    [Collection("Server")]
    public class ArgumentTests
    {
        private readonly StandInServer server;

        public ArgumentTests(StandInServer server)
        {
            this.server = server;
        }

        [Fact]
        public void PackedArgumentsComeBackAsDecodedValues()
        {
            var client = TestClient.LoggedIn(server);
            // Covers each scalar kind, a one-dimensional array of each, and jagged arrays with a
            // null row and an empty row, which must come back as null and as empty.
            object[] args =
            {
                "tag", 3, 2.5, true, new[] { "a", "b" }, new[] { 1, 2 }, new[] { 0.5, -1.0 }, new[] { false, true },
                new[] { new[] { "x" }, null, new[] { "y", "z" } }, new[] { new[] { 1 }, new int[0] }, new[] { new[] { 1.5, 2.0 } }
            };
            var command = new BridgeCommand(BridgeCommand.CommandType.TESTUTIL).AddParameter("Operation", "Echo");
            global::Communication.Util.CommunicationUtil.AddObjectArguments(command, args);

            CommandAnswer answer = client.Manager.RunAndWait(command);
            // Each packed argument comes back as one binary data entry of the first window, in the
            // order sent; Assert.Equal compares the arrays element by element, down into the
            // jagged rows.
            object[] values = answer.MainWindows[0].WidgetBinaryData.Select(d => DataTypeSerializer.Deserialize(d.Value)).ToArray();
            Assert.Equal(args, values);
            client.Manager.CloseConnection();
        }

        [Fact]
        public void OnlyOneDimensionalOrJaggedArraysArePacked()
        {
            var command = new BridgeCommand(BridgeCommand.CommandType.TESTUTIL);
            // The rectangular int[2,2] is refused while packing, so nothing is sent and no client
            // is needed.
            Assert.Throws<ArgumentException>(() =>
                global::Communication.Util.CommunicationUtil.AddObjectArguments(command, new object[] { new int[2, 2] }));
        }

        [Fact]
        public void NumbersAreSentWithAPointWhateverTheCulture()
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            // German formatting would write 2.5 as 2,5, so the asserts prove the command formats
            // numbers apart from the thread culture; finally restores it for later tests on this
            // thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                XElement sent = XElement.Parse(new BridgeCommand(BridgeCommand.CommandType.TESTUTIL)
                    .AddParameter("x", 2.5).AddParameter("y", new[] { 0.5 }).ToCommandString());
                Assert.Equal("2.5", sent.Element("x").Value);
                Assert.Equal("0.5", sent.Element("y").Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void AnAdminCommandSendsItsTarget()
        {
            var parameters = new Dictionary<string, object> { { "user", "anna" }, { "password", "secret".ToCharArray() } };
            // Update (20) of the password (30).
            XElement sent = XElement.Parse(new ServiceCommand(parameters, new[] { 100, 20, 30 }).ToCommandString());
            Assert.Equal("20", sent.Element("subcommandid").Value);
            Assert.Equal("30", sent.Element("commandtarget").Value);
        }

        [Fact]
        public void ValueDecodingRejectsUnknownTypesAndBadLengths()
        {
            Assert.Null(DataTypeSerializer.Deserialize(new byte[] { 0 }));
            // Assert.Throws passes only when exactly Exception is thrown, not a subclass, while
            // the last case uses ThrowsAny, which accepts any.
            Assert.Throws<Exception>(() => DataTypeSerializer.Deserialize(new byte[] { 0, 0, 0, 99, 0 }));
            // A string whose length says 100 bytes with 1 left.
            Assert.ThrowsAny<Exception>(() => DataTypeSerializer.Deserialize(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 100, 65 }));
        }
    }
}
