using System;
using System.Windows.Forms;
using MetroToolBox.MainApplication;

namespace MetroToolBox
{
    static class Program
    {
        /// <summary>
        /// Starts the toolbox. The optional first argument is the debug mode (a number, bit
        /// flags: 0x100 is the super debug mode, 0x200 the developer mode).
        /// </summary>
        [STAThread]
        static void Main(string[] pArgs)
        {
            uint lDebugMode = 0;
            if (pArgs.Length > 0 && !uint.TryParse(pArgs[0], out lDebugMode) && pArgs[0].StartsWith("0x"))
                lDebugMode = Convert.ToUInt32(pArgs[0], 16);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new dlgMetroToolBox(lDebugMode));
        }
    }
}
