/*
 * Holds MainFrm's handlers for saving the layer list, opening management windows, arming polygon
 * picks, capturing the map panel to an image, ground transparency, the greeting text and grid
 * export. Most window handlers check the target form's static IS_OPEN flag before creating an
 * instance; some open modeless with Show and others modal with ShowDialog. The polygon-pick
 * handlers only set the shared trackflag string and switch globeControl1.Globe.Action to
 * TrackPolygon. saveLayerList rewrites configLayerList.xml in the startup folder from the live
 * data sources and a layer tree.
 */
#pragma warning disable 1591

namespace Zallavo
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    using GeoScene;
    using GeoScene.Data;
    using GeoScene.Engine;
    using GeoScene.Globe;
    using MySql.Data.MySqlClient;
    using System.Runtime.InteropServices;
    using System.Drawing;


    public partial class MainFrm : Office2007Form
    {
      
        /// <summary>
        /// Loads the existing XML, empties the Params/dbparams, Params/dblayers and Params/layers
        /// nodes, refills them, then saves. Any exception is caught and ignored, so the file stays
        /// unchanged if the error comes before Save, such as a missing file or missing node.
        /// </summary>
        private void saveLayerList(System.Windows.Forms.TreeNodeCollection treeNodeList)
        {
            string xmlfile = Application.StartupPath+"\\configLayerList.xml";
            try
            {
                XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(xmlfile);
                XmlNode shdbparams = doc.SelectSingleNode("Params/dbparams");
                XmlNode dblayers = doc.SelectSingleNode("Params/dblayers");
                XmlNode layers = doc.SelectSingleNode("Params/layers");
                shdbparams.RemoveAll(); dblayers.RemoveAll(); layers.RemoveAll();
               
                List<GeoScene.Engine.GSODataSource> dslist = new List<GeoScene.Engine.GSODataSource>();
                // Data sources are matched by this composed name. For example, sgdbip "srv",
                // sgdbname "pipe" and sgdbuser "u1" give "srv/pipe_u1".
                string currdsname = Utility.sgdbip + "/" + Utility.sgdbname + "_"+Utility.sgdbuser; 
                // Set on the first matching source. A second matching source hits the break, so at
                // most one shdbparam is written and dslist holds at most one entry.
                bool init = false;

                //保存数据源访问信息
                for (int i = 0; i < globeControl1.Globe.DataManager.DataSourceCount; i++)
                {
                    GSODataSource ds = globeControl1.Globe.DataManager.GetDataSourceAt(i);
                    // Only SqlServerSpatial and OracleSpatial sources are considered. Sources of
                    // any other type are skipped even if the name matches.
                    if (ds != null && (ds.Type == EnumDataSourceType.SqlServerSpatial || ds.Type == EnumDataSourceType.OracleSpatial))
                    {
                        if (ds.Name == currdsname)
                        {
                            if (init) break;
                            init = true;
                            dslist.Add(ds);
                            //save to xml
                            GSODataSourceCnn cnn = ds.GetConnectionInfo();
                            XmlElement paramsd = doc.CreateElement("shdbparam");
                            XmlElement server = doc.CreateElement("ship");
                            server.InnerText = cnn.Server;
                            XmlElement datebasename = doc.CreateElement("shdbname");
                            datebasename.InnerText = cnn.Database;
                            XmlElement username = doc.CreateElement("shusername");
                            username.InnerText = cnn.User;
                            XmlElement password = doc.CreateElement("shpassword");
                            // The password goes through Utility.MD5Encrypt before it is written,
                            // so the stored text is not cnn.Password itself.
                            password.InnerText = Utility.MD5Encrypt(cnn.Password);
                            XmlElement shtype = doc.CreateElement("shtype");
                            if(ds.Type == EnumDataSourceType.SqlServerSpatial)
                                shtype.InnerText = "sqlserver";
                            else
                                shtype.InnerText = "oracle";

                            paramsd.AppendChild(server);
                            paramsd.AppendChild(datebasename);
                            paramsd.AppendChild(username);
                            paramsd.AppendChild(password);
                            paramsd.AppendChild(shtype);

                            shdbparams.AppendChild(paramsd);
                        }
                    }
                }

                //保存图层列表
                for (int i = 0; i < treeNodeList.Count; i++)
                {
                    // Each node's Tag is expected to hold a GSOLayer. The as-cast yields null for
                    // any other Tag, and the exception that follows on layer.Name lands in the
                    // catch.
                    GeoScene.Globe.GSOLayer layer = treeNodeList[i].Tag as GSOLayer;
                    // A layer name with no extension is treated as a database layer. For example,
                    // "roads" gives "" and is written as a dblayer, while "roads.shp" gives ".shp"
                    // and is written as a plain layer.
                    if (Path.GetExtension(layer.Name) == "")
                    {
                        //数据库图层
                        XmlElement dblayernode = doc.CreateElement("dblayer");
                        XmlAttribute dbindex = doc.CreateAttribute("dbindex");
                        // dbindex records the position in dslist of the layer's data source. Since
                        // dslist has at most one entry, the value is "0" on a match; otherwise the
                        // attribute is appended without its Value being set.
                        for (int j = 0; j < dslist.Count; j++)
                        {
                            if (layer.Dataset.DataSource.Name == dslist[j].Name)
                            {
                                dbindex.Value = j.ToString();
                                break;
                            }
                        }
                        dblayernode.Attributes.Append(dbindex);
                        dblayernode.InnerText = layer.Name;
                        dblayers.AppendChild(dblayernode);
                    }
                    else
                    {
                        //矢量图层
                        XmlElement layernode = doc.CreateElement("layer");
                        layernode.InnerText = layer.Name;
                        layers.AppendChild(layernode);
                    }

                }
               
                // The layers are saved in tree order, so the order of the XML elements follows the
                // node order passed in.
                doc.Save(xmlfile);
            }
            catch (System.Exception)
            {
            }
        }
        private void buttonItem_TaskManager_Click(object sender, EventArgs e)
        {
            if (Form_TaksManager.IS_OPEN)
            {
                return;
            }
            // Clears trackflag so any polygon pick armed by another menu item is dropped before
            // the task window opens.
            trackflag = "";
            Form_TaksManager frm = new Form_TaksManager(this.globeControl1);
            // Shown modeless and without an owner, unlike the online-task and event windows, which
            // pass this as owner.
            frm.Show();
           
        }

       private void buttonItem_OnlineTask_Click(object sender, EventArgs e)
        {
            if (Form_OnlineTask.IS_OPEN)
            {
                return;
            }
            Form_OnlineTask Frm2 = new Form_OnlineTask(this.globeControl1);
            Frm2.Show(this);
        }

        private void buttonItem_Event_Click(object sender, EventArgs e)
        {
            if (Form_EventManager.IS_OPEN)
            {
                return;
            }
            Form_EventManager frm = new Form_EventManager(this.globeControl1);
            frm.Show(this);
        }
       

        private void btn_device_Click(object sender, EventArgs e)
        {
            if (FrmEquipmentManage.IS_OPEN)
            {
                return;
            }
            FrmEquipmentManage frm = new FrmEquipmentManage();
            frm.Show(this);
        }

        private void btn_Person_Click(object sender, EventArgs e)
        {
            if (FrmPatrolerManager.IS_OPEN)
            {
                return;
            }
            FrmPatrolerManager frm = new FrmPatrolerManager(this.globeControl1);
            frm.Show(this);
        }

        private void btn_flag_Click(object sender, EventArgs e)
        {
            if (FrmFlagManagers.IS_OPEN)
            {
                return;
            }
            FrmFlagManagers frm = new FrmFlagManagers(this.globeControl1);
            frm.Show();
           
        }

        private void 标识器分类统计ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Switches the globe back to the select tool. There is no IS_OPEN check, so each click
            // creates another FrmBSQStatis.
            globeControl1.Globe.Action = EnumAction3D.ToolSelect;
            FrmBSQStatis frm = new FrmBSQStatis();
            frm.Show(this);
        }

        private void 标识器分类统计ToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            // This only arms the pick by setting the tag and switching to polygon tracking. No form opens
            // here.
            trackflag = "BSQDuoBianXiangStatis";
            globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
        }

        private void btn_constructMap_Click(object sender, EventArgs e)
        {
            // The rectangle spans panelEx5 from its origin to its width and height.
            // getUpperLeftPoint turns the two corners into a top-left point plus width and height
            // through its out parameters.
            Point startPoint = new Point(Convert.ToInt32(0), Convert.ToInt32(0));
            Point endPoint = new Point(Convert.ToInt32(panelEx5.Width), Convert.ToInt32(panelEx5.Height));

            int width, height;
            Point p = getUpperLeftPoint(startPoint, endPoint, out width, out height);
            int endx = p.X + width;
            int endy = p.Y + height;
            Image img = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(img);
            // CopyFromScreen reads screen pixels, so whatever is visible over that rectangle is
            // captured, including any window lying on top of the panel.
            g.CopyFromScreen(p, new Point(0, 0), new Size(width, height));


            SaveFileDialog tsddSaveDlg = new SaveFileDialog();
            // The format is chosen from the typed file's extension below, not from the selected
            // filter entry.
            tsddSaveDlg.Filter = "输出JPEG(*.jpg)|*.jpg|输出PNG(*.png)|*.png|输出BMP(*.bmp)|*.bmp|输出BMP(*.gif)|*.gif";

            if (DialogResult.OK == tsddSaveDlg.ShowDialog())
            {
                // If the extension matches none of the four cases, for example "map.tif", nothing
                // is written and no message is shown.
                string fileType = Path.GetExtension(tsddSaveDlg.FileName);
                // The extension is matched in any case, so ".JPG" writes a JPEG too.
                switch (fileType.ToLower())
                {
                    case ".jpg":
                        img.Save(tsddSaveDlg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case ".png":
                        img.Save(tsddSaveDlg.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case ".bmp":
                        img.Save(tsddSaveDlg.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case ".gif":
                        img.Save(tsddSaveDlg.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                }


            }
        }

        private void slider4ground_ValueChanged(object sender, EventArgs e)
        {
            // The slider gives transparency, so opacity is its complement. For example, a slider
            // value of 30 sets both the ground and the road layer to 70.
            globeControl1.Globe.GroundOpaque = 100 - this.slider4ground.Value;
            // The road layer is looked up by caption on each change. If no layer has caption
            // roadLayerName, only the ground is changed.
            GSOLayer roadlyr = globeControl1.Globe.Layers.GetLayerByCaption(roadLayerName);
            if (roadlyr != null)
            {
                roadlyr.Opaque = (100 - this.slider4ground.Value);
            }
            optiValue = slider4ground.Value;
            // Mirrors the value into sliderGroundTransSet1 through optiValue so the two sliders
            // show the same setting.
            sliderGroundTransSet1.Value = optiValue;

        }

        private void btn_user_info_Click(object sender, EventArgs e)
        {
            if (!FrmSysUserInfoManger.IS_OPEN)
            {
                FrmSysUserInfoManger sys = new FrmSysUserInfoManger();
                sys.ShowDialog();
            }

        }

        private void btn_role_info_Click(object sender, EventArgs e)
        {
            if (FrmRoleInfoManager.IS_OPEN)
            {
                return;
            }
            FrmRoleInfoManager sys = new FrmRoleInfoManager();
            sys.ShowDialog();
        }

        private void btn_resc_info_Click(object sender, EventArgs e)
        {
            if (!SysRescInfoManager.IS_OPEN)
            {
                SysRescInfoManager resc = new SysRescInfoManager();
                resc.ShowDialog();
            }
        }

        private void btn_role_resc_Click(object sender, EventArgs e)
        {
            if (!FrmRoleRescManager.IS_OPEN)
            {
                FrmRoleRescManager role = new FrmRoleRescManager();
                role.ShowDialog();
            }

        }

        private void btn_user_role_Click(object sender, EventArgs e)
        {
            if (FrmUserRole.IS_OPEN)
            {
                return;
            }
            FrmUserRole frmUserRole = new FrmUserRole();
            frmUserRole.ShowDialog();
        }

        private void buttonItem9_Click(object sender, EventArgs e)
        {
            if(FormDocumentManager.IS_OPEN)
            {
                return;
            }
            // The wait cursor stays on until FormDocumentManager raises changeCursor, which is
            // wired to changeCursorToDefault before the modal dialog opens.
            this.Cursor = Cursors.WaitCursor;
            FormDocumentManager form = new FormDocumentManager();
            form.changeCursor += new ChangeCursor(changeCursorToDefault);
            form.ShowDialog();
        }

        private void changeCursorToDefault()
        {
            this.Cursor = Cursors.Default;
        }

        private void btn_password_edit_Click(object sender, EventArgs e)
        {
            if (FrmChangePassword.IS_OPEN)
            {
                return;
            }
            FrmChangePassword frm = new FrmChangePassword();
            frm.ShowDialog();
        }


        private void btn_reset_password_Click(object sender, EventArgs e)
        {
            // The reset window opens only if the user's role string contains this permission text.
            // Otherwise the click is silently ignored.
            if (Utility.userRole.IndexOf("重置密码") < 0)
            {
                return;
            }
            if (Frm_password_reset.IS_OPEN)
            {
                return;
            }
            Frm_password_reset Frm = new Frm_password_reset();
            Frm.ShowDialog();
        }


        private void 标识器街道统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns the globe to the select tool before the IS_OPEN check, so the tool is reset
            // even when the street window is already open.
            globeControl1.Globe.Action = EnumAction3D.ToolSelect;
            if (FrmBSQStreet.IS_OPEN)
            {
                return;
            }
            FrmBSQStreet frm = new FrmBSQStreet();
            frm.ShowDialog();
        }

        private void 标识器街道统计ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Arms the street statistics pick: the tag is set and the globe switches to polygon
            // tracking. No form opens here.
            trackflag = "BSQDuoBianXingStreet";
            globeControl1.Globe.Action = EnumAction3D.TrackPolygon;
        }


        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            int width_str = this.Width;
            string username_str = "欢迎您:" + Utility.userName;
            Graphics g = e.Graphics;
            // The x position comes from the form's width, not the picture box's. For example, a
            // form 1280 wide draws the greeting at x 1100, y 50.
            g.DrawString(username_str, new Font("宋体", 12), new SolidBrush(Color.Black), width_str - 180, 50);
        }

        private void toolStripDropDownButton3_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewX1.Rows.Count > 0)
            {
                // The export name is the text between the full-width colon and the first "|". For
                // "A：xyz|B", i is 1, "|" is at 5 so j is 4, and Substring(2, 3) gives "xyz".
                int i = this.toolStripNumbers.Text.IndexOf("：");
                int j = this.toolStripNumbers.Text.IndexOf("|") - 1;
                // With no "|", IndexOf returns -1 and j becomes -2. j is then reset to the last
                // index so the name runs to the end, which gives "xyz" again for "A：xyz".
                if (j == -2)
                {
                    j = this.toolStripNumbers.Text.Length - 1;
                }
                string aaa = "";
                aaa = this.toolStripNumbers.Text.Substring(i + 1, j - i);
                ExportExcel(aaa, this.dataGridViewX1, null);
            }
            else
            {
                MessageBox.Show("表格内容为空！", "提示");
            }
        }

        /// <summary>
        /// These three are public static, so each is shared by every MainFrm instance and can be
        /// read or set from other classes.
        /// </summary>
        public static bool analysisBool = false;
        public static GSODataSource ds = null;
        public static GSODataSource shds = null;

        /// <summary>
        /// Every field is a string, including lineLength, so a caller must convert it before doing
        /// any arithmetic.
        /// </summary>
        public struct LineStruct
        {
            public string layerName;
            public string layerCode;
            public string lineLength;
            public string hxName;
        }

    }
}

#pragma warning restore 1591
