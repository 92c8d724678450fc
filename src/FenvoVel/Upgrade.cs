/*
 * Downloads a file over HTTP to a local path in 1 KB chunks, pumping the Windows message loop
 * between chunks. It returns true only when the whole transfer finishes without an exception.
 */
namespace FenvoVel
{
    #region Upgrade
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class Upgrade
    {
        public static bool Download(string url, string downloadFileName, string prjPath, string saveFileName)
        {
            bool ret = false;
            byte[] bf = new byte[1024];
            // Both paths are plain concatenations, so url and prjPath must already end with their
            // separators.
            string targetFile = url + downloadFileName;

            string savePath = prjPath + saveFileName;

            try
            {
                HttpWebRequest hwr = (HttpWebRequest)HttpWebRequest.Create(targetFile);
                // Waits at most 2000 ms for the response; any failure lands in the empty catch and
                // leaves the result false.
                hwr.Timeout = 2000;
                using (HttpWebResponse hrp = (HttpWebResponse)hwr.GetResponse())
                using (Stream sm = hrp.GetResponseStream())
                using (Stream fm = new FileStream(savePath, FileMode.Create))
                {
                    int len = sm.Read(bf, 0, bf.Length);
                    while (len > 0)
                    {
                        Application.DoEvents();
                        fm.Write(bf, 0, len);
                        len = sm.Read(bf, 0, bf.Length);
                    }
                }
                ret = true;
            }
            catch { }

            return ret;
        }
    }
    #endregion
}
