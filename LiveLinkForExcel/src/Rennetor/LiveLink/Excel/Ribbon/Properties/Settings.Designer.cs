// The add-in's user settings (the generated Properties.Settings that ExcelAddinSettings wraps), with
// the defaults of a first start: the local server on port 2036, graphics and formatting on.
namespace Rennetor.LiveLink.Excel.Ribbon.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool insertgraphics {
            get {
                return ((bool)(this["insertgraphics"]));
            }
            set {
                this["insertgraphics"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point dialoglocation {
            get {
                return ((global::System.Drawing.Point)(this["dialoglocation"]));
            }
            set {
                this["dialoglocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool usegraphics {
            get {
                return ((bool)(this["usegraphics"]));
            }
            set {
                this["usegraphics"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ckl {
            get {
                return ((bool)(this["ckl"]));
            }
            set {
                this["ckl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string hostname {
            get {
                return ((string)(this["hostname"]));
            }
            set {
                this["hostname"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2036")]
        public string port {
            get {
                return ((string)(this["port"]));
            }
            set {
                this["port"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool splitvalue {
            get {
                return ((bool)(this["splitvalue"]));
            }
            set {
                this["splitvalue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool thumbnail {
            get {
                return ((bool)(this["thumbnail"]));
            }
            set {
                this["thumbnail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool formatting {
            get {
                return ((bool)(this["formatting"]));
            }
            set {
                this["formatting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool frames {
            get {
                return ((bool)(this["frames"]));
            }
            set {
                this["frames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool autowidth {
            get {
                return ((bool)(this["autowidth"]));
            }
            set {
                this["autowidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float scaling {
            get {
                return ((float)(this["scaling"]));
            }
            set {
                this["scaling"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int geometrydetail {
            get {
                return ((int)(this["geometrydetail"]));
            }
            set {
                this["geometrydetail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool showprogress {
            get {
                return ((bool)(this["showprogress"]));
            }
            set {
                this["showprogress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool manuallanguage {
            get {
                return ((bool)(this["manuallanguage"]));
            }
            set {
                this["manuallanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string language {
            get {
                return ((string)(this["language"]));
            }
            set {
                this["language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool overwritecheck {
            get {
                return ((bool)(this["overwritecheck"]));
            }
            set {
                this["overwritecheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool rememberPassword {
            get {
                return ((bool)(this["rememberPassword"]));
            }
            set {
                this["rememberPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string username {
            get {
                return ((string)(this["username"]));
            }
            set {
                this["username"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string password {
            get {
                return ((string)(this["password"]));
            }
            set {
                this["password"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection SelectedParameterUpdateRanges {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SelectedParameterUpdateRanges"]));
            }
            set {
                this["SelectedParameterUpdateRanges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection SelectedVariablesUpdateRanges {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SelectedVariablesUpdateRanges"]));
            }
            set {
                this["SelectedVariablesUpdateRanges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutomaticParameterUpdate {
            get {
                return ((bool)(this["AutomaticParameterUpdate"]));
            }
            set {
                this["AutomaticParameterUpdate"] = value;
            }
        }
    }
}
