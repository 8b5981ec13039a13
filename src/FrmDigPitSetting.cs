/*
 * A settings dialog for digging along a line. The constructor shows the caller's current mode,
 * value and width. On OK, the parsed values are copied into the three public fields. The caller
 * should read those fields only after OK, because Cancel leaves them at their defaults of 0 and
 * false.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Zallavo
{
    /// <summary>
    /// 沿线开挖设置：按挖深或按坑底高程开挖，以及沿线开挖的宽度；确定后由调用者读回。
    /// </summary>
    public class FrmDigPitSetting : Office2007Form
    {
        public double m_dDigPitValue;
        public bool m_bDigPitByDepth;
        public double m_dDigPitWidthAlongLine;

        public FrmDigPitSetting(double digPitValue, bool digPitByDepth, double digPitWidthAlongLine)
        {
            InitializeComponent();
            radioByDepth.Checked = digPitByDepth;
            radioByAlt.Checked = !digPitByDepth;
            textBoxValue.Text = digPitValue.ToString();
            textBoxWidth.Text = digPitWidthAlongLine.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double value, width;
            // The value may be any number, including zero or a negative number, because it is
            // either a depth or a pit-bottom altitude. Only the width must be above 0. Both inputs
            // are parsed with the current culture's number format.
            if (!double.TryParse(textBoxValue.Text.Trim(), out value) || !double.TryParse(textBoxWidth.Text.Trim(), out width) || width <= 0)
            {
                MessageBox.Show("请输入正确的开挖值和大于0的宽度！", "提示");
                return;
            }
            m_dDigPitValue = value;
            m_bDigPitByDepth = radioByDepth.Checked;
            m_dDigPitWidthAlongLine = width;
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.radioByDepth = new RadioButton();
            this.radioByAlt = new RadioButton();
            this.labelX1 = new LabelX();
            this.textBoxValue = new TextBoxX();
            this.labelX2 = new LabelX();
            this.textBoxWidth = new TextBoxX();
            this.buttonOK = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.SuspendLayout();
            this.radioByDepth.Location = new System.Drawing.Point(20, 15);
            this.radioByDepth.Size = new System.Drawing.Size(90, 21);
            this.radioByDepth.Text = "按挖深";
            this.radioByAlt.Location = new System.Drawing.Point(120, 15);
            this.radioByAlt.Size = new System.Drawing.Size(100, 21);
            this.radioByAlt.Text = "按坑底高程";
            this.labelX1.Location = new System.Drawing.Point(20, 45);
            this.labelX1.Size = new System.Drawing.Size(120, 21);
            this.labelX1.Text = "挖深/坑底高程(米)：";
            this.textBoxValue.Location = new System.Drawing.Point(145, 45);
            this.textBoxValue.Size = new System.Drawing.Size(90, 21);
            this.labelX2.Location = new System.Drawing.Point(20, 75);
            this.labelX2.Size = new System.Drawing.Size(120, 21);
            this.labelX2.Text = "开挖宽度(米)：";
            this.textBoxWidth.Location = new System.Drawing.Point(145, 75);
            this.textBoxWidth.Size = new System.Drawing.Size(90, 21);
            this.buttonOK.Location = new System.Drawing.Point(55, 112);
            this.buttonOK.Size = new System.Drawing.Size(70, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(140, 112);
            this.buttonCancel.Size = new System.Drawing.Size(70, 23);
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(260, 150);
            this.Controls.AddRange(new Control[] { this.radioByDepth, this.radioByAlt, this.labelX1, this.textBoxValue, this.labelX2, this.textBoxWidth, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "沿线开挖设置";
            this.ResumeLayout(false);
        }
        #endregion

        private RadioButton radioByDepth;
        private RadioButton radioByAlt;
        private LabelX labelX1;
        private TextBoxX textBoxValue;
        private LabelX labelX2;
        private TextBoxX textBoxWidth;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;
    }
}
