/*
 * Declares Check, which returns the latest numbers as a clLatestNumbers object.
 */
namespace SelbeNia.Classes
{
  interface ICheckLatestVersion
  {
      clLatestNumbers Check();
  }    
    
}
