using System;
using System.Windows.Forms;

namespace MainPage
{
    public class MainForm : Form
    {
        //== 設定視窗透明度的滑塊
        private SetFormOpacity.TrackBar trackBar = new SetFormOpacity.TrackBar();

        public MainForm()
        {
            this.Text = "MainPage";
            this.ClientSize = new System.Drawing.Size(300, 62);

            trackBar.Location = new System.Drawing.Point(12, 12);
            trackBar.BarValue = trackBar.MaxBarValue;
            trackBar.MouseClick += new MouseEventHandler(this.trackBar_ValueChanged);
            trackBar.MouseMove += new MouseEventHandler(this.trackBar_ValueChanged);
            this.Controls.Add(trackBar);
        }

        //== 視窗透明度隨滑塊位置改變，但不會完全透明
        private void trackBar_ValueChanged(object sender, MouseEventArgs e)
        {
            this.Opacity = Math.Max(0.1, (double)trackBar.BarValue / trackBar.MaxBarValue);
        }
    }
}
