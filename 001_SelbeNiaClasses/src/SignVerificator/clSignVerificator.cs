using SelbeNia.Classes.Instalation;
using System.Linq;

namespace SelbeNia.Classes.SignVerificator
{
    class clSignVerificator : ISignVerificator
    {
        #region Old version: 
        public bool isSigned(string filepath)
        {
            // Runs in an in-process runspace; counts any status other than NotSigned as signed,
            // including invalid signatures.
            var runspaceConfiguration = System.Management.Automation.Runspaces.RunspaceConfiguration.Create();
            using (var runspace = System.Management.Automation.Runspaces.RunspaceFactory.CreateRunspace(runspaceConfiguration))
            {
                runspace.Open();
                using (var pipeline = runspace.CreatePipeline())
                {
                    pipeline.Commands.AddScript("Get-AuthenticodeSignature -LiteralPath '" + (filepath ?? string.Empty).Replace("'", "''") + "'");
                    var signature = pipeline.Invoke();
                    runspace.Close();

                    // Throws if the pipeline returns nothing.
                    var sig = signature[0].BaseObject as System.Management.Automation.Signature;


                    return (sig != null) && (sig.SignerCertificate != null) && (sig.Status != System.Management.Automation.SignatureStatus.NotSigned);
                }
            }
        }
        #endregion
        #region NewVersion
        public bool isSignedV2(string filepath)
        {
            // Only the Status field is printed, so the output can be compared with "Valid".
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("powershell", "(Get-AuthenticodeSignature -LiteralPath '" + (filepath ?? string.Empty).Replace("'", "''") + "').Status");
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;

            string output;
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(info))
            {
                int timeout = 3000; // Время ожидания в миллисекундах (3 секунды)
                // A run longer than three seconds counts as unsigned; the process is left running.
                p.WaitForExit(timeout);

                if (!p.HasExited)
                {
                    // Процесс не завершился в течение таймаута
                    return false;
                }

                output = p.StandardOutput.ReadToEnd();
            }

            var lines = output.Split('\n');
            foreach (var line in lines)
            {
                // Only an exact "Valid" line means signed; NotSigned, HashMismatch and the rest
                // give false.
                if (string.Equals(line.Trim(), "Valid", System.StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        #endregion
    }
}
