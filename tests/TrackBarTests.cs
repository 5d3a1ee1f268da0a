/*
 * Drives the TrackBar inside a shown MainForm by calling its protected mouse handlers through
 * reflection, then checks BarValue, MaxBarValue and the form's opacity. A click jumps to the
 * clicked x, a drag moves by the mouse travel, and moves past either end are refused.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainPage;
using Xunit;

public class TrackBarTests
{
    //== 開啟主視窗並等滑塊畫好(滑塊的點擊範圍在OnPaint裡設定)
    static SetFormOpacity.TrackBar Show(MainForm form)
    {
        form.Show();
        // DoEvents lets the newly shown form handle its pending messages before the slider is
        // looked up.
        Application.DoEvents();
        var trackBar = form.Controls.OfType<SetFormOpacity.TrackBar>().Single();
        trackBar.Refresh();
        return trackBar;
    }

    static void Mouse(Control control, string handler, int x)
    {
        // Calling the protected On* method raises the matching Control event, so MainForm's
        // handler runs as well; y is set at mid height.
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, control.Height / 2, 0) });
        control.Refresh();
    }

    [Fact]
    public void ClickMovesTrackerThereAndIgnoresClickPastEnd()
    {
        using (var form = new MainForm())
        {
            var trackBar = Show(form);
            Mouse(trackBar, "OnMouseClick", 40);
            Assert.Equal(40, trackBar.BarValue);
            // A click one pixel past the maximum is refused, so the value stays at 40.
            Mouse(trackBar, "OnMouseClick", trackBar.MaxBarValue + 1);
            Assert.Equal(40, trackBar.BarValue);
        }
    }

    [Fact]
    public void DragMovesTrackerByMouseTravelAndStopsAtEnds()
    {
        using (var form = new MainForm())
        {
            var trackBar = Show(form);
            // The tracker starts at MaxBarValue, so a press at clientHeight / 4 + max lands on it.
            int max = trackBar.MaxBarValue, onTracker = trackBar.clientHeight / 4 + max;
            Mouse(trackBar, "OnMouseDown", onTracker);
            Mouse(trackBar, "OnMouseMove", onTracker - 30);
            Assert.Equal(max - 30, trackBar.BarValue);
            // Travel from the press is now +10, which would give max + 10, so the move is refused
            // and the value stays at max - 30.
            Mouse(trackBar, "OnMouseMove", onTracker + 10);
            Assert.Equal(max - 30, trackBar.BarValue);
            // A travel of -max reaches exactly 0; one more pixel is refused.
            Mouse(trackBar, "OnMouseMove", onTracker - max);
            Assert.Equal(0, trackBar.BarValue);
            Mouse(trackBar, "OnMouseMove", onTracker - max - 1);
            Assert.Equal(0, trackBar.BarValue);
        }
    }

    [Fact]
    public void ResizeRecomputesMaxBarValue()
    {
        using (var form = new MainForm())
        {
            var trackBar = Show(form);
            trackBar.Width = 200;
            // MaxBarValue is recomputed from the new width as width minus half the height.
            Assert.Equal(200 - trackBar.Height / 2, trackBar.MaxBarValue);
        }
    }

    [Fact]
    public void ClickOrDragOnTrackBarSetsWindowOpacity()
    {
        using (var form = new MainForm())
        {
            var trackBar = Show(form);
            Assert.Equal(1.0, form.Opacity);
            Mouse(trackBar, "OnMouseClick", trackBar.MaxBarValue / 2);
            // The expected value copies the integer halving of the maximum, so an odd maximum
            // still matches to three decimals.
            Assert.Equal((double)(trackBar.MaxBarValue / 2) / trackBar.MaxBarValue, form.Opacity, 3);
            int onTracker = trackBar.clientHeight / 4 + trackBar.MaxBarValue / 2;
            Mouse(trackBar, "OnMouseDown", onTracker);
            Mouse(trackBar, "OnMouseMove", onTracker - trackBar.MaxBarValue / 2);
            Assert.Equal(0, trackBar.BarValue);
            // At value 0, MainForm holds opacity at 0.1; the range allows small differences from
            // that figure.
            Assert.InRange(form.Opacity, 0.01, 0.2);
        }
    }
}
