using SelbeNia.Classes.Observer;
using System;
using System.IO;

namespace SelbeNia.Classes.Observer
{
    public class clObserver : IObserver
    {
        private string compName;
        private string PathToIndicatorFileName;
        string IndicatorFileName;

        public clObserver(string CompName, string IndicatorFileName)
        {
            this.compName = CompName;
            this.IndicatorFileName = IndicatorFileName;
            // Completion is signalled by the marker file, e.g. \\PC01\Admin$\envprocess.txt.
            this.PathToIndicatorFileName = @"\\" + compName + @"\Admin$\" + IndicatorFileName;

            
        }

        public void Start()
        {

        }

        public bool IsComplete(bool RunRemoteCommand = true)
        {
            // When RunRemoteCommand is false the machine counts as complete without any file
            // check.
            if(!RunRemoteCommand)
                return true;
            
            if (File.Exists(PathToIndicatorFileName))
            {
                return true;
            }
            else return false;
        }

        public void End()
        {

        }
    }
}
