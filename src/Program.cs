/*
 * Runs the emulator as a single-instance Windows Forms application. It logs start and end markers
 * and takes a named system mutex. If another process already owns that mutex, it shows a message
 * and exits; otherwise it runs the emulator window until the window closes.
 */
using System;
using System.Windows.Forms;
using Norsafen.Utility;
using System.Reflection;
using Norsafen.DeviceEmulator;
using System.Threading;

namespace Norsafen.DeviceEmulator
{
    static class Program
    {
        static readonly LogWriter log = DetailLogManager.GetLogger(Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LogWriter.Always("------------------- Starting Device Emulator ------------------------");

            // enable only run one instance
            bool isNew = true;
            Mutex mut = new Mutex(true, "Norsafen Device Emulator", out isNew);

            if (!isNew)
            {
                MessageBox.Show("Another instance of the Norsafen Device Emulator is already running.");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new EmulatorForm());
            // Keeps the mutex reachable until the window closes, so the garbage collector cannot
            // finalize it early and free the name for a second instance.
            GC.KeepAlive(mut);

            LogWriter.Always("------------------- Ending Device Emulator ------------------------");
        }
   
        
    }
}
