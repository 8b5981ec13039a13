namespace Zallavo
{
    /// <summary>
    /// Values shared by the measuring and labelling code.
    /// </summary>
    public static class FPubVar
    {
        /// <summary>Earth radius in metres (WGS-84 semi-major axis), as the other GetSpaceLength calls pass it.</summary>
        public static double g_dRadius = 6378137;
    }
}
