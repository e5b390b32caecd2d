/*
 * Tests DeviceManager against the attached device, the byte layout of messages, item encoding,
 * reply parsing and DictItem.Verify. DeviceManager events are queued in blocking collections and
 * taken with a 3-second limit, so a missing reply fails a test instead of hanging it. xUnit makes
 * a new instance per test, so the constructor subscribes the queues and Dispose removes them from
 * the shared DeviceManager; otherwise earlier tests' queues would keep receiving replies.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using WifiC4Config.Command;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;
using Xunit;

// The device, DeviceManager and Splash are shared by the whole program, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WifiC4Config.Tests
{
    public class CommandTests : IDisposable
    {
        readonly BlockingCollection<DictData> dicts = new BlockingCollection<DictData>();
        readonly BlockingCollection<AckData> acks = new BlockingCollection<AckData>();
        DeviceManager manager = DeviceManager.Instance;

        public CommandTests()
        {
            // The events come from the USB thread; the queues hand each reply to the test thread.
            manager.OnReceiveDictData += dicts.Add;
            manager.OnReceiveAckData += acks.Add;
        }

        public void Dispose()
        {
            manager.OnReceiveDictData -= dicts.Add;
            manager.OnReceiveAckData -= acks.Add;
        }

        T Take<T>(BlockingCollection<T> replies)
        {
            T reply;
            Assert.True(replies.TryTake(out reply, 3000), "no reply from the device");
            return reply;
        }

        [Fact]
        public void CheckDeviceFindsTheDeviceAndNothingIsReadWithoutIt()
        {
            Assert.True(manager.CheckDevice());
            // Set to "1", this makes CheckDevice report no device; finally clears it so later
            // tests see the device again.
            Environment.SetEnvironmentVariable("USBHID_STUB_UNPLUGGED", "1");
            try
            {
                Assert.False(manager.CheckDevice());
                // Without a device, requests return false instead of sending.
                Assert.False(manager.ReadDeviceDict(5006));
                Assert.False(manager.Timming());
            }
            finally
            {
                Environment.SetEnvironmentVariable("USBHID_STUB_UNPLUGGED", null);
            }
        }

        [Fact]
        public void WrittenItemsAreAckedAndReadBack()
        {
            // The non-ASCII string checks that text survives the UTF-8 round trip.
            var written = new Dictionary<short, string> { { 1001, "127.0.0.1" }, { 1002, "8080" }, { 1003, "办公室 WiFi" } };
            Assert.True(manager.CheckDevice());
            Assert.True(manager.WriteDeviceDict(written.Select(a => DictItemManager.Instance.CreateDict(a.Key, a.Value)).ToList()));
            // One ack per written item, and Assert.Equal on the ids checks they come back in the
            // order written.
            var acked = Enumerable.Range(0, 3).Select(i => Take(acks)).ToList();
            Assert.All(acked, a => Assert.True(a.IsSuccess));
            Assert.Equal(written.Keys, acked.Select(a => a.DictId));

            Assert.True(manager.ReadDeviceDict(written.Keys.ToArray()));
            // ToDictionary throws if an id comes back twice, and the comparison needs exactly the
            // written ids and values.
            var read = Enumerable.Range(0, 3).SelectMany(i => Take(dicts).Items).ToDictionary(a => a.DictId, a => a.DictValue);
            Assert.Equal(written, read);
        }

        [Fact]
        public void TimmingLeavesTheTimeInItem5006()
        {
            Assert.True(manager.CheckDevice());
            Assert.True(manager.Timming());
            // Timming is acked as item 5006, whose value read back must be a time at most 5
            // seconds before now.
            Assert.Equal(5006, Take(acks).DictId);
            manager.ReadDeviceDict(5006);
            var time = DateTime.ParseExact(Take(dicts).Items.Single().DictValue, "yyyy-MM-dd HH:mm:ss", null);
            Assert.InRange(DateTime.Now - time, TimeSpan.Zero, TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void RestartIsAnsweredWithAnEmptyDictData()
        {
            Assert.True(manager.CheckDevice());
            Assert.True(manager.Restart());
            Assert.Empty(Take(dicts).Items);
        }

        [Fact]
        public void FramesHoldTheCommandAndIdsHighByteFirst()
        {
            // Frames start 0, StartByte, then a length counting the command and its data: Restart
            // (34) and ReadStoreData (35) carry only the command, so the length is 1.
            Assert.Equal(new byte[] { 0, Extensions.StartByte, 1, 34, 0 }, new RestartDevice().MessageData.Take(5));
            Assert.Equal(new byte[] { 0, Extensions.StartByte, 1, 35, 0 }, new ReadStoreData().MessageData.Take(5));
            // ReadDict is 32, count 2, then 5006 as 0x13 0x8E and 1002 as 0x03 0xEA, six bytes in
            // all, padded to a 65-byte message.
            byte[] read = new ReadDict(5006, 1002).MessageData;
            Assert.Equal(65, read.Length);
            Assert.Equal(new byte[] { 0, Extensions.StartByte, 6, 32, 2, 0x13, 0x8E, 0x03, 0xEA, 0 }, read.Take(10));
        }

        [Fact]
        public void ItemsAreEncodedByTheirDataType()
        {
            Func<DataTypes, string, byte[]> encode = (type, value) => DictItemManager.Instance.ConvertToBytes(
                new[] { new DictItem { DictId = 0x0102, DataType = type, DictValue = value } });
            // Id 0x0102 gives the bytes 1, 2 after the count byte 1, then the length 4.
            Assert.Equal(new byte[] { 1, 1, 2, 4, 0xFF, 0xFF, 0xFF, 0xFE }, encode(DataTypes.INT32S, "-2"));
            Assert.Equal(new byte[] { 1, 1, 2, 4, 0x3F, 0xC0, 0, 0 }, encode(DataTypes.FLOAT, "1.5"));
            Assert.Equal(new byte[] { 1, 1, 2, 4, 0x20, 0x26, 0x12, 0x14 }, encode(DataTypes.BCD, "20261214"));
            Assert.Equal(new byte[] { 1, 1, 2, 1, 0x41 }, encode(DataTypes.CHAR, "A"));
            Assert.Equal(new byte[] { 1, 1, 2, 1, 0xFE }, encode(DataTypes.INT8S, "-2"));
        }

        [Fact]
        public void DataResolverTurnsRepliesIntoTheirData()
        {
            // The payload is the command byte and its data; Resolver picks the reply type from the
            // command byte.
            Func<byte[], IData> resolve = bytes => DataResolver.Resolver(Extensions.CreateCommandMessage(bytes.ToList()));
            // One item: id 0x03EA (1002), length 2, value 0x1F90, which reads as 8080.
            var dict = (DictData)resolve(new byte[] { 32, 1, 0x03, 0xEA, 2, 0x1F, 0x90 });
            Assert.Equal("8080", dict.Items.Single(a => a.DictId == 1002).DictValue);
            // Id 0x138E is 5006 and the last byte 1 means success.
            var ack = (AckData)resolve(new byte[] { 33, 0x13, 0x8E, 1 });
            Assert.Equal(5006, ack.DictId);
            Assert.True(ack.IsSuccess);
            Assert.Empty(((DictData)resolve(new byte[] { 34 })).Items);
            Assert.Equal(new byte[] { 7, 8 }, ((StoreData)resolve(new byte[] { 36, 7, 8 })).Data);
            // An unknown command byte gives null.
            Assert.Null(resolve(new byte[] { 99 }));
        }

        /// <summary>
        /// An expected message of "" means Verify passes and leaves the message empty; Length
        /// bounds STRING values whatever Max holds, and "256" fails as a format error because it
        /// does not fit INT8U.
        /// </summary>
        [Theory]
        [InlineData(DataTypes.INT16U, 1, 100, 0, "100", "")]
        [InlineData(DataTypes.INT16U, 1, 100, 0, "101", "取值范围在1和100之间")]
        [InlineData(DataTypes.INT8U, 0, 0, 0, "256", "输入格式错误")]
        [InlineData(DataTypes.INT8S, -10, 10, 0, "-5", "")]
        [InlineData(DataTypes.FLOAT, 0, 0, 0, "x", "输入格式错误")]
        [InlineData(DataTypes.CHAR, 0, 0, 0, "ab", "输入格式错误")]
        [InlineData(DataTypes.STRING, 0, 1, 3, "abcd", "长度溢出")]
        [InlineData(DataTypes.STRING, 0, 0, 3, "abcd", "长度溢出")]
        [InlineData(DataTypes.STRING, 0, 0, 0, null, "输入格式错误")]
        [InlineData(DataTypes.IP, 0, 0, 0, "1.2.x.4", "输入格式错误")]
        [InlineData(DataTypes.IP, 0, 0, 0, "1.2.3.256", "输入格式错误")]
        [InlineData(DataTypes.IP, 0, 0, 0, "1.2.3", "输入格式错误")]
        [InlineData(DataTypes.BCD, 0, 0, 0, "2026121G", "输入格式错误")]
        [InlineData(DataTypes.BCD, 0, 0, 0, "2026121", "输入格式错误")]
        public void VerifyChecksFormatAndRange(DataTypes type, int min, int max, int length, string value, string expected)
        {
            string msg;
            var item = new DictItem { DataType = type, MinValue = min, MaxValue = max, Length = length };
            Assert.Equal(expected == "", item.Verify(value, out msg));
            Assert.Equal(expected, msg);
        }
    }
}
