/*
 * Pairs a computer name with a status string from a probe or file.
 */
namespace MultiTask
{
    public class clCompStatus
    {
        public clCompStatus()
        {

        }

        public string CompName { get; set; }
        public string Status { get; set; }
    }
}
