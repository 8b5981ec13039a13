/*
 * Adds a place picker above the inherited coordinate inputs. The constructor fills the combo box
 * with the names in Utility.locationList, in list order. Choosing a place copies its X, Y and Z
 * into the inherited longitude, latitude and height boxes.
 */
using System;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;

namespace Zallavo
{
    /// <summary>
    /// 快速定位 (MainFrm.buttonItem91_Click): the user picks a place of Location.xml or types a longitude,
    /// latitude and height (above the ground), and the globe flies there. It opens with the current camera position.
    /// </summary>
    public class FrmFlyToPosition : FrmSetFlytoPos
    {
        public FrmFlyToPosition(GSOGlobeControl globeControl) : base(globeControl)
        {
            InitializeComponent();
            altitudeMode = EnumAltitudeMode.RelativeToGround;
            // With no list the combo box stays empty, so the selection handler never runs.
            // Otherwise the item index equals the list index, and
            // comboBoxLocation_SelectedIndexChanged relies on that.
            if (Utility.locationList != null)
            {
                foreach (Location location in Utility.locationList)
                {
                    comboBoxLocation.Items.Add(location.NAME);
                }
            }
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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// The base constructor has already built its controls, so the loop moves only those
        /// controls down 33 pixels. This leaves room for the place row that is added after the
        /// loop.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLocation = new System.Windows.Forms.Label();
            this.comboBoxLocation = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            foreach (Control control in this.Controls)
            {
                control.Top += 33;
            }
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(12, 17);
            this.labelLocation.Text = "地点：";
            this.comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocation.Location = new System.Drawing.Point(86, 14);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(150, 22);
            this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocation_SelectedIndexChanged);
            this.buttonFly.Left = 80;
            this.buttonFly.Text = "定位";
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(161, 139);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(250, 174);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelLocation, this.comboBoxLocation, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlyToPosition";
            this.Text = "快速定位";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label labelLocation;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxLocation;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
    }
}
