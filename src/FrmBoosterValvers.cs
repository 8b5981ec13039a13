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
    /// 爆管分析结果：要关闭的阀门（在球上标注）与受影响的管线，点选一项即定位到它
    /// </summary>
    public class FrmBoosterValvers : Office2007Form
    {
        private static FrmBoosterValvers form;
        private GSOGlobeControl globeControl;
        private GSOFeature[] valves;
        private GSOFeature[] affectedPipes;
        private ArrayList valveList;

        public FrmBoosterValvers()
        {
            InitializeComponent();
        }

        public static FrmBoosterValvers getForm(GSOGlobeControl globeControl, GSOFeature[] valves, ArrayList valveList, GSOFeature[] affectedPipes)
        {
            if (form == null || form.IsDisposed)
            {
                form = new FrmBoosterValvers();
            }
            form.globeControl = globeControl;
            form.valves = valves;
            form.valveList = valveList;
            form.affectedPipes = affectedPipes ?? new GSOFeature[0];
            return form;
        }

        /// <summary>
        /// 列出阀门和受影响的管线；阀门标注其名称并放进 valveList，供清除时去掉标注
        /// </summary>
        public void setLstValvesName()
        {
            lstValves.Items.Clear();
            lstPipes.Items.Clear();
            foreach (GSOFeature valve in valves)
            {
                valve.Label = new GSOLabel();
                valve.Label.Text = valve.Name;
                valveList.Add(valve);
                lstValves.Items.Add(valve.Name);
            }
            foreach (GSOFeature pipe in affectedPipes)
            {
                lstPipes.Items.Add(pipe.Name);
            }
            labelValves.Text = "需要关闭的阀门：" + valves.Length + "个";
            labelPipes.Text = "受影响的管线：" + affectedPipes.Length + "条";
            globeControl.Refresh();
        }

        private void lstValves_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstValves.SelectedIndex > -1)
            {
                globeControl.Globe.FlyToFeature(valves[lstValves.SelectedIndex], 0, 45, 100);
            }
        }

        private void lstPipes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstPipes.SelectedIndex > -1)
            {
                globeControl.Globe.FlyToFeature(affectedPipes[lstPipes.SelectedIndex], 0, 45, 200);
            }
        }

        #region Windows 窗体设计器生成的代码
        private Label labelValves;
        private Label labelPipes;
        private ListBox lstValves;
        private ListBox lstPipes;

        private void InitializeComponent()
        {
            this.labelValves = new Label();
            this.labelPipes = new Label();
            this.lstValves = new ListBox();
            this.lstPipes = new ListBox();
            this.SuspendLayout();
            this.labelValves.Location = new Point(8, 6);
            this.labelValves.Size = new Size(204, 20);
            this.lstValves.Location = new Point(8, 28);
            this.lstValves.Name = "lstValves";
            this.lstValves.Size = new Size(204, 100);
            this.lstValves.SelectedIndexChanged += new EventHandler(this.lstValves_SelectedIndexChanged);
            this.labelPipes.Location = new Point(8, 136);
            this.labelPipes.Size = new Size(204, 20);
            this.lstPipes.Location = new Point(8, 158);
            this.lstPipes.Name = "lstPipes";
            this.lstPipes.Size = new Size(204, 100);
            this.lstPipes.SelectedIndexChanged += new EventHandler(this.lstPipes_SelectedIndexChanged);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(220, 266);
            this.Controls.AddRange(new Control[] { this.labelValves, this.lstValves, this.labelPipes, this.lstPipes });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBoosterValvers";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "爆管分析";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
