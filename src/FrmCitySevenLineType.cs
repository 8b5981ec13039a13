namespace Zallavo
{
    /// <summary>
    /// Declared so that MainFrm.绘制城市七线buttonItem140_Click (wired to nothing) compiles; reachable from no job. The same dialog as Zallavo.Forms.FrmCitySevenLineType, under the name that caller uses.
    /// </summary>
    public class FrmCitySevenLineType : Forms.FrmCitySevenLineType
    {
    }
}
