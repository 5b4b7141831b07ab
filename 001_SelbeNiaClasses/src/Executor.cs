using SelbeNia.Forms;
using System;
using System.Diagnostics;

namespace SelbeNia.Classes
{
    /// <summary>
    /// Runs FileName through the shell and blocks until the process ends, showing a wait form
    /// unless a console window is shown instead.
    /// </summary>
    internal class UninstallExecutor: IExecutor
    {
        public string FileName { get; set; }
        public bool isExecute(bool isCMDShow)
        {
            // An empty file name returns false without starting anything.
            if (this.FileName == "") return false;
            frmWait frm = new frmWait();
            try
            {
                if (!isCMDShow)
                    frm.Show();
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(this.FileName);

                clFunctions.SetCMD(isCMDShow, ref startInfo);

                // UseShellExecute is set after SetCMD so that it always takes this value, whatever
                // SetCMD does.
                startInfo.UseShellExecute = true;
                System.Diagnostics.Process startedProcess = System.Diagnostics.Process.Start(startInfo);
                // Blocks the calling thread until the started process exits.
                startedProcess.WaitForExit();
                if (!isCMDShow)
                    frm.Close();
                return true;
            }
            catch (Exception)
            {
                // The wait form is closed here too, so a failure to start does not leave it open.
                if (!isCMDShow)
                    frm.Close();
                return false;
            }
        }
    }

    /// <summary>
    /// Same behaviour as UninstallExecutor, with the file name supplied through the constructor.
    /// </summary>
    internal class Executor : IExecutor
    {
        public string FileName { get; set; }

        public Executor(string FileName1)
        {
            this.FileName = FileName1;
        }

        public bool isExecute(bool isCMDShow)
        {
            if (this.FileName == "") return false;
            frmWait waitForm = new frmWait();
            try
            {
                if (!isCMDShow)
                    waitForm.Show();
                ProcessStartInfo processInfo = new ProcessStartInfo(this.FileName);

                clFunctions.SetCMD(isCMDShow, ref processInfo);

                processInfo.UseShellExecute = true;
                Process executedProcess = Process.Start(processInfo);
                executedProcess.WaitForExit();
                if (!isCMDShow)
                    waitForm.Close();
                return true;
            }
            catch (Exception)
            {
                if (!isCMDShow)
                    waitForm.Close();
                return false;
            }
        }
    }
}
