/*
 * Extends the valve-closing result window with a list of affected pipes. getForm reuses one static
 * instance and replaces its data. Unlike the base getForm, it does not list anything, so
 * setLstValvesName must be called afterwards to fill both lists. Selecting a pipe flies the globe
 * to it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 爆管分析结果：要关闭的阀门（在球上标注）与受影响的管线，点选一项即定位到它
    /// </summary>
    public class FrmBoosterValvers : FrmCloseValves
    {
        /// <summary>
        /// Separate from the base class's static field, so this window and the plain valve window
        /// are tracked apart.
        /// </summary>
        private static FrmBoosterValvers form;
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
            // A null pipe array becomes an empty one, so setLstValvesName shows zero pipes instead
            // of throwing.
            form.affectedPipes = affectedPipes ?? new GSOFeature[0];
            return form;
        }

        /// <summary>
        /// 列出阀门和受影响的管线；阀门标注其名称并放进 valveList，供清除时去掉标注
        /// </summary>
        public void setLstValvesName()
        {
            lstPipes.Items.Clear();
            foreach (GSOFeature pipe in affectedPipes)
            {
                lstPipes.Items.Add(pipe.Name);
            }
            labelPipes.Text = "受影响的管线：" + affectedPipes.Length + "条";
            // Valves go through the base ListValves, which labels them, appends them to valveList
            // and fills the valve list.
            ListValves(valveList);
        }

        private void lstPipes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstPipes.SelectedIndex > -1)
            {
                // The selected index points into affectedPipes because the items were added in
                // array order.
                globeControl.Globe.FlyToFeature(affectedPipes[lstPipes.SelectedIndex], 0, 45, 200);
            }
        }

        #region Windows 窗体设计器生成的代码
        private Label labelPipes;
        private ListBox lstPipes;

        private void InitializeComponent()
        {
            this.labelPipes = new Label();
            this.lstPipes = new ListBox();
            this.SuspendLayout();
            this.labelPipes.Dock = DockStyle.Bottom;
            this.labelPipes.Size = new Size(220, 24);
            this.labelPipes.TextAlign = ContentAlignment.MiddleLeft;
            this.lstPipes.Dock = DockStyle.Bottom;
            this.lstPipes.Name = "lstPipes";
            this.lstPipes.Size = new Size(220, 100);
            this.lstPipes.SelectedIndexChanged += new EventHandler(this.lstPipes_SelectedIndexChanged);
            this.ClientSize = new Size(220, 266);
            this.Controls.Add(this.labelPipes);
            this.Controls.Add(this.lstPipes);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBoosterValvers";
            this.Text = "爆管分析";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
