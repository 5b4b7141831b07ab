/*
 * Declares reading and saving a clSets, and checking whether a computer name belongs to it.
 */
namespace SelbeNia.Classes.WorkWithSets
{
    interface IWorkWithSets 
    {
        clSets ReadSet();
        bool SaveSet();
        bool isCompInSet(string CompName);
    }
}
