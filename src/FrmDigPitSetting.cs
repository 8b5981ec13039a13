using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// Opened by MainFrm.buttonItemFX4_3_Click (job A14); its behaviour comes with a later issue.
    /// </summary>
    public class FrmDigPitSetting : Office2007Form
    {
        public double m_dDigPitValue;
        public bool m_bDigPitByDepth;
        public double m_dDigPitWidthAlongLine;

        public FrmDigPitSetting(double digPitValue, bool digPitByDepth, double digPitWidthAlongLine)
        {
            m_dDigPitValue = digPitValue;
            m_bDigPitByDepth = digPitByDepth;
            m_dDigPitWidthAlongLine = digPitWidthAlongLine;
        }
    }
}
