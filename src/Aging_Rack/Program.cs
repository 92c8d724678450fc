/*
 * Defines the packed byte layout of a device response record and the entry point, which enables
 * visual styles, calls Setting.Read and then runs a LicenseForm as the main window until that form
 * closes.
 */
namespace Aging_Rack
{
    #region RESPONSE_ST
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack = 1 removes padding, so the fields sit back to back in 33 bytes: two tags, four EUI
    /// bytes, four single bytes, two reserved bytes, devStatus, a 2-byte devNo, four 4-byte ints
    /// and a 2-byte crc.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RESPONSE_ST
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte tag1;
        [MarshalAs(UnmanagedType.U1)]
        public byte tag2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] EUI;
        [MarshalAs(UnmanagedType.U1)]
        public byte msgType;
        [MarshalAs(UnmanagedType.U1)]
        public byte length;
        [MarshalAs(UnmanagedType.U1)]
        public byte devType;
        [MarshalAs(UnmanagedType.U1)]
        public byte protVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved;
        [MarshalAs(UnmanagedType.U1)]
        public byte devStatus;
        [MarshalAs(UnmanagedType.U2)]
        public ushort devNo;
        [MarshalAs(UnmanagedType.I4)]
        public int temp;
        [MarshalAs(UnmanagedType.I4)]
        public int curVal;
        [MarshalAs(UnmanagedType.I4)]
        public int maxVal;
        [MarshalAs(UnmanagedType.I4)]
        public int minVal;
        [MarshalAs(UnmanagedType.U2)]
        public ushort crc;
    }
    #endregion

    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            Setting.Read();
            System.Windows.Forms.Application.Run(new LicenseForm());
        }
    }
}
