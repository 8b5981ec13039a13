/*
 * Keeps one coordinate lookup window, prefilled with the camera's longitude and latitude. Locate
 * checks the input and flies the globe to the point with 200 as its ground-relative height; Close
 * closes the window.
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
    /// 坐标查询：输入经度和纬度，地球飞到该点（在其上方 200 米处俯视）。
    /// </summary>
    public class FrmSetLatLonPos : Office2007Form
    {
        private static FrmSetLatLonPos m_form;
        private GSOGlobeControl m_globeControl;

        public static void ShowForm(GSOGlobeControl globeControl)
        {
            // The form is shown only when created; a closed modeless form is disposed, so the next
            // call creates and shows a fresh one.
            if (m_form == null || m_form.IsDisposed)
            {
                m_form = new FrmSetLatLonPos(globeControl);
                m_form.Show(globeControl.FindForm());
            }
            m_form.Activate();
        }

        private FrmSetLatLonPos(GSOGlobeControl globeControl)
        {
            InitializeComponent();
            m_globeControl = globeControl;
            textBoxLon.Text = globeControl.Globe.CameraState.Longitude.ToString("0.000000");
            textBoxLat.Text = globeControl.Globe.CameraState.Latitude.ToString("0.000000");
        }

        private void buttonLocate_Click(object sender, EventArgs e)
        {
            double lon, lat;
            // Blank fields and bad numbers get separate messages; parsing only runs once both
            // fields have text.
            if (textBoxLon.Text.Trim() == "" || textBoxLat.Text.Trim() == "")
            {
                MessageBox.Show("请输入经度和纬度！", "提示");
            }
            else if (!double.TryParse(textBoxLon.Text.Trim(), out lon) || !double.TryParse(textBoxLat.Text.Trim(), out lat) || Math.Abs(lon) > 180 || Math.Abs(lat) > 90)
            {
                MessageBox.Show("经度应在-180到180之间，纬度应在-90到90之间！", "提示");
            }
            else
            {
                // lon and lat are assigned here because this branch is reached only after both
                // TryParse calls succeed and both ranges hold.
                m_globeControl.Globe.FlyToPosition(new GSOPoint3d(lon, lat, 0), EnumAltitudeMode.RelativeToGround, 0, 0, 200);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows 窗体设计器生成的代码

        private LabelX labelX1;
        private LabelX labelX2;
        private TextBoxX textBoxLon;
        private TextBoxX textBoxLat;
        private ButtonX buttonLocate;
        private ButtonX buttonClose;

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.textBoxLon = new TextBoxX();
            this.textBoxLat = new TextBoxX();
            this.buttonLocate = new ButtonX();
            this.buttonClose = new ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(60, 21);
            this.labelX1.Text = "经度：";
            // 
            // labelX2
            // 
            this.labelX2.Location = new Point(12, 42);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(60, 21);
            this.labelX2.Text = "纬度：";
            // 
            // textBoxLon
            // 
            this.textBoxLon.Location = new Point(78, 12);
            this.textBoxLon.Name = "textBoxLon";
            this.textBoxLon.Size = new Size(160, 21);
            this.textBoxLon.TabIndex = 0;
            // 
            // textBoxLat
            // 
            this.textBoxLat.Location = new Point(78, 42);
            this.textBoxLat.Name = "textBoxLat";
            this.textBoxLat.Size = new Size(160, 21);
            this.textBoxLat.TabIndex = 1;
            // 
            // buttonLocate
            // 
            this.buttonLocate.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonLocate.Location = new Point(82, 76);
            this.buttonLocate.Name = "buttonLocate";
            this.buttonLocate.Size = new Size(75, 23);
            this.buttonLocate.TabIndex = 2;
            this.buttonLocate.Text = "定位";
            this.buttonLocate.Click += new EventHandler(this.buttonLocate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonClose.Location = new Point(163, 76);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "关闭";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // FrmSetLatLonPos
            // 
            this.AcceptButton = this.buttonLocate;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(250, 111);
            this.Controls.AddRange(new Control[] { this.labelX1, this.labelX2, this.textBoxLon, this.textBoxLat, this.buttonLocate, this.buttonClose });
            this.EnableGlass = false;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSetLatLonPos";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "坐标查询";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
