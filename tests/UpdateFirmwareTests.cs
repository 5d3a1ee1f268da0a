/*
 * Runs a whole update through MainForm, with the device list taken from SNXISP_DEVICES, and checks
 * the final status, progress and button state. One listed device plus a chip and an existing file
 * is expected to succeed. A missing chip or file, no device or two devices each end with their own
 * status text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MainPage;
using Xunit;

public class UpdateFirmwareTests
{
    //== 以SNXISP_DEVICES的滑鼠、選定的晶片更新SN8檔，等到更新結束；更新中按鈕須停用
    static (string status, int progress, bool buttonOffUntilDone) Update(string devices, string chip, string SN8File)
    {
        Environment.SetEnvironmentVariable("SNXISP_DEVICES", devices);
        using (var form = new MainForm())
        {
            form.Controls.OfType<ComboBox>().Single().SelectedItem = chip;
            form.UpdateFirmwareFile(SN8File);
            var button = form.Controls.OfType<Button>().Single();
            bool offWhileUpdating = !button.Enabled;
            var status = form.Controls.OfType<Label>().Single();
            // Waits up to 500 rounds of 10 ms, pumping messages so the update timer can tick and
            // replace the Updating text.
            for (int wait = 0; wait < 500 && status.Text == ShareCode.Updating; wait++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // The button flag is true only if the button was disabled right after the start and
            // enabled again at the end.
            return (status.Text, form.Controls.OfType<ProgressBar>().Single().Value, offWhileUpdating && button.Enabled);
        }
    }

    static string SN8File()
    {
        string path = Path.Combine(Path.GetTempPath(), "UpdateFirmwareTests.SN8");
        // A 1000-byte zero-filled file is what the success case expects to load.
        File.WriteAllBytes(path, new byte[1000]);
        return path;
    }

    [Fact]
    public void OneMouseAndSN8FileUpdateTheFirmware()
    {
        Assert.Equal((ShareCode.updatesuccese, 100, true), Update("12cf:a155", "SN8F2288", SN8File()));
    }

    [Fact]
    public void UpdateNeedsExactlyOneMouse()
    {
        Assert.Equal(ShareCode.NoDevice, Update(null, "SN8F2288", SN8File()).status);
        Assert.Equal(ShareCode.MutiDevice, Update("12cf:a155,12cf:0007", "SN8F2288", SN8File()).status);
    }

    [Fact]
    public void UpdateFailsWithoutChipOrFile()
    {
        Assert.Equal(ShareCode.FWERRCODE[4], Update("12cf:a155", null, SN8File()).status);
        Assert.Equal(ShareCode.FWERRCODE[5], Update("12cf:a155", "SN8F2288", "missing.SN8").status);
    }
}
