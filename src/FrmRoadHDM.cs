/*
 * A single reusable road-section form built on FrmHDMAnalysis3 whose chart load calls ShowSection
 * with true.
 */
using System.Collections;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 道路断面分析（详细分析）：在横断面的基础上画出各管线的管径范围，并列出相邻管线间的水平净距和垂直净距
    /// </summary>
    public class FrmRoadHDM : FrmHDMAnalysis3
    {
        private static FrmRoadHDM form;

        public FrmRoadHDM()
        {
            this.Name = "FrmRoadHDM";
            this.Text = "道路断面分析";
        }

        public static new FrmRoadHDM GetForm(ArrayList controlPoints, ArrayList features, GSOGeoPolyline3D line, GSOGlobeControl globeControl)
        {
            // A closed form is disposed, so a new one is made then; otherwise the open one is
            // reused and given the new section.
            if (form == null || form.IsDisposed) form = new FrmRoadHDM();
            form.SetSection(controlPoints, features, line, globeControl.Globe);
            return form;
        }

        public override void LoadChartEvent()
        {
            ShowSection(true);
        }
    }
}
