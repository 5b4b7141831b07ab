/*
 * Probes a list of computers in parallel. For each name it builds the UNC path to the Admin$ share
 * and either tests the share with PowerShell's Test-Path in a child process or checks for the
 * GridFillFileName file there with File.Exists, collecting one result per computer in list order.
 * ConnectToNetworkShare maps a share with net use and quotes each argument through QuoteArgument.
 * The import helpers turn "name;status" text lines back into the same result types, and the
 * ProgramData fields give fixed file locations.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace MultiTask
{
    partial class clStatic
    {

        #region Internal_methods_for_PSExec
        /// <summary>
        /// Task.Run moves the blocking probe, which can wait up to three seconds for PowerShell,
        /// onto a thread-pool thread so that several computers are probed at once.
        /// </summary>
        public static async Task<clCompStatus> CheckNetworkPathAsync(string path,string comp)
        {
            return await Task.Run(() => CheckAccessibilityOfNetworkPath(path, comp));
        }

        public static async Task<clFileStatus> CheckFileExistsAsync(string path, string comp)
        {
            // File.Exists returns false instead of throwing when the share cannot be reached or
            // access is refused, so an unreachable computer looks the same as a missing file.
            bool status=await Task.Run(() => File.Exists(path));
            return new clFileStatus() {CompName=comp, Status= status 
            };
        }

        public static async Task<List<clFileStatus>> ProcessFileExistsChecks(List<string>CompList)
        {
            // The list holds plain Task objects, and each is cast back to Task<clFileStatus>
            // below; the cast holds because every entry comes from CheckFileExistsAsync.
            List<Task> tasks = new List<Task>();

            for (int i = 0; i < CompList.Count; i++)

            {
                // For computer "PC01" and the shown GridFillFileName, this checks
                // \\PC01\Admin$\EnvPar.txt.
                tasks.Add((CheckFileExistsAsync(@"\\" + CompList[i] + @"\Admin$\" +
                GridFillFileName, CompList[i])));
 
            }

            await Task.WhenAll(tasks);
            List<clFileStatus> results =
                new List<clFileStatus>();

            // Every task has finished after WhenAll, so .Result does not block, and reading the
            // tasks in insertion order keeps the results in CompList order.
            foreach (Task task in tasks)
            {
                clFileStatus result = ((Task<clFileStatus>)task).Result;
                results.Add(result);
            }
            return results;
        }

        public static async Task<List<clCompStatus>> ProcessPathChecks(List<string> CompList)
        {
            List<Task> tasks = new List<Task>();

            foreach(string comp in CompList)

            {

                // For "PC01" the probed path is \\PC01\Admin$; each probe starts its own
                // PowerShell process.
                tasks.Add((CheckNetworkPathAsync(@"\\" + comp + @"\Admin$" , comp)));
            }

            // If any probe throws, for example because PowerShell cannot be started, the exception
            // comes out here and the call returns no results.
            await Task.WhenAll(tasks);
            List<clCompStatus> results=
                new List<clCompStatus>();

            foreach (Task task in tasks)
            {
                clCompStatus result = ((Task<clCompStatus>)task).Result;
                results.Add(result);
            }
            return results;
        }


        /// <summary> 
        /// Проверяет доступность сетевого пути
        /// </summary>

        public static clCompStatus CheckAccessibilityOfNetworkPath(string path, string comp)
        {
            // Проверяем, что путь не пустой
            if (string.IsNullOrEmpty(path)) return new clCompStatus() { CompName = comp,
                Status = NetworkStatus.False};

            // Получаем адрес сетевого ресурса из пути
            string networkResource =
                Path.GetPathRoot(path);

            // Проверяем, что адрес сетевого ресурса не пустой
            if (string.IsNullOrEmpty(networkResource)) return 
                    new clCompStatus()
            { CompName = comp, Status = NetworkStatus.False};

            // Запускаем команду Test-Path с нужными параметрами
            string command = "Test-Path -LiteralPath '" + path.Replace("'", "''") + "'";
            // -EncodedCommand takes the Base64 of the script's UTF-16LE bytes, so spaces and
            // quotes in the path need no command-line escaping. Inside the script the path is
            // single-quoted with each ' doubled, and -LiteralPath keeps characters such as $ from
            // being read as wildcards. For example, \\PC01\Admin$ becomes Test-Path -LiteralPath
            // '\\PC01\Admin$'.
            ProcessStartInfo psi =
                new ProcessStartInfo("powershell",
                "-EncodedCommand " + Convert.ToBase64String(Encoding.Unicode.GetBytes(command)));

            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            // Output redirection requires UseShellExecute to be false; CreateNoWindow keeps the
            // console hidden during each probe.
            psi.UseShellExecute = false;

            string result = "";
            using (Process p = Process.Start(psi))
            {
                int timeout = 3000;// 3секунды

                // After 3000 ms an unfinished probe counts as unaccessible, and the process is
                // stopped.
                p.WaitForExit(timeout);

                if (!p.HasExited)
                {
                    p.Kill();
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.Unaccessible
                    };
                }

                // Reached only when PowerShell exited within the timeout, so the whole output is
                // already available.
                result = p.StandardOutput.ReadToEnd();
            }

            // Парсим результат запроса и находим в нем строку с информацией
            // о доступности сетевого ресурса
            foreach (string line in result.Split('\n'))
            {
                // Lines are tested in order and the first match decides. For output "True\r\n" the
                // first piece, "True\r", contains "true", so the result is OK.
                if (line.ToLower().Contains("true"))
                {
                    // Данные есть
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.OK
                    };
                }
                // Test-Path printing False means the path was not found, which is reported as
                // Unaccessible.
                if (line.ToLower().Contains("false"))
                {
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.Unaccessible
                    };
                }
                // Only lines containing neither "true" nor "false" get here. When no line matches,
                // including empty output, the code after the loop reports Unaccessible.
                if (line.ToLower().Contains("access is denied"))
                {
                    return new clCompStatus()
                    {
                        CompName = comp,
                        Status = NetworkStatus.WrongCredential
                    };
                }



            }

            // Данных нет
            return new clCompStatus()
            {
                CompName = comp,
                Status = NetworkStatus.Unaccessible
            };
        }
         /// <summary>
        /// Выполняет подключение к сетевому пути.
        /// </summary>
        public static bool ConnectToNetworkShare(string path,string user,string password)
        {
            // Проверяем, что путь не пустой
            if (string.IsNullOrEmpty(path)) return false;

            // Получаем адрес сетевого ресурса из пути
            string networkResource =
                Path.GetPathRoot(path);

            // Проверяем, что адрес сетевого ресурса не пустой
            if (string.IsNullOrEmpty(networkResource)) return false;

            // Запускаем команду net use с нужными параметрами
            ProcessStartInfo psi =
                new ProcessStartInfo("net", "use " + QuoteArgument(path) +
                " /user:" + QuoteArgument(user) + " " + QuoteArgument(password));

            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            // The same process settings as the probe, but here no timeout is applied.
            psi.UseShellExecute = false;

            string result;
            using (Process p = Process.Start(psi))
            {
                // ReadToEnd returns only after net closes its output, so the call waits as long as
                // net use runs.
                result = p.StandardOutput.ReadToEnd();
            }

            // Парсим результат запроса и находим в нем строку с информацией
            // о доступности сетевого ресурса
            foreach (string line in result.Split('\n'))
            {
                // net use ends a successful connection with "The command completed successfully."
                if (line.ToLower().Contains("successfully"))
                {
                    // Данные есть
                    return true;
                }
            }

            // Данных нет
            return false;
        }

        /// <summary>
        /// Заключает аргумент командной строки в кавычки.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Follows the Windows rule for quoted arguments: a run of backslashes before a quote
            // is doubled and the quote escaped, so ab"c becomes ab\"c and x\" becomes x\\\". Null
            // is treated as "", which gives an empty quoted argument.
            string escaped = Regex.Replace(value ?? "", @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so that they do not escape the closing quote:
            // C:\dir\ becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }
        


        #endregion

        #region Work with textFiles for save Status
        /// <summary>
        /// Each line must be "name;status". For example, "PC01;Ok" gives CompName PC01 and Status
        /// "Ok". A line without ';', including a blank line, makes ar[1] throw
        /// IndexOutOfRangeException, and text after a second ';' is dropped.
        /// </summary>
        public static List<clCompStatus> ImportCompStatusFromTextFile(string path)
        {
            List<clCompStatus> statuses = new List<clCompStatus>();
            List<string> lines =File.ReadAllLines(path).ToList();
            foreach(string line in lines)
            {
                string[] ar = line.Split(';');
                clCompStatus clstatus = new clCompStatus();
                clstatus.CompName = ar[0];
                clstatus.Status = ar[1];
                statuses.Add(clstatus);
            }

            return statuses;
        }


        public static List<clFileStatus> ImportFileStatusFromTextFile(string path)
        {
            List<clFileStatus> statuses = new List<clFileStatus>();
            List<string> lines = File.ReadAllLines(path).ToList();
            foreach (string line in lines)
            {
                string[] ar = line.Split(';');
                clFileStatus clstatus = new clFileStatus();
                clstatus.CompName = ar[0];
                // bool.Parse accepts "True" or "False" in any letter case, so "PC01;true" works;
                // any other text throws FormatException and ends the import.
                clstatus.Status = bool.Parse(ar[1]);
                statuses.Add(clstatus);
            }

            return statuses;
        }



        /// <summary>
        /// Fixed absolute paths under C:\ProgramData, so every user on the machine refers to the
        /// same files.
        /// </summary>
        public static string CompStatusesFilePath = @"C:\ProgramData\ritaCompStatuses.txt";
        public static string FileStatusesFilePath = @"C:\ProgramData\ritaFileStatuses.txt";
        public static string CompsForProcessFilePath = @"C:\ProgramData\ritaCompForProcess.txt";
        public static string CompsForRemoteProcessFilePath = @"C:\ProgramData\ritaCompForRemoteProcess.txt";
        public static string CommandForProcessFilePath = @"C:\ProgramData\ritaCommandForProcess.txt";
        public static string RemoteExecutorErrorsFilePath = @"C:\ProgramData\ritaRemoteExecutorErrors.txt";


        #endregion Work with textFiles for save Status

    }
}
