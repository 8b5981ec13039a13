/*
 * Keeps one fly-to window that opens with the camera's current longitude, latitude and distance
 * and, on Fly, moves the globe above the typed point. Subclasses may change altitudeMode and open
 * it as a dialog, in which case a successful flight ends it with OK.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 飞行到目标点：输入经度、纬度和高度，地球飞到该点上空（MainFrm.buttonItemFXGJ1_Click）；快速定位（FrmFlyToPosition）也用它。
    /// </summary>
    public class FrmSetFlytoPos : Office2007Form
    {
        private static FrmSetFlytoPos m_form;
        private GSOGlobeControl m_globeControl;
        /// <summary>高度的意义：飞行到目标点为绝对高度，快速定位为离地高度。</summary>
        protected EnumAltitudeMode altitudeMode = EnumAltitudeMode.Absolute;

        /// <summary>
        /// Creates the window only when none exists or the old one was disposed, shows it owned by
        /// the globe's form if hidden, then brings it forward.
        /// </summary>
        public static void ShowForm(GSOGlobeControl globeControl)
        {
            if (m_form == null || m_form.IsDisposed)
            {
                m_form = new FrmSetFlytoPos(globeControl);
            }
            if (!m_form.Visible)
            {
                m_form.Show(globeControl.FindForm());
            }
            m_form.Activate();
        }

        /// <summary>
        /// Protected, so only this class and its subclasses create it.
        /// </summary>
        protected FrmSetFlytoPos(GSOGlobeControl globeControl)
        {
            InitializeComponent();
            m_globeControl = globeControl;
            GSOCameraState camera = globeControl.Globe.CameraState;
            textBoxLon.Text = camera.Longitude.ToString("0.000000");
            textBoxLat.Text = camera.Latitude.ToString("0.000000");
            // The camera distance, rounded to a whole number, fills the height box.
            textBoxHeight.Text = camera.Distance.ToString("0");
        }

        private void buttonFly_Click(object sender, EventArgs e)
        {
            double lon, lat, height;
            // Rejected unless all three parse, longitude is within ±180, latitude within ±90 and
            // height above 0; latitude 91 or height 0 both show the message.
            if (!double.TryParse(textBoxLon.Text, out lon) || !double.TryParse(textBoxLat.Text, out lat) || !double.TryParse(textBoxHeight.Text, out height)
                || Math.Abs(lon) > 180 || Math.Abs(lat) > 90 || height <= 0)
            {
                MessageBox.Show("请输入正确的经度、纬度和高度！", "提示");
                return;
            }
            // height is the last FlyToPosition argument and is read according to altitudeMode.
            m_globeControl.Globe.FlyToPosition(new GSOPoint3d(lon, lat, 0), altitudeMode, 0, 0, height);
            // 以对话框打开时（快速定位）飞行后关闭
            if (Modal)
            {
                // Setting DialogResult on a modal form closes it; a modeless one stays open for
                // further flights.
                DialogResult = DialogResult.OK;
            }
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLon = new System.Windows.Forms.TextBox();
            this.textBoxLat = new System.Windows.Forms.TextBox();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.buttonFly = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Text = "经度：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Text = "纬度：";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Text = "高度(米)：";
            this.textBoxLon.Location = new System.Drawing.Point(86, 14);
            this.textBoxLon.Name = "textBoxLon";
            this.textBoxLon.Size = new System.Drawing.Size(150, 21);
            this.textBoxLat.Location = new System.Drawing.Point(86, 44);
            this.textBoxLat.Name = "textBoxLat";
            this.textBoxLat.Size = new System.Drawing.Size(150, 21);
            this.textBoxHeight.Location = new System.Drawing.Point(86, 74);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(150, 21);
            this.buttonFly.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonFly.Location = new System.Drawing.Point(161, 106);
            this.buttonFly.Name = "buttonFly";
            this.buttonFly.Size = new System.Drawing.Size(75, 23);
            this.buttonFly.Text = "飞行";
            this.buttonFly.Click += new System.EventHandler(this.buttonFly_Click);
            this.AcceptButton = this.buttonFly;
            this.ClientSize = new System.Drawing.Size(250, 141);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.textBoxLon, this.textBoxLat, this.textBoxHeight, this.buttonFly });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSetFlytoPos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "飞行到目标点";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        protected System.Windows.Forms.TextBox textBoxLon;
        protected System.Windows.Forms.TextBox textBoxLat;
        protected System.Windows.Forms.TextBox textBoxHeight;
        protected DevComponents.DotNetBar.ButtonX buttonFly;
        #endregion
    }
}
