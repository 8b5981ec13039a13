using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 快速定位 (MainFrm.buttonItem91_Click): the user picks a place of Location.xml or types a longitude,
    /// latitude and height, and the globe flies there. It opens with the current camera position.
    /// </summary>
    public class FrmFlyToPosition : Office2007Form
    {
        private GSOGlobeControl globeControl1;

        public FrmFlyToPosition(GSOGlobeControl globeControl)
        {
            InitializeComponent();
            globeControl1 = globeControl;
            if (Utility.locationList != null)
            {
                foreach (Location location in Utility.locationList)
                {
                    comboBoxLocation.Items.Add(location.NAME);
                }
            }
            GSOCameraState state = globeControl1.Globe.CameraState;
            textBoxLon.Text = state.Longitude.ToString();
            textBoxLat.Text = state.Latitude.ToString();
            textBoxHeight.Text = state.Distance.ToString();
        }

        private void comboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            Location location = Utility.locationList[comboBoxLocation.SelectedIndex];
            if (location.NAME == "")
            {
                return;
            }
            textBoxLon.Text = location.X.ToString();
            textBoxLat.Text = location.Y.ToString();
            textBoxHeight.Text = location.Z.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double lon, lat, height;
            if (!double.TryParse(textBoxLon.Text.Trim(), out lon) || !double.TryParse(textBoxLat.Text.Trim(), out lat) || !double.TryParse(textBoxHeight.Text.Trim(), out height)
                || Math.Abs(lon) > 180 || Math.Abs(lat) > 90 || height <= 0)
            {
                MessageBox.Show("请输入正确的经度、纬度和高度！", "提示");
                return;
            }
            globeControl1.Globe.FlyToPosition(new GSOPoint3d(lon, lat, 0), EnumAltitudeMode.RelativeToGround, 0, 0, height);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxLocation = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.textBoxLon = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxLat = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxHeight = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(12, 15);
            this.labelX1.Size = new System.Drawing.Size(60, 23);
            this.labelX1.Text = "地点：";
            this.labelX2.Location = new System.Drawing.Point(12, 48);
            this.labelX2.Size = new System.Drawing.Size(60, 23);
            this.labelX2.Text = "经度：";
            this.labelX3.Location = new System.Drawing.Point(12, 81);
            this.labelX3.Size = new System.Drawing.Size(60, 23);
            this.labelX3.Text = "纬度：";
            this.labelX4.Location = new System.Drawing.Point(12, 114);
            this.labelX4.Size = new System.Drawing.Size(60, 23);
            this.labelX4.Text = "高度(米)：";
            this.comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocation.Location = new System.Drawing.Point(78, 15);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(180, 22);
            this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocation_SelectedIndexChanged);
            this.textBoxLon.Location = new System.Drawing.Point(78, 48);
            this.textBoxLon.Name = "textBoxLon";
            this.textBoxLon.Size = new System.Drawing.Size(180, 21);
            this.textBoxLat.Location = new System.Drawing.Point(78, 81);
            this.textBoxLat.Name = "textBoxLat";
            this.textBoxLat.Size = new System.Drawing.Size(180, 21);
            this.textBoxHeight.Location = new System.Drawing.Point(78, 114);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(180, 21);
            this.buttonOK.Location = new System.Drawing.Point(78, 150);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.Text = "定位";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new System.Drawing.Point(183, 150);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(280, 190);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.comboBoxLocation);
            this.Controls.Add(this.textBoxLon);
            this.Controls.Add(this.textBoxLat);
            this.Controls.Add(this.textBoxHeight);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlyToPosition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "快速定位";
            this.ResumeLayout(false);
        }
        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxLocation;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxLon;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxLat;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxHeight;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
    }
}
