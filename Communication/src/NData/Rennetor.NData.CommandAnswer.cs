/*
 * Holds one server answer: status strings, windows, menus, file and API payloads, and renderer
 * events whose bytes arrive separately. Most flags are the strings "True" or "False", and the
 * three enum getters parse their string fields case-insensitively. StoreBinaryData hands each
 * binary block to every member that may own it, and builds an ID index of the renderer events the
 * first time it runs. GetCopy returns an answer that indexes its own renderer events and must be
 * filled with binary data again.
 */
using System.Collections.Generic;

namespace Rennetor.NData {
    public class CommandAnswer {

        /// <summary>
        /// A new answer reports success, has GUI data, and starts with empty lists, not null ones,
        /// for windows, renderer events, conflicts, compilation problems and folding ranges.
        /// </summary>
        public CommandAnswer() {
            this.Answer = ServerAnswerType.SUCCESS.ToString();
            this.ServiceAnswer = ServiceAnswerType.SUCCESS.ToString();
            this.MainWindows = new List<NMainWindow>();
            this.RendererEvents = new List<NRendererEvent>();
            this.Conflicts = new List<NConflict>();
			// These flags are strings rather than bools; ShutdownServer is the class's only bool
			// flag.
			this.HasGUIData = "True";
			this.NewModelInDesktopAfterGraphicsInit = "False";
			this.CompilationProblems = new List<string[]> ();
			this.HasCodeFoldingRanges = "False";
			this.CodeFoldingRanges = new List<NCodeFoldingRange> ();
			this.IsFirstXPLGUIStart = "False";
			this.ShutdownServer = false;
		}

		/// <summary>
		/// Linear search for an exact string match on Tag that returns the first match, or null if
		/// none matches. A null windowTag matches a window whose Tag is null.
		/// </summary>
		public NMainWindow GetMainWindow(string windowTag){
			foreach (NMainWindow w in this.MainWindows) {
				if (windowTag == w.Tag) {
					return w;
				}
			}
			return null;
		}


		/// <summary>
		/// Enum.Parse ignores case here, so "success" and "SUCCESS" both give SUCCESS; a null value
		/// or a name not in the enum throws.
		/// </summary>
		public ServerAnswerType ServerAnswer(){
			return (ServerAnswerType)System.Enum.Parse (typeof(ServerAnswerType), this.Answer, true);
		}

		public ServiceAnswerType ServiceAnswerEnumValue() {
			return (ServiceAnswerType)System.Enum.Parse (typeof (ServiceAnswerType), this.ServiceAnswer, true);
		}

		/// <summary>
		/// The constructor never sets CommandType, so this throws until the field has been
		/// assigned.
		/// </summary>
		public ServerCommandType ServerCommand(){			
			return (ServerCommandType)System.Enum.Parse (typeof(ServerCommandType), this.CommandType, true);
		}

		public string Answer { get; set; }

		public string ServiceAnswer { get; set; }

		public string CommandType { get; set; }

		public string SessionToken{ get; set; }
		public string InitialDesktopTag{ get; set; }
		public string InitialClientDesktopTag { get; set; }

		public string SingleDesktop { get; set; }

		public NNewWindow NewWindow { get; set; }
		public string XTag { get; set; }

		public string LicenseExpired { get; set; }
		
		
		public string IsGraphicsServer { get; set; }
		
		public string ObjectToSelectAfterGraphicsInit { get; set; }

		public string DelayedReInit { get; set; }

		public string[] RefreshDueToConflicts { get; set; }

		public string SendResponse { get; set; }

		public string GraphicsInitFinished { get; set; }

		public string GraphicsDisconnectFinished { get; set; }

		public string StartDocumentationServer { get; set; }

		public string RestartDocumentationServer { get; set; }

		public string StopDocumentationServer { get; set; }

		public string HasGUIData{get;set;}
		public string NewModelInDesktopAfterGraphicsInit { get; set; }


		/// <summary>
		/// Public field that stays null until StoreBinaryData first fills it. GetCopy sets it back
		/// to null so that a copy indexes its own events.
		/// </summary>
		public Dictionary<int, NRendererEvent> MappedRendererEvents;
		public List<NMainWindow> MainWindows{get;set;}
        public NServerLockedInfo ServerLockedInfo {get;set;}
		public NMenu Menu{get;set;}
        public NParseData ParseData {get;set;}
        public NWidgetDataRequest WidgetDataRequest {get; set;}
        public NSystemProperties SystemProperties { get; set; }
		public NWebInfo WebInfo {get;set;}
		public List<NRendererEvent> RendererEvents {get;set;}
		public NException Exception {get; set;}
		public NTestData TestData {get; set;}

		public NDragDropData DragDropData {get; set;}

		public NFileTransfer FileTransfer{ get; set; }

		public NPreferenceChange PreferenceChange{ get; set; }
		public NPreferenceValue PreferenceValue{ get; set; }
		public NSavePreferences Preferences { get; set; }

		public NAction Action { get; set; }
		public NCadOperation CadOperation { get; set; }
		public NClipBoardContent ClipBoardContent { get; set; }
		public NAPIReturnValue APIReturnValue { get; set; }
		public List<NConflict> Conflicts { get; set; }
		public NPrint Print { get; set; }

		public NClipboardImage ClipboardImage { get; set; }
		public NTimeInfo TimeInfo { get; set; }
		public NWidgetText WidgetText { get; set; }

        public NCompletionSuggestions Completions { get; set; }
        public NMethodParamInfo MethodParamInfo { get; set; }
        public NCodeTooltip CodeTooltip { get; set; }

        public List<string[]> CompilationProblems { get; set; }
		public string HasCodeFoldingRanges { get; set; }
		public List<NCodeFoldingRange> CodeFoldingRanges { get; set; }

        public NOverrideKeyboardAccelerators OverrideKeyboardAccelerators { get; set; }
		public string Jsonmap { get; set; }

		public NTestWebApplication TestWebApplication { get; set; }

		public string IsFirstXPLGUIStart { get; set; }

		public NLicenseConnection LicenseConnectionLost { get; set; }//will be set only when a connection is lost

		public bool ShutdownServer { get; set; }
		
		/// <summary>
		/// Every candidate owner gets the same block. For a block with ID 7, the renderer event
		/// with BinaryID 7 deserializes it, and the file transfer, API return value, status bars
		/// and widget binary data each decide from the ID whether the block is theirs.
		/// </summary>
		public void StoreBinaryData(int ID, byte[] binaryData) {
            // The index is built once, from RendererEvents as they are on the first call; events
            // added later are never indexed.
            if(this.MappedRendererEvents == null) {
                // lazy load mapped renderer events
                this.MappedRendererEvents = new Dictionary<int,NRendererEvent>();
                foreach(NRendererEvent rendererEvent in this.RendererEvents) {
                    // The index maps each ID to a single event, so a second event with the same
                    // BinaryID throws.
                    if(!this.MappedRendererEvents.ContainsKey(rendererEvent.BinaryID)) {
                        this.MappedRendererEvents.Add(rendererEvent.BinaryID, rendererEvent);
                    } else {
                        //Never allow render events with the same binary id.
                        throw new System.Exception("Never allow render events with the same binary id.");
                    }
                }
            }
            NRendererEvent renderEvent = null;
            // TryGetValue leaves renderEvent null for an unknown ID, so the renderer step is
            // skipped.
            this.MappedRendererEvents.TryGetValue(ID, out renderEvent);
            if(renderEvent != null){
                renderEvent.StoreBinaryData(ID, binaryData);
            }
            if (this.FileTransfer != null) {
                this.FileTransfer.StoreBinaryData(ID, binaryData);
            }
            if (this.APIReturnValue != null) {
                this.APIReturnValue.StoreBinaryData(ID, binaryData);
            }
            // MainWindows must not be null; the constructor starts it as an empty list.
            foreach(NMainWindow mainWindow in this.MainWindows){
                if(mainWindow.StatusBar != null) {
                    mainWindow.StatusBar.StoreBinaryData(ID, binaryData);
                }
                if(mainWindow.WidgetBinaryData != null) {
                    foreach(NWidgetBinaryData widgetData in mainWindow.WidgetBinaryData) {
                        widgetData.StoreBinaryData(ID, binaryData);
                    }
                }
            }

		}

		/// <summary>
		/// Renderer events, file transfer, API return value and main windows are copied one by one
		/// so that binary payloads are not shared. MappedRendererEvents is cleared so the copy
		/// indexes its own events; all other members stay shared with the original.
		/// </summary>
		public CommandAnswer GetCopy(){
			var copy = (CommandAnswer) this.MemberwiseClone();
			copy.MappedRendererEvents = null;
			copy.RendererEvents = new List<NRendererEvent>();
			// r.GetCopy drops each event's deserialized Event, so the copied events receive their
			// data only when StoreBinaryData runs on the copy.
			foreach(NRendererEvent r in this.RendererEvents){
				copy.RendererEvents.Add(r.GetCopy());
			}
			if (this.FileTransfer != null) {
				copy.FileTransfer = this.FileTransfer.GetCopy();
			}
			if (this.APIReturnValue != null) {
				copy.APIReturnValue = this.APIReturnValue.GetCopy();
			}
			copy.MainWindows = new List<NMainWindow>();
			for(int i = 0; i < this.MainWindows.Count; i++){
				NMainWindow wCopy = this.MainWindows[i].GetCopy();
				copy.MainWindows.Add(wCopy);
			}
			return copy;
		}
	}
}
