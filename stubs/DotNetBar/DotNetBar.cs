// Stand-in for DevComponents DotNetBar, a commercial control suite that no registry here serves.
// It holds only what src/ProgressForm.cs uses: a status bar that paints its items and a turning
// circular progress item. The suite's look-and-feel renderer is not rebuilt.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }

        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar
{
    public enum eStyle { Metro }

    public enum eBarType { StatusBar }

    public enum eDotNetBarStyle { Office2010 }

    public enum eCircularProgressType { Donut }

    public enum eTextPosition { Left }

    public class Office2007Form : Form
    {
        // Mono's X11 driver keeps the window's old size when the border style changes after the window
        // exists, as ProgressDialog's Load does, and cuts off its bottom; sizing it again mends that.
        protected override void OnStyleChanged(EventArgs e)
        {
            base.OnStyleChanged(e);
            if (IsHandleCreated)
            {
                Size size = Size;
                Size = Size.Empty;
                Size = size;
            }
        }
    }

    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        public eStyle ManagerStyle { get; set; }

        public MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public class BaseItem
    {
        internal Bar Owner;

        public string Name { get; set; }

        public string Text { get; set; }

        // Paints the item from the left of bounds and returns the width it took.
        internal virtual int Paint(Graphics g, Rectangle bounds)
        {
            TextRenderer.DrawText(g, Text, Owner.Font, bounds, Owner.ForeColor, TextFormatFlags.VerticalCenter);
            return TextRenderer.MeasureText(g, Text, Owner.Font).Width;
        }
    }

    public class BarItems : Collection<BaseItem>
    {
        private readonly Bar _bar;

        internal BarItems(Bar bar)
        {
            _bar = bar;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            item.Owner = _bar;
            base.InsertItem(index, item);
            _bar.Invalidate();
        }
    }

    public class Bar : Control, ISupportInitialize
    {
        public Bar()
        {
            Items = new BarItems(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public bool AntiAlias { get; set; }

        public eBarType BarType { get; set; }

        public BarItems Items { get; }

        public bool Stretch { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = AntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.Default;
            Rectangle bounds = ClientRectangle;
            bounds.Inflate(-4, 0);
            foreach (BaseItem item in Items)
            {
                int width = item.Paint(e.Graphics, bounds) + 8;
                bounds.X += width;
                bounds.Width -= width;
            }
        }
    }

    public class CircularProgressItem : BaseItem
    {
        private readonly Timer _timer = new Timer { Interval = 80 };
        private int _angle;

        public CircularProgressItem()
        {
            _timer.Tick += (sender, e) =>
            {
                _angle = (_angle + 30) % 360;
                Owner?.Invalidate();
            };
        }

        public eCircularProgressType ProgressBarType { get; set; }

        public Color ProgressColor { get; set; }

        public eTextPosition TextPosition { get; set; }

        public bool IsRunning
        {
            get => _timer.Enabled;
            set => _timer.Enabled = value;
        }

        public void Start()
        {
            IsRunning = true;
        }

        // The text stands left of the donut, as TextPosition names; the donut's bright arc turns while running.
        internal override int Paint(Graphics g, Rectangle bounds)
        {
            int textWidth = base.Paint(g, bounds);
            int size = bounds.Height - 8;
            Rectangle donut = new Rectangle(bounds.X + textWidth + 4, bounds.Y + 4, size, size);
            using (Pen ring = new Pen(Color.FromArgb(60, ProgressColor), size / 4f))
            using (Pen arc = new Pen(ProgressColor, size / 4f))
            {
                g.DrawEllipse(ring, donut);
                g.DrawArc(arc, donut, _angle, 90);
            }
            return textWidth + size + 4;
        }
    }
}
