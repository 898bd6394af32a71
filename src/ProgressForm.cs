using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ProgressForm
{
    /// <summary>
    /// The three GUID constants feed both the Guid and ComClass attributes, so together they fix
    /// this class's COM identity.
    /// </summary>
    [Guid(ProgressClass.ClassId)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComClass(ProgressClass.ClassId, ProgressClass.InterfaceId, ProgressClass.EventsId)]
    public class ProgressClass : ProgressClass._ProgressClass
    {
        public const string ClassId = "23c851b7-e548-44b1-931c-178b584d5eb8";
        public const string InterfaceId = "6d150acb-4091-4fbd-af7d-bf10bd86b7ac";
        public const string EventsId = "ebd4275d-80ca-4e47-80ee-7523321bfef3";

        [Guid(ProgressClass.InterfaceId)]
        [ComVisible(true)]
        public interface _ProgressClass
        {
            [DispId(1)]
            void starthere();
        }

        /// <summary>
        /// Has no effect beyond showing the message box.
        /// </summary>
        public void starthere()
        {
            Interaction.MsgBox("Don't actually call starthere, read starthere");
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [DesignerGenerated]
    [ComClass]
    public class ProgressDialog : Office2007Form, ProgressDialog._Progress
    {
        public delegate void MessageDelegate(string value);
        public delegate void QuitDelegate();

        /// <summary>
        /// The DispIds are the dispatch numbers that late-bound COM callers bind to, and
        /// ProgressDialog implements every member.
        /// </summary>
        [ComVisible(true)]
        public interface _Progress
        {
            [DispId(1)]
            System.Version VersionInfo { get; set; }

            [DispId(2)]
            string Title { get; set; }

            [DispId(3)]
            string Message { get; set; }

            [DispId(4)]
            void Progress();

            [DispId(5)]
            void MessageUpdate(string value);

            [DispId(6)]
            void Quit();
        }

        private IContainer components;

        [AccessedThroughProperty("StyleManager1")]
        private StyleManager _StyleManager1;

        [AccessedThroughProperty("Bar1")]
        private Bar _Bar1;

        [AccessedThroughProperty("CircularProgressItem1")]
        private CircularProgressItem _CircularProgressItem1;

        [AccessedThroughProperty("TableLayoutPanel1")]
        private TableLayoutPanel _TableLayoutPanel1;

        [AccessedThroughProperty("ProcessMsg")]
        private TextBox _ProcessMsg;

        [AccessedThroughProperty("ApplicationTitle")]
        private Label _ApplicationTitle;

        [AccessedThroughProperty("TableLayoutPanel2")]
        private TableLayoutPanel _TableLayoutPanel2;

        [AccessedThroughProperty("Copyright")]
        private Label _Copyright;

        [AccessedThroughProperty("Version")]
        private Label _Version;

        private string _message;

        private string _title;

        private System.Version _versionInfo;
        /// <summary>
        /// Holds the composite format pattern taken from the version label. It is never shown
        /// directly.
        /// </summary>
        private string _versionFormat;

        /// <summary>
        /// Only StyleManager1 is registered in components. The finally block makes sure base
        /// disposal runs even if that dispose throws.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Lays out a 27-pixel status bar with the spinner at the bottom and a two-by-two table
        /// filling the rest. The message box sits in the bottom-left cell and a nested three-row
        /// label table in the top-right. The Version label's text is a format pattern, not display
        /// text, and the constructor depends on that.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            StyleManager1 = new StyleManager(components);
            Bar1 = new Bar();
            CircularProgressItem1 = new CircularProgressItem();
            TableLayoutPanel1 = new TableLayoutPanel();
            ProcessMsg = new TextBox();
            TableLayoutPanel2 = new TableLayoutPanel();
            Copyright = new Label();
            Version = new Label();
            ApplicationTitle = new Label();
            ((System.ComponentModel.ISupportInitialize)Bar1).BeginInit();
            TableLayoutPanel1.SuspendLayout();
            TableLayoutPanel2.SuspendLayout();
            SuspendLayout();

            StyleManager1.ManagerStyle = eStyle.Metro;
            StyleManager1.MetroColorParameters = new MetroColorGeneratorParameters(Color.White, Color.FromArgb(255, 163, 26));

            Bar1.AntiAlias = true;
            Bar1.BarType = eBarType.StatusBar;
            Bar1.Dock = DockStyle.Bottom;
            Bar1.Items.AddRange(new BaseItem[] { CircularProgressItem1 });
            Bar1.Location = new Point(0, 188);
            Bar1.Name = "Bar1";
            Bar1.Size = new Size(489, 27);
            Bar1.Stretch = true;
            Bar1.Style = eDotNetBarStyle.Office2010;
            Bar1.TabIndex = 0;
            Bar1.TabStop = false;
            Bar1.Text = "Bar1";

            CircularProgressItem1.Name = "CircularProgressItem1";
            CircularProgressItem1.ProgressBarType = eCircularProgressType.Donut;
            CircularProgressItem1.ProgressColor = Color.SeaGreen;
            CircularProgressItem1.Text = "Processing, please wait...";
            CircularProgressItem1.TextPosition = eTextPosition.Left;

            TableLayoutPanel1.AutoSize = true;
            TableLayoutPanel1.BackColor = Color.White;
            TableLayoutPanel1.BackgroundImage = (Image)resources.GetObject("TableLayoutPanel1.BackgroundImage");
            TableLayoutPanel1.BackgroundImageLayout = ImageLayout.Center;
            TableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.OutsetDouble;
            TableLayoutPanel1.ColumnCount = 2;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 56.58915f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 43.41085f));
            TableLayoutPanel1.Controls.Add(ProcessMsg, 0, 1);
            TableLayoutPanel1.Controls.Add(TableLayoutPanel2, 1, 0);
            TableLayoutPanel1.Cursor = Cursors.AppStarting;
            TableLayoutPanel1.Dock = DockStyle.Fill;
            TableLayoutPanel1.Location = new Point(0, 0);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 2;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 69.75309f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30.24691f));
            TableLayoutPanel1.Size = new Size(489, 188);
            TableLayoutPanel1.TabIndex = 1;

            ProcessMsg.BackColor = SystemColors.ControlLightLight;
            ProcessMsg.Dock = DockStyle.Fill;
            ProcessMsg.Enabled = false;
            ProcessMsg.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ProcessMsg.ForeColor = Color.Maroon;
            ProcessMsg.Location = new Point(6, 133);
            ProcessMsg.Multiline = true;
            ProcessMsg.Name = "ProcessMsg";
            ProcessMsg.Size = new Size(265, 49);
            ProcessMsg.TabIndex = 4;
            ProcessMsg.TextAlign = HorizontalAlignment.Center;

            TableLayoutPanel2.ColumnCount = 1;
            TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            TableLayoutPanel2.Controls.Add(Copyright, 0, 2);
            TableLayoutPanel2.Controls.Add(Version, 0, 1);
            TableLayoutPanel2.Controls.Add(ApplicationTitle, 0, 0);
            TableLayoutPanel2.Dock = DockStyle.Fill;
            TableLayoutPanel2.Location = new Point(280, 6);
            TableLayoutPanel2.Name = "TableLayoutPanel2";
            TableLayoutPanel2.RowCount = 3;
            TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
            TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 48.86364f));
            TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 51.13636f));
            TableLayoutPanel2.Size = new Size(203, 118);
            TableLayoutPanel2.TabIndex = 6;

            Copyright.AutoSize = true;
            Copyright.BackColor = Color.Transparent;
            Copyright.Dock = DockStyle.Fill;
            Copyright.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Copyright.Location = new Point(3, 76);
            Copyright.Name = "Copyright";
            Copyright.Size = new Size(197, 42);
            Copyright.TabIndex = 7;
            Copyright.Text = "Example Software Co. Copyright @ 2001";
            Copyright.TextAlign = ContentAlignment.MiddleCenter;

            Version.AutoSize = true;
            Version.BackColor = Color.Transparent;
            Version.Dock = DockStyle.Fill;
            Version.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Version.Location = new Point(3, 37);
            Version.Name = "Version";
            Version.Size = new Size(197, 39);
            Version.TabIndex = 6;
            Version.Text = "Version {0}.{1:00}.{2}.{3}";
            Version.TextAlign = ContentAlignment.MiddleCenter;

            ApplicationTitle.BackColor = Color.Transparent;
            ApplicationTitle.Dock = DockStyle.Fill;
            ApplicationTitle.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ApplicationTitle.Location = new Point(3, 0);
            ApplicationTitle.Name = "ApplicationTitle";
            ApplicationTitle.Size = new Size(197, 37);
            ApplicationTitle.TabIndex = 5;
            ApplicationTitle.Text = "® PM Lite";
            ApplicationTitle.TextAlign = ContentAlignment.MiddleCenter;

            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            base.ClientSize = new Size(489, 215);
            base.ControlBox = false;
            base.Controls.Add(TableLayoutPanel1);
            base.Controls.Add(Bar1);
            DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Progress";
            Text = "Progress Indicator";
            ((System.ComponentModel.ISupportInitialize)Bar1).EndInit();
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            TableLayoutPanel2.ResumeLayout(false);
            TableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each setter is marked Synchronized, so assignments lock the instance while getters do
        /// not.
        /// </summary>
        internal virtual StyleManager StyleManager1
        {
            get => _StyleManager1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _StyleManager1 = value;
        }

        internal virtual Bar Bar1
        {
            get => _Bar1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Bar1 = value;
        }

        internal virtual CircularProgressItem CircularProgressItem1
        {
            get => _CircularProgressItem1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _CircularProgressItem1 = value;
        }

        internal virtual TableLayoutPanel TableLayoutPanel1
        {
            get => _TableLayoutPanel1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _TableLayoutPanel1 = value;
        }

        internal virtual TextBox ProcessMsg
        {
            get => _ProcessMsg;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ProcessMsg = value;
        }

        internal virtual Label ApplicationTitle
        {
            get => _ApplicationTitle;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ApplicationTitle = value;
        }

        internal virtual TableLayoutPanel TableLayoutPanel2
        {
            get => _TableLayoutPanel2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _TableLayoutPanel2 = value;
        }

        internal virtual Label Copyright
        {
            get => _Copyright;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Copyright = value;
        }

        internal virtual Label Version
        {
            get => _Version;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Version = value;
        }

        public System.Version VersionInfo
        {
            get => _versionInfo;
            set
            {
                _versionInfo = value;
                Version.Text = value == null ? string.Empty : string.Format(_versionFormat, value.Major, value.Minor, value.Build, value.Revision);
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                ApplicationTitle.Text = value;
            }
        }

        /// <summary>
        /// The setter writes to the control directly, so call it on the UI thread. Other threads
        /// should go through MessageUpdate.
        /// </summary>
        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                ProcessMsg.Text = value;
            }
        }

        /// <summary>
        /// The constructor captures the pattern only after InitializeComponent has set the label
        /// text. It starts the spinner before the form is shown.
        /// </summary>
        public ProgressDialog()
        {
            Load += Progress_Load;
            InitializeComponent();
            // The version label's designer text is its pattern; keep it so VersionInfo can be set again.
            _versionFormat = Version.Text;
            CircularProgressItem1.IsRunning = true;
            CircularProgressItem1.Start();
        }

        /// <summary>
        /// Blocks the caller until the form closes, normally through Quit.
        /// </summary>
        public void Progress()
        {
            ShowDialog();
        }

        public void MessageUpdate(string value)
        {
            // Off the UI thread, the method re-invokes itself there with the same value and waits.
            // The second call then falls through to the Message setter.
            if (InvokeRequired)
            {
                Invoke(new MessageDelegate(MessageUpdate), value);
                return;
            }
            Message = value;
        }

        public void Quit()
        {
            if (InvokeRequired)
            {
                // Off the UI thread, Quit re-invokes itself there so Close runs on the thread that
                // owns the form.
                Invoke(new QuitDelegate(Quit));
                return;
            }
            Close();
        }

        private void Progress_Load(object sender, EventArgs e)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Copyright.Text = "Example Software Co. Copyright ©  2009";
        }
    }
}
