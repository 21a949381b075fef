/*
 * Wraps a SerialPort so a caller can send a command and then poll for the reply that the
 * DataReceived handler captures. PortWrite clears DataBytes and DataAsString before sending. The
 * handler runs on the port's event thread, reads the reply and stores it in both properties.
 * WaitForBytes polls until DataBytes is set or its timeout runs out, and PortReadExt returns the
 * string. LongCommands switches the handler between a long bulk read and short length-checked
 * replies.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Text;
using System.Threading;

public partial class SerialCom
{
    private string port;      // Com port name.
    private int baudrate;     //Baud rate.
    public SerialPort s;
    public SerialCom()
    {
        s = new SerialPort();
        s.Parity = Parity.None;
        s.StopBits = StopBits.One;
        s.ReadBufferSize = 350000;
        // Windows-1251 is a single-byte code page, so the handler's GetBytes calls turn each
        // received character back into one byte.
        s.Encoding = System.Text.Encoding.GetEncoding("Windows-1251");
        s.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
        LongCommands = false;
        NotBridged = true;
        Counter = 0;
    }
    //Обработчик события поступления данных по serial-порту.
    private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
    {
        string readStr = String.Empty;
        if (s.BytesToRead != 0)
        {
            StringBuilder readBuffer = new StringBuilder();

            if (LongCommands)
            {
                int cnt = 0;
                // In long mode the handler waits in 250 ms steps while fewer than 313345 bytes are
                // buffered. It stops early when a step brings no new bytes, for example when the
                // count is still 1000 after 250 ms. Counter exposes the count seen so far.
                while (s.BytesToRead < 313345)
                {
                    cnt = s.BytesToRead;
                    Debug.WriteLine(String.Format("Counter: {0}", cnt));
                    Counter = cnt;
                    Thread.Sleep(250); //Ждем 250 мс, чтобы получить порцию данных.
                    if (s.BytesToRead == cnt) break; //За 250 мс ничего не пришло: ответ короче ожидаемого.
                }
                readBuffer.Append(s.ReadExisting());
            }
            else
            {
                Thread.Sleep(50); //Ждем 50 мс, чтобы получить порцию данных.
                readBuffer.Append(s.ReadExisting());
                byte[] bytes = s.Encoding.GetBytes(readBuffer.ToString());
                // When the first byte is 0xA8 or 0xE6, the second byte is used as the expected
                // total length. For example, 0xA8 0x10 keeps reading until 16 characters are
                // buffered or about 50 one-millisecond sleeps have passed.
                if ((bytes[0] == 0xA8 || bytes[0] == 0xE6) && bytes.Length > 1)
                {
                    int TimeMsLock = 50;
                    while (readBuffer.Length < bytes[1] && TimeMsLock-- > 0)
                    {
                        Thread.Sleep(1);
                        readBuffer.Append(s.ReadExisting());
                    }
                }
            }

            //Получаем считанную строку.
            readStr = readBuffer.ToString();
            if (readStr == "R")
            {
                NotBridged = true;
            }
            // DataAsString is assigned before DataBytes, which is the property WaitForBytes polls.
            byte[] byteMessage = s.Encoding.GetBytes(readStr);
            //Запоминаем полученную строку.
            DataAsString = readStr;
            DataBytes = byteMessage;
            if (!LongCommands)
            {
                Debug.WriteLine(String.Format("{0} {1}", readBuffer.Length, BitConverter.ToString(byteMessage)));
                Debug.WriteLine(String.Format("{0} {1}", readBuffer.Length, readStr));
            }
        }
    } //DataReceivedHandler

    public int Counter { get; set; }

    /// <summary>
    /// Polls every 1 ms for at most 51 rounds (50 down to -1) and returns as soon as DataBytes is
    /// set. On timeout it returns quietly and DataBytes stays null.
    /// </summary>
    public void WaitForBytes()
    {
        if (DataBytes == null)
        {
            int TimeMsLock = 50;
            while (DataBytes == null && !(TimeMsLock < 0))
            {
                Thread.Sleep(1);
                TimeMsLock--;
            }
        }
    }
    /// <summary>
    /// Same as above but with 5 ms steps and i+1 rounds, so i=200 waits roughly one second.
    /// </summary>
    public void WaitForBytes(int i)
    {
        if (DataBytes == null)
        {
            int TimeMsLock = i;
            while (DataBytes == null && !(TimeMsLock < 0))
            {
                Thread.Sleep(5);
                TimeMsLock--;
            }
        }
    }

    public byte[] DataBytes { get; private set; }
    public string DataAsString { get; private set; }

    /// <summary>
    /// Port and Baudrate only store values; nothing in this class applies them to the SerialPort.
    /// </summary>
    public string Port
    {
        get { return port; }
        set { port = value; }
    }
    public int Baudrate
    {
        get { return baudrate; }
        set { baudrate = value; }
    }
    public bool LongCommands { get; set; }
    public bool NotBridged { get; set; }

    //Метод для отправки данных в порт.
    public void PortWrite(byte[] data)
    {
        // An implicit open uses whatever PortName and BaudRate the port already holds.
        if (!s.IsOpen) s.Open();
        // Clearing both properties first keeps a stale earlier reply from being taken as the
        // answer to this write.
        DataBytes = null;
        DataAsString = null;
        s.Write(data, 0, data.Length);
    }

    //Метод для чтения буфера из serial-порта.
    public string PortReadExt()
    {
        return DataAsString;
    }
    //Метод открывает порт.
    public void PortOpen(string name)
    {
        if (s.IsOpen) PortClose();  //Если порт был открыт ранее, закрываем.
        s.PortName = name;
        // The rate is fixed here, and the Baudrate property is not used.
        s.BaudRate = 57600;         //Зададим скорость в 57600 бод/с.
        s.Open();
    }

    //Метод закрывает порт.
    public void PortClose()
    {
        s.Close();
    }

    public bool IsPortOpened()
    {
        if (s.IsOpen) return true;
        else return false;
    }

    /// <summary>
    /// Dropping both buffers removes leftover bytes before a new exchange.
    /// </summary>
    public void Discard()
    {
        s.DiscardInBuffer();
        s.DiscardOutBuffer();
    }

    public int BytesToRead()
    {
        return s.BytesToRead;
    }
}
