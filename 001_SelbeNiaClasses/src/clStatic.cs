using SelbeNia.Classes.Instalation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SelbeNia.Classes
{
    internal class clStatic
    {

        public static string ProcessFileName = "envprocess.txt";
        public static string GridFillFileName = "EnvPar.txt";
        public static clData InstallationData = new clData();




        public static string UndefinedSetName = "Undefined";
        public static string CompStatusesFilePath = "C:\\ProgramData\\ritaCompStatuses.txt";
        public static string FileStatusesFilePath = "C:\\ProgramData\\ritaFileStatuses.txt";
        public static string CompsForProcessFilePath = "C:\\ProgramData\\ritaCompForProcess.txt";
        public static string CompsForRemoteProcessFilePath = "C:\\ProgramData\\ritaCompForRemoteProcess.txt";
        public static string CommandForProcessFilePath = "C:\\ProgramData\\ritaCommandForProcess.txt";
        public static string RemoteExecutorErrorsFilePath = "C:\\ProgramData\\ritaRemoteExecutorErrors.txt";

        public async static Task<clCompStatus> CheckNetworkPathAsync(string path, string comp)
        {
            // Runs the blocking PowerShell probe on a pool thread so many machines can be checked
            // at once; each probe may hold its thread for up to three seconds.
            return await Task.Run(() => CheckAccessibilityOfNetworkPath(path, comp));
        }



        public async static Task<clFileStatus> CheckFileExistsAsync(string path, string comp)
        {
            // File.Exists returns false both when the file is missing and when the share cannot be
            // reached or access is refused, so false here does not tell those cases apart.
            bool status = await Task.Run(() => System.IO.File.Exists(path));

            return new clFileStatus()
            {
                CompName = comp,
                Status = status
            };
        }


        public async static Task<List<clFileStatus>> ProcessFileExistsChecks(List<string> CompList)
        {
            // Declared as List<Task> so the results must be cast back to Task<clFileStatus> below;
            // the list keeps the order of CompList.
            var tasks = new List<Task>();

            for (int i = 0; i < CompList.Count; i++)
            {
                // Marker path is built as \\<comp>\Admin$\EnvPar.txt, e.g. comp "PC01" gives
                // \\PC01\Admin$\EnvPar.txt.
                tasks.Add(CheckFileExistsAsync(@"\\" + CompList[i] + @"\Admin$\" + GridFillFileName, CompList[i]));
            }
            
            

            // All checks run in parallel; Result below cannot block because every task has
            // finished, and one faulted task makes this await throw.
            await Task.WhenAll(tasks);

            var results = new List<clFileStatus>();

            foreach (var task in tasks)
            {
                var result = ((Task<clFileStatus>)task).Result;
                // Обработка результата
                results.Add(result);
            }

            return results;
        }



        public async static Task<List<clCompStatus>> ProcessPathChecks(List<string> CompList)
        {
            var tasks = new List<Task>();


            foreach (var comp in CompList)
            {
                // Probes the admin share root, e.g. \\PC01\Admin$ for comp "PC01".
                tasks.Add(CheckNetworkPathAsync(@"\\" + comp + @"\Admin$", comp));
            }           

            await Task.WhenAll(tasks);

            var results = new List<clCompStatus>();

            foreach (var task in tasks)
            {
                var result = ((Task<clCompStatus>)task).Result;
                // Обработка результата
                results.Add(result);
            }

            return results;
        }






        //Check Network Availiable
        public static clCompStatus CheckAccessibilityOfNetworkPath(string path, string comp)
        {
            // Each early exit returns NetworkStatus.False, which differs from the Unaccessible
            // result given by a timeout or an unrecognised answer.
            if (string.IsNullOrEmpty(path))
                return new clCompStatus()
                {
                    CompName = comp,
                    Status = NetworkStatus.False
                };

            string root = System.IO.Path.GetPathRoot(path);

            if (string.IsNullOrEmpty(root))
                return new clCompStatus() 
                { 
                    CompName = comp, 
                    Status = NetworkStatus.False 
                };

            // Single quotes are doubled so a path containing ' stays inside the PowerShell literal
            // string.
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("powershell", "Test-Path -LiteralPath '" + path.Replace("'", "''") + "'");
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;

            string output;
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(info))
            {
                int timeout = 3000; // Время ожидания в миллисекундах (3 секунды)
                // After three seconds the probe is reported as Unaccessible, and the PowerShell
                // process is stopped.
                p.WaitForExit(timeout);

                if (!p.HasExited)
                {
                    // Процесс не завершился в течение таймаута
                    p.Kill();
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.Unaccessible
                    };
                }

                // Output is read only after exit; a large output could fill the pipe buffer and
                // stop the process from exiting before the timeout.
                output = p.StandardOutput.ReadToEnd();
            }





            var lines = output.Split('\n');
            foreach (var line in lines)
            {
                // Lines are checked in order and the first match wins, so output containing "true"
                // is OK even if a later line says "access is denied".
                if (line.ToLower().Contains("true"))
                {
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.OK
                    };
                }
                else if (line.ToLower().Contains("false"))
                {

                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.Unaccessible
                    };
                }
                else if (line.ToLower().Contains("access is denied"))
                {
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.WrongCredential
                    };
                }
            }

            // Empty output or output with none of the three words counts as Unaccessible.
            return new clCompStatus()
            {
                CompName = comp,
                Status = NetworkStatus.Unaccessible
            };
        }

        public static bool ConnectToNetworkShare(string path, string user, string password)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            string root = System.IO.Path.GetPathRoot(path);

            if (string.IsNullOrEmpty(root))
                return false;

            // Each argument is quoted so spaces or quotes in the path, user or password reach
            // net.exe as single arguments.
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("net", "use " + QuoteArgument(path) + " /user:" + QuoteArgument(user) + " " + QuoteArgument(password));
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;

            string output;
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(info))
            {
                // No timeout: if net use prompts or hangs, this call blocks until it exits.
                output = p.StandardOutput.ReadToEnd();
            }
            var lines = output.Split('\n');
            foreach (var line in lines)
            {
                // Success is judged by net use's "The command completed successfully."
                if (line.ToLower().Contains("successfully"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Quotes a value under the Windows command-line rules; null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null)
                value = string.Empty;

            // Backslashes before a quote are doubled and the quote escaped, e.g. a\"b becomes
            // a\\\"b inside the quotes.
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote, e.g. dir\
            // becomes "dir\\".
            value = Regex.Replace(value, @"(\\+)$", "$1$1");
            return "\"" + value + "\"";
        }

        public static List<clCompStatus> ImportCompStatusFromTextFile(string path)
        {
            var res = new List<clCompStatus>();

            var arrTxt = System.IO.File.ReadAllLines(path).ToList();
            foreach ( var line in arrTxt)
            {
                // Each line must be "name;status"; a line without ';' throws
                // IndexOutOfRangeException at arr[1].
                var arr = line.Split(';');

                var status = new clCompStatus();
                status.CompName = arr[0];
                status.Status = arr[1];

                res.Add(status);
            }

            return res;
        }

        public static List<clFileStatus> ImportFileStatusFromTextFile(string path)
        {
            var res = new List<clFileStatus>();

            var arrTxt = System.IO.File.ReadAllLines(path).ToList();
            foreach (var line in arrTxt)
            {
                var arr = line.Split(';');

                var status = new clFileStatus();
                status.CompName = arr[0];
                // bool.Parse throws on anything but True/False (case ignored), so one bad line
                // aborts the whole import.
                status.Status = bool.Parse(arr[1]);

                res.Add(status);
            }

            return res;
        }

        public static Dictionary<string, string> ImportRemoteExecutionErrorsFromTextFile(string path)
        {
            var res = new Dictionary<string, string>();

            var arrTxt = System.IO.File.ReadAllLines(path).ToList();
            foreach (var line in arrTxt)
            {
                var arr = line.Split(';');

                // Dictionary.Add throws on a repeated machine name.
                res.Add(arr[0], arr[1]);
            }

            return res;
        }
    }


    static class clEnumState
    {
        public static string Unknown = "Unknown";
        public static string AccessDenied = "Access denied   ❓";
        public static string NotInstalled = "Not Installed";
        public static string NoConnect = "No connect";
        public static string AllMachines = "All machines";
        public static string DownloadAndInstall = "Download and Install";
        public static string InstallLatest = "Install Latest";
    }

}
