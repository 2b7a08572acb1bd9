/*
 * Keeps the application settings in one shared instance and stores them as an indented XML file in
 * App.WorkPath. SaveSetting writes one element per setting under a Settings root. LoadSetting
 * reads them back through GetSettings, keeping the current value for missing elements. Read or
 * write errors are swallowed, so a missing or broken file simply leaves the defaults.
 */
using System;
using System.IO;
using System.Drawing;

using System.Xml;

using System.Windows.Media;

using ControlLibrary;

namespace CodeCapture.Properties
{

    sealed class Settings : ViewModelBase
    {
        private const string _strFileName = "Setting.xml";
        private int Version;
        /// <summary>
        /// Created once when the class initializes; all callers share it through Default.
        /// </summary>
        private static Settings defaultInstance = new Settings();

        public static Settings Default => defaultInstance;
        public string MainWindow { get; set; } = string.Empty;
        public bool TopMost { get; set; }
        public bool Board { get; set; }
        public System.Windows.Media.Color CodeColor { get; set; } = System.Windows.Media.Colors.Black;

        public void SaveSetting()
        {
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "    ";

            // Any failure, such as an unwritable folder, is silently ignored, so settings may not
            // persist.
            string filepath = Path.Combine(App.WorkPath, _strFileName);
            try
            {
                using (XmlWriter xw = XmlWriter.Create(filepath, settings))
                {
                    xw.WriteStartElement("Settings");
                    xw.WriteElementString("Version", $"{App.VerInfo.VersionNum}");
                    xw.WriteElementString("Window", MainWindow);
                    xw.WriteElementString("TopMost", $"{TopMost}");
                    xw.WriteElementString("Board", $"{Board}");
                    xw.WriteElementString("CodeColor", $"{CodeColor}");
                    xw.WriteEndElement();
                }
            }
            catch { /* do nothing */ }
        }

        /// <summary>
        /// If reading throws, it returns at once, keeping the values read so far and skipping the
        /// version check below.
        /// </summary>
        public void LoadSetting()
        {
            string filepath = Path.Combine(App.WorkPath, _strFileName);
            try
            {
                using (XmlReader xr = XmlReader.Create(filepath))
                {
                    // Only the first element, the Settings root, reaches GetSettings, which
                    // consumes the rest of the document.
                    while (xr.Read())
                    {
                        if (xr.NodeType == XmlNodeType.Element)
                            GetSettings(xr);
                    }
                }
            }
            catch { return; }

            // v.1.1 で "Window" の保存形式が変わった。
            if (Version < 11) this.MainWindow = string.Empty;
        }

        /// <summary>
        /// Reads the children until the closing Settings tag and passes each known element's text
        /// to Libs.CheckValue along with the current value. Unknown elements are skipped, and
        /// Version stays 0 if absent, which also clears the saved window position.
        /// </summary>
        private void GetSettings(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Settings")
                    break;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "Version":
                            Version = Libs.CheckValue(reader.ReadString(), Version);
                            break;
                        case "Window":
                            MainWindow = Libs.CheckValue(reader.ReadString(), MainWindow);
                            break;
                        case "TopMost":
                            TopMost = Libs.CheckValue(reader.ReadString(), TopMost);
                            break;
                        case "Board":
                            Board = Libs.CheckValue(reader.ReadString(), Board);
                            break;
                        case "CodeColor":
                            // CodeColor is written with its default string form, so loading relies
                            // on CheckValue parsing that same form.
                            CodeColor = Libs.CheckValue(reader.ReadString(), CodeColor);
                            break;
                    }
                }
            }
        }
    }
}
