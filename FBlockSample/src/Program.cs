using System;
using System.Windows.Forms;

namespace fblock.manager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form must exist before the lifecycle calls below, since GetName reads the FBlock
            // ID through it; skipping GetForm would make them fail on a null form.
            MyFBlockImpl myBlock = new MyFBlockImpl();

            // Get the GUI (some initialization depends on this call)
            myBlock.GetForm();

            // Run the FBlock(!) initialization functions
            myBlock.RunInitialize();
            myBlock.RunLoadConfiguration();

            // Run the message loop (and thus the UI)
            Application.Run(myBlock.GetForm());

            // Run the FBlock(!) finishing functions
            myBlock.RunSaveConfiguration();
            // Save runs before cleanup, and both only after the window has closed.
            myBlock.RunCleanup();
        }
    }
}
