/*
 * A dialog that turns a centre line the user has already drawn into a tunnel. On OK it checks the
 * name and radius, restyles the given feature in place as a gray 3D pipe with that radius, and
 * renames the feature. The caller sees the result through the same feature object, and Cancel
 * leaves the feature untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 创建隧道：沿绘制的中心线按输入的名称和半径生成隧道；取消时由调用者删除中心线。
    /// </summary>
    public class FrmCreateTunnel : Office2007Form
    {
        private GSOGlobeControl globeControl1;
        private GSOFeature m_feature;

        public FrmCreateTunnel(GSOGlobeControl globeControl, GSOFeature centreLine)
        {
            InitializeComponent();
            globeControl1 = globeControl;
            m_feature = centreLine;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double radius;
            // A blank name or a radius that is missing, not a number, zero or negative keeps the
            // dialog open. For example, "3" passes, while "-1" or "abc" does not.
            if (textBoxName.Text.Trim() == "" || !double.TryParse(textBoxRadius.Text.Trim(), out radius) || radius <= 0)
            {
                MessageBox.Show("请输入隧道名称和大于0的半径！", "提示");
                return;
            }
            GSOPipeLineStyle3D style = new GSOPipeLineStyle3D();
            style.Radius = radius;
            style.LineColor = Color.Gray;
            m_feature.Geometry.Style = style;
            m_feature.Name = textBoxName.Text.Trim();
            // The globe is redrawn so the new style shows before the dialog closes.
            globeControl1.Refresh();
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.textBoxName = new TextBoxX();
            this.labelX2 = new LabelX();
            this.textBoxRadius = new TextBoxX();
            this.buttonOK = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(20, 20);
            this.labelX1.Size = new System.Drawing.Size(80, 21);
            this.labelX1.Text = "隧道名称：";
            this.textBoxName.Location = new System.Drawing.Point(105, 20);
            this.textBoxName.Size = new System.Drawing.Size(120, 21);
            this.textBoxName.Text = "隧道";
            this.labelX2.Location = new System.Drawing.Point(20, 50);
            this.labelX2.Size = new System.Drawing.Size(80, 21);
            this.labelX2.Text = "半径(米)：";
            this.textBoxRadius.Location = new System.Drawing.Point(105, 50);
            this.textBoxRadius.Size = new System.Drawing.Size(120, 21);
            this.textBoxRadius.Text = "3";
            this.buttonOK.Location = new System.Drawing.Point(50, 88);
            this.buttonOK.Size = new System.Drawing.Size(70, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 88);
            this.buttonCancel.Size = new System.Drawing.Size(70, 23);
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(250, 125);
            this.Controls.AddRange(new Control[] { this.labelX1, this.textBoxName, this.labelX2, this.textBoxRadius, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "创建隧道";
            this.ResumeLayout(false);
        }
        #endregion

        private LabelX labelX1;
        private TextBoxX textBoxName;
        private LabelX labelX2;
        private TextBoxX textBoxRadius;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;
    }
}
