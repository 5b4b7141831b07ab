/* Stand-in for Windows Installer's msi.dll (built into libmsi.so, found by Mono for "msi.dll"
   through LD_LIBRARY_PATH): the product list of a machine with no product installed. */
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PRODUCT 1605

int MsiEnumProducts(int index, void *productBuffer)
{
    return ERROR_NO_MORE_ITEMS;
}

int MsiGetProductInfo(const void *product, const void *property, void *valueBuffer, int *length)
{
    return ERROR_UNKNOWN_PRODUCT;
}
