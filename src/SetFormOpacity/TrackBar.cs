/*
 * A hand-drawn horizontal slider: OnPaint fills a gradient groove and then draws a tracker
 * rectangle whose left edge sits barValue pixels in from the groove's start. All geometry comes
 * from the cached clientHeight and clientWidth, which are set in the constructor and refreshed on
 * SizeChanged. MouseDown checks whether the press landed on the tracker and, if so, starts a drag
 * and switches to the highlight colors. MouseMove then shifts barValue by the pointer's horizontal
 * movement. MouseClick either jumps the tracker to the click position or, after a drag, only ends
 * it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SetFormOpacity
{
    /// <summary>
    /// Inside namespace SetFormOpacity this class takes precedence over
    /// System.Windows.Forms.TrackBar, so the bare name TrackBar in this namespace refers to this
    /// control.
    /// </summary>
    public class TrackBar : UserControl
    {
        /// <summary>
        /// darker1 and lighter1 paint the groove and the idle tracker, and darker2 and lighter2
        /// replace them on the tracker while it is pressed.
        /// </summary>
        private Color darker1 = Color.FromArgb(11, 32, 160);
        private Color lighter1 = Color.FromArgb(221, 210, 227);
        private Color darker2 = Color.FromArgb(203, 83, 247);
        private Color lighter2 = Color.FromArgb(238, 227, 242);
        private Color dark = Color.FromArgb(0, 20, 255);

        //== 目前位置數據
        private int barValue;
        /// <summary>
        /// Holds clientWidth minus half of clientHeight; for a 100 by 38 client area that is 100 -
        /// 19 = 81, which puts the tracker's right edge at 4 + 81 + 9 = 94, still inside the
        /// control.
        /// </summary>
        private int maxBarValue;

        /// <summary>
        /// Set by a MouseDown on the tracker and cleared by the next MouseClick; while it is true,
        /// MouseMove drags and MouseClick skips its jump.
        /// </summary>
        private bool tracing;
        /// <summary>
        /// The tracker's top-left corner as of the last OnPaint; MouseDown hit-tests against it, so
        /// it only matches barValue after a repaint.
        /// </summary>
        private Point lUpPoint;
        /// <summary>
        /// Serves as the base for drag deltas; its X advances only when a move is accepted.
        /// </summary>
        private Point lastMousePoint;

        //== 滑塊顏色
        private Color trackerColor1;
        private Color trackerColor2;

        //== 内部矩形的长度
        public int clientHeight;
        private int clientWidth;

        //== 资源回收器
        private IContainer components = null;

        //== BarValue的属性访问器
        public int BarValue
        {
            get
            {
                return barValue;
            }
            set
            {
                // Stores the value without a range check or a repaint; the handlers here check the
                // range first and call Invalidate themselves.
                barValue = value;
            }
        }

        //== MaxBarValue的属性访问器
        public int MaxBarValue
        {
            get
            {
                return this.maxBarValue;
            }
        }


        //== 构建器
        public TrackBar()
        {
            InitializeComponent();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrackBar";
            // This replaces the 130 by 38 size set in InitializeComponent, and the cached
            // dimensions below are read afterwards so the geometry matches the final size.
            this.Size = new System.Drawing.Size(100, 38);
            this.ResumeLayout(false);

            //== 设置滑块起始颜色
            trackerColor1 = darker1;
            trackerColor2 = lighter1;

            //== 得到内部矩形的高
            clientHeight = this.ClientRectangle.Height;

            //== 得到内部矩形的宽
            clientWidth = this.ClientRectangle.Width;

            //== 计算MaxBarValue的值
            maxBarValue = clientWidth - (clientHeight / 2);

        }

        //== 用户描绘事件句柄
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen mPen = new Pen(Color.Black, 2);

            Graphics g = e.Graphics;

            //== 外长方形区域定义，颜色为深至亮的渐进过度
            Rectangle rLeftOuterIn = new Rectangle(0, clientHeight / 4, clientWidth, clientHeight / 2);
            // With clientHeight 38, the outer band starts at y 9 and is 19 high; the two inner
            // stripes start at x 4 and y 14 or 19, each 4 high and clientWidth - 9 wide, forming a
            // light-to-dark and then dark-to-light groove.
            LinearGradientBrush lGrBrush3 = new LinearGradientBrush(rLeftOuterIn, darker1, lighter1, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(lGrBrush3, rLeftOuterIn);
            g.DrawRectangle(mPen, rLeftOuterIn);


            //== 内长方形区域定义，颜色为亮至深的渐进过度
            Rectangle rLeftOuterIn1 = new Rectangle(clientHeight / 8, clientHeight * 3 / 8, clientWidth - clientHeight / 4, clientHeight / 8);
            LinearGradientBrush lGrBrush4 = new LinearGradientBrush(rLeftOuterIn1, lighter1, darker1, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(lGrBrush4, rLeftOuterIn1);
            g.DrawRectangle(mPen, rLeftOuterIn1);

            //== 另一内长方形区域定义，颜色为深至亮的渐进过度
            Rectangle rLeftOuterIn2 = new Rectangle(clientHeight / 8, clientHeight / 2, clientWidth - clientHeight / 4, clientHeight / 8);
            LinearGradientBrush lGrBrush5 = new LinearGradientBrush(rLeftOuterIn2, darker1, lighter1, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(lGrBrush5, rLeftOuterIn2);
            g.DrawRectangle(mPen, rLeftOuterIn2);

            // The groove's pen and brushes are released here; DrawTracker creates and disposes its
            // own.
            lGrBrush3.Dispose();
            lGrBrush4.Dispose();
            lGrBrush5.Dispose();
            mPen.Dispose();

            //== 设置滑块的左上点坐标
            lUpPoint = new Point(clientHeight / 8 + barValue, clientHeight / 6);

            //== 绘制滑块
            DrawTracker(g, BarValue);
        }

        //== 绘制滑块(纯粹的绘图程序)
        private void DrawTracker(System.Drawing.Graphics g, int nValue)
        {

            //== 滑块区域定义，颜色为深至亮的渐进过度(相对于白色光线而言)
            Rectangle rTracker = new Rectangle(clientHeight / 8 + nValue, clientHeight / 6, clientHeight / 4, 2 * clientHeight / 3);
            // With clientHeight 38 the tracker is 9 wide and 25 high, at y 6 with its left edge at
            // 4 + nValue; MouseDown hit-tests with the same size.
            LinearGradientBrush lGrBrushTracker = new LinearGradientBrush(rTracker, trackerColor1, trackerColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            //== 设置画笔颜色与宽度
            Pen mPen = new Pen(Color.Black, 2);

            g.FillRectangle(lGrBrushTracker, rTracker);
            g.DrawRectangle(mPen, rTracker);

            lGrBrushTracker.Dispose();
            mPen.Dispose();
        }

        //== 鼠标的左键单击事件句柄
        private void TrackBar_MouseClick(object sender, MouseEventArgs e)
        {
            // Windows Forms raises MouseClick after the button is released, so this also runs at
            // the end of every drag and restores the idle cursor and colors.
            Cursor = Cursors.Default;
            trackerColor1 = darker1;
            trackerColor2 = lighter1;

            Point p = e.Location;

            // The click X becomes the offset directly, so the tracker's left edge lands at X +
            // clientHeight/8 rather than centered on the pointer; clicks beyond 81 (width 100,
            // height 38) leave the value unchanged.
            if (!tracing && (p.X >= 0) && (p.X <= (clientWidth - clientHeight / 2)))
                BarValue = p.X;
            tracing = false;

            Invalidate();
        }

        //== 鼠标的左键按下事件句柄
        private void TrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            //== 记录鼠标的按下位置
            lastMousePoint = e.Location;

            //== 判断鼠标是否按在了滑块上
            Rectangle r = new Rectangle(lUpPoint.X, lUpPoint.Y, clientHeight / 4, 2 * clientHeight / 3);
            // A press outside the tracker only records lastMousePoint, and the value then changes
            // in the following MouseClick.
            if (r.Contains(e.Location))
            {
                Cursor = Cursors.Hand;
                trackerColor1 = darker2;
                trackerColor2 = lighter2;

                tracing = true;
                Invalidate();
            }
        }

        //== 鼠标的移动句柄
        private void TrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && tracing)
            {
                Point p = e.Location;
                int nTempValue = BarValue + (p.X - lastMousePoint.X);

                // Example: with barValue 80, lastMousePoint.X 100 and the pointer at 105, the sum
                // is 85, above 81, so the move is rejected and lastMousePoint stays at 100; the
                // tracker follows again once the pointer returns to 101, so the pointer-to-tracker
                // offset does not drift.
                if ((nTempValue >= 0) && (nTempValue <= (clientWidth - clientHeight / 2)))
                {
                    BarValue += (p.X - lastMousePoint.X);
                    lastMousePoint.X = p.X;
                }
                Invalidate();
            }
        }


        //== 鼠标离开滑块事件句柄
        private void TrackBar_MouseLeave(object sender, System.EventArgs e)
        {
            // Only the colors are reset here; tracing keeps its value until the next MouseClick.
            trackerColor1 = darker1;
            trackerColor2 = lighter1;

            Invalidate();
        }

        //== TrackBar的大小改变事件句柄
        private void TrackBar_SizeChanged(object sender, System.EventArgs e)
        {
            //== 得到内部矩形的高
            clientHeight = this.ClientRectangle.Height;

            //== 得到内部矩形的宽
            clientWidth = this.ClientRectangle.Width;

            //== 计算MaxBarValue的值
            maxBarValue = clientWidth - (clientHeight / 2);
        }

        private void TrackBar_Load(object sender, System.EventArgs e)
        {

        }

        //== 用来释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Double buffering lets the repeated Invalidate calls during a drag repaint without
        /// flicker, and every mouse and size handler above runs only because it is subscribed here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "TrackBar";
            this.Size = new System.Drawing.Size(130, 38);
            this.Load += new System.EventHandler(this.TrackBar_Load);
            this.MouseLeave += new System.EventHandler(this.TrackBar_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrackBar_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrackBar_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrackBar_MouseDown);
            this.SizeChanged += new System.EventHandler(this.TrackBar_SizeChanged);
            this.ResumeLayout(false);

        }

    }
}
