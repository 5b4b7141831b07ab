/*
 * Declares Read and Write of settings, plus the sFolderPath they use.
 */
using Microsoft.Win32;

namespace SelbeNia.Classes
{
    interface IRegister
    {   
        void Read();
        void Write();
        string sFolderPath
        {
             get; set;
        }
    }
  
 }
