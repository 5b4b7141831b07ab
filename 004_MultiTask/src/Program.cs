global using MultiTask;
global using SelbeNia.Classes;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MultiTask
{
    /// <summary>
    /// The worker SelbeNia starts: "0" probes the admin shares, "1" looks for EnvPar.txt on them,
    /// "2 BATNAME" runs the command on the reachable computers. It reads and writes the files named
    /// in clStatic, a computer a line.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
                return;

            if (args[0] == "0")
            {
                var comps = File.ReadAllLines(clStatic.CompsForProcessFilePath).ToList();
                var statuses = clStatic.ProcessPathChecks(comps).Result;
                File.WriteAllLines(clStatic.CompStatusesFilePath, statuses.Select(x => x.CompName + ";" + x.Status));
            }
            if (args[0] == "1")
            {
                var comps = File.ReadAllLines(clStatic.CompsForProcessFilePath).ToList();
                var statuses = clStatic.ProcessFileExistsChecks(comps).Result;
                File.WriteAllLines(clStatic.FileStatusesFilePath, statuses.Select(x => x.CompName + ";" + x.Status));
            }
            if (args[0] == "2" && args.Length > 1)
            {
                new clRegistratorSettings().Read();
                var comps = File.ReadAllLines(clStatic.CompsForRemoteProcessFilePath).ToList();
                string command = File.ReadAllText(clStatic.CommandForProcessFilePath);
                var remoteExecutor = new clRemoteExecutor();
                remoteExecutor.BatchRun(comps, command, args[1]);
                // A message is kept on its own line, as the reader splits the file by lines.
                var errors = remoteExecutor.Errors ?? new Dictionary<string, string>();
                File.WriteAllLines(clStatic.RemoteExecutorErrorsFilePath,
                    errors.Select(x => x.Key + ";" + x.Value.Replace("\r", " ").Replace("\n", " ")));
            }
        }
    }
}
