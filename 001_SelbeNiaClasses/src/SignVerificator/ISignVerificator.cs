/*
 * Declares two checks, isSigned and isSignedV2, that each report whether the file at a path is
 * signed.
 */
namespace SelbeNia.Classes.SignVerificator
{
    interface ISignVerificator
    {
        bool isSigned( string filepath);
        bool isSignedV2(string filepath);
    }           
 }
