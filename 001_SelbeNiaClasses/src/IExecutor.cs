/*
 * Declares isExecute, which takes a show-console flag, plus the FileName it uses.
 */
namespace SelbeNia.Classes
{
    interface IExecutor
    {
        bool isExecute(bool isCMDShow);
        string FileName
        {
            get;
            set;
        }
    }
}
