namespace BelriRio.WMS2Quo.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://maps.bgs.ac.uk/ArcGIS/services/BGS_Detailed_Geology/MapServer/WMSServer?REQUEST" +
            "=GetMap&SERVICE=WMS&VERSION=1.3.0&STYLES=__styles__&FORMAT=image/gif&CRS=EPSG:2" +
            "7700&BBOX=__bbox__&WIDTH=__width__&HEIGHT=__height__&LAYERS=__layers__")]
        public string WMSURL_GetMap {
            get {
                return ((string)(this["WMSURL_GetMap"]));
            }
            set {
                this["WMSURL_GetMap"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://ws.geonames.org/findNearby?lat=__lat__&lng=__lng__")]
        public string GeonamesURL {
            get {
                return ((string)(this["GeonamesURL"]));
            }
            set {
                this["GeonamesURL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,1,2,3,4")]
        public string LayerCodes {
            get {
                return ((string)(this["LayerCodes"]));
            }
            set {
                this["LayerCodes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bedrock,Superficial,Artificial,Mass Movement,Linear Features")]
        public string LayerNames {
            get {
                return ((string)(this["LayerNames"]));
            }
            set {
                this["LayerNames"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int ImageSidePx {
            get {
                return ((int)(this["ImageSidePx"]));
            }
            set {
                this["ImageSidePx"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int BoxSideKm {
            get {
                return ((int)(this["BoxSideKm"]));
            }
            set {
                this["BoxSideKm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://maps.bgs.ac.uk/ArcGIS/services/BGS_Detailed_Geology/MapServer/WMSServer?REQUEST" +
            "=GetFeatureInfo&SERVICE=WMS&VERSION=1.3.0&STYLES=__styles__&FORMAT=image/gif&CR" +
            "S=EPSG:27700&BBOX=__bbox__&WIDTH=__width__&HEIGHT=__height__&LAYERS=__layers__&qu" +
            "ery_layers=__query_layers__&info_format=text/xml&x=__x__&y=__y__&radius=10")]
        public string WMSURL_GetFeatureInfo {
            get {
                return ((string)(this["WMSURL_GetFeatureInfo"]));
            }
            set {
                this["WMSURL_GetFeatureInfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Documents and Settings\\user\\Desktop\\BGSTest")]
        public string SaveToFolder {
            get {
                return ((string)(this["SaveToFolder"]));
            }
            set {
                this["SaveToFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".gif")]
        public string SaveFileExt {
            get {
                return ((string)(this["SaveFileExt"]));
            }
            set {
                this["SaveFileExt"] = value;
            }
        }
    }
}
