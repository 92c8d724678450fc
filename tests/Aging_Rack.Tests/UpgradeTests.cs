/*
 * Tests Upgrade.Download against a local HttpListener that serves a fixed 5000-byte file at
 * /fw.bin and answers 404 to any other path. The listener, its serving thread and a fresh target
 * directory are set up per test instance and torn down in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FenvoVel;
using Xunit;

namespace Aging_Rack.Tests
{
    // 升级服务器替身：127.0.0.1上的HttpListener，只提供fw.bin
    public class UpgradeTests : IDisposable
    {
        readonly HttpListener mServer = new HttpListener();
        readonly string mUrl;
        /// <summary>
        /// The trailing slash matters because the tests build file paths by plain concatenation
        /// with mDir.
        /// </summary>
        readonly string mDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
        /// <summary>
        /// Each byte is i*7 truncated to a byte; for example, i=37 gives 259, which is stored as 3.
        /// </summary>
        readonly byte[] mFile = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();

        public UpgradeTests()
        {
            // Binding port 0 lets the system pick a free port, which is read back and released for
            // HttpListener to use.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            mUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Directory.CreateDirectory(mDir);
            mServer.Prefixes.Add(mUrl);
            mServer.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext throws once Dispose closes the listener, and the empty catch then
                    // ends this background thread.
                    HttpListenerContext context = mServer.GetContext();
                    if (context.Request.Url.AbsolutePath == "/fw.bin")
                    {
                        context.Response.OutputStream.Write(mFile, 0, mFile.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }
            catch { }
        }

        public void Dispose()
        {
            mServer.Close();
            Directory.Delete(mDir, true);
        }

        [Fact]
        public void DownloadSavesWholeFile()
        {
            Assert.True(Upgrade.Download(mUrl, "fw.bin", mDir, "saved.bin"));
            Assert.Equal(mFile, File.ReadAllBytes(mDir + "saved.bin"));
        }

        [Fact]
        public void MissingFileIsFalse()
        {
            Assert.False(Upgrade.Download(mUrl, "none.bin", mDir, "saved.bin"));
            // A 404 must yield false and leave no saved file behind.
            Assert.False(File.Exists(mDir + "saved.bin"));
        }
    }
}
