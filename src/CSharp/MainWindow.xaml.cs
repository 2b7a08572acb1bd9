/*
 * Runs the main window, which reads barcodes from a screen capture, a clipboard image or an image
 * file, and in a second mode turns typed text into a QR code image. Each read path first calls
 * ClearData, gets a picture into the static Captured property or picks a file path, and then calls
 * SetData. SetData decodes through ToBitmap and BarcodeRead, frames the found code in red, and
 * shows the text in the Data box or as a hyperlink. A hook on the window procedure drives the
 * custom system menu and clipboard watching. The Making flag switches the buttons, key shortcuts
 * and clipboard handler between reading and creating.
 */
using System;
using System.IO;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using System.Windows.Input;
using System.Windows.Interop;

using System.Drawing;
using System.Drawing.Imaging;

using System.Collections.Generic;
using Microsoft.Win32;
using ZXing;

using ControlLibrary;

using CodeCapture.Properties;

namespace CodeCapture
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Backing dependency property for the currently shown image, registered with a null
        /// default so a fresh window shows nothing.
        /// </summary>
        public static readonly DependencyProperty CapturedProperty = DependencyProperty.Register(
            "Captured", typeof(BitmapSource), typeof(MainWindow), new PropertyMetadata(null));
        /// <summary>
        /// Static wrapper that reads and writes the dependency property on the instance held in
        /// s_instance, so it only works after the constructor has stored that instance.
        /// </summary>
        public static BitmapSource Captured
        {
            get { return (BitmapSource)s_instance.GetValue(CapturedProperty); }
            set { s_instance.SetValue(CapturedProperty, value); }
        }

        /// <summary>
        /// Set once in the constructor; the static Captured accessor depends on it.
        /// </summary>
        private static MainWindow s_instance = null;

        private ColorTheme _Theme = new ColorTheme();
        private ContextMenu _contextMenu;

        /// <summary>
        /// Named colors offered in the code color combo box, filled by reflection when the window
        /// loads.
        /// </summary>
        private List<ColorData> _codeColors = new List<ColorData>();

        /// <summary>
        /// Decoded text of the last successful read; ClearData resets it, and CopyData refuses to
        /// copy while it is empty.
        /// </summary>
        public string RawData { get; private set; } = string.Empty;

        private IntPtr Handle => new WindowInteropHelper(this).Handle;
        private ContextMenu SystemMenu => this.Resources["systemMenu"] as ContextMenu;
        /// <summary>
        /// True while the window is in QR creation mode, where the text box is editable and the
        /// buttons save and create instead of open and capture.
        /// </summary>
        public bool Making { get; private set; } = false;
        /// <summary>
        /// Drops the alpha channel, so the result is always fully opaque; for black this gives a
        /// color that is not equal to default(System.Drawing.Color), which matters in CreateQR.
        /// </summary>
        public System.Drawing.Color ColorConv(System.Windows.Media.Color col) => System.Drawing.Color.FromArgb(col.R, col.G, col.B);

        public MainWindow()
        {
            InitializeComponent();
            this.Loaded += this.MainWindow_Loaded;
            s_instance = this;

            this.DataContext = this;
            // Position is restored once the native handle exists. If no saved position can be
            // applied, the window is centered on the primary screen using its size times the
            // display scale, e.g. a 1920-wide screen, ActualWidth 400 and scale 1.5 give left =
            // (1920 - 600) / 2 = 660.
            this.SourceInitialized += (s, e) =>
            {
                float scale = DpiHelper.GetDisplayScaleFactor(Handle);
                if (!Win32API.SetWindowPosition(Settings.Default.MainWindow, this))
                {
                    Rect rect = Win32API.GetPrimaryScreen();
                    int iLeft = (int)(rect.Left + (rect.Width - this.ActualWidth * scale) / 2.0);
                    int iTop = (int)(rect.Top + (rect.Height - this.ActualHeight * scale) / 2.0);
                    Win32API.SetWindowPos(Handle, 0, iLeft, iTop, 0, 0, 0x0015);    // SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE
                }
            };
            // Saves the current window position and all settings to disk each time the window
            // closes.
            Closing += (s, ex) =>
            {
                Settings.Default.MainWindow = Win32API.GetWindowPosition(this);
                Settings.Default.SaveSetting();
            };

            btnFile.ToolTip = Properties.Resources.T_FileOpen;
            btnCapt.ToolTip = Properties.Resources.T_Capture;
        }

        /// <summary>
        /// Hooking the window procedure and registering as a clipboard format listener need the
        /// native handle, so both are done here rather than in the constructor.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _Theme.Setup(this, false, true);
            HwndSource source = HwndSource.FromHwnd(Handle);
            source.AddHook(new HwndSourceHook(WndProc));

            Topmost = Settings.Default.TopMost;
            Win32API.AddClipboardFormatListener(Handle);

            // Takes every public static property of System.Windows.Media.Colors as a named entry
            // for the code color list.
            foreach(var pi in typeof(System.Windows.Media.Colors).GetProperties())
            {
                _codeColors.Add(new ColorData((System.Windows.Media.Color)pi.GetValue(null, null), pi.Name));
            }
            // Transparent is removed from the list.
            _codeColors.RemoveAll(x => "Transparent" == x.Name);

            _contextMenu = this.Resources["popupCmb"] as ContextMenu;
            _contextMenu.Placement = PlacementMode.Custom;
            // The color menu gets a custom placement, handled by placePopup.
            _contextMenu.CustomPopupPlacementCallback = placePopup;
        }

        /// <summary>
        /// Binds the combo box to the color list and preselects the entry whose Code equals the
        /// saved code color; with no match the selection stays null.
        /// </summary>
        private void ColorBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is ComboBox cmb)) return;

            cmb.ItemsSource = _codeColors;
            cmb.SelectedItem = _codeColors.Find(s => s.Code == Settings.Default.CodeColor);
        }

        /// <summary>
        /// Stores the chosen color. If text is already present it redraws the QR code in that
        /// color, then moves focus to the create button.
        /// </summary>
        private void ColorBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is ComboBox cmb)) return;
            if (!(cmb.SelectedItem is ColorData cd)) return;

            Settings.Default.CodeColor = cd.Code;
            // Here even black goes through ColorConv, so CreateQR takes its color remapping path
            // rather than the plain default path.
            if (!string.IsNullOrEmpty(Data.Text))
                CreateQR(ColorConv(Settings.Default.CodeColor));

            btnCapt.Focus();
        }

        /// <summary>
        /// Window procedure hook. The system menu helper is called first for every message with
        /// ShowContextMenu as its callback. Clipboard updates are only acted on while the Board
        /// setting is on; otherwise the message goes to the theme check. It always returns zero.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            Win32API.SystemMenu(ShowContextMenu, msg, wParam, ref handled);

            if (Settings.Default.Board && 797 == msg)   // WM_CLIPBOARDUPDATE
            {
                OnClipboardUpdate();
                handled = true;
            }
            else if (_Theme.CheckTheme(this, msg, lParam, true))
            {
                handled = true;
            }

            return IntPtr.Zero;
        }

        #region System Menu
        private void Move_Click(object sender, RoutedEventArgs e)
        {
            Win32API.SendMessage(Handle, 0x0112, new IntPtr(0xF010), IntPtr.Zero);     // WM_SYSCOMMAND, SC_MOVE
        }

        private void Minimum_Click(object sender, RoutedEventArgs e)
        {
            Win32API.SendMessage(Handle, 0x0112, new IntPtr(0xF020), IntPtr.Zero);     // WM_SYSCOMMAND, SC_MINIMIZE
        }

        private void TopMost_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            // The menu item's check state, toggled by the click, becomes the new always-on-top
            // state and is stored in the settings.
            Topmost = mi.IsChecked;
            Settings.Default.TopMost = Topmost;
        }

        private void ClipBod_Click(object sender, RoutedEventArgs e)
        {
            Settings s = Settings.Default;
            s.Board = !s.Board;
        }

        /// <summary>
        /// Flipping the mode also clears the current image and text, so nothing read in one mode
        /// carries over into the other.
        /// </summary>
        private void Making_Click(object sender, RoutedEventArgs e)
        {
            Making = !Making;
            Data.IsReadOnly = !Making;

            btnFile.Content = Making ? "_Save" : "_File";
            btnCapt.Content = Making ? "C_reate" : "Ca_pture";

            btnFile.ToolTip = Making ? Properties.Resources.T_FileSave : Properties.Resources.T_FileOpen;
            btnCapt.ToolTip = Making ? Properties.Resources.T_Create : Properties.Resources.T_Capture;
            // The color popup is reachable from the create button only in making mode.
            btnCapt.ContextMenu = Making ? _contextMenu : null;
            ClearData();
        }

        private void Version_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current as App).AboutDlg(Handle);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// コンテキストメニューの表示位置を設定する
        /// </summary>
        /// <param name="popupSize">子要素のサイズ</param>
        /// <param name="targetSize">親要素のサイズ</param>
        /// <param name="offset">子要素の方向に対するオフセット</param>
        /// <returns>表示位置を格納した配列</returns>
        public CustomPopupPlacement[] placePopup(System.Windows.Size popupSize, System.Windows.Size targetSize, System.Windows.Point offset)
        {
            // The popup is placed at the target's top-left corner with a vertical primary axis,
            // whatever the sizes passed in.
            var placement = new CustomPopupPlacement(new System.Windows.Point(0d, 0d), PopupPrimaryAxis.Vertical);

            return new CustomPopupPlacement[] { placement };
        }

        /// <summary>
        /// Opens the custom system menu and syncs three checkable items by position.
        /// </summary>
        private void ShowContextMenu()
        {
            if (SystemMenu == null) return;

            SystemMenu.PlacementTarget = this;

            // Items at indexes 3, 4 and 5 are taken as the always-on-top, clipboard-watch and
            // making items, since their checks come from Topmost, Board and Making; reordering the
            // menu in XAML would break this.
            var mi = SystemMenu.Items[3] as MenuItem;
            mi.IsCheckable = true;
            mi.IsChecked = Topmost;
            
            var mi_board = SystemMenu.Items[4] as MenuItem;
            mi_board.IsCheckable = true;
            mi_board.IsChecked = Settings.Default.Board;

            var mi_making = SystemMenu.Items[5] as MenuItem;
            mi_making.IsCheckable = true;
            mi_making.IsChecked = Making;

            SystemMenu.IsOpen = true;
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // In making mode keys pass straight through, so typing in the text box is not taken as
            // a shortcut.
            if (Making)
            {
                base.OnKeyDown(e);
                return;
            }

            // Shortcuts react to the bare key, whatever the modifiers: P reads the clipboard, A
            // copies the decoded text, S saves the image and V opens the version dialog.
            switch (e.Key)
            {
                case Key.P:     // 貼付
                    OnClipboardUpdate();
                    if (null == Captured)
                        MsgBox.PopupTip(this, Properties.Resources.E_Clipboard, System.Windows.Media.Colors.Red, System.Windows.Media.Colors.WhiteSmoke, PlacementMode.Center, 2000, 12);
                    break;
                case Key.A:     // 抽出
                    CopyData();
                    break;
                case Key.S:     // 画保
                    SaveImage();
                    break;
                case Key.V:     // 情報
                    (Application.Current as App).AboutDlg(Handle);
                    break;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Decodes an image taken from the clipboard; it is ignored in making mode, and any
        /// exception shows a short red popup.
        /// </summary>
        private void OnClipboardUpdate()
        {
            if (Making) return;

            try
            {
                // ClearData runs only after an image is known to be present, so non-image
                // clipboard changes leave the current result on screen.
                if (!Clipboard.ContainsImage()) return;

                ClearData();
                IDataObject data = Clipboard.GetDataObject();
                if (data == null) return;
                MemoryStream ms = data.GetData("DeviceIndependentBitmap") as MemoryStream;
                if (ms == null) return;
                // When the byte at offset 14 of the device-independent bitmap data is below 32, or
                // the clipboard also holds an EnhancedMetafile format, the image is converted to
                // Bgr32 before use; otherwise it is used as returned.
                if (ms.ToArray()[14] < 32 || IsExcel())
                {
                    Captured = new FormatConvertedBitmap(Clipboard.GetImage(), PixelFormats.Bgr32, null, 0d);
                }
                else
                    Captured = Clipboard.GetImage();

                if (null != Captured)
                    SetData(null);
            }
            catch
            {
                MsgBox.PopupTip(this, "Clipboard error!", System.Windows.Media.Colors.Red, System.Windows.Media.Colors.WhiteSmoke, PlacementMode.Center, 2000, 12);
            }
        }

        /// <summary>
        /// Reports whether the clipboard's formats include EnhancedMetafile.
        /// </summary>
        private bool IsExcel()
        {
            string[] formats = Clipboard.GetDataObject().GetFormats();
            return Array.FindIndex(formats, item => "EnhancedMetafile" == item) >= 0;
        }

        private void CopyData()
        {
            if (string.IsNullOrEmpty(RawData))
            {
                MsgBox.Show(this, Properties.Resources.E_DataEmpty, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            Clipboard.SetText(RawData);
        }

        /// <summary>
        /// Saves the backup copy made by Backup when one exists, which is the decoded image without
        /// the red frame; otherwise it saves Captured as shown.
        /// </summary>
        private void SaveImage()
        {
            if (Captured == null)
            {
                MsgBox.Show(this, Properties.Resources.E_ImgEmpty, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            var dlg = new SaveFileDialog
            {
                Title = Properties.Resources.M_FileSave,
                Filter = "PNG File (*.png)|*.png|JPG File (*.jpg)|*.jpg|BMP File (*.bmp)|*.bmp|GIF File (*.gif)|*.gif|TIF File (*.tif)|*.tif",
            };

            bool? result = dlg.ShowDialog(this);
            if (!(bool)result) return;

            // The format follows from the chosen file name; a false result from the converter
            // shows an error box.
            if (!ImageConv.BitmapSourceToFile(dlg.FileName, s_imageBack == null ? Captured : s_imageBack))
                MsgBox.Show(this, Properties.Resources.E_ImgSave, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// In making mode this button saves the image; otherwise it opens an image file for
        /// decoding.
        /// </summary>
        private void File_Click(object sender, RoutedEventArgs e)
        {
            if (Making)
            {
                SaveImage();
                return;
            }

            var fileDialog = new OpenFileDialog
            {
                Title = Properties.Resources.M_FileSelect,
                Filter = "Image Files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp",
            };

            bool? result = fileDialog.ShowDialog(this);
            if (!(bool)result) return;

            ClearData();
            try
            {
                // The Bitmap is disposed once converted, and an unreadable or locked file shows an
                // error and stops.
                using (Bitmap src = new Bitmap(fileDialog.FileName))
                {
                    Captured = (BitmapSource)ImageConv.ToImageSource(src);
                }
            }
            catch (Exception)
            {
                MsgBox.Show(this, Properties.Resources.E_Open, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passing the path makes ToBitmap decode from the file itself. If no code is found,
            // Captured keeps the plain image loaded above.
            SetData(fileDialog.FileName);
        }

        /// <summary>
        /// In making mode this button creates the QR code; otherwise it runs a screen capture.
        /// </summary>
        private void Capture_Click(object sender, RoutedEventArgs e)
        {
            if (Making)
            {
                // Black is sent as the default color, so CreateQR keeps the writer's own black
                // instead of remapping black to a converted black.
                if(Colors.Black == Settings.Default.CodeColor)
                    CreateQR();
                else
                    CreateQR(ColorConv(Settings.Default.CodeColor));
                return;
            }
            ClearData();
            var win = new CaptureWindow();
            // The main window is hidden while the modal capture window is open.
            this.Visibility = Visibility.Hidden;

            bool bRet = true;
            try
            {
                // If the capture window throws, it is closed and decoding is skipped.
                win.ShowDialog();
            }
            catch (Exception)
            {
                win.Close();
                bRet = false;
            }

            this.Visibility = Visibility.Visible;
            this.Focus();
            // Decodes only when the dialog ended normally and an image is present in Captured.
            if (bRet && null != Captured)
                SetData(null);
        }

        /// <summary>
        /// Resets the image, the backup copy, the decoded text, the window title and the tooltip,
        /// and shows the text box instead of the hyperlink.
        /// </summary>
        private void ClearData()
        {
            Captured = null;

            s_imageBack = null;
            RawData = Data.Text = Title = string.Empty;
            Data.ToolTip = null;

            Data.Visibility = System.Windows.Visibility.Visible;
            Http.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// A null path decodes the current Captured image, while a file path decodes that file.
        /// </summary>
        private void SetData(string filepath)
        {
            var bmp = BarcodeRead(filepath, out string info, out string data);
            // On failure the title shows "ERROR" and the text box shows the reason, while RawData
            // stays empty so copying is refused.
            if (null == bmp)
            {
                Title = info;
                Data.Text = data;
                return;
            }

            Captured = bmp;
            Title = info;
            RawData = data;

            // Text is shown as a clickable link only if it starts with "http" and parses as an
            // absolute URI; anything else goes into the text box.
            if (data.StartsWith("http") && Uri.TryCreate(data, UriKind.Absolute, out Uri uri))
            {
                Data.Visibility = System.Windows.Visibility.Collapsed;
                Http.Visibility = System.Windows.Visibility.Visible;
                Navigate.ToolTip = data;
                Navigate.Inlines.Clear();
                Navigate.NavigateUri = uri;
                Navigate.Inlines.Add(new System.Windows.Documents.Run(data));
            }
            else
            {
                Data.Text = data;
                Data.ToolTip = data;
            }
        }

        /// <summary>
        /// Returns a bitmap the caller owns and disposes, or null when there is neither a path nor
        /// a captured image.
        /// </summary>
        private Bitmap ToBitmap(string filepath)
        {
            // 画像ファイルから
            if (null != filepath)
            {
                var origin = new Bitmap(filepath);
                // A 32-bit ARGB file is returned as loaded. Other formats are redrawn onto a new
                // 24-bit RGB bitmap and the original is disposed.
                if (System.Drawing.Imaging.PixelFormat.Format32bppArgb == origin.PixelFormat)
                    return origin;
                
                Bitmap converted = new Bitmap(origin.Width, origin.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(converted))
                {
                    g.DrawImage(origin, 0, 0);
                }
                origin.Dispose();
                return converted;
            }

            // キャプチャーから
            if (null == Captured) return null;

            // A captured image is converted to 32-bit RGB.
            return ImageConv.ToBitmap(Captured, System.Drawing.Imaging.PixelFormat.Format32bppRgb); 
        }

        /// <summary>
        /// Unframed copy of the last decoded image, used by SaveImage and reset by ClearData.
        /// </summary>
        private static BitmapSource s_imageBack = null;
        /// <summary>
        /// Encodes the bitmap to PNG in memory and loads it with OnLoad, so the frame keeps its
        /// pixels after the stream is disposed.
        /// </summary>
        private void Backup(Bitmap source)
        {
            using (var ms = new MemoryStream())
            {
                source.Save(ms, ImageFormat.Png);
                ms.Seek(0, SeekOrigin.Begin);
                s_imageBack = BitmapFrame.Create(ms, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }

        /// <summary>
        /// Decodes one barcode from the image. On success it returns a framed copy with the format
        /// name in info and the text in data. On failure it returns null with "ERROR" in info and a
        /// message in data.
        /// </summary>
        private BitmapSource BarcodeRead(string filepath, out string info, out string data)
        {
            using (Bitmap bmp = ToBitmap(filepath))
            {
                info = "ERROR";
                if (null == bmp)
                {
                    data = Properties.Resources.E_ImgEmpty;
                    return null;
                }

                Result result = new BarcodeReader().Decode(bmp);
                if (null == result)
                {
                    data = Properties.Resources.E_DataEmpty;
                    return null;
                }

                // The backup is taken before the red frame is drawn onto the same bitmap.
                Backup(bmp);

                // 見つかったコードの位置を囲む
                ResultPoint[] points = result.ResultPoints;
                if (0 < points.Length)
                {
                    // The frame margin is one fortieth of the shorter side but at least 4 pixels,
                    // e.g. 800x600 gives 15 and a 7.5-pixel pen, and 100x100 gives 4.
                    float margin = Math.Max(4f, Math.Min(bmp.Width, bmp.Height) / 40f);
                    // The frame spans the bounding box of all result points, widened by the margin
                    // on each side.
                    float left = points.Min(p => p.X) - margin, top = points.Min(p => p.Y) - margin;
                    using (var pen = new System.Drawing.Pen(System.Drawing.Color.Red, margin / 2))
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // The width is maxX - minX + 2 * margin, and the height is found the same
                        // way.
                        g.DrawRectangle(pen, left, top, points.Max(p => p.X) + margin - left, points.Max(p => p.Y) + margin - top);
                    }
                }

                info = result.BarcodeFormat.ToString();
                data = result.Text;
                return (BitmapSource)ImageConv.ToImageSource(bmp);
            }
        }

        /// <summary>
        /// Starts the link's URI as a process; any exception is shown in a message box.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var link = e.Source as System.Windows.Documents.Hyperlink;
            if (null == link) return;

            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString()); 
            }
            catch(Exception ex)
            {
                MsgBox.Show(this, ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Encodes the text box content as a 300x300 UTF-8 QR code with error correction level M
        /// and a one-module margin, and puts it into Captured. Empty text shows an error and
        /// returns focus to the box.
        /// </summary>
        private void CreateQR(System.Drawing.Color color = default)
        {
            Captured = null;
            Data.ToolTip = null;
            string input = Data.Text;
            if (string.IsNullOrEmpty(input))
            {
                MsgBox.Show(this, Properties.Resources.E_DataEmpty, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                Data.Focus();
                return;
            }
            Data.ToolTip = input;

            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.M,
                    CharacterSet = "UTF-8",
                    Width = 300,
                    Height = 300,
                    Margin = 1,
                }
            };

            using (var bitmap = writer.Write(input))
            using (var ms = new MemoryStream())
            {
                // Only the default color keeps the writer's bitmap as is; any other color remaps
                // its black pixels.
                if (new System.Drawing.Color() == color)
                    bitmap.Save(ms, ImageFormat.Bmp);
                else   // 文字色変更
                    ChangeColor(ms, bitmap, System.Drawing.Color.Black, color);

                ms.Seek(0, SeekOrigin.Begin);
                // OnLoad decodes the whole stream now, so the image stays valid after the stream
                // is disposed.
                Captured = BitmapFrame.Create(ms, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                Title = "QR_CODE";
            }
        }

        /// <summary>
        /// Redraws the bitmap with a one-entry remap table that replaces oldColor with newColor,
        /// and writes the result into ms as BMP, leaving the stream position at its end.
        /// </summary>
        private void ChangeColor(MemoryStream ms, Bitmap bmp, System.Drawing.Color oldColor, System.Drawing.Color newColor)
        {
            ColorMap[] map =
            {
                new ColorMap(),
            };
            map[0].OldColor = oldColor;
            map[0].NewColor = newColor;

            ImageAttributes attributes = new ImageAttributes();
            attributes.SetRemapTable(map);
            using (var conved = new Bitmap(bmp.Width, bmp.Height))
            using (Graphics g = Graphics.FromImage(conved))
            {
                // The remap is applied pixel for pixel over the full source rectangle.
                g.DrawImage(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
                conved.Save(ms, ImageFormat.Bmp);
            }
        }
   }
}
