/*
 * Drives a ChannelBasedCommandManager through a subclass. Its SendMessage queues each outgoing
 * frame in a BlockingCollection, and its Receive builds incoming frames from ints, length-prefixed
 * UTF-8 strings and raw bytes before passing them to HandleReceivedMessage. The framing tests
 * start a command on a worker task and take its frame from the queue. They then feed answer,
 * partial-answer and attachment frames and check the answer the command gets or the error the
 * TestClient collects. Other tests call CommandAnswerParser, JSONConverter and
 * CommandUtil.createException directly. xUnit builds a new instance per test, so each test gets
 * its own client and channel.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RallaVik;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.Communication.Util;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.CommunicationTests
{
    /// <summary>
    /// The client's framing and answer reading, fed with the messages a server would send.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Message type codes, written as the first int of a received frame; a code outside these,
        /// such as 77 below, is refused as an unknown type.
        /// </summary>
        private const int PARTIAL_ANSWER = 10, ANSWER = 11, ANSWER_ATTACHMENT = 12;

        /// <summary>A channel that keeps what the client sends and hands it what the test receives.</summary>
        private sealed class Channel : ChannelBasedCommandManager
        {
            /// <summary>
            /// Every frame the manager sends, in order. Tests block on Take until the next one
            /// exists. After CompleteAdding every later Add throws, which is how a failing send is
            /// produced.
            /// </summary>
            public readonly BlockingCollection<byte[]> Sent = new BlockingCollection<byte[]>();

            /// <summary>
            /// The one TestClient serves as the answer handler and as the two other listeners the
            /// base constructor takes, so answers and communication errors all end up on it.
            /// </summary>
            public Channel(TestClient client) : base(false, new ICommandAnswerHandler[] { client }, client, client) { }

            /// <summary>
            /// Each part is written in turn. An int becomes its four BitConverter bytes, and a
            /// string becomes a four-byte UTF-8 byte count followed by those bytes. Anything else
            /// is cast to byte[] and copied as is, so any other type throws InvalidCastException.
            /// For example, (ANSWER, id, 0, "&lt;CommandAnswer/&gt;") makes 4 + 4 + 4 + 4 + 16 = 32
            /// bytes.
            /// </summary>
            public void Receive(params object[] parts)
            {
                var message = new MemoryStream();
                foreach (object part in parts)
                {
                    byte[] bytes = part is int ? BitConverter.GetBytes((int)part)
                        : part is string ? BitConverter.GetBytes(Encoding.UTF8.GetByteCount((string)part)).Concat(Encoding.UTF8.GetBytes((string)part)).ToArray()
                        : (byte[])part;
                    message.Write(bytes, 0, bytes.Length);
                }
                // The whole frame reaches the manager in a single call, on the test's own thread.
                HandleReceivedMessage(message.ToArray());
            }

            protected override void ThrowInitFailException(string initFailMsg) { throw new CsException(initFailMsg); }
            /// <summary>
            /// There is no connection to wait for, so sends go out at once.
            /// </summary>
            protected override void WaitUntilConnected() { }
            /// <summary>
            /// Only the first len bytes are the message, so just those are copied into the queue.
            /// </summary>
            protected override void SendMessage(byte[] bytes, int len) { Sent.Add(bytes.Take(len).ToArray()); }
            protected override void ServerClose() { }
        }

        /// <summary>
        /// RunAndWait given this responder returns without waiting for the answer, as the
        /// deferred-command test relies on; the answer itself is dropped.
        /// </summary>
        private sealed class Responder : IRunAndWaitResponder
        {
            public void ResponseAction(CommandAnswer answer) { }
        }

        private readonly TestClient client = new TestClient();
        private readonly Channel channel;

        public ProtocolTests()
        {
            channel = new Channel(client);
        }

        /// <summary>Sends a command as RunAndWait does; returns the pending answer and the command's ID.</summary>
        private Task<CommandAnswer> Send(out int commandID)
        {
            var command = new ResponseCommand();
            // RunAndWait blocks until the answer arrives, so it runs on a pool thread while the
            // test feeds that answer.
            Task<CommandAnswer> answer = Task.Run(() => channel.RunAndWait(command));
            // Blocks until the command's frame has been sent; CommandID is read only after that,
            // once the send has happened.
            byte[] sent = channel.Sent.Take();
            Assert.Equal(2, BitConverter.ToInt32(sent, 0));
            commandID = command.CommandID;
            return answer;
        }

        [Fact]
        public void PartialAnswersAreJoined()
        {
            int id;
            Task<CommandAnswer> answer = Send(out id);
            byte[] first = Encoding.UTF8.GetBytes("<CommandAnswer><XTag>ab");
            // The partial frame is type, ID, byte length and raw bytes, here 4 + 4 + 4 + 23 bytes.
            // Its text is incomplete XML on its own.
            channel.Receive(PARTIAL_ANSWER, id, first.Length, first);
            // Zero attachments, so this ANSWER completes the command. Only the joined text,
            // "...<XTag>ab" followed by "c</XTag>...", parses to XTag "abc".
            channel.Receive(ANSWER, id, 0, "c</XTag></CommandAnswer>");
            Assert.Equal("abc", answer.Result.XTag);
        }

        [Fact]
        public void ACommandRunWhileDeferredCommandsRunIsSentAfterThem()
        {
            var first = new ResponseCommand();
            channel.Run(first);
            // The first command's frame goes out at once and is discarded here.
            channel.Sent.Take();
            var deferred = new ResponseCommand();
            channel.RunAndWait(deferred, new Responder());
            channel.Receive(ANSWER, first.CommandID, 0, "<CommandAnswer/>");
            // The next frame taken is the deferred command's. Consuming it here means the check
            // below sees only what is sent after it.
            channel.Sent.Take();
            var later = new ResponseCommand();
            // Started while the deferred command is still unanswered.
            channel.Run(later);
            channel.Receive(ANSWER, deferred.CommandID, 0, "<CommandAnswer/>");
            byte[] sent;
            // TryTake waits at most five seconds, so a frame that never leaves fails the assert
            // instead of hanging the test.
            Assert.True(channel.Sent.TryTake(out sent, 5000));
            Assert.Contains("commandID=\"" + later.CommandID + "\"", Encoding.UTF8.GetString(sent));
        }

        [Fact]
        public void AFailedSendOfABlockingCommandHoldsUpNoLaterOne()
        {
            // From here every SendMessage throws, so each send fails.
            channel.Sent.CompleteAdding();
            channel.Run(new BridgeCommand(BridgeCommand.CommandType.TESTUTIL));
            // Blocks until the client has been told of the failed send.
            client.CommunicationErrors.Take();
            // Task.Wait rethrows the task's failure as an AggregateException. A wait that times
            // out returns false and throws nothing, so the assert needs RunAndWait to fail within
            // five seconds.
            Assert.Throws<AggregateException>(() => Task.Run(() => channel.RunAndWait(new BridgeCommand(BridgeCommand.CommandType.TESTUTIL))).Wait(5000));
            channel.Run(new BridgeCommand(BridgeCommand.CommandType.TESTUTIL));
            Exception error;
            // A third command still reaches its send and fails in turn, so the failed blocking
            // command left nothing waiting ahead of it.
            Assert.True(client.CommunicationErrors.TryTake(out error, 5000));
        }

        [Fact]
        public void AnswerWaitsForItsAttachments()
        {
            int id;
            Task<CommandAnswer> answer = Send(out id);
            // One attachment is announced and the answer's FileTransfer refers to binary ID 4, so
            // the answer is held until that attachment arrives.
            channel.Receive(ANSWER, id, 1, "<CommandAnswer><FileTransfer class=\"NFileDataBlock\"><BinaryID>4</BinaryID></FileTransfer></CommandAnswer>");
            // After 200 ms with no attachment the command must still be waiting.
            Assert.False(answer.Wait(200));
            // Binary ID 4, matching the BinaryID above, then the length 2 and the two data bytes.
            channel.Receive(ANSWER_ATTACHMENT, id, 4, 2, new byte[] { 7, 8 }, 4, 0);
            Assert.Equal(new byte[] { 7, 8 }, ((NFileDataBlock)answer.Result.FileTransfer).Data);
        }

        [Fact]
        public void BadMessagesAreCommunicationErrorsThatReleaseTheCommand()
        {
            // An answer for an ID no command has becomes an error naming that ID rather than an
            // exception in the receiver.
            channel.Receive(ANSWER, 999999, 0, "<CommandAnswer/>");
            Assert.Equal("Unknown command ID: 999999", client.CommunicationErrors.Take().Message);

            // An unknown type code with nothing after it.
            channel.Receive(77, 1);
            Assert.Equal("Unknown message type.", client.CommunicationErrors.Take().Message);

            int id;
            Task<CommandAnswer> answer = Send(out id);
            channel.Receive(ANSWER, id, 1, "<CommandAnswer/>");
            // The frame announces 1000 bytes but carries 2, so the read fails. The command is
            // still released with a null answer instead of hanging.
            channel.Receive(ANSWER_ATTACHMENT, id, 1, 1000, new byte[] { 1, 2 });
            Assert.Null(answer.Result);
            Assert.StartsWith("Invalid attachment length", client.CommunicationErrors.Take().Message);

            answer = Send(out id);
            // An element matching no CommandAnswer member fails the parse. Again the waiting
            // command gets null and the FormatException goes to the client.
            channel.Receive(ANSWER, id, 0, "<CommandAnswer><NoSuchMember/></CommandAnswer>");
            Assert.Null(answer.Result);
            Assert.IsType<FormatException>(client.CommunicationErrors.Take());
        }

        [Fact]
        public void AnswersAreReadByPropertyNameKeepingDefaults()
        {
            // Elements map to CommandAnswer members by name. The XML holds a string element, a
            // string list written as string children, a nested object, a list of lists written as
            // item elements, and a boolean.
            CommandAnswer answer = CommandAnswerParser.parse(
                "<CommandAnswer><Answer>locked</Answer><RefreshDueToConflicts><string>m1</string><string>m2</string></RefreshDueToConflicts>"
                + "<ServerLockedInfo><UserName>ann</UserName></ServerLockedInfo>"
                + "<CompilationProblems><item><string>e</string></item></CompilationProblems><ShutdownServer>true</ShutdownServer></CommandAnswer>");
            // The Answer text "locked" comes back as ServerAnswerType.LOCKED.
            Assert.Equal(ServerAnswerType.LOCKED, answer.ServerAnswer());
            Assert.Equal(new[] { "m1", "m2" }, answer.RefreshDueToConflicts);
            Assert.Equal("ann", answer.ServerLockedInfo.UserName);
            Assert.Equal(new[] { "e" }, answer.CompilationProblems.Single());
            Assert.True(answer.ShutdownServer);
            // HasGUIData and MainWindows are absent from the XML and keep their defaults.
            Assert.Equal("True", answer.HasGUIData);
            Assert.Empty(answer.MainWindows);
        }

        [Fact]
        public void AnswersThatDoNotFitAreRefused()
        {
            // An unclosed root fails in the XML reader itself. The other three are well-formed XML
            // that does not fit CommandAnswer.
            Assert.Throws<XmlException>(() => CommandAnswerParser.parse("<CommandAnswer>"));
            Assert.Throws<FormatException>(() => CommandAnswerParser.parse("<CommandAnswer><Unknown/></CommandAnswer>"));
            Assert.Throws<FormatException>(() => CommandAnswerParser.parse("<CommandAnswer><ShutdownServer>maybe</ShutdownServer></CommandAnswer>"));
            // The class attribute names a type that is refused for FileTransfer.
            Assert.Throws<FormatException>(() => CommandAnswerParser.parse("<CommandAnswer><FileTransfer class=\"NConflict\"/></CommandAnswer>"));
        }

        [Fact]
        public void JsonMapsAreRead()
        {
            // Numbers come back as double, arrays as object[], objects as Dictionary<string,
            // object>, and JSON null as null.
            var map = JSONConverter.fromJSON("{\"operationid\":\"80\",\"uris\":[\"ws://a\",\"ws://b\"],\"n\":2.5,\"ok\":true,"
                + "\"applications\":{\"x\":{\"title\":\"T\\u00e9\\\"\"}},\"none\":null}");
            Assert.Equal("80", map["operationid"]);
            Assert.Equal(new object[] { "ws://a", "ws://b" }, map["uris"]);
            Assert.Equal(2.5, map["n"]);
            Assert.Equal(true, map["ok"]);
            Assert.Equal("T\u00e9\"", ((System.Collections.Generic.Dictionary<string, object>)((System.Collections.Generic.Dictionary<string, object>)map["applications"])["x"])["title"]);
            Assert.Null(map["none"]);
            // An object missing its closing brace, and a top level that is an array, are both
            // refused.
            Assert.Throws<FormatException>(() => JSONConverter.fromJSON("{\"a\":1"));
            Assert.Throws<FormatException>(() => JSONConverter.fromJSON("[1]"));
        }

        [Fact]
        public void ServerErrorsBecomeTheExceptionsTheClientShows()
        {
            // global:: is needed here because inside Rennetor.Tests the name Communication would
            // resolve to Rennetor.Communication. A plain NException becomes an
            // UnexpectedServerException keeping OutOfMemory.
            var unexpected = global::Communication.Communication.CommandUtil.createException(
                new NException { Message = "NullPointerException", OutOfMemory = true });
            Assert.True(((UnexpectedServerException)unexpected).OutOfMemory);

            // A license error becomes CsServerLicenseException, with its message, details and
            // HiddenUnderArrow carried over.
            var license = new NLicenseException { Message = "No license", RennetorError = true, HiddenUnderArrow = true };
            license.Details.Add("server 1718");
            var licenseException = (CsServerLicenseException)global::Communication.Communication.CommandUtil.createException(license);
            Assert.Equal(new[] { "server 1718" }, licenseException.Details);
            Assert.Equal(new[] { "No license" }, licenseException.Messages);
            Assert.True(licenseException.HiddenUnderArrow);

            // An error with a ServerFlExceptionClass and method errors becomes
            // CsServerMethodException, carrying the method names and each message's parameter
            // pairs as tuples.
            var method = new NException { Message = "Error in method", ServerFlExceptionClass = "FlException" };
            method.MessageList.Add(new NExceptionMessage { Message = "Error in method" });
            method.MessageList[0].ParameterPairs.Add(new[] { "Line", "12" });
            method.ApplicationMethodErrors.Add(new NApplicationMethodError { Method = "run", Line = "12" });
            var methodException = (CsServerMethodException)global::Communication.Communication.CommandUtil.createException(method);
            Assert.Equal(new[] { "run" }, methodException.Methods);
            Assert.Equal("12", methodException.ParameterPairs[0][0].Item2);
        }
    }
}
