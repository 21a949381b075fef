// Stands in for the event thread of .NET's SerialPort on Windows, which raises DataReceived when bytes
// arrive; Mono never raises it (MONO.md, "The serial port under Mono", item 3). One background thread looks
// at the serial ports held by the open forms and calls SerialPort's internal OnDataReceived for each open
// port with bytes to read, waiting for the handler to return.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SerialEvents
{
    public static class DataReceivedPump
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived",
            BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
        private static readonly ConstructorInfo argsConstructor = typeof(SerialDataReceivedEventArgs).GetConstructor(
            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(SerialData) }, null);
        private static readonly object sync = new object();
        private static Thread thread;
        private static volatile bool running;

        public static void Start()
        {
            lock (sync)
            {
                if (thread != null)
                {
                    return;
                }
                running = true;
                thread = new Thread(Run);
                thread.IsBackground = true;
                thread.Name = "DataReceivedPump";
                thread.Start();
            }
        }

        public static void Stop()
        {
            Thread t;
            lock (sync)
            {
                t = thread;
                thread = null;
                running = false;
            }
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join();
            }
        }

        private static void Run()
        {
            // Every call passes the same arguments with SerialData.Chars, so a handler never sees
            // SerialData.Eof, which .NET's SerialPort reports when the end-of-file byte arrives.
            object[] args = new object[] { argsConstructor.Invoke(new object[] { SerialData.Chars }) };
            while (running)
            {
                foreach (SerialPort port in Ports())
                {
                    try
                    {
                        // The handler is raised whenever any byte waits, and again every 5 ms
                        // until the bytes are read. This ignores ReceivedBytesThreshold, which
                        // .NET's SerialPort honours before raising DataReceived.
                        if (port.IsOpen && port.BytesToRead > 0)
                        {
                            onDataReceived.Invoke(port, args);
                        }
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.Error.WriteLine("DataReceived handler: " + e.InnerException);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    catch (System.IO.IOException)
                    {
                    }
                }
                Thread.Sleep(5);
            }
        }

        private static List<SerialPort> Ports()
        {
            List<Form> forms = new List<Form>();
            try
            {
                foreach (Form form in Application.OpenForms)
                {
                    forms.Add(form);
                }
            }
            catch (InvalidOperationException)
            {
                return new List<SerialPort>();
            }
            List<SerialPort> ports = new List<SerialPort>();
            foreach (Form form in forms)
            {
                for (Type type = form.GetType(); type != typeof(Form) && type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(InstanceFields))
                    {
                        // Only ports held in a field of an open form, directly or in a public
                        // field named s of that field's object, are pumped; .NET raises
                        // DataReceived for every open SerialPort.
                        SerialPort port = PortOf(field.GetValue(form));
                        if (port != null && !ports.Contains(port))
                        {
                            ports.Add(port);
                        }
                    }
                }
            }
            return ports;
        }

        private static SerialPort PortOf(object value)
        {
            if (value == null || value is SerialPort)
            {
                return value as SerialPort;
            }
            FieldInfo s = value.GetType().GetField("s", BindingFlags.Instance | BindingFlags.Public);
            return s != null && s.FieldType == typeof(SerialPort) ? s.GetValue(value) as SerialPort : null;
        }
    }
}
