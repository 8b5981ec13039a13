namespace Zallavo
{
    /// <summary>
    /// An entry of annex.xml, put in Utility.AnnexList, which nothing reads: declared with the constructor Utility calls.
    /// </summary>
    public class Annex
    {
        public Annex(string pipe, string name)
        {
        }
    }
}
