/*
 * Turns the buffer analysis into a click-driven search. Clicking a polyline feature on the globe
 * makes it the analysis line and runs the inherited Analyse with the entered distance. Row lists
 * only features that have an accessory-name field. The constructor subscribes to the globe's click
 * event and reshapes the inherited controls; FormClosed unsubscribes and resets
 * MainFrm.analysisBool.
 */
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 附属物分析：在场景中点选管线，列出距管线一定距离以内的附属物（带“附属物名称”属性的要素）。
    /// 窗口打开期间 MainFrm.analysisBool 为 true（点选要素不弹气泡），关闭时恢复。
    /// </summary>
    public class FrmAccessoryAnalysis : FrmBufferAnalysis
    {
        private GSOGlobeControl globeControl1;

        public FrmAccessoryAnalysis(GSOGlobeControl globeControl, GSOLayer tempLayer)
            : base(globeControl, tempLayer)
        {
            globeControl1 = globeControl;
            // Unsubscribed again in FormClosed; otherwise the closed form would keep handling
            // globe clicks.
            globeControl1.FeatureMouseClickEvent += globeControl1_FeatureMouseClickEvent;
            this.labelX1.Size = new System.Drawing.Size(100, 21);
            this.labelX1.Text = "距管线距离(米)：";
            this.textBoxRadius.Left = 115;
            this.textBoxRadius.Text = "1";
            // Hidden because each click on a pipe starts the analysis.
            this.buttonAnalysis.Visible = false;
            this.labelCount.Text = "请在场景中点选管线";
            this.dataGridViewX1.Columns[1].HeaderText = "编号";
            // Third column, matching the three-value rows that Row returns.
            this.dataGridViewX1.Columns.Add("附属物名称", "附属物名称");
            this.ClientSize = new System.Drawing.Size(364, 317);
            this.dataGridViewX1.Width = 340;
            this.Text = "附属物分析";
            this.FormClosed += new FormClosedEventHandler(this.FrmAccessoryAnalysis_FormClosed);
        }

        private void globeControl1_FeatureMouseClickEvent(object sender, FeatureMouseClickEventArgs e)
        {
            m_line = e.Feature.Geometry as GSOGeoPolyline3D;
            // Clicking a feature that is not a polyline sets m_line to null and does nothing else.
            // The label changes only when Analyse succeeds.
            if (m_line != null && Analyse("请输入大于0的距离！"))
                labelCount.Text = "管线：" + e.Feature.Name;
        }

        protected override object[] Row(GSOLayer layer, GSOFeature feature)
        {
            // Returning null makes Analyse skip the feature, so features without the
            // accessory-name field are never listed.
            return feature.GetFieldDefn("附属物名称") == null ? null : new object[] { layer.Caption, feature.Name, feature.GetFieldAsString("附属物名称") };
        }

        private void FrmAccessoryAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            globeControl1.FeatureMouseClickEvent -= globeControl1_FeatureMouseClickEvent;
            MainFrm.analysisBool = false;
        }
    }
}
