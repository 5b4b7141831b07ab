/*
 * Pairs a computer name with whether a probed file was found there.
 */
namespace MultiTask
{
    public class clFileStatus
    {
        public string CompName { get; set; }
        public bool Status { get; set; }

        public clFileStatus()
        {

        }
    }
}
