// Stand-in for Revit's Autodesk.Revit.UI (Revit is a host program and is not rebuilt here):
// only the TaskDialog members that license.cs calls, asking through a WinForms message box.
using System;
using System.Windows.Forms;

namespace Autodesk.Revit.UI
{
    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32
    }

    public enum TaskDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7,
        Close = 8
    }

    public class TaskDialog
    {
        string title;

        public TaskDialog(string title)
        {
            this.title = title;
        }

        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public bool AllowCancellation { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }

        public TaskDialogResult Show()
        {
            var buttons = CommonButtons.HasFlag(TaskDialogCommonButtons.Yes) ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            if (AllowCancellation && buttons == MessageBoxButtons.YesNo)
                buttons = MessageBoxButtons.YesNoCancel;
            var answer = MessageBox.Show(MainInstruction + Environment.NewLine + MainContent, title, buttons);
            switch (answer)
            {
                case DialogResult.Yes: return TaskDialogResult.Yes;
                case DialogResult.No: return TaskDialogResult.No;
                case DialogResult.Cancel: return TaskDialogResult.Cancel;
                default: return TaskDialogResult.Ok;
            }
        }
    }
}
