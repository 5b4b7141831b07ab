/*
 * Declares Start, IsComplete taking a remote-command flag, and End.
 */
using System;
using SelbeNia.Classes.RemoteExecutor;

namespace SelbeNia.Classes.Observer
{
    interface IObserver
    {
        void Start();
        bool IsComplete(bool RunRemoteCommand);
        void End();
    }
}
