/*
 * Edits three flight values held in public fields. The caller sets the fields, the Load handler
 * copies them into the text boxes, and OK writes the parsed values back only when all three are
 * valid, then closes the dialog with OK. Cancel closes it with Cancel and leaves the fields
 * unchanged.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 自定义飞行：沿选中线飞行的高度、速度和拐弯速度（MainFrm.buttonItemFXGJ2_Click 读写这三个值）。
    /// </summary>
    public class FrmFlySetDlg : Office2007Form
    {
        public double dFlyAboveLine;
        public double dFlyAloneLineSpeed;
        public double dFlyAloneLineRotateSpeed;

        public FrmFlySetDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is first shown, so the caller must set the fields before showing it.
        /// ToString uses the current culture, which matches the parse in buttonOK_Click.
        /// </summary>
        private void FrmFlySetDlg_Load(object sender, EventArgs e)
        {
            textBoxAbove.Text = dFlyAboveLine.ToString();
            textBoxSpeed.Text = dFlyAloneLineSpeed.ToString();
            textBoxRotateSpeed.Text = dFlyAloneLineRotateSpeed.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double above, speed, rotateSpeed;
            // The height may be any number, including zero or a negative value, but both speeds
            // must be strictly positive. One bad box rejects all three values, so the fields stay
            // untouched and the dialog stays open.
            if (!double.TryParse(textBoxAbove.Text, out above) || !double.TryParse(textBoxSpeed.Text, out speed) || !double.TryParse(textBoxRotateSpeed.Text, out rotateSpeed)
                || speed <= 0 || rotateSpeed <= 0)
            {
                MessageBox.Show("请输入正确的飞行高度和速度！", "提示");
                return;
            }
            dFlyAboveLine = above;
            dFlyAloneLineSpeed = speed;
            dFlyAloneLineRotateSpeed = rotateSpeed;
            // Setting DialogResult on a modal dialog closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxAbove = new System.Windows.Forms.TextBox();
            this.textBoxSpeed = new System.Windows.Forms.TextBox();
            this.textBoxRotateSpeed = new System.Windows.Forms.TextBox();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Text = "飞行高度(米)：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Text = "飞行速度(米/秒)：";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Text = "拐弯速度(度/秒)：";
            this.textBoxAbove.Location = new System.Drawing.Point(122, 14);
            this.textBoxAbove.Name = "textBoxAbove";
            this.textBoxAbove.Size = new System.Drawing.Size(120, 21);
            this.textBoxSpeed.Location = new System.Drawing.Point(122, 44);
            this.textBoxSpeed.Name = "textBoxSpeed";
            this.textBoxSpeed.Size = new System.Drawing.Size(120, 21);
            this.textBoxRotateSpeed.Location = new System.Drawing.Point(122, 74);
            this.textBoxRotateSpeed.Name = "textBoxRotateSpeed";
            this.textBoxRotateSpeed.Size = new System.Drawing.Size(120, 21);
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(86, 106);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(167, 106);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(256, 141);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.textBoxAbove, this.textBoxSpeed, this.textBoxRotateSpeed, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlySetDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自定义飞行";
            this.Load += new System.EventHandler(this.FrmFlySetDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxAbove;
        private System.Windows.Forms.TextBox textBoxSpeed;
        private System.Windows.Forms.TextBox textBoxRotateSpeed;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        #endregion
    }
}
