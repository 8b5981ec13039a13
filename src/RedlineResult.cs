namespace Zallavo
{
    /// <summary>
    /// One result of the gas red-line check: the distance (as text) and its state, "min" or "max" once MainFrm.getRedlineState has ranked it.
    /// </summary>
    public class RedlineResult
    {
        public string distance;
        public string state;
    }
}
