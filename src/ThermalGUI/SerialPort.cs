/*
 * Wraps a SerialPort that writes command buffers and reads fixed 12-byte replies, and collects
 * serial port names from the Windows registry. isWriteByte and isReadByte are raised only while a
 * write or read call is running.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;


public partial class SerialCom
{
    private SerialPort serialPort1;
    public string portName;
    public string resp;
    public int clicked;
    byte[] com;
    public bool isWriteByte = false;
    public bool isReadByte = false;

    public SerialCom(SerialPort com)
    {
        serialPort1 = com;
        clicked = 0;
    }

    public void PortSet(int baud, int dataBits, string prt)
    {
        // If setting any property throws, the exception is swallowed and the earlier assignments
        // stay in effect.
        try
        {
            serialPort1.BaudRate = baud;
            serialPort1.DataBits = dataBits;
            serialPort1.PortName = prt;
        }
        catch
        {
            return;
        }
    }

    public void PortClose(bool chControl)
    {
        if (chControl)
        {
            serialPort1.Close();
        }
    }

    /// <summary>
    /// Writes the whole buffer only when the port is open. Otherwise it returns false without
    /// writing.
    /// </summary>
    public bool PortWriteRecord(byte[] comBuf)
    {
        if (serialPort1.IsOpen)
        {
            isWriteByte = true;
            serialPort1.Write(comBuf, 0, comBuf.Length);
            isWriteByte = false;
            return true;
        }
        return false;
    }

    public string PortRead()
    {
        if (serialPort1.IsOpen)
        {
            byte[] dnBuf = new byte[12];
            // With fewer than 12 bytes waiting, they stay buffered for a later call. Exactly 12
            // are returned as dash-separated uppercase hex, and any other count is discarded.
            if (serialPort1.BytesToRead < 12)
            {
                return null;
            }
            if (serialPort1.BytesToRead == 12)
            {
                isReadByte = true;
                serialPort1.Read(dnBuf, 0, serialPort1.BytesToRead);
                isReadByte = false;
                var dnStr = BitConverter.ToString(dnBuf);
                return dnStr;
            }
            else if (serialPort1.BytesToRead != 12)
            {
                serialPort1.DiscardInBuffer();
            }
            else
            {
                serialPort1.DiscardInBuffer();
            }
        }

        return null;
    }
}

public class SerialPorts
{
    private List<string> serialPorts = new List<string>();
    public void GetPortsLst()
    {
        // Each value under this key is a port name. If the key is absent, the previous list stays.
        using (var key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM"))
        {
            if (key != null)
            {
                serialPorts = key.GetValueNames().Select(name => (string)key.GetValue(name)).ToList();
            }
        }
    }
}
