using SelbeNia.Classes;
namespace SelbeNia.Classes
{
    //класс управляет доступностью контролов
   interface IEnablerDisabler
    {
        /// <summary>
        /// Receives both the data and the main form it updates.
        /// </summary>
        void SetEnableDisable(clData InstalationData,MainForm frm );
    }
}
