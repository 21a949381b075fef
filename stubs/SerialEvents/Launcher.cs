// Starts ThermalGUI.exe (the path given as argument) as Windows would, with DataReceivedPump standing in
// for SerialPort's event thread: the program's own entry point runs on an STA thread. Assemblies that do not
// bind (System.Resources.Extensions, which ThermalGUI.exe.config redirects) are taken from ThermalGUI's folder.
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace SerialEvents
{
    public static class Launcher
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono SerialEvents.exe ThermalGUI.exe");
                return 2;
            }
            int exitCode = 0;
            string folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            MethodInfo entry = Assembly.LoadFrom(args[0]).EntryPoint;
            DataReceivedPump.Start();
            Thread ui = new Thread(() =>
            {
                try
                {
                    object result = entry.Invoke(null, entry.GetParameters().Length == 0 ? null : new object[] { new string[0] });
                    exitCode = result is int ? (int)result : 0;
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine(e.InnerException);
                    exitCode = 1;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            DataReceivedPump.Stop();
            return exitCode;
        }
    }
}
