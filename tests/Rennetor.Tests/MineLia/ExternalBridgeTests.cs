/*
 * Tests ExternalBridge in both directions through a recording IDesktopUtils. Calls made on the
 * bridge become bridge commands with named arguments, and values such as the dirty state come back
 * through RunBridgeCommandAndWait. Server commands passed to HandleServerCommand run the host
 * hooks that the bridge hands over through SetGeometryCallbacks and SetFileCallbacks, and some are
 * answered with SendAnswerToServer. SetDesktopUtils is called on each bridge before anything else.
 */
using System;
using System.Collections.Generic;
using MineLia;
using Xunit;

namespace Rennetor.Tests.MineLiaTests
{
    /// <summary>
    /// The desktop's IDesktopUtils as the CAD host sees it: each bridge command is recorded as
    /// "name arg=value ...", each answer to the server as "answer command=answer".
    /// </summary>
    internal class RecordingDesktopUtils : IDesktopUtils
    {
        /// <summary>
        /// Holds commands and answers in call order, so each test checks the order as well as the
        /// content.
        /// </summary>
        public readonly List<string> Commands = new List<string>();
        /// <summary>
        /// Returned by both waiting overloads for every command; the default is an empty string.
        /// </summary>
        public string Answer = "";

        /// <summary>
        /// args holds name, value pairs: ["TriggerTransfer", "true", "RenderMode", "1"] gives
        /// "TransferGeom TriggerTransfer=true RenderMode=1". An odd count makes args[i + 1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void record(string commandName, string arrayArgName, string[] arrayArg, string[] args)
        {
            string text = commandName;
            if (arrayArgName != null)
            {
                // The array argument is written before the pairs, as in "SetExternalSaveData
                // SavePaths=[a.ipt,b.ipt] SaveDirectory=dir".
                text += " " + arrayArgName + "=[" + string.Join(",", arrayArg) + "]";
            }
            for (int i = 0; i < args.Length; i += 2)
            {
                text += " " + args[i] + "=" + args[i + 1];
            }
            Commands.Add(text);
        }

        public void RunBridgeCommand(string commandName, params string[] args) { record(commandName, null, null, args); }
        public void RunBridgeCommand(string commandName, string arrayArgName, string[] arrayArg, params string[] args) { record(commandName, arrayArgName, arrayArg, args); }
        public string RunBridgeCommandAndWait(string commandName, params string[] args) { record(commandName, null, null, args); return Answer; }
        public string RunBridgeCommandAndWait(string commandName, string arrayArgName, string[] arrayArg, params string[] args) { record(commandName, arrayArgName, arrayArg, args); return Answer; }
        public void SendAnswerToServer(string command, string answer) { Commands.Add("answer " + command + "=" + answer); }
        /// <summary>
        /// Throws, so the test fails if the bridge passes an action through here; the first test's
        /// bridge.RunAction("new") does not.
        /// </summary>
        public void RunAction(string actionTag) { throw new InvalidOperationException(actionTag); }
        public void LeaveFullWindowMode() { }
        public void CloseDesktopView(IDesktopView desktopView, bool silent) { }
        public bool AcquireLock(string fileName) { return true; }
        public bool IsReadOnly(string fileName) { return false; }
        public void CleanUpFileLock() { }
        public void AddUser(string userName) { }
        public void Cancel(bool blocking) { }
    }

    public class ExternalBridgeTests
    {
        [Fact]
        public void HostCallsReachTheDesktopAsBridgeCommands()
        {
            // Setting Answer to "true" lets GetDirty read true.
            var utils = new RecordingDesktopUtils { Answer = "true" };
            var bridge = new ExternalBridge();
            bridge.SetDesktopUtils(utils);

            bridge.OpenModel("m.mph", "pw");
            // The point, edge, boundary and domain lists go over as given, and the flags as
            // lowercase "true" and "false".
            bridge.GeomCommunicator.SetSelection("1", "", "2,3", "", true, false);
            bridge.GeomCommunicator.TransferGeom(true, 1);
            bridge.SetPreference("graphics.x", "on");
            bridge.SavePreferences();
            bridge.SetExternalSaveData("dir", new[] { "a.ipt", "b.ipt" });
            bool dirty = bridge.GetDirty();
            bool stored = bridge.GetStoredExternalFiles("m.mph", "cad", "out");
            // Records no command, so the expected list ends with GetStoredExternalFiles.
            bridge.RunAction("new");

            Assert.True(dirty);
            Assert.False(stored);
            Assert.Equal(new[] {
                "OpenModel FileName=m.mph Password=pw",
                "SetSelection PointEntities=1 EdgeEntities= BoundaryEntities=2,3 DomainEntities= DoSelect=true ClearFirst=false",
                "TransferGeom TriggerTransfer=true RenderMode=1",
                "SetPreference Name=graphics.x Value=on",
                "SavePreferences",
                "SetExternalSaveData SavePaths=[a.ipt,b.ipt] SaveDirectory=dir",
                "GetDirty",
                "GetStoredExternalFiles MphFileName=m.mph StoredFolderName=cad DestinationFolder=out" }, utils.Commands);
        }

        [Fact]
        public void ServerQuestionsRunTheHostCallbacksAndAreAnswered()
        {
            var utils = new RecordingDesktopUtils();
            var bridge = new ExternalBridge();
            bridge.SetDesktopUtils(utils);
            int[][] storedMap = null;
            string transferred = null, opened = null;
            // Wired as MainWindowInitializer does: the host sets its hooks when a callback is made.
            bridge.SetGeometryCallbacks = cb =>
            {
                // Keeps the map passed to HandleServerCommand; the test checks it is the same
                // array instance.
                cb.StoreRealToVirtualMapCallback = map => storedMap = map;
                // Only id 42 counts as present, so "42" is answered true and "7" false.
                cb.IsGeomPresentInHostCallback = id => id == 42;
                cb.TransferGeometryToCadCallback = (file, id) => transferred = file + "#" + id;
            };
            // The file hook is set the same way: the bridge hands its callback object to this
            // action to fill.
            bridge.SetFileCallbacks = cb => cb.OpenModelLibraryModelAction = file => opened = file;
            var realToVirtual = new[] { new[] { 1, 2 } };

            bridge.HandleServerCommand("IsGeomPresentInHost", new[] { "42" }, realToVirtual);
            bridge.HandleServerCommand("IsGeomPresentInHost", new[] { "7" }, realToVirtual);
            // 9000000000 is beyond int range, yet the hook receives it unchanged, as the expected
            // "g.x_b#9000000000" shows.
            bridge.HandleServerCommand("TransferGeometryToCad", new[] { "g.x_b", "9000000000" }, null);
            bridge.HandleServerCommand("OpenModelLibraryModel", new[] { "lib.mph" }, null);
            // SaveChanges is answered with an empty string, while the unknown command gets no
            // answer and throws nothing.
            bridge.HandleServerCommand("SaveChanges", new string[0], null);
            bridge.HandleServerCommand("NoSuchCommand", new string[0], null);

            Assert.Same(realToVirtual, storedMap);
            Assert.Equal("g.x_b#9000000000", transferred);
            Assert.Equal("lib.mph", opened);
            Assert.Equal(new[] { "answer IsGeomPresentInHost=true", "answer IsGeomPresentInHost=false", "answer SaveChanges=" }, utils.Commands);
            // An id that is not a number is not caught, so the FormatException reaches the caller.
            Assert.Throws<FormatException>(() => bridge.HandleServerCommand("IsGeomPresentInHost", new[] { "x" }, realToVirtual));
        }
    }
}
