/*
 * Drives LicenseForm through its named controls to check three cases: an empty or wrong licence
 * code is refused, it is not written, and it is not treated as authorised when read back from
 * License.ini. ClickAndDismiss lets a test click a button that opens a modal message box, then get
 * control back together with the box's text. Test parallelisation is turned off for the whole
 * assembly because these tests share License.ini, Setting.ini and the static Setting fields.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aging_Rack.Tests
{
    public class LicenseFormTests
    {
        // 程序以当前目录拼出License.ini的路径
        static readonly string mLicensePath = Path.Combine(Environment.CurrentDirectory, "License.ini");

        // 点击按钮，关闭随之弹出的消息框，返回消息框的文字
        static string ClickAndDismiss(Button button)
        {
            string shown = null;
            // A Windows Forms timer ticks on the UI thread, and PerformClick blocks inside the
            // message box's own message loop, which still dispatches these ticks.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    // The box is found by its form type name, and its text is read from the
                    // private msgbox_text field through reflection; if no box appears, shown stays
                    // null.
                    shown = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    timer.Stop();
                    form.Close();
                    return;
                }
            };
            timer.Start();
            button.PerformClick();
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void EmptyOrWrongCodeIsRefusedAndNotWritten()
        {
            // The test starts with no License.ini; after the refused click the file is expected to
            // exist but be empty.
            File.Delete(mLicensePath);
            using (LicenseForm form = new LicenseForm())
            {
                form.Show();
                Button button = (Button)form.Controls["btnLicense"];
                TextBox license = (TextBox)form.Controls["license"];
                Assert.Equal("unknow", form.Controls["pcCode"].Text);

                Assert.Equal("请输入授权码", ClickAndDismiss(button));
                Assert.Equal("", File.ReadAllText(mLicensePath));

                license.Text = "WRONGKEY";
                Assert.Equal("授权码错误", ClickAndDismiss(button));
                Assert.True(button.Enabled);
                Assert.Equal("授权", button.Text);
                Assert.DoesNotContain("WRONGKEY", File.ReadAllText(mLicensePath));
            }
        }

        [Fact]
        public void StoredWrongCodeIsNotAuthorised()
        {
            File.WriteAllText(mLicensePath, "[LICENSE]\nLicense=WRONGKEY\n");
            using (LicenseForm form = new LicenseForm())
            {
                // Only the constructor runs here; a stored code that does not verify must not
                // appear in the box, and the field and button must stay usable.
                Assert.Equal("", form.Controls["license"].Text);
                Assert.True(form.Controls["btnLicense"].Enabled);
                Assert.False(((TextBox)form.Controls["license"]).ReadOnly);
            }
        }
    }
}
