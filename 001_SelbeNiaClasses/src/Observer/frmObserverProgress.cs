using System;
using System.Windows.Forms;

namespace SelbeNia.Classes.Observer
{
    /// <summary>
    /// Runs a job once shown and lists the computers it still waits for; Stop asks the job to end
    /// its waiting. The job closes the form (clMegaObserver.End).
    /// </summary>
    public class frmObserverProgress : Form
    {
        public ListBox lbCompList;
        public bool isTerminateExecution = false;
        IsProcessFuncDelegate process;

        public frmObserverProgress(IsProcessFuncDelegate process)
        {
            this.process = process;
            lbCompList = new ListBox();
            lbCompList.Dock = DockStyle.Fill;
            var btnStop = new Button();
            btnStop.Text = "Stop";
            btnStop.Dock = DockStyle.Bottom;
            btnStop.Click += (s, e) => isTerminateExecution = true;
            Controls.Add(lbCompList);
            Controls.Add(btnStop);
            ClientSize = new System.Drawing.Size(300, 260);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Waiting for computers";
            Shown += frmObserverProgress_Shown;
        }

        private void frmObserverProgress_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            process(this);
        }
    }
}
