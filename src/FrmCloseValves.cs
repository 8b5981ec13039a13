/*
 * Keeps one shared result window for the valve-closing analysis. getForm reuses the static
 * instance, or recreates it once disposed, then stores the globe control and valves and calls
 * ListValves. ListValves labels each valve with its name, appends it to the caller's valveList and
 * fills the list box in array order. Selecting an item flies to the valve at the same index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 关阀分析结果：列出要关闭的阀门并在球上标注，点选一个阀门即定位到它
    /// </summary>
    public class FrmCloseValves : Office2007Form
    {
        /// <summary>
        /// Replaced only when it is null or has been disposed.
        /// </summary>
        private static FrmCloseValves form;
        protected GSOGlobeControl globeControl;
        protected GSOFeature[] valves;

        public FrmCloseValves()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 取得唯一的结果窗口并填入阀门；标注过的阀门放进 valveList，供清除分析去掉标注
        /// </summary>
        public static FrmCloseValves getForm(GSOGlobeControl globeControl, GSOFeature[] valves, ArrayList valveList)
        {
            if (form == null || form.IsDisposed)
            {
                form = new FrmCloseValves();
            }
            form.globeControl = globeControl;
            form.valves = valves;
            form.ListValves(valveList);
            return form;
        }

        /// <summary>
        /// 列出阀门并在球上标注其名称，标注过的阀门放进 valveList
        /// </summary>
        protected void ListValves(ArrayList valveList)
        {
            lstValves.Items.Clear();
            foreach (GSOFeature valve in valves)
            {
                // A new label is assigned on each call and replaces any earlier one.
                valve.Label = new GSOLabel();
                valve.Label.Text = valve.Name;
                // valveList belongs to the caller; this method only appends to it.
                valveList.Add(valve);
                lstValves.Items.Add(valve.Name);
            }
            labelCount.Text = "需要关闭的阀门：" + valves.Length + "个";
            // Redraws so the new labels appear.
            globeControl.Refresh();
        }

        private void lstValves_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstValves.SelectedIndex > -1)
            {
                // The selected index points into valves because items were added in array order.
                globeControl.Globe.FlyToFeature(valves[lstValves.SelectedIndex], 0, 45, 100);
            }
        }

        #region Windows 窗体设计器生成的代码
        private Label labelCount;
        protected ListBox lstValves;

        private void InitializeComponent()
        {
            this.labelCount = new Label();
            this.lstValves = new ListBox();
            this.SuspendLayout();
            this.labelCount.Dock = DockStyle.Top;
            this.labelCount.Size = new Size(220, 24);
            this.labelCount.TextAlign = ContentAlignment.MiddleLeft;
            this.lstValves.Dock = DockStyle.Fill;
            this.lstValves.Name = "lstValves";
            this.lstValves.SelectedIndexChanged += new EventHandler(this.lstValves_SelectedIndexChanged);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(220, 240);
            this.Controls.Add(this.lstValves);
            this.Controls.Add(this.labelCount);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FrmCloseValves";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "关阀分析";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
