/*
 * Starts the tracker window only when no other process has this process's name and the option file
 * beside the executable accepts option "2000". Main calls CheckOtherInstance first, then
 * CheckForOption, which sets up, loads and queries one shared option manager in that order.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace MetroTrack
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // If another instance is found, Main returns quietly and shows no message.
            bool bresult = CheckOtherInstance();


            if (bresult==false)
            {
                if (CheckForOption() == false)
                {
                    MessageBox.Show("MetroTrack option not available", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Run blocks until the main form closes.
                    Application.Run(new frmMetroTrack());
                }

                
            }

        }


        private static bool CheckOtherInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcesses();
            // Any process with the same name counts, related or not; the current process is
            // skipped by its Id.
            foreach (Process process in processes)
            {
                if (current.Id != process.Id)// diferente proceso
                    if (current.ProcessName == process.ProcessName)  // mismo Nombre de Proceso
                        return true; // Ya hay un proceso de la aplicación abierto

            }
            return false;

        }
        static private bool CheckForOption()
        {
            // The executable's folder and the file name are passed to the shared instance before
            // LoadOptions is called on it.
            TordaVik.Security.clOptionManager.GetInstance().Initialize(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "MetroTrack.opt");

            TordaVik.Security.clOptionManager.GetInstance().LoadOptions();

            return (TordaVik.Security.clOptionManager.GetInstance().IsValidOption("2000"));

        }
    }
}
