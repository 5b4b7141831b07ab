/*
 * Declares the single call that turns installation data into batch-command text.
 */
namespace SelbeNia.Classes.CommandCreator
{
    interface ICommandCreator
    {
        string CreateCommand(clData installationData);
    }
 }
