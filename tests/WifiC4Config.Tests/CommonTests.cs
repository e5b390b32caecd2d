/*
 * Tests the shared helpers: the Splash overlay on its holder, AppLog's daily files, the binary and
 * XML serializers, DelayTask and IntervalTask.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WifiC4Config.Command.Model;
using WifiC4Config.Common;
using WifiC4Config.UserControls;
using Xunit;

namespace WifiC4Config.Tests
{
    public class CommonTests
    {
        [Fact]
        public void SplashCoversTheHolderUntilHidden()
        {
            var holder = new Panel { Width = 800, Height = 600 };
            var child = new Button();
            holder.Controls.Add(child);
            Splash.Instance.Holder = holder;

            Splash.Instance.ShowSplash();
            // While shown, the overlay disables the holder's other controls.
            Assert.False(child.Enabled);
            Assert.Contains(Splash.Instance, holder.Controls.Cast<Control>());
            // Centering uses integer division: an 800-wide holder and a 300-wide overlay would
            // give Left 250.
            Assert.Equal((800 - Splash.Instance.Width) / 2, Splash.Instance.Left);
            Assert.Equal((600 - Splash.Instance.Height) / 2, Splash.Instance.Top);

            Splash.Instance.HideSplash();
            Assert.True(child.Enabled);
            Assert.DoesNotContain(Splash.Instance, holder.Controls.Cast<Control>());
        }

        [Fact]
        public void AppLogWritesTheDaysFiles()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            // Log names use the current date as yyyyMMdd; a named log gets its name as a prefix,
            // and its lines are written one per line.
            string date = DateTime.Now.ToString("yyyyMMdd");
            AppLog.Write("日志内容");
            AppLog.Write("usb", new[] { "第一行", "第二行" });
            Assert.Contains("日志内容", File.ReadAllText(Path.Combine(dir, date + ".log")));
            Assert.StartsWith("第一行" + Environment.NewLine + "第二行", File.ReadAllText(Path.Combine(dir, "usb" + date + ".log")));
        }

        [Fact]
        public void SerializersRoundTripAndGiveNothingForAMissingFile()
        {
            string file = Path.GetTempFileName();
            var binary = new BinarySerializeOpt<List<string>>();
            Assert.True(binary.Serialize(new List<string> { "a", "b" }, file));
            Assert.Equal(new[] { "a", "b" }, binary.Deserialize(file));
            // Serialize without a file gives data that Deserialize turns back into the list.
            Assert.Equal(new[] { "c" }, binary.Deserialize(binary.Serialize(new List<string> { "c" })));
            // A missing file gives null rather than an exception.
            Assert.Null(binary.Deserialize(file + ".missing"));
            // Assert.Throws needs exactly Exception, not a subclass, for a null object.
            Assert.Throws<Exception>(() => binary.Serialize(null, file));

            var xml = new XMLSerializeOpt<List<DictItem>>();
            var items = new List<DictItem> { new DictItem { DictId = 5006, DataType = DataTypes.BCD, Description = "时间" } };
            Assert.True(xml.Serialize(items, file));
            var back = xml.Deserialize(file).Single();
            // Boxing the three fields lets one assertion compare the short id, the enum and the
            // description.
            Assert.Equal(new object[] { (short)5006, DataTypes.BCD, "时间" }, new object[] { back.DictId, back.DataType, back.Description });
            Assert.Null(xml.Deserialize(file + ".missing"));
            File.Delete(file);
        }

        [Fact]
        public void DelayTaskRunsItsActionUnlessAborted()
        {
            var ran = new ManualResetEvent(false);
            // A zero delay still runs the action.
            new DelayTask().Delay(0, () => ran.Set());
            Assert.True(ran.WaitOne(2000));

            var aborted = new ManualResetEvent(false);
            var task = new DelayTask();
            task.Delay(1, () => aborted.Set());
            // Abort before the delay ends means the action does not run within the 1.5-second
            // wait.
            task.Abort();
            Assert.False(aborted.WaitOne(1500));
        }

        [Fact]
        public void IntervalTaskRunsCountTimesThenExits()
        {
            var runs = new ConcurrentQueue<int>();
            var exited = new ManualResetEvent(false);
            // The action gets the run numbers 1 to 3 in order, and the last callback runs after
            // the third.
            IntervalTask.Interval(10, 3, runs.Enqueue, () => exited.Set());
            Assert.True(exited.WaitOne(2000));
            Assert.Equal(new[] { 1, 2, 3 }, runs);
        }
    }
}
