/*
 * Login dialog that checks a user name and password against a user table and remembers the entry
 * in a small XML file. On Load it sets up shared parameters through Utility and Utility1 and fills
 * the fields from login.xml. On confirm, ValidateUser hashes the password, looks up the user and
 * role, stores them in static Utility fields and writes the fields back to the file. A successful
 * login ends with DialogResult.OK, which lets the caller tell success apart from closing.
 */
namespace Zallavo
{
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Xml;
    using System.Windows.Forms;

    public class FrmLogin : Office2007Form
    {
        private ButtonItem btnAddPipeline2;
        private PictureBox pictureBox1;
        private ButtonX btnOK;
        private TextBox textBoxPassWord;
        private ButtonX btnCancel;
        private CheckBox checkBoxXRememberPassword;
        private TextBox txtUser;
        /// <summary>
        /// login.xml sits in the application's startup folder; ReadXML and WriteXML both use it,
        /// and neither creates it.
        /// </summary>
        public static string filename = (Application.StartupPath + @"\login.xml");
        /// <summary>
        /// Default role text, which nothing in this form changes.
        /// </summary>
        public string rolename = "浏览";
        public string username = "";
        public string department = "";

        private IContainer components = null;

        public FrmLogin()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // ValidateUser also rewrites the XML file on success, so the file is updated before
            // the dialog closes.
            bool flag = this.ValidateUser();
            if (flag)
            {
                this.username = this.txtUser.Text.Trim();
                // Copied into the static Utility.userName so that later code can read the
                // logged-in user without this form.
                Utility.userName = this.txtUser.Text.Trim();
                // A modal caller sees OK only from this line; closing by any other path leaves the
                // result as Cancel.
                base.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("用户名、密码不正确，请重新输入！", "提示");
                // On failure both fields are cleared, so the user has to retype both.
                this.txtUser.Clear();
                this.textBoxPassWord.Clear();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks that the license server host answers a ping and then accepts a TCP connection on
        /// its port. After a first failed ping the loop pings up to two more times. With three
        /// failures, num goes 0, 1, 2, and the method shows a message and returns false. As soon as
        /// any ping succeeds, the result depends only on the TCP connect, which is closed straight
        /// away.
        /// </summary>
        private bool ValiPort()
        {
            Ping ping = new Ping();
            PingReply reply = ping.Send(Utility.localicenseserverip);
            if (reply.Status == IPStatus.Success)
            {
                try
                {
                    TcpClient client = new TcpClient(Utility.localicenseserverip, Utility.localicenseserverport);
                    client.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("端口连接错误！" + ex.Message);
                    return false;
                }
            }
            int num = 0;
            int num2 = 2;
            while (num < num2)
            {
                reply = ping.Send(Utility.localicenseserverip);
                if (reply.Status == IPStatus.Success)
                {
                    try
                    {
                        TcpClient client2 = new TcpClient(Utility.localicenseserverip, Utility.localicenseserverport);
                        client2.Close();
                        return true;
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show("端口连接错误！" + ex2.Message);
                        return false;
                    }
                }
                num++;
                if (num >= num2)
                {
                    MessageBox.Show("重新尝试连接失败");
                    return false;
                }
            }
            return false;
        }

        private bool ValidateUser()
        {
            string str = Utility.MD5Encrypt2(this.textBoxPassWord.Text.Trim());
            // Single quotes in the user name are doubled so they stay inside the SQL string
            // literal. The password goes in as the value from MD5Encrypt2, and the lookup is
            // limited to rows whose SYSNAME is EMS.
            string queryString = "select * from raldeza_userinfotest where USERNAME='" + this.txtUser.Text.Trim().Replace("'", "''") + "' and PASSWORD='" + str + "' AND SYSNAME='EMS'";
            DataTable table = OledbHelper.QueryTable(queryString);
            if ((table != null) && (table.Rows.Count > 0))
            {
                // Only the first matching row is used, and its id becomes the shared
                // Utility.userId.
                Utility.userId = table.Rows[0]["id"].ToString();
                // An empty rid gives the user an empty role and skips the second query.
                if (!string.IsNullOrEmpty(table.Rows[0]["rid"].ToString()))
                {
                    queryString = "select gid from raldeza_userroletest where id=" + table.Rows[0]["rid"].ToString();
                    // The loop stops after the first row, so Utility.userRole holds the first gid
                    // returned, or keeps its earlier value if no row comes back.
                    using (System.Data.OracleClient.OracleDataReader reader = OracleUtils.ExecuteReader(OracleUtils.ConnectionString, CommandType.Text, queryString))
                    {
                        while (reader.Read())
                        {
                            Utility.userRole = reader[0].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    Utility.userRole = "";
                }
                // The file is rewritten only after a successful match, so a failed attempt never
                // changes the saved entry.
                this.WriteXML();
                return true;
            }
            return false;
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            Utility.SetParams();
            Utility1.SetParams();
            base.StartPosition = FormStartPosition.CenterScreen;
            this.ReadXML();
        }

        private void ReadXML()
        {
            if (File.Exists(filename))
            {
                if (!File.Exists(filename))
                {
                    return;
                }
                XmlDocument document = new XmlDocument();
                // With no resolver, external references in the file are not fetched while it
                // loads.
                document.XmlResolver = null;
                try
                {
                    document.Load(filename);
                }
                catch (Exception exception)
                {
                    // A file that cannot be parsed shows the full exception and leaves the fields
                    // empty.
                    MessageBox.Show(exception.ToString());
                    return;
                }
                // Expects a root element named Params with children username, password and
                // isremember, and other children are ignored. An isremember text other than
                // exactly true or false leaves the check box as it was.
                XmlNode node = document.SelectSingleNode("Params");
                XmlNodeList list = null;
                if (node != null)
                {
                    list = node.ChildNodes;
                }
                if (list != null)
                {
                    foreach (XmlNode node2 in list)
                    {
                        if (node2.Name == "username")
                        {
                            this.txtUser.Text = node2.InnerText.Trim();
                            continue;
                        }
                        if (node2.Name == "password")
                        {
                            this.textBoxPassWord.Text = node2.InnerText.Trim();
                            continue;
                        }
                        if (node2.Name == "isremember")
                        {
                            if (node2.InnerText.Trim() == "true")
                            {
                                this.checkBoxXRememberPassword.Checked = true;
                            }
                            else if (node2.InnerText.Trim() == "false")
                            {
                                this.checkBoxXRememberPassword.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        private void WriteXML()
        {
            // Only an existing file is updated. If it is missing nothing is written, and elements
            // absent from it are not added.
            if (File.Exists(filename))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                try
                {
                    document.Load(filename);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "提示");
                    return;
                }
                XmlNode node = document.SelectSingleNode("Params");
                XmlNodeList list = null;
                if (node != null)
                {
                    list = node.ChildNodes;
                }
                if (list != null)
                {
                    foreach (XmlNode node2 in list)
                    {
                        XmlElement element = (XmlElement)node2;
                        if (element.Name == "username")
                        {
                            element.InnerText = this.txtUser.Text.Trim();
                            continue;
                        }
                        if (element.Name == "password")
                        {
                            // The password is kept only while the remember box is checked,
                            // otherwise its element is emptied; the user name is always saved.
                            if (this.checkBoxXRememberPassword.Checked)
                            {
                                element.InnerText = this.textBoxPassWord.Text.Trim();
                            }
                            else
                            {
                                element.InnerText = "";
                            }
                            continue;
                        }
                        if (element.Name == "isremember")
                        {
                            if (this.checkBoxXRememberPassword.Checked)
                            {
                                element.InnerText = "true";
                            }
                            else
                            {
                                element.InnerText = "false";
                            }
                        }
                    }
                }
                document.Save(filename);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmLogin));
            this.btnAddPipeline2 = new ButtonItem();
            this.pictureBox1 = new PictureBox();
            this.btnOK = new ButtonX();
            this.textBoxPassWord = new TextBox();
            this.btnCancel = new ButtonX();
            this.checkBoxXRememberPassword = new CheckBox();
            this.txtUser = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            base.SuspendLayout();
            this.btnAddPipeline2.Name = "btnAddPipeline2";
            this.btnAddPipeline2.SubItemsExpandWidth = 14;
            this.btnAddPipeline2.Text = "添加管线";
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImage = (Image)manager.GetObject("pictureBox1.BackgroundImage");
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x37c, 0x222);
            this.pictureBox1.TabIndex = 0x1d;
            this.pictureBox1.TabStop = false;
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            this.btnOK.ColorTable = eButtonColor.Orange;
            this.btnOK.Location = new Point(0x13d, 0x1ee);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(35, 19);
            this.btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.TabIndex = 0x23;
            this.btnOK.Text = "登录";
            this.btnOK.Click += new EventHandler(this.button1_Click);
            this.textBoxPassWord.Location = new Point(0xd0, 0x1d4);
            this.textBoxPassWord.Name = "textBoxPassWord";
            this.textBoxPassWord.PasswordChar = '*';
            this.textBoxPassWord.Size = new Size(0xce, 0x15);
            this.textBoxPassWord.TabIndex = 0x21;
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.ColorTable = eButtonColor.Orange;
            this.btnCancel.Location = new Point(0x177, 0x1ee);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x26, 0x13);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 0x23;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.checkBoxXRememberPassword.AutoSize = true;
            this.checkBoxXRememberPassword.BackColor = Color.Transparent;
            this.checkBoxXRememberPassword.ForeColor = SystemColors.ControlText;
            this.checkBoxXRememberPassword.Location = new Point(0xc0, 0x1f0);
            this.checkBoxXRememberPassword.Name = "checkBoxXRememberPassword";
            this.checkBoxXRememberPassword.Size = new Size(0x48, 0x10);
            this.checkBoxXRememberPassword.TabIndex = 0x25;
            this.checkBoxXRememberPassword.Text = "记住密码";
            this.checkBoxXRememberPassword.UseVisualStyleBackColor = false;
            this.txtUser.Location = new Point(0xd0, 0x1b7);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(0xce, 0x15);
            this.txtUser.TabIndex = 0x20;
            base.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.FromArgb(0xc2, 0xd9, 0xf7);
            base.BackgroundImage = Zallavo.Properties.Resources.BlueBackstageBgImage;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(0x37c, 0x222);
            base.ControlBox = false;
            base.Controls.Add(this.txtUser);
            base.Controls.Add(this.textBoxPassWord);
            base.Controls.Add(this.checkBoxXRememberPassword);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            base.EnableGlass = false;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.ImeMode = ImeMode.On;
            base.MaximizeBox = false;
            base.Name = "FrmLogin";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "航天科工智能管网管理系统";
            base.Load += new EventHandler(this.FrmLogin_Load);
            base.Click += new EventHandler(this.FrmLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
