using SelbeNia.Classes.Observer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelbeNia.Classes.Observer
{
    public class clMegaObserver : IObserver
    {
        public List<string> compList;
        public List<clObserver> observers;
        frmObserverProgress frmProgress;
        string IndicatorFileName;
        /// <summary>
        /// Observers are matched to list-box entries by name, so compList must not contain
        /// duplicates.
        /// </summary>
        public clMegaObserver(List<string> CompList, frmObserverProgress frmObserverProgress, string IndicatorFileName)
        {
            this.compList = CompList;
            frmProgress = frmObserverProgress;
            this.IndicatorFileName = IndicatorFileName;
        }

        public void Start()
        {
            

            observers = new List<clObserver>();
            for (int i = 0; i < compList.Count; i++)
            {
                clObserver observer = new clObserver(compList[i], IndicatorFileName);
                observer.Start();
                observers.Add(observer);

                // DoEvents keeps the progress form responsive while it is filled on the UI thread.
                frmProgress.lbCompList.Items.Add(compList[i]);

                
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public bool IsComplete(bool RunRemoteCommand = true)
        {
            bool bResult = true;
            // Walks backwards so RemoveAt does not shift entries not yet visited; finished
            // machines leave the list.
            for (int i = frmProgress.lbCompList.Items.Count - 1; i >= 0; i--)
            {
                if(frmProgress.isTerminateExecution)
                {
                    // A terminate request counts as complete so the caller's wait loop stops.
                    return true;
                }

                // Returns -1 for an unknown name, which would make observers[number] throw.
                int number = GetIdByName(frmProgress.lbCompList.Items[i].ToString());
                if (!observers[number].IsComplete(RunRemoteCommand))
                {
                    bResult = false;
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    frmProgress.lbCompList.Items.RemoveAt(i);
                }
            }

            return bResult;
        }

        public void End()
        {
            for (int i = 0; i < compList.Count; i++)
            {
                observers[i].End();
            }

            // Closes the progress form, so End must run on the UI thread.
            frmProgress.Close();
        }

        private int GetIdByName(string Name)
        {
            for (int i = 0; i < compList.Count; i++)
            {
                if (compList[i] == Name)
                    return i;
            }
            return -1;
        }
    }
}
