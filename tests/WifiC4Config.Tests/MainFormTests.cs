/*
 * Drives MainForm end to end: types 9000 into item 1002, writes it, waits for the overlay to lift,
 * clears the cell and reads the value back from the device.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WifiC4Config.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Pumps the message loop with Application.DoEvents, since replies reach the grid through
        /// BeginInvoke, and fails after 3 seconds.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(3);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void ValuesTypedIntoTheGridAreWrittenAndReadBack()
        {
            var form = new MainForm();
            form.Show();
            try
            {
                var grid = (DataGridView)form.Controls.Find("gridDict", true)[0];
                var port = grid.Rows.Cast<DataGridViewRow>().Single(r => (short)r.Cells["colId"].Value == 1002);
                port.Cells["colValue"].Value = "9000";
                ((Button)form.Controls.Find("btnWrite", true)[0]).PerformClick();
                // The Splash overlay disables the grid until an ack or the delay hides it.
                Assert.False(grid.Enabled);
                WaitFor(() => grid.Enabled);

                port.Cells["colValue"].Value = null;
                ((Button)form.Controls.Find("btnRead", true)[0]).PerformClick();
                WaitFor(() => "9000".Equals(port.Cells["colValue"].Value));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
