/// <summary>
/// Final class for return values
/// </summary>
namespace SelbeNia.Classes
{
    /// <summary>
    /// Final check status
    /// </summary>
    public class clCompStatus
    {
        /// <summary> 
        /// Name of check programm 
        /// </summary>
        public string CompName { get; set; }
        /// <summary>
        /// Results check
        /// </summary>
        public string Status { get; set; }
    }
    /// <summary>
    /// Final check status of file duplication
    /// </summary>
    public class clFileStatus
    {
        /// <summary>
        /// Name of check programm 
        /// </summary>
        public string CompName { get; set; }
        /// <summary>
        /// Results check
        /// </summary>

        public bool Status { get; set; }
    }
}
