/*
 * Drives a device through the shared poly object. The user picks an .ism file, connects, and the
 * form reads the model, range and port, then waits for the device to report ready before Go can
 * send CWL and FWHM values. Each SDK call returns an int code, which GetStringMsg turns into the
 * text shown in lbStatus. The ready poll runs on a pool thread, so it updates controls through
 * helpers that marshal back to the UI thread with BeginInvoke.
 */
using SyveLix.SDK.DotNet;
using SyveLix.SDK.DotNet.Enums;

namespace SyveLix.Winform
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One instance, created in the constructor and never replaced, receives every connect,
        /// status, wavelength and disconnect call.
        /// </summary>
        private Poly poly;
        public MainForm()
        {
            InitializeComponent();
            
            // btnConnect_Click relies on lbPath being empty to tell that no file has been chosen
            // yet.
            lbPath.Text = string.Empty;
            lbModel.Text = string.Empty;
            lbRange.Text = string.Empty;
            lbPortNo.Text = string.Empty;

            btnGO.Enabled = false;

            poly = new Poly();
            Importer = new EpubImporter(Repo);
        }
        private void btnPath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "ism files (*.ism)|*.ism";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling the dialog keeps the previous path.
                    lbPath.Text = ofd.FileName;
                }
            }
        }
        private async void btnConnect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(lbPath.Text))
            {
                // Disabling before the await stops a second connect from starting while the first,
                // including its ready poll, is still running.
                SetEnable(false);

                UpdateLabel(lbStatus, "trying to connect..");
                await Connect(lbPath.Text);

                // Runs whether Connect succeeded or failed, and leaves Go as CheckDeviceReady set
                // it.
                SetEnable(true);
            }
            else
            {
                MessageBox.Show("파일을 선택해 주세요");
            }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            int ret = poly.Disconnect();
            UpdateLabel(lbStatus, poly.GetStringMsg(ret));

            // Go is disabled whatever code Disconnect returned, so a new connect and ready poll
            // are needed before sending values again.
            btnGO.Enabled = false;
        }

        private async void btnGO_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.tbCWL.Text) && !string.IsNullOrEmpty(this.tbFWHM.Text))
            {
                // Both values are passed as typed text; the only check here is that neither is
                // empty.
                int ret = await poly.SetWavelength(tbCWL.Text, tbFWHM.Text);

                UpdateLabel(lbStatus, poly.GetStringMsg(ret));
            }
            else
            {
                MessageBox.Show("CWL, FWHM을 입력해 주세요");
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private async Task Connect(string filePath)
        {
            int ret = await poly.PolyConnect(filePath);

            UpdateLabel(lbStatus, poly.GetStringMsg(ret));

            // Only code 0 goes on to read device info. Any other code ends Connect, and the caller
            // then re-enables the buttons with Go still off.
            if (ret == 0)
            {
                var model = string.Empty;
                var serial = string.Empty;
                var range = string.Empty;
                var portNo = poly.GetComPortNumber();

                // model, serial and range are filled through ref; serial is not displayed.
                ret = poly.GetInforData(ref model, ref serial, ref range);

                UpdateLabel(lbStatus, poly.GetStringMsg(ret));

                if (ret == 0)
                {
                    UpdateLabel(lbModel, model);
                    UpdateLabel(lbRange, range);
                    UpdateLabel(lbPortNo, portNo);


                    // Connect completes only once CheckDeviceReady sees status 6 or an error, so
                    // controls disabled by btnConnect_Click stay disabled until then. The loop runs
                    // on a pool thread, which is why it updates controls only through UpdateLabel
                    // and UpdateEnable.
                    await Task.Run(CheckDeviceReady);
                }
            }
        }

        private async Task CheckDeviceReady()
        {
            var isReady = false;

            while (!isReady)
            {
                var ret = await poly.GetDeviceStatus();
                UpdateLabel(lbStatus, poly.GetStringMsg(ret));

                // Only status 6 enables Go. An error code ends the wait; initializing and busy are
                // shown and polled again.
                if (ret == (int)PolyMSG.MSG_DEVICE_READY)
                {
                    UpdateEnable(btnGO, true);
                    isReady = true;
                }
                else if (ret < 0)
                    break;

                // Polls about every 100 ms; once ready is seen, the loop exits after this delay.
                await Task.Delay(100);
            }
        }

        private void SetEnable(bool value)
        {
            this.btnPath.Enabled = value;
            this.btnConnect.Enabled = value;
            this.btnDisconnect.Enabled = value;
            // Go is enabled only by CheckDeviceReady, once the device reports ready.
            if (!value)
                this.btnGO.Enabled = false;
            this.btnExit.Enabled = value;
            this.tbCWL.Enabled = value;
            this.tbFWHM.Enabled = value;
        }

        private void UpdateEnable(Control control, bool value)
        {
            if (control.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once. The call then re-enters this
                // method on the UI thread, where InvokeRequired is false.
                control.BeginInvoke(new Action<Control, bool>(UpdateEnable), control, value);
            }
            else
            {
                control.Enabled = value;
            }
        }
        private void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                label.BeginInvoke(new Action<Label, string>(UpdateLabel), label, text);
            }
            else
            {
                label.Text = text;
            }
        }

        private void UpdateTextbox(TextBox textbox, string text)
        {
            if (textbox.InvokeRequired)
            {
                textbox.BeginInvoke(new Action<TextBox, string>(UpdateTextbox), textbox, text);
            }
            else
            {
                textbox.Text = text;
            }
        }
    }
}
