/*
 * Lists every dictionary definition in a grid and sends read, write, time-setting and restart
 * requests through DeviceManager. Each request goes through Execute, which checks for the device,
 * covers the form with the Splash overlay and starts a DelayTask that hides it if no reply comes.
 * Reply events are moved to the UI thread, where they stop the delay and hide the overlay;
 * dictionary replies also fill the value column by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WifiC4Config.Command;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;
using WifiC4Config.Common;
using WifiC4Config.UserControls;

namespace WifiC4Config
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Hides the overlay when the device does not answer in time.
        /// </summary>
        DelayTask delayTask = new DelayTask();

        public MainForm()
        {
            InitializeComponent();

            // Ids are stored as short, which the (short) casts on the id cells rely on.
            foreach (DictItem item in DictItemManager.Instance.Items)
                gridDict.Rows.Add(item.DictId, item.Description, item.DictValue);
            Splash.Instance.Holder = this;
            DeviceManager.Instance.OnReceiveDictData += DeviceManager_OnReceiveDictData;
            DeviceManager.Instance.OnReceiveAckData += DeviceManager_OnReceiveAckData;
        }

        /// <summary>
        /// DeviceManager is a shared instance that outlives the form, so its handlers are removed
        /// here and a pending delayed hide is stopped.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DeviceManager.Instance.OnReceiveDictData -= DeviceManager_OnReceiveDictData;
            DeviceManager.Instance.OnReceiveAckData -= DeviceManager_OnReceiveAckData;
            delayTask.Abort();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// 检查设备，显示等待提示后执行
        /// </summary>
        private void Execute(Action job)
        {
            if (!DeviceManager.Instance.CheckDevice())
            {
                MessageBox.Show("未检测到设备");
                return;
            }
            Splash.Instance.ShowSplash();
            // Posted with BeginInvoke so the overlay is changed on the UI thread whichever thread
            // runs the delayed action.
            delayTask.Delay(5, () => this.BeginInvoke(new Action(Splash.Instance.HideSplash)));
            // The job runs last, so a reply finds the overlay shown and the delay started.
            job();
        }

        #region 事件处理
        // Raised on the USB thread, so the window is changed on the UI thread.
        private void DeviceManager_OnReceiveDictData(DictData data)
        {
            this.BeginInvoke(new Action(() =>
            {
                HideSplash();
                // Every row is searched for each item; items whose id has no row are ignored.
                foreach (DictItem item in data.Items)
                    foreach (DataGridViewRow row in gridDict.Rows)
                        if ((short)row.Cells[colId.Index].Value == item.DictId)
                            row.Cells[colValue.Index].Value = item.DictValue;
            }));
        }

        private void DeviceManager_OnReceiveAckData(AckData data)
        {
            this.BeginInvoke(new Action(HideSplash));
        }

        private void HideSplash()
        {
            // Stopping the delay first keeps its hide from firing later and lifting the overlay of
            // the next request early.
            delayTask.Abort();
            Splash.Instance.HideSplash();
        }
        #endregion

        private void btnRead_Click(object sender, EventArgs e)
        {
            Execute(() => DeviceManager.Instance.ReadDeviceDict(DictItemManager.Instance.Items.Select(a => a.DictId).ToArray()));
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so its text is in Value.
            gridDict.EndEdit();
            List<DictItem> dictList = new List<DictItem>();
            foreach (DataGridViewRow row in gridDict.Rows)
            {
                // Empty cells, and values that are not strings, are left out of the write.
                string value = row.Cells[colValue.Index].Value as string;
                if (string.IsNullOrEmpty(value))
                    continue;
                DictItem item = DictItemManager.Instance.CreateDict((short)row.Cells[colId.Index].Value, value);
                string msg;
                // The first invalid value shows its message and stops the whole write before
                // anything is sent.
                if (!item.Verify(value, out msg))
                {
                    MessageBox.Show(item.Description + "：" + msg);
                    return;
                }
                dictList.Add(item);
            }
            // WriteDeviceDict waits 200 ms after each item.
            Execute(() => new Thread(() => DeviceManager.Instance.WriteDeviceDict(dictList)).Start());
        }

        private void btnTimming_Click(object sender, EventArgs e)
        {
            Execute(() => DeviceManager.Instance.Timming());
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Execute(() => DeviceManager.Instance.Restart());
        }
    }
}
