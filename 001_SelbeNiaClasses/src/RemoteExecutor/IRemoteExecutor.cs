/*
 * Declares running a command on one remote machine or on a list of them. Each run goes through a
 * batch file named process.bat unless another name is given, and errors are kept in a string
 * dictionary.
 */
using System.Collections.Generic;

namespace SelbeNia.Classes.RemoteExecutor
{
    interface IRemoteExecutor
    {
        bool Run(string RemoteMachine, string Command, string BatFileName = "process.bat");
        void BatchRun(List<string> CompList, string Command, string BatFileName = "process.bat");
        Dictionary<string,string> Errors { get; set; }
    }
}
