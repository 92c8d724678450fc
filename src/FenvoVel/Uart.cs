/*
 * Wraps a SerialPort to set its framing, open and close it without throwing, list port names into
 * a ComboBox, and exchange bytes or text. The constructor derives a per-byte gap, mByteDelay,
 * which Receive uses to decide that a reply has ended. Send clears pending input before writing,
 * so a following Receive collects only new data.
 */
namespace FenvoVel
{
    #region Serial
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;

    public class Uart
    {
	    public int mByteUsedTime;
        public int mByteDelay;

        public SerialPort mSerialPort;

        public Uart(SerialPort serialPort, int baudRate = 9600, int dataBits = 8, Parity parity = Parity.None, StopBits stopBits = StopBits.One)
        {
            int nByteLen = 1;

            mSerialPort = serialPort;
            mSerialPort.BaudRate = baudRate;
            mSerialPort.DataBits = dataBits;
            mSerialPort.Parity = parity;
            mSerialPort.StopBits = stopBits;
            mSerialPort.RtsEnable = true;
            mSerialPort.DtrEnable = true;

            // Bits per character are one start bit plus the data bits plus the StopBits enum
            // value. At 9600 baud with 8N1 that is 1+8+1 = 10 bits, so mByteUsedTime = 10000/9600
            // = 1 ms in integer arithmetic.
            nByteLen += mSerialPort.DataBits + (int)mSerialPort.StopBits;
            if (mSerialPort.Parity != Parity.None) nByteLen += 1;
            mByteUsedTime = (nByteLen * 1000) / mSerialPort.BaudRate;  // ms
            mByteDelay = mByteUsedTime + 2;
            // mByteDelay is never below 20 ms, matching the 20 ms polling step in Receive so at
            // least one poll happens. In the 9600 example, 1+2 = 3 is raised to 20.
            if (mByteDelay < 20) mByteDelay = 20;
        }
            
        public void Refresh(ComboBox comNo)
        {
            string[] serialPortsName = SerialPort.GetPortNames();
            comNo.Items.Clear();
            foreach (string comName in serialPortsName)
            {
                comNo.Items.Add(comName);
            }
            if (comNo.Items.Count > 0) comNo.SelectedIndex = 0;
        }

        public bool Open()
        {
            if(!mSerialPort.IsOpen)
            {
                try
                {
                    mSerialPort.Open();
                }
                catch{}
            }
            return mSerialPort.IsOpen;
        }

        /// <summary>
        /// Returns true at once if this port is already open. Otherwise it closes any other open
        /// port before switching names, and reports failure through IsOpen rather than an
        /// exception.
        /// </summary>
        public bool Open(string portName)
        {
            if (portName.Length == 0) return false;

            if(mSerialPort.IsOpen && mSerialPort.PortName.Equals(portName))
            {
                return true;
            }

            if(mSerialPort.IsOpen)
            {
                try
                {
                    mSerialPort.Close();
                }
                catch{}
            }

            mSerialPort.PortName = portName;

            try
            {
                mSerialPort.Open();
            }
            catch{}

            return mSerialPort.IsOpen;
        }

        public void Close()
        {
            if (mSerialPort.IsOpen)
            {
                try
                {
                    mSerialPort.Close();
                }
                catch{}
            }
        }

        public bool IsOpen()
        {
            return mSerialPort.IsOpen;
        }

        public void SetPortName(string portName)
        {
            if ((!mSerialPort.IsOpen) && (portName != "")) mSerialPort.PortName = portName;
        }

        public string GetPortName()
        {
            return mSerialPort.PortName;
        }

        /// <summary>
        /// Fills recvBuf from offset 0 and returns the byte count. The first Read blocks according
        /// to the port's ReadTimeout. After each chunk it polls BytesToRead every 20 ms until data
        /// appears or mByteDelay passes, and it stops once the line stays quiet. A Read exception
        /// yields 0 and ends the loop.
        /// </summary>
        public int Receive(byte[] recvBuf, int bufLen)
        {
            int rptr = 0;
            int bytesRead = 0;
            int nDelayTime = 0;
            int nBytesToRead = bufLen;

            do
            {
                try
                {
                    bytesRead = mSerialPort.Read(recvBuf, rptr, nBytesToRead);
                }
                catch { bytesRead = 0; }
                
                if(bytesRead > 0)
                {
                    rptr += bytesRead;
                    nDelayTime = 0;
                    nBytesToRead = 0;
                    while (nDelayTime < mByteDelay && nBytesToRead == 0)
                    {
                        Thread.Sleep(20);
                        nDelayTime += 20;
                        try
                        {
                            nBytesToRead = mSerialPort.BytesToRead;
                        }
                        catch { }
                    }

                    if (nBytesToRead == 0) break;
                    // Caps the next read at the space left in recvBuf, so it cannot run past
                    // bufLen.
                    if (rptr + nBytesToRead > bufLen) nBytesToRead = bufLen - rptr;
                } 
            }while(bytesRead > 0 && mSerialPort.IsOpen);

            return rptr;
        }

        public bool Send(byte[] data, int dataLen)
        {
            try
            {
                if(mSerialPort.IsOpen)
                {
                    // Dropping unread input here keeps stale bytes from being taken as the reply
                    // to this write.
                    mSerialPort.DiscardInBuffer();
                    mSerialPort.Write(data, 0, dataLen);
                    return true;
                }
            }
            catch{}
            return false;
        }

        public bool Send(string data)
        {
            try
            {
                if (mSerialPort.IsOpen)
                {
                    mSerialPort.DiscardInBuffer();
                    mSerialPort.Write(data);
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
    #endregion
}
