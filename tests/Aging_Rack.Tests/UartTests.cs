/*
 * Exercises Uart against a pseudo-terminal pair created by socat: Uart opens one end, and the test
 * reads and writes the other end as the device would. xUnit builds a new instance per test, so
 * each test gets its own temporary directory and socat process, created in the constructor and
 * removed in Dispose. One test checks that a frame is sent unchanged and that Receive collects a
 * response arriving in pieces. The other checks the rules for opening, reopening, closing and
 * listing ports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FenvoVel;
using Xunit;

namespace Aging_Rack.Tests
{
    // 设备替身：socat 建的伪终端对，Uart 开一端，测试在另一端扮演设备
    public class UartTests : IDisposable
    {
        readonly string mDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string mPort;
        readonly string mDevicePort;
        readonly Process mSocat;

        public UartTests()
        {
            Directory.CreateDirectory(mDir);
            mPort = Path.Combine(mDir, "uart");
            mDevicePort = Path.Combine(mDir, "device");
            // raw,echo=0 makes both ends pass bytes unaltered with no echo; link= gives each end a
            // fixed path inside the temporary directory.
            mSocat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + mPort + " pty,raw,echo=0,link=" + mDevicePort) { UseShellExecute = false });
            // Waits up to 50 times 100 ms for both links; if they never appear, the constructor
            // carries on and Open fails in the test.
            for (int i = 0; i < 50 && !(File.Exists(mPort) && File.Exists(mDevicePort)); i++) Thread.Sleep(100);
        }

        public void Dispose()
        {
            // The process is killed and awaited before the directory is deleted, because socat
            // created the link files inside it.
            mSocat.Kill();
            mSocat.WaitForExit();
            Directory.Delete(mDir, true);
        }

        [Fact]
        public void SendsFrameAndReceivesWholeResponse()
        {
            Uart uart = new Uart(new SerialPort());
            Assert.True(uart.Open(mPort));
            // Without a timeout, a lost response would block the test forever.
            uart.mSerialPort.ReadTimeout = 3000;
            using (SerialPort device = new SerialPort(mDevicePort) { ReadTimeout = 3000 })
            {
                device.Open();
                byte[] frame = { 0xAA, 0x55, 0x01, 0x02, 0x03 };
                uart.Send(frame, frame.Length);
                byte[] sent = new byte[frame.Length];
                // Read can return fewer bytes than asked for, so reads accumulate until the whole
                // frame is in.
                for (int n = 0; n < sent.Length; ) n += device.Read(sent, n, sent.Length - n);
                Assert.Equal(frame, sent);

                // 应答分两段写出，中间稍有间隔
                int size = Marshal.SizeOf(typeof(RESPONSE_ST));
                // Bytes count up from 1 and wrap after 255, giving a recognisable pattern the
                // length of one RESPONSE_ST.
                byte[] response = Enumerable.Range(1, size).Select(i => (byte)i).ToArray();
                // The device answers after 100 ms in two writes of 10 and size-10 bytes, so
                // Receive must keep reading past the first chunk to return size.
                Thread answer = new Thread(() =>
                {
                    Thread.Sleep(100);
                    device.Write(response, 0, 10);
                    Thread.Sleep(5);
                    device.Write(response, 10, size - 10);
                });
                answer.Start();
                byte[] received = new byte[size];
                Assert.Equal(size, uart.Receive(received, size));
                Assert.Equal(response, received);
                answer.Join();
            }
            uart.Close();
        }

        [Fact]
        public void OpenCloseAndRefreshRules()
        {
            Uart uart = new Uart(new SerialPort());
            Assert.False(uart.Open(""));
            Assert.False(uart.Open(Path.Combine(mDir, "none")));

            Assert.True(uart.Open(mPort));
            Stream stream = uart.mSerialPort.BaseStream;
            // Opening an already open port still reports success and keeps the same stream, so the
            // port is not reopened.
            Assert.True(uart.Open(mPort));
            Assert.Same(stream, uart.mSerialPort.BaseStream);
            uart.Close();
            Assert.False(uart.IsOpen());

            ComboBox comNo = new ComboBox();
            comNo.Items.Add("COM99");
            // Refresh must replace the stale entry with exactly the names SerialPort.GetPortNames
            // returns, in that order.
            uart.Refresh(comNo);
            Assert.Equal(SerialPort.GetPortNames(), comNo.Items.Cast<string>().ToArray());
        }
    }
}
