/*
 * Declares the observer progress contract and a delegate with the same signature, so a method
 * group can be passed where the delegate is expected.
 */
using System;

namespace SelbeNia.Classes
{
    public delegate bool IsProcessFuncDelegate(Observer.frmObserverProgress frm);
}

namespace SelbeNia.Classes.Observer
{
    interface IProgress
    {
        bool isProcess(frmObserverProgress frm);
    }
}
