/*
 * Declares writing command text to a file at sPath, with the result reported as a bool.
 */
namespace SelbeNia.Classes
{
    interface ICreateFile
    {    
        bool isCreateFile(string sCommand);
        string sPath
        {
            get;
            set;
        }
    }
}
