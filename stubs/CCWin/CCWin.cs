// 替身：CCWin 皮肤库的替身（原库不在任何包仓库中）。
// 只包含 LicenseForm 用到的成员，皮肤绘制不重做，控件即 Windows 窗体的原生控件。
namespace CCWin
{
    using System.Windows.Forms;

    /// <summary>
    /// 皮肤窗体
    /// </summary>
    public class CCSkinMain : Form
    {
    }

    /// <summary>
    /// 消息框
    /// </summary>
    public class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }
    }
}

namespace CCWin.SkinClass
{
    /// <summary>
    /// 控件状态
    /// </summary>
    public enum ControlState
    {
        Normal
    }
}

namespace CCWin.SkinControl
{
    using System.Drawing;
    using System.Windows.Forms;
    using CCWin.SkinClass;

    /// <summary>
    /// 水印文本框
    /// </summary>
    public class SkinWaterTextBox : TextBox
    {
        public string WaterText { get; set; }
        public Color WaterColor { get; set; }
    }

    /// <summary>
    /// 标签
    /// </summary>
    public class SkinLabel : Label
    {
        public Color BorderColor { get; set; }
    }

    /// <summary>
    /// 按钮
    /// </summary>
    public class SkinButton : Button
    {
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }
}
