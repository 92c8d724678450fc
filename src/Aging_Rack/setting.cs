/*
 * Holds the rack's working settings as static fields and moves them to and from the SETTING
 * section of Setting.ini beside the executable. Read creates an empty file if needed and loads
 * each key into its field; Save writes every field back. Other code reads or assigns the fields
 * directly, so Save stores whatever values they hold at that moment.
 */
using System.Windows.Forms;
using System.IO;

namespace Aging_Rack
{
    /// <summary>
    /// 工作者设置
    /// </summary>
    public class Setting
    {
        // 工作者设置路径
        static string mSettingPath = Application.StartupPath + "\\Setting.ini";

        // 工作者设置配置文件相关
        private static string INI_SECTION = "SETTING";
        /// <summary>
        /// These are the key names used in the file; if one is renamed, Read no longer finds values
        /// saved under the old name.
        /// </summary>
        private static string INI_SN_KEY = "sn";
        private static string INI_SERVER_KEY = "server";
        private static string INI_INQUIRE_KEY = "inquire";
        private static string INI_COM_KEY = "com";
        private static string INI_USERNAME_KEY = "username";
        private static string INI_PWD_KEY = "pwd";
        private static string INI_MQTT_KEY = "mqtt";
        private static string INI_IP_MODE_KEY = "IPmode";

        /// <summary>
        /// These fields are filled by Read and written by Save; until Read runs, the strings are
        /// null and the integers zero.
        /// </summary>
        public static string mSN;                       // 老化架编号
        public static string mServerAddr;               // 服务器IP
        public static int mIPauto;                      // 是否把客户端IP自动上传至服务器(0:否;1:是)
        public static string mUserName;                 // 用户名
        public static string mPassword;                 // 密码
        public static int mInquirePeriod;               // 查询周期
        public static string mComName;                  // 串口名称
        public static string mMqttAddr;                 // Mqtt地址

        /// <summary>
        /// 读取工作者设置配置文件内容
        /// </summary>
        public static void Read()
        {
            // 如果工作者设置配置文件不存在，则新建之
            if (!File.Exists(mSettingPath))
            {
                // This creation is outside any try, so an exception here reaches the caller of
                // Read.
                File.Create(mSettingPath).Close();
            }

            // Each key has its own try, so a failing read affects only that field, which falls
            // back to its default.
            try
            {
                // 老化编号
                mSN = FenvoVel.Profile.ReadStringValue(INI_SECTION, INI_SN_KEY, mSettingPath);
            }
            catch
            {
                mSN = "";
            }

            try
            {
                // 服务器IP
                mServerAddr = FenvoVel.Profile.ReadStringValue(INI_SECTION, INI_SERVER_KEY, mSettingPath);
            }
            catch
            {
                mServerAddr = "";
            }

            try
            {
                // 查询周期
                mInquirePeriod = FenvoVel.Profile.ReadIntValue(INI_SECTION, INI_INQUIRE_KEY, mSettingPath);
            }
            catch
            {
                // The default of 5 applies only when the read throws; whatever ReadIntValue
                // returns for a missing key is kept as is.
                mInquirePeriod = 5;
            }

            try
            {
                // 串口名称
                mComName = FenvoVel.Profile.ReadStringValue(INI_SECTION, INI_COM_KEY, mSettingPath);
            }
            catch
            {
                mComName = "";
            }

            try
            {
                // 用户名
                mUserName = FenvoVel.Profile.ReadStringValue(INI_SECTION, INI_USERNAME_KEY, mSettingPath);
            }
            catch
            {
                mUserName = "";
            }

            try
            {
                // 密码
                mPassword = FenvoVel.Profile.ReadStringValue(INI_SECTION, INI_PWD_KEY, mSettingPath);
            }
            catch
            {
                mPassword = "";
            }

            try
            {
                // Mqtt地址
                mMqttAddr = FenvoVel.Profile.ReadStringValue(INI_SECTION, INI_MQTT_KEY, mSettingPath);
            }
            catch
            {
                mMqttAddr = "";
            }

            try
            {
                // IP自动上报模式
                mIPauto = FenvoVel.Profile.ReadIntValue(INI_SECTION, INI_IP_MODE_KEY, mSettingPath);
            }
            catch
            {
                // Same rule here: 1, meaning upload the client IP, is used only when the read
                // throws.
                mIPauto = 1;
            }
        }

        /// <summary>
        /// 保存工作者设置配置文件内容
        /// </summary>
        /// <returns>保存失败（如文件只读或被占用）时返回false</returns>
        public static bool Save()
        {
            // One try covers all the writes, so a failure partway returns false with the earlier
            // keys already written and the later ones unchanged.
            try
            {
                // 如果工作者设置配置文件不存在，则新建之
                if (!File.Exists(mSettingPath))
                {
                    File.Create(mSettingPath).Close();
                }

                // 老化编号
                FenvoVel.Profile.WriteStringValue(INI_SECTION, INI_SN_KEY, mSN, mSettingPath);

                // 服务器IP
                FenvoVel.Profile.WriteStringValue(INI_SECTION, INI_SERVER_KEY, mServerAddr, mSettingPath);

                // 查询周期
                FenvoVel.Profile.WriteIntValue(INI_SECTION, INI_INQUIRE_KEY, mInquirePeriod, mSettingPath);

                // 串口名称
                FenvoVel.Profile.WriteStringValue(INI_SECTION, INI_COM_KEY, mComName, mSettingPath);

                // 用户名
                FenvoVel.Profile.WriteStringValue(INI_SECTION, INI_USERNAME_KEY, mUserName, mSettingPath);

                // 密码
                FenvoVel.Profile.WriteStringValue(INI_SECTION, INI_PWD_KEY, mPassword, mSettingPath);

                // Mqtt地址
                FenvoVel.Profile.WriteStringValue(INI_SECTION, INI_MQTT_KEY, mMqttAddr, mSettingPath);

                // IP自动上报模式
                FenvoVel.Profile.WriteIntValue(INI_SECTION, INI_IP_MODE_KEY, mIPauto, mSettingPath);
                return true;
            }
            catch
            {
                // Callers learn of a failure only through this value; the static fields keep their
                // values either way.
                return false;
            }
        }
    }
}
