using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Norsafen.DeviceEmulator.Tests
{
    /// <summary>
    /// Starts the emulator's own Main in an application domain of its own, where the program's exe
    /// is the entry assembly, as its resource code needs, and runs test steps inside that domain.
    /// </summary>
    public class EmulatorProgram : IDisposable
    {
        private readonly AppDomain domain;
        private readonly Driver driver;

        public EmulatorProgram()
        {
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            domain = AppDomain.CreateDomain("emulator", null, setup);
            driver = (Driver)domain.CreateInstanceAndUnwrap(typeof(Driver).Assembly.FullName, typeof(Driver).FullName);
            driver.Start(Path.Combine(setup.ApplicationBase, "DeviceEmulator.exe"));
        }

        /// <summary>
        /// Runs the static method of the given type, taking the emulator's window, inside the
        /// program's domain, and rethrows what it threw.
        /// </summary>
        public void Run(Type type, string method)
        {
            string failure = driver.Run(type.AssemblyQualifiedName, method);
            if (failure != null)
            {
                throw new Exception(failure);
            }
        }

        public void Dispose()
        {
            driver.Close();
            AppDomain.Unload(domain);
        }

        public class Driver : MarshalByRefObject
        {
            public void Start(string exe)
            {
                Thread thread = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(exe));
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                Window.WaitFor(() => Application.OpenForms.OfType<EmulatorForm>().Any(f => f.IsHandleCreated && f.Visible));
                // Lets the window finish showing itself before a step is taken.
                Thread.Sleep(500);
            }

            public string Run(string type, string method)
            {
                try
                {
                    Type.GetType(type).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                        .Invoke(null, new object[] { new Window(Application.OpenForms.OfType<EmulatorForm>().First()) });
                    return null;
                }
                catch (TargetInvocationException e)
                {
                    return e.InnerException.ToString();
                }
            }

            public void Close()
            {
                EmulatorForm form = Application.OpenForms.OfType<EmulatorForm>().FirstOrDefault();
                if (form != null)
                {
                    form.Invoke((MethodInvoker)form.Close);
                }
            }
        }
    }
}
