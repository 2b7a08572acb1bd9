namespace CodeCapture.Properties {
    using System;
    
    
    /// <summary>
    ///   指定された言語などにローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CodeCapture.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Clipboard is empty.Copy image to clipboard に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string E_Clipboard {
            get {
                return ResourceManager.GetString("E_Clipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No data.Open a file or Decode captured images に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string E_DataEmpty {
            get {
                return ResourceManager.GetString("E_DataEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No image.Open a file or Decode captured images に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string E_ImgEmpty {
            get {
                return ResourceManager.GetString("E_ImgEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Image save failure. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string E_ImgSave {
            get {
                return ResourceManager.GetString("E_ImgSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Image open failure.The file may have been in use. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string E_Open {
            get {
                return ResourceManager.GetString("E_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Clipboard update &amp;to Decode captured image に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_ClipBod {
            get {
                return ResourceManager.GetString("M_ClipBod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Close &amp;or Esc に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_Close {
            get {
                return ResourceManager.GetString("M_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Save Image に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_FileSave {
            get {
                return ResourceManager.GetString("M_FileSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Image に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_FileSelect {
            get {
                return ResourceManager.GetString("M_FileSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Make &amp;QR code に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_Making {
            get {
                return ResourceManager.GetString("M_Making", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Minimum &amp;or Ctrl+ClickCode.tools に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_Mini {
            get {
                return ResourceManager.GetString("M_Mini", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Move に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_Move {
            get {
                return ResourceManager.GetString("M_Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Code capture に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_Title {
            get {
                return ResourceManager.GetString("M_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Always on Top に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_TopMost {
            get {
                return ResourceManager.GetString("M_TopMost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Version &amp;Info(V) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string M_Version {
            get {
                return ResourceManager.GetString("M_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Background Color に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string T_BColor {
            get {
                return ResourceManager.GetString("T_BColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Decode captured images(Ctrl+P, LeftClick) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string T_Capture {
            get {
                return ResourceManager.GetString("T_Capture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Make QR code|(Ctrl+A, LeftClick) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string T_Create {
            get {
                return ResourceManager.GetString("T_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select an image file|(Ctrl+O, LeftClick) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string T_FileOpen {
            get {
                return ResourceManager.GetString("T_FileOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Save the image as a file.|(Ctrl+S, LeftClick) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string T_FileSave {
            get {
                return ResourceManager.GetString("T_FileSave", resourceCulture);
            }
        }
    }
}
