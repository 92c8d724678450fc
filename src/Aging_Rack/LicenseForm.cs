/*
 * Lets the user unlock the software with a code derived from the machine's disk model. The
 * constructor loads a saved code from an INI file and shows the disk model as the machine code. It
 * checks the saved code against that machine code, and a match locks the form as licensed.
 * Otherwise the button checks the typed code the same way and saves it on success. The expected
 * code comes from reversing the machine code, hashing it with MD5 and taking eight characters of
 * the hex digest at fixed positions, uppercased.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace Aging_Rack
{
    /// <summary>
    /// 软件授权
    /// </summary>
    public partial class LicenseForm : CCWin.CCSkinMain
    {
        // 软件授权码路径
        static string mLicensePath = System.Environment.CurrentDirectory + "\\License.ini";
        /// <summary>
        /// Static, so every form instance shares the last value read or written. It is empty when
        /// reading failed.
        /// </summary>
        static string mLicense = "";

        // 软件授权码配置文件相关
        private const string INI_LICENSE_SECTION = "LICENSE";
        private const string LICENSE_KEY = "License";

        /// <summary>
        /// 软件授权
        /// </summary>
        public LicenseForm()
        {
            // 初始化界面
            InitializeComponent();

            // 读取软件授权码
            ReadLicense();

            // 读取机器码、校验授权是否有效
            pcCode.Text = getDiskID();
            // ReadLicense must run first because this check uses the mLicense it fills. An empty
            // saved code never matches, since the expected code always has eight characters.
            if (CheckLicense(pcCode.Text, mLicense))
            {
                license.Text = mLicense;
                license.ReadOnly = true;
                btnLicense.Text = "已授权";
                btnLicense.Enabled = false;
            }
            else
            {
                license.Text = "";
            }
        }

        /// <summary>
        /// 点击“授权”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLicense_Click(object sender, EventArgs e)
        {
            // A blank entry is rejected before any check, so the file is never written with an
            // empty code.
            if (license.Text == "")
            {
                CCWin.MessageBoxEx.Show("请输入授权码", "提示");
                return;
            }

            // The button is disabled while checking and re-enabled only on failure, so a wrong
            // code can be retried; it stays disabled once licensed.
            btnLicense.Enabled = false;

            if (!CheckLicense(pcCode.Text, license.Text))
            {
                CCWin.MessageBoxEx.Show("授权码错误", "提示");
                btnLicense.Enabled = true;
                return;
            }

            WriteLicense(license.Text);
            license.ReadOnly = true;
            btnLicense.Text = "已授权";
            btnLicense.Enabled = false;
        }

        /// <summary>
        /// 读取授权码
        /// </summary>
        private void ReadLicense()
        {
            // 如果软件授权码配置文件不存在，则新建之
            try
            {
                // The empty file is created so the profile read has a file to open. Any exception,
                // including from creation, leaves mLicense empty, which then fails the check.
                if (!File.Exists(mLicensePath))
                {
                    File.Create(mLicensePath).Close();
                }
                mLicense = FenvoVel.Profile.ReadStringValue(INI_LICENSE_SECTION, LICENSE_KEY, mLicensePath);
            }
            catch
            {
                mLicense = "";
            }
        }

        /// <summary>
        /// 写入授权码
        /// </summary>
        /// <param name="license"></param>
        private void WriteLicense(string license)
        {
            try
            {
                if (!File.Exists(mLicensePath))
                {
                    File.Create(mLicensePath).Close();
                }
                FenvoVel.Profile.WriteStringValue(INI_LICENSE_SECTION, LICENSE_KEY, license, mLicensePath);
                // Reading back makes mLicense hold what the file actually contains; a failed write
                // or read sets it to empty instead.
                mLicense = FenvoVel.Profile.ReadStringValue(INI_LICENSE_SECTION, LICENSE_KEY, mLicensePath);
            }
            catch
            {
                mLicense = "";
            }
        }

        /// <summary>
        /// 校验授权码
        /// </summary>
        /// <param name="pcCode"></param>
        /// <param name="license"></param>
        /// <returns></returns>
        private bool CheckLicense(string pcCode, string license)
        {
            bool retVal = false;
            // Every index is below 32, so each one falls inside the 32-character hex digest and
            // the result always has eight characters.
            int[] licenseNumber = new int[] { 0, 3, 9, 12, 20, 25, 28, 30 };

            // 机器码字符串倒序
            string pcCodeReverse = calcMd5(strReverse(pcCode));
            byte[] bytesLicense = Encoding.Default.GetBytes(pcCodeReverse);

            // 获取授权码加密对应的位数
            byte[] bytesText = new byte[licenseNumber.Length];
            for (int i = 0; i < bytesText.Length; i++)
            {
                bytesText[i] = bytesLicense[licenseNumber[i]];
            }
            // The result is uppercased and compared exactly, so the entered code must be
            // uppercase. For example, picked characters "3f0a9c1e" require typing "3F0A9C1E".
            string strLicense = Encoding.Default.GetString(bytesText).ToUpper();

            // 判定授权码
            if (strLicense.Equals(license))
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// 获取硬盘型号
        /// </summary>
        /// <returns></returns>
        private string getDiskID()
        {
            try
            {
                //获取硬盘型号
                string hard = "";
                ManagementClass mc = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc = mc.GetInstances();
                // Each drive overwrites hard, so with several drives the Model of the last one
                // enumerated is used; with none the result is an empty string.
                foreach (ManagementObject mo in moc)
                {
                    hard = (string)mo.Properties["Model"].Value;
                }
                moc = null;
                mc = null;
                return hard;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 计算MD5,返回32字节
        /// </summary>
        /// <param name="strText">要计算的字符串</param>
        /// <returns></returns>
        private string calcMd5(string strText)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(Encoding.Default.GetBytes(strText));
            // BitConverter gives dash-separated uppercase pairs, e.g. bytes 0A FF become "0A-FF".
            // Lowering and removing the dashes yields "0aff", so 16 hash bytes make 32 hex
            // characters.
            return BitConverter.ToString(retVal).ToLower().Replace("-", "");
        }

        /// <summary>  
        /// 字符串倒序操作  
        /// </summary>  
        /// <param name="str"></param>  
        /// <returns></returns>  
        private string strReverse(string str)
        {
            char[] c = str.ToCharArray();
            Array.Reverse(c);
            string strRever = new string(c);
            return strRever;
        }
    }
}
