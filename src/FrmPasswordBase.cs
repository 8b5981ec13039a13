/*
 * Shared dialog base for the password forms. Subclasses call Row to stack label and input rows,
 * and each call moves the OK and Cancel buttons below the last row and resizes the form. Load and
 * FormClosing report open state through the abstract SetOpen. The subclass's OK handler stores the
 * new password through SetPassword, which writes its MD5 digest with a parameterized update.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Zallavo
{
    /// <summary>
    /// 密码修改、重置密码的公共部分：一列“标签 输入框”，下面确定、取消按钮；密码以 MD5 存入 raldeza_userinfotest。
    /// </summary>
    public abstract class FrmPasswordBase : Office2007Form
    {
        /// <summary>
        /// This is the top y of the next row. It starts at 20 and grows by 30 with each Row call,
        /// so rows appear in the order they are added.
        /// </summary>
        private int rowTop = 20;
        protected ButtonX btn_ok;
        protected ButtonX btn_cancel;

        protected FrmPasswordBase(string title, string okText, string cancelText)
        {
            this.btn_ok = new ButtonX();
            this.btn_cancel = new ButtonX();
            this.SuspendLayout();
            this.btn_ok.ColorTable = eButtonColor.OrangeWithBackground;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.Text = okText;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            this.btn_cancel.ColorTable = eButtonColor.OrangeWithBackground;
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.Text = cancelText;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetType().Name;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = title;
            this.Load += new EventHandler(this.FrmPasswordBase_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmPasswordBase_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>在按钮上面加一行：标签和输入控件。</summary>
        protected T Row<T>(string label, T control) where T : Control
        {
            Controls.Add(new LabelX { Location = new Point(20, rowTop), Size = new Size(80, 21), Text = label });
            control.Location = new Point(105, rowTop);
            control.Size = new Size(150, 21);
            // Tab order follows the order of Row calls, because the control count grows with each
            // row added.
            control.TabIndex = Controls.Count;
            Controls.Add(control);
            rowTop += 30;
            // Button positions and client height are recomputed after every row. With two rows,
            // rowTop ends at 80, the buttons sit at y 90 and the client area is 290 by 125.
            btn_ok.Location = new Point(60, rowTop + 10);
            btn_cancel.Location = new Point(160, rowTop + 10);
            ClientSize = new Size(290, rowTop + 45);
            return control;
        }

        /// <summary>窗体打开、关闭时设子类的 IS_OPEN。</summary>
        protected abstract void SetOpen(bool open);

        protected abstract void btn_ok_Click(object sender, EventArgs e);

        /// <summary>把 where（其参数为 who）选出的用户的密码设为 password 的 MD5。</summary>
        protected static void SetPassword(string password, string where, OracleParameter who)
        {
            // The where text is joined into the SQL as written, so it must refer to the parameter
            // passed in who. Only the password itself goes in as :pwd.
            OracleUtils.ExecuteNonQuery(OracleUtils.ConnectionString, CommandType.Text, "update raldeza_userinfotest set PASSWORD=:pwd where " + where,
                new OracleParameter("pwd", Utility.MD5Encrypt2(password)), who);
        }

        private void FrmPasswordBase_Load(object sender, EventArgs e)
        {
            SetOpen(true);
        }

        private void FrmPasswordBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetOpen(false);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
