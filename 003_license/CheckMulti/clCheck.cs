namespace CheckMulti
{
    /// <summary>
    /// Runs the licence check once and keeps its answer.
    /// </summary>
    public class clCheck
    {
        public bool isActive;

        public clCheck(string execFuncName)
        {
            license.License.CheckMulti(() => isActive = true, () => isActive = false, execFuncName);
        }
    }
}
