/*
 * Checks three things: Setting.Save and Setting.Read carry every field through Setting.ini and
 * back, an empty file reads back default values, and Profile edits one section without touching
 * another. The first two tests share the Setting.ini path and the static Setting fields, so they
 * rely on tests not running in parallel.
 */
using System.IO;
using System.Windows.Forms;
using FenvoVel;
using Xunit;

namespace Aging_Rack.Tests
{
    public class SettingTests
    {
        // 程序以启动目录拼出Setting.ini的路径
        static readonly string mSettingPath = Path.Combine(Application.StartupPath, "Setting.ini");

        [Fact]
        public void SaveThenReadGivesBackAllValues()
        {
            Setting.mSN = "R01";
            Setting.mServerAddr = "127.0.0.1";
            Setting.mInquirePeriod = 9;
            Setting.mComName = "COM3";
            Setting.mUserName = "user";
            Setting.mPassword = "pwd";
            Setting.mMqttAddr = "127.0.0.1:1883";
            Setting.mIPauto = 0;
            Setting.Save();

            // Clearing every field to null or -1 ensures each asserted value came back from the
            // file, not from memory.
            Setting.mSN = Setting.mServerAddr = Setting.mComName = Setting.mUserName = Setting.mPassword = Setting.mMqttAddr = null;
            Setting.mInquirePeriod = Setting.mIPauto = -1;
            Setting.Read();

            Assert.Equal(new object[] { "R01", "127.0.0.1", 9, "COM3", "user", "pwd", "127.0.0.1:1883", 0 },
                new object[] { Setting.mSN, Setting.mServerAddr, Setting.mInquirePeriod, Setting.mComName, Setting.mUserName, Setting.mPassword, Setting.mMqttAddr, Setting.mIPauto });
        }

        [Fact]
        public void EmptyFileReadsDefaults()
        {
            File.WriteAllText(mSettingPath, "");
            Setting.Read();
            Assert.Equal(5, Setting.mInquirePeriod);
            Assert.Equal(1, Setting.mIPauto);
            Assert.Equal("", Setting.mSN);
        }

        [Fact]
        public void ProfileKeepsSectionsApartAndRewritesInPlace()
        {
            string path = Path.GetTempFileName();
            // Traced: A.k sits on the line just under [A], so it is rewritten in place. B has no
            // n, and FindKey puts its insertion point after k=2, the last line, so n=4 is
            // appended. The leading comment and the blank line stay as they are.
            File.WriteAllLines(path, new[] { "; 注释", "[A]", "k=1", "other=x", "", "[B]", "k=2" });

            Profile.WriteStringValue("A", "k", "3", path);
            Profile.WriteIntValue("B", "n", 4, path);

            Assert.Equal(new[] { "; 注释", "[A]", "k=3", "other=x", "", "[B]", "k=2", "n=4" }, File.ReadAllLines(path));
            Assert.Equal("3", Profile.ReadStringValue("A", "k", path));
            Assert.Equal(2, Profile.ReadIntValue("B", "k", path));
            // Section C does not exist, so an empty string comes back; other=x is not a number, so
            // ReadIntValue throws.
            Assert.Equal("", Profile.ReadStringValue("C", "k", path));
            Assert.ThrowsAny<System.FormatException>(() => Profile.ReadIntValue("A", "other", path));
            File.Delete(path);
        }
    }
}
