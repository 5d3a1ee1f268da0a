/*
 * Builds a small window with an opacity slider and a firmware update panel. Choosing an SN8 file
 * counts the matching devices over every vendor and product ID pair. Only when exactly one device
 * is found does it configure UpdateFirmware and run StartISP on a worker task. A 100 ms UI timer
 * then polls the task, the progress and the last error code. Once the task has finished with a
 * nonzero code, the timer re-enables the button and shows the result.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MainPage
{
    public class MainForm : Form
    {
        //== 設定視窗透明度的滑塊
        private SetFormOpacity.TrackBar trackBar = new SetFormOpacity.TrackBar();

        //== 韌體更新
        private ComboBox chipComboBox = new ComboBox();
        private Button updateButton = new Button();
        private ProgressBar updateProgressBar = new ProgressBar();
        private Label statusLabel = new Label();
        private Timer updateTimer = new Timer();
        /// <summary>
        /// Worker task for the running update; it is assigned before the timer starts, because
        /// every tick reads it.
        /// </summary>
        private Task startISP;

        public MainForm()
        {
            this.Text = "MainPage";
            this.ClientSize = new System.Drawing.Size(300, 140);

            trackBar.Location = new System.Drawing.Point(12, 12);
            // Starting at the maximum keeps the form fully opaque until the slider is used.
            trackBar.BarValue = trackBar.MaxBarValue;
            // Both click and move are hooked, so opacity follows a single click as well as a drag.
            trackBar.MouseClick += new MouseEventHandler(this.trackBar_ValueChanged);
            trackBar.MouseMove += new MouseEventHandler(this.trackBar_ValueChanged);
            this.Controls.Add(trackBar);

            chipComboBox.Location = new System.Drawing.Point(12, 58);
            // DropDownList keeps the chip text limited to the listed entries instead of free
            // typing.
            chipComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            chipComboBox.Items.AddRange(ShareCode.UpFirmwareNArr);
            this.Controls.Add(chipComboBox);

            updateButton.Location = new System.Drawing.Point(150, 56);
            updateButton.Size = new System.Drawing.Size(138, 25);
            updateButton.Text = "Update Firmware";
            updateButton.Click += new EventHandler(this.updateButton_Click);
            this.Controls.Add(updateButton);

            updateProgressBar.Location = new System.Drawing.Point(12, 88);
            updateProgressBar.Size = new System.Drawing.Size(276, 20);
            this.Controls.Add(updateProgressBar);

            statusLabel.Location = new System.Drawing.Point(12, 114);
            statusLabel.Size = new System.Drawing.Size(276, 20);
            this.Controls.Add(statusLabel);

            // Polls every 100 ms; the tick runs on the UI thread, so it can update controls while
            // the update itself runs on the worker.
            updateTimer.Interval = 100;
            updateTimer.Tick += new EventHandler(this.updateTimer_Tick);
        }

        //== 視窗透明度隨滑塊位置改變，但不會完全透明
        private void trackBar_ValueChanged(object sender, MouseEventArgs e)
        {
            // For example, a value of half the maximum gives 0.5, while a value of 0 gives 0.1.
            this.Opacity = Math.Max(0.1, (double)trackBar.BarValue / trackBar.MaxBarValue);
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "SN8 File|*.SN8";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    UpdateFirmwareFile(dialog.FileName);
            }
        }

        //== 只接一隻滑鼠時，以選定的晶片更新SN8檔的韌體
        internal void UpdateFirmwareFile(string SN8File)
        {
            // Counts are summed over every ID pair, and VID and PID keep the last pair that
            // reported a device; when the total is exactly 1, that pair is the one device.
            int deviceCount = 0, VID = 0, PID = 0;
            foreach (string vid in ShareCode.VIDAry)
                foreach (string pid in ShareCode.PIDAry)
                {
                    int vendorID = Convert.ToInt32(vid, 16), productID = Convert.ToInt32(pid, 16);
                    int count = UpdateFirmware.GetDevNum(vendorID, productID);
                    if (count > 0)
                    {
                        VID = vendorID;
                        PID = productID;
                    }
                    deviceCount += count;
                }

            if (deviceCount == 0)
            {
                statusLabel.Text = ShareCode.NoDevice;
                return;
            }
            if (deviceCount > 1)
            {
                statusLabel.Text = ShareCode.MutiDevice;
                return;
            }

            // Device, chip, password and SN8 data are all set before StartISP, since the worker
            // lambda takes nothing from the form.
            UpdateFirmware.SetVendorID(VID);
            UpdateFirmware.SetProductID(PID);
            UpdateFirmware.SetChipName(chipComboBox.Text);
            UpdateFirmware.SetPassword(ShareCode.UpFirmwarePArr[0]);
            UpdateFirmware.LoadSN8FileData(SN8File);
            statusLabel.Text = ShareCode.Updating;
            updateProgressBar.Value = 0;
            // Disabling the button stops a second update from starting while startISP runs; the
            // finishing tick enables it again.
            updateButton.Enabled = false;
            startISP = Task.Run(() => UpdateFirmware.StartISP());
            updateTimer.Start();
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // Completion is read before the error code, so only a finished task with a nonzero
            // code ends polling.
            bool returned = startISP.IsCompleted;
            updateProgressBar.Value = UpdateFirmware.GetISPProcessPos();
            int code = UpdateFirmware.GetLastErrorCode();
            // Polling goes on while the task runs or while the error code is still 0.
            if (!returned || code == 0)
                return;

            updateTimer.Stop();
            updateButton.Enabled = true;
            // Code 24 shows the success text; any other code is used as an index into FWERRCODE.
            statusLabel.Text = code == 24 ? ShareCode.updatesuccese : ShareCode.FWERRCODE[code];
        }
    }
}
