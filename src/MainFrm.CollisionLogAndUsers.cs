/*
 * Partial main-form logic for a 3D pipeline globe. It covers SQL-style querying of pipeline
 * layers, collision-analysis UI state, database connection and backup, particle effects, label
 * creation and marker-layer visibility, pipeline connectivity checks, the marker/sensor tree's
 * context menus and check propagation, and opening the user form. Most handlers work directly on
 * globeControl1.Globe and its layers. Collision handlers coordinate through the shared trackflag
 * field, the Globe.Action mode, the temporary layerTemp and the grids dataGridViewX4/X5. The
 * connectivity check leaves its selected features, layers and result features in form fields for
 * later use.
 */
namespace Zallavo
{
    using DevComponents.DotNetBar;
    using GeoScene.Data;
    using GeoScene.Engine;
    using GeoScene.Globe;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OracleClient;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Web.Services;
    using System.Windows.Forms;
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        
        #region 日志信息
        private void buttonItem107_Click(object sender, EventArgs e)
        {
            // Logs the action under the current user, then clears any previous query result so the
            // status bar shows 0 records for m_CurrentQueryLayer before the query dialog opens.
            LogManager.saveLog(Utility.userName, buttonItem107.Text);
            if (dataGridViewX1.DataSource != null)
            {
                dataGridViewX1.DataSource = null;
                toolStripNumbers.Text = " 管线类型： " + m_CurrentQueryLayer + "|| " + "共有：" + 0 + " 条记录 || ";
            }
            // Collects captions of pipeline layers that can be queried. Only children of the
            // "新添加图层" node are examined. A node's Tag is a '|'-separated string whose second field
            // is the layer caption, so a Tag like "a|给水管线" yields "给水管线". The caption must contain
            // "管线" and its dataset must have fields.
            List<string> layerNames = new List<string>();
            //遍历图层数，提取图层中包涵"管线"图层
            foreach (TreeNode node in layerTree.Nodes)
            {
                if (node.Text == "新添加图层")
                {
                    foreach (TreeNode inNode in node.Nodes)
                    {
                        if (inNode.Tag.ToString().Split('|')[1].ToString().Contains("管线"))
                        {
                            if (HasFields(inNode.Tag.ToString().Split('|')[1].ToString()))
                                layerNames.Add(inNode.Tag.ToString().Split('|')[1].ToString());
                        }

                    }
                }
            }
            // Hands the globe, the result grid, the fixed role string "admin" and the filtered
            // caption list to the query dialog, which fills dataGridViewX1.
            FrmQuerySQL.ShowForm(this.globeControl1, this.dataGridViewX1, "admin", layerNames);
        }

        /// <summary>
        /// Returns true only when a layer with this caption exists, its dataset is a
        /// GSOFeatureDataset, and that dataset has at least one field. Opening the dataset is
        /// needed before FieldCount is read, so calling this also leaves the dataset open.
        /// </summary>
        private bool HasFields(string layerName)
        {
            GSOLayer m_Layer = globeControl1.Globe.Layers.GetLayerByCaption(layerName);
            if (m_Layer == null) return false;
            GSOFeatureLayer featurelayer = m_Layer as GSOFeatureLayer;
            GSOFeatureDataset ds = m_Layer.Dataset as GSOFeatureDataset;
            if (ds == null) return false;
            ds.Open();
            if (ds.FieldCount > 0)
                return true;
            else
                return false;
        }

       /// <summary>
       /// 与点图层相交指定管线350米相交区内的窨井情况
       /// </summary>
       /// <param name="polygon"></param>
       /// <param name="pointLayerName"></param>
       /// <returns></returns>
       private GSOFeatures Intersect_PointLayer(GSOGeoPolygon3D polygon, string pointLayerName)
       {
           // Returns null when no layer has this caption. Otherwise a null polygon means every
           // feature in the layer is taken, and a non-null polygon limits the result to features
           // inside it. The result count is recorded in workWellLen under the layer name.
           GSOLayer m_Layer = globeControl1.Globe.Layers.GetLayerByCaption(pointLayerName);
			if (m_Layer == null)
			{
				return null;
			}
			GSOFeatureLayer m_FeatureLayer = m_Layer as GSOFeatureLayer;
			GSOFeatureDataset m_FeatureDataset = m_Layer.Dataset as GSOFeatureDataset;
			GSOFeatures m_Features;
			if (polygon == null)
			{
				m_Features = m_Layer.GetAllFeatures();
			}
			else
           {
				m_Features = m_Layer.FindFeaturesInPolygon(polygon, false);
           }
           //选中的350米缓冲区个窨井的数量
			workWellLen.Add(pointLayerName,m_Features.Length);
			return m_Features;
       }
        #endregion

        
        #region 碰撞分析
        private void checkBoxX3_CheckedChanged(object sender, EventArgs e)
        {
            // Highlights from a previous analysis are removed whichever way the box is toggled.
            clearFeatureHighLight();
            if (checkBoxX3.Checked)
            {
                // Entering collision mode wipes old analysis graphics, temporary features and both
                // result grids. It disables the layer combo and starts ROI tracking tagged with
                // trackflag "collision".
                globeControl1.Globe.ClearAnalysis();
                layerTemp.RemoveAllFeature();
                globeControl1.Refresh();
                this.comboBoxEx2.Enabled = false;
                this.dataGridViewX4.Rows.Clear();
                this.dataGridViewX5.Rows.Clear();
                trackflag = "collision";
                globeControl1.Globe.Action = EnumAction3D.TrackROI;
            }
            else
            {
                this.comboBoxEx2.Enabled = true;
            }
        }
        private void checkBoxX4_CheckedChanged(object sender, EventArgs e)
        {
            clearFeatureHighLight();
            // The layer combo is usable only while this mode is checked.
            this.comboBoxEx2.Enabled = this.checkBoxX4.Checked;
            if (checkBoxX4.Checked)
            {
                // Stops any ROI tracking and clears trackflag. Setting SelectedIndex to -1 leaves
                // the combo empty, so its change handler does nothing until a layer is picked.
                globeControl1.Globe.Action = EnumAction3D.None;
                trackflag = "";
                this.dataGridViewX4.Rows.Clear();
                this.dataGridViewX5.Rows.Clear();
                this.comboBoxEx2.SelectedIndex = -1;
            }
            globeControl1.Globe.ClearAnalysis();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }
        private void comboBoxEx2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 is skipped, which happens when other handlers reset the combo.
            if (this.comboBoxEx2.SelectedIndex > -1)
            {
                this.listBox2.Items.Clear();
                this.dataGridViewX4.Rows.Clear();
                this.dataGridViewX5.Rows.Clear();
                // Lists every feature of the chosen layer in dataGridViewX4, one row per feature
                // with the layer caption in column 0 and the feature name in column 1. Returns
                // with empty grids if the caption no longer matches a layer.
                GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(this.comboBoxEx2.SelectedItem.ToString());
                if (layer == null) return;
                GSOFeatureLayer m_FeatureLayer = layer as GSOFeatureLayer;
                GSOFeatureDataset m_FeatureDataset = layer.Dataset as GSOFeatureDataset;
                GSOFeatures Features = layer.GetAllFeatures();
                for (int i = 0; i < Features.Length; i++)
                {
                    int num2 = this.dataGridViewX4.Rows.Add();
                    this.dataGridViewX4.Rows[num2].Cells[0].Value = this.comboBoxEx2.SelectedItem.ToString();
                    this.dataGridViewX4.Rows[num2].Cells[1].Value = Features[i].Name;
                }
            }
        }
        /// <summary>
        /// Walks every feature layer and turns off feature highlighting. For line-styled geometry
        /// it also hides direction arrows and marks the geometry modified so the change is redrawn.
        /// </summary>
        private void clearFeatureHighLight()
        {
            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                GSOLayer layer = globeControl1.Globe.Layers[i];
                if (layer is GSOFeatureLayer)
                {
                    GSOFeatures features = layer.GetAllFeatures();
                    for (int j = 0; j < features.Length; j++)
                    {
                        GSOFeature m_Feature = features[j];
                        m_Feature.HighLight = false;
                        GSOLineStyle3D style = m_Feature.Geometry.Style as GSOLineStyle3D;
                        if (style != null)
                        {
                            style.ArrowVisible = false;
                            m_Feature.Geometry.SetModified(true);
                        }
                    }
                }
            }
            //解决有时候高亮不取消问题
            if (globeControl1.Globe.Action == EnumAction3D.TrackROI)
            {
                globeControl1.Globe.Action = EnumAction3D.None;
                globeControl1.Globe.Action = EnumAction3D.TrackROI;
            }
        }
        private void buttonX8_Click(object sender, EventArgs e)
        {
            trackflag = "";
            globeControl1.Globe.Action = EnumAction3D.None;
            // Unchecking these boxes raises their CheckedChanged handlers, and the checkBoxX3
            // handler re-enables the combo. The combo is therefore disabled again after both
            // unchecks, so this order must be kept.
            this.checkBoxX3.Checked = false;
            this.checkBoxX4.Checked = false;
            this.comboBoxEx2.SelectedIndex = -1;
            this.comboBoxEx2.Enabled = false;
            this.dataGridViewX4.Rows.Clear();
            this.dataGridViewX5.Rows.Clear();
            this.listBox2.Items.Clear();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }
        //碰撞分析结果导出
        private void buttonX6_Click(object sender, EventArgs e)
        {
            // Exports only when the collision result grid has rows; listBox2 is passed along with
            // it.
            if (this.dataGridViewX5.Rows.Count > 0)
            {
                ExportExcel("碰撞分析", dataGridViewX5, listBox2);
            }
            else
            {
                MessageBox.Show("表格内容为空！", "提示");
                return;
            }
        }
        #endregion

        #region 系统设置导出
        //导出CAD
        private void btnExportCAD_Click(object sender, EventArgs e)
        {
            // Opens the CAD export dialog modally with the globe and the list of pipeline layer
            // names.
            FrmExportCADS frmOutCad = new FrmExportCADS(globeControl1, m_PipelineLayerNames);
            frmOutCad.ShowDialog();
        }
        private void ConnectDB(object sender, EventArgs e)
        {
            // The dataset chosen in the settings dialog comes back through the static
            // FrmDatabaseParaSetting.ds and is copied into this form's ds field. It is used only
            // when the dialog returns OK.
            FrmDatabaseParaSetting convert = new FrmDatabaseParaSetting(globeControl1);
            if (convert.ShowDialog() == DialogResult.OK)
            {

                ds = FrmDatabaseParaSetting.ds;
                if (ds != null)
                {
                    // Turned off on every newly chosen dataset.
                    ds.IsCloseSaved = false;
                }
            }
        }
        private void buttonItem80_Click(object sender, EventArgs e)
        {
            FrmValiData convert = new FrmValiData(this.globeControl1);
            convert.ShowDialog();
        }
        private void addNodeToLayerManagerNode(GSOLayer layer)
        {
            // A null layer adds nothing. The layer's georeference is checked first, then a node
            // tagged with the layer itself is inserted at index 0, so the newest layer appears at
            // the top with its checkbox matching the layer's visibility.
            if (layer != null)
            {
                GSODataset ds = layer.Dataset;
                CheckDatasetGeoReference(layer.Dataset, "");
                TreeNode tn = new TreeNode();
                tn.Tag = layer;
                tn.Text = layer.Dataset.Caption;
                tn.ImageIndex = 0;
                tn.SelectedImageIndex = 0;
                tn.Checked = layer.Visible;
                layerManagerNode.Nodes.Insert(0, tn);
                layerManagerNode.Expand();
            }
        }

        /// <summary>
        /// 备份数据到指定路径下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackDatabase_Click(object sender, EventArgs e)
        {
            // Nothing is backed up unless the user confirms.
            if (MessageBox.Show("是否确定要备份数据库文件", "信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                try
                {
                    //获取当前时间
                    DateTime dt = DateTime.Now;
                    //获取日期
                    string day = dt.GetDateTimeFormats('D')[0].ToString();
                    //获取时间
                    string time = (System.DateTime.Now.ToString("HH时mm分ss秒")).Trim();
                    //给出备份文件名
                    string dateTime = day+"("+time+")";
                    string Database = "";
                    string dbName = Utility.dbdatabase == null ? "" : Utility.dbdatabase;
                    // Finds the physical file path of the configured database. Single quotes in
                    // the name are doubled so the name stays inside the string literal; a null
                    // name is treated as empty.
                    string Sqldb = "select filename from master..sysdatabases where name='" + dbName.Replace("'", "''") + "'";
                    DataTable df = OledbHelper.ExecuteDataTable(Sqldb);
                    if (df != null && df.Rows.Count > 0)
                    {
                        Database = df.Rows[0][0].ToString().Trim();
                        // Cuts the path back to its directory using the last backslash, or the
                        // last forward slash if there is none, so the backup is written next to
                        // the database file. With no row returned, Database stays empty and the
                        // backup path starts with a bare backslash.
                        int index = Database.LastIndexOf("\\") == -1 ? Database.LastIndexOf("/") : Database.LastIndexOf("\\");
                        Database = Database.Substring(0, index);
                    }
                    Database = Database + "\\管网数据库" + dateTime + ".bak";
                    OracleCommand cmd = new OracleCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = connBackup;
                    // Brackets in the database name and quotes in the path are doubled so each
                    // stays within its delimiter. "with init" overwrites an existing backup set at
                    // that path.
                    cmd.CommandText = "backup database [" + dbName.Replace("]", "]]") + "] to disk='" + Database.Replace("'", "''") + "' with init";
                    connBackup.Open();
                    int rowAffacted = cmd.ExecuteNonQuery();
                    MessageBox.Show("数据库文件备份成功", "提示");
                }
                catch (Exception ex)
                {
                    // Any failure in the lookup, the connection or the backup is shown in full to
                    // the user instead of being thrown.
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    // connBackup is closed whether the backup succeeded or failed.
                    connBackup.Close();
                }
            }
        }
        #endregion

        #region 标注相关功能函数
        /// <summary>
        /// 在三维窗口选中最小流量的节点处显示火焰效果
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        private void AddFire(double x, double y, double z)
        {

            // Removes the first memory-layer feature named "粒子要素" before adding a new one.
            // Repeated calls therefore move one effect rather than stacking them, and this fire
            // and the fountain below replace each other because they share that name.
            GSOFeatures fs = this.globeControl1.Globe.MemoryLayer.GetFeatureByName("粒子要素", true);
            if (fs.Length > 0) this.globeControl1.Globe.MemoryLayer.RemoveFeatureByID(fs[0].ID);  //不断地再添加一个火焰效果
            //获取资源文件夹路径
            String path = Application.StartupPath + "/Resource";
            GSOGeoParticle m_GeoParticle = new GSOGeoParticle();
            m_GeoParticle.SetPosition(x, y, z);
            // Absolute altitude mode places the effect at exactly z, not relative to the terrain.
            m_GeoParticle.AltitudeMode = EnumAltitudeMode.EAM_Absolute;
            //环形粒子发射器
            GSORingParticleEmitter m_RingParticleEmitter = new GSORingParticleEmitter();
            m_RingParticleEmitter.TexturePath = path + "/ParticleImage/flare1.png";
            //粒子大小Fix
            m_RingParticleEmitter.SetSizeFix(1.0f, 1.0f);
            //粒子速度
            m_RingParticleEmitter.VelFix = 1.0f;
            //粒子速度的随机范围（-1和1之间）
            m_RingParticleEmitter.VelRnd = 5.0f;
            //粒子初始方向(XY平面）
            m_RingParticleEmitter.AngleXYFix = 0.0f;
            //随机0~180度
            m_RingParticleEmitter.AngleXYRnd = 180.0f;
            //粒子初始方向（XZ平面）
            m_RingParticleEmitter.AngleXZFix = 90.0f;
            //不随机
            m_RingParticleEmitter.AngleXZRnd = 0.0f;
            //粒子生命值（秒）
            m_RingParticleEmitter.LifeFix = 0.5f;
            //不随机
            m_RingParticleEmitter.LifeRnd = 0.0f;

            //粒子旋转量
            m_RingParticleEmitter.RotFix = 0.0f;
            //不随机
            m_RingParticleEmitter.RotRnd = 0.0f;
            //不随机
            m_RingParticleEmitter.RotVelFix = 0.0f;
            //不随机
            m_RingParticleEmitter.RotVelRnd = 0.0f;
            //发射频率
            m_RingParticleEmitter.EmitPerSec = 100.0f;

            // Luminance adding is on for the fire, while the fountain turns it off.
            m_RingParticleEmitter.IsLumAdded = true;
            //多色显示
            m_RingParticleEmitter.ColorRndStart = Color.White;
            m_RingParticleEmitter.ColorRndEnd = Color.Red;

            //色彩渐变效果器，先深色，再浅色
            GSOColorParticleEffector m_ColorEffector = new GSOColorParticleEffector();
            // A color effector is attached with start time 0 and end time -1.
            m_ColorEffector.SetColorChanged(0, -1, -1, 0.0f);
            m_ColorEffector.StartTime = 0.0f;
            m_ColorEffector.EndTime = -1.0f;
            m_RingParticleEmitter.AddEffector(m_ColorEffector);

            m_GeoParticle.AddEmitter(m_RingParticleEmitter);

            // Play is called before the geometry is wrapped in a feature and added to the memory
            // layer.
            m_GeoParticle.Play();
            //粒子要素
            GSOFeature m_Feature = new GSOFeature();
            m_Feature.Geometry = m_GeoParticle;
            m_Feature.Name = "粒子要素";
            //把粒子要素加到MemoryLayer里
            this.globeControl1.Globe.MemoryLayer.AddFeature(m_Feature);
        }
        private void AddFountain(double x, double y, double z)
        {

            // Same replace-by-name step as AddFire, so only one "粒子要素" feature is kept from either
            // method.
            GSOFeatures fs = this.globeControl1.Globe.MemoryLayer.GetFeatureByName("粒子要素", true);
            if (fs.Length > 0) this.globeControl1.Globe.MemoryLayer.RemoveFeatureByID(fs[0].ID);  //不断地再添加一个火焰效果
            //获取资源文件夹路径
            String path = Application.StartupPath + "/Resource";
            GSOGeoParticle m_GeoParticle = new GSOGeoParticle();
            m_GeoParticle.SetPosition(x, y, z);
            // Absolute altitude, like the fire.
            m_GeoParticle.AltitudeMode = EnumAltitudeMode.EAM_Absolute;
            //点粒子发射器
            GSOPointParticleEmitter m_RingParticleEmitter = new GSOPointParticleEmitter();
            m_RingParticleEmitter.TexturePath = path + "/ParticleImage/test.png";
            //粒子大小Fix
            m_RingParticleEmitter.SetSizeFix(0.5f, 2.0f);
            //粒子速度
            m_RingParticleEmitter.VelFix = 10.0f;
            //粒子速度的随机范围（-1和1之间）
            m_RingParticleEmitter.VelRnd = 2.0f;
            //重力加速度
            m_RingParticleEmitter.GravityAcc = 9.8f;
            //粒子初始方向(XY平面）
            m_RingParticleEmitter.AngleXYFix = 0.0f;
            //随机0~180度
            m_RingParticleEmitter.AngleXYRnd = 180.0f;
            //粒子初始方向（XZ平面）
            m_RingParticleEmitter.AngleXZFix = 88.0f;
            //随机0~2度
            m_RingParticleEmitter.AngleXZRnd = 2.0f;
            //粒子生命值（秒）
            m_RingParticleEmitter.LifeFix = 5.0f;
            // Particle lifetime is 5 s with a random range of 1 s.
            m_RingParticleEmitter.LifeRnd = 1.0f;

            //粒子旋转量
            m_RingParticleEmitter.RotFix = 0.0f;
            m_RingParticleEmitter.RotRnd = 0.0f;
            m_RingParticleEmitter.RotVelFix = 0.0f;
            m_RingParticleEmitter.RotVelRnd = 0.0f;
            //发射频率
            m_RingParticleEmitter.EmitPerSec = 1000.0f;

            //控制粒子的颜色
            //起始颜色
            m_RingParticleEmitter.ColorRndStart = Color.FromArgb(33, 255, 255, 255);
            //终止颜色
            m_RingParticleEmitter.ColorRndEnd = Color.FromArgb(11, 255, 255, 255);
            // Unlike the fire, the fountain uses gravity (9.8), 1000 particles per second, a
            // nearly vertical direction of 88° ± 2° and faint translucent white colors without
            // luminance adding.
            m_RingParticleEmitter.IsLumAdded = false;

            m_GeoParticle.AddEmitter(m_RingParticleEmitter);
            m_GeoParticle.Play();
            //粒子要素
            GSOFeature m_Feature = new GSOFeature();
            m_Feature.Geometry = m_GeoParticle;
            m_Feature.Name = "粒子要素";
            //把粒子要素加到MemoryLayer里
            this.globeControl1.Globe.MemoryLayer.AddFeature(m_Feature);
        }
        /// <summary>
        /// 获取指定图层图片标注的最大从0开始的编号
        /// </summary>
        /// <param name="layer">标注图层，如 A1管线标高标注</param>
        /// <returns></returns>
        public int getLabelName(GSOLayer layer)
        {
            // The initial -1 never survives. With no features the result is 0, and otherwise
            // int.TryParse always overwrites retNum. For example a last name of "10" gives 10,
            // while a non-numeric name such as "a" gives 0.
            int retNum = -1;
            if (layer.GetAllFeatures().Length > 0)
            {
                // Only the name of the last feature in the layer is read; earlier names are not
                // compared.
                string feaName = layer.GetAllFeatures()[layer.GetAllFeatures().Length - 1].Name;  //获取最后一个标注的名称string类型
                int.TryParse(feaName, out retNum);  //名称转换成数字，如“10”转换成10
            }
            else
            {
                retNum = 0;  //如果没有任何一个标注，则从0开始标注
            }
            return retNum;
        }
        /// <summary>
        /// 地图控制，指定的标注中只有一个标注显示，其余的全部被隐藏
        /// </summary>
        /// <param name="layerName"></param>
        public void setMarkerLayerUnVisible(string layerName)
        {
            // Marker layer captions. Index i here must match the order of the children under the
            // first root of layerMarkerTree, because the checkbox at that same index is updated.
            string[] markStrArray = { "标高标注", "管径标注", "埋深标注", "坐标标注", "坡度标注", "属性标注", "自定义标注", "距离标注", "红线工具" ,"扯旗标注"};
            #region 判断树的节点上的顺序
            //添加图层之后有个排序问题
            for (int i = 0; i < markStrArray.Length; i++)
            {

                GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(markStrArray[i]);
                if (layer != null)
                {
                    // Every other marker layer that exists is hidden and its tree checkbox
                    // cleared, if the tree has a child at that index. Captions with no matching
                    // layer are skipped.
                    if (markStrArray[i] != layerName)
                    {
                        layer.Visible = false;
                        if (layerMarkerTree.Nodes[0].Nodes.Count > i)
                        {

                            this.layerMarkerTree.Nodes[0].Nodes[i].Checked = false;
                        }
                    }
                    else
                    {
                        // The named layer is made visible, but each feature in it is hidden one by
                        // one. Per the inline comment, only the display changes and the data stays
                        // as it is.
                        layer.Visible = true;
                        for (int j = 0; j < layer.GetAllFeatures().Length; j++)
                        {
                            GSOFeature fea = layer.GetAt(j);
                            if (fea != null)
                            {
                                fea.Visible = false;  ////形象上的显示，数据不变
                            }
                        }
                        if (layerMarkerTree.Nodes[0].Nodes.Count > i)
                        {
                            this.layerMarkerTree.Nodes[0].Nodes[i].Checked = true;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the first selected object only if it is a polyline feature drawn with a pipeline
        /// style. An empty selection, a missing feature, a non-line geometry or a non-pipeline
        /// style all return null.
        /// </summary>
        private GSOFeature IsPipeLineOfSelectedObj()
        {
            GSOFeature fea = null;
            if (globeControl1.Globe.SelObjectCount < 1)
            {
                return null;
            }
            GSOLayer layer = null;
            globeControl1.Globe.GetSelectObject(0, out fea, out layer);  //返回3D对象选中的要素
            if (fea == null) return null;
            GSOGeoPolyline3D polyline = fea.Geometry as GSOGeoPolyline3D;
            if (polyline == null)    //如果实体不是线
            {
                return null;
            }
            GSOPipeLineStyle3D editstyle = polyline.Style as GSOPipeLineStyle3D;
            if (editstyle == null)   //如果实体的形状不是管线形状
            {
                return null;
            }
            return fea;
        }

        private GSOFeature createLabel(GSOLayer layer, GSOFeature feature, GSOGeoPoint3D point, string labelName, string featureName, GSOPoint2d point2d)
        {
            #region 删除原先可能存在的标注
            // Before reusing the location, the layer is scanned from the end for a point feature
            // whose X, Y and Z exactly equal the new point, and the first match is removed. Going
            // backwards keeps RemoveAt from shifting indices still to be visited.
            for (int i = layer.GetAllFeatures().Length - 1; i >= 0; i--)
            {
                GSOFeature featurelink = layer.GetAt(i);
                if (featurelink != null && featurelink.Geometry != null && featurelink.Geometry.Type == GSOEnumGeoType3D.GT3_Point)
                {
                    GSOGeoPoint3D pointlink = featurelink.Geometry as GSOGeoPoint3D;
                    if (pointlink.X == point.X && pointlink.Y == point.Y && pointlink.Z == point.Z)
                    {
                        layer.RemoveAt(i);
                        break;
                    }
                }
            }
            #endregion
            //将标签的高度模式设置为绝对高度，私有变量
            point.AltitudeMode = EnumAltitudeMode.EAM_Absolute;  //以绝对地面高度显示
            // The caller's feature is filled in and returned but not added to the layer here; only
            // the old label is removed from the layer.
            feature.Geometry = point;
            //标注名称==标签显示内容
            feature.Name = featureName;
            GSOLabel label = new GSOLabel();
            label.Text = labelName;
            //新建一个标签风格，标记外观形状
            label.Style = new GSOLabelStyle();
            //不透明显示
            label.Style.Opaque = 0.8;
            //标记轮廓线颜色
            label.Style.OutlineColor = System.Drawing.Color.Gray;
            // The traction (leader) line ends at the given screen-space offset point2d.
            label.Style.TractionLineEndPos = point2d;
            //线段标框粗细
            label.Style.OutlineWidth = 1.0;
            //线段粗细
            label.Style.TracktionLineWidth = 1.0;
            //线段颜色
            label.Style.TractionLineColor = System.Drawing.Color.Green;
            //标签渐变阴影，开始颜色
            Color backbeginColor = System.Drawing.Color.FromArgb(60, 187, 206, 230);
            //标签渐变阴影，结束颜色
            Color backendColor = System.Drawing.Color.FromArgb(150, 187, 200, 250);
            label.Style.BackBeginColor = backbeginColor;
            label.Style.BackEndColor = backendColor;
            feature.Label = label;
            return feature;
        }

        /// <summary>
        /// 计算两个点的三维距离
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        private double getDistance(GSOPoint3d point1, GSOPoint3d point2)
        {
            // Builds a temporary two-point polyline and measures its length with GetSpaceLength,
            // using the true flag and the radius FPubVar.g_dRadius.
            GSOGeoPolyline3D polyline = new GSOGeoPolyline3D();
            GSOPoint3ds pts = new GSOPoint3ds();
            pts.Add(point1);
            pts.Add(point2);
            polyline.AddPart(pts);
            double distance = polyline.GetSpaceLength(true, FPubVar.g_dRadius);  //分别是闭合多边形，半径
            return distance;
        }
        /// <summary>
        /// 判断多个管线是否连通
        /// </summary>
        /// <returns></returns>
        public bool isInterlinked()
        {
            // Fewer than two selected objects aborts and unchecks the analysis button. Only the
            // first two selected objects are examined, however many are selected.
            if (globeControl1.Globe.SelObjectCount < 2)
            {
                MessageBox.Show("请选中至少两个管线！！");
                buttonItemFX3_6.Checked = false;
                return false;
            }
            // Previous connectivity results are cleared before the selection fields are
            // overwritten.
            ClearConnexityAnalysis();
            //先从选中集中取出两个选中的要素
            globeControl1.Globe.GetSelectObject(0, out m_ConnexityAnalysisFirstFeature, out m_ConnexityAnalysisFirstLayer);
            globeControl1.Globe.GetSelectObject(1, out m_ConnexityAnaylsisSecondFeature, out m_COnnexityAnalysisSecondLayer);
            GSOGeoPolyline3D fristPipeline = m_ConnexityAnalysisFirstFeature.Geometry as GSOGeoPolyline3D;
            GSOGeoPolyline3D SecondPipeline = m_ConnexityAnaylsisSecondFeature.Geometry as GSOGeoPolyline3D;
            if (fristPipeline == null || SecondPipeline == null)
            {
                MessageBox.Show("请选择管线！！");
                return false;
            }
            GSOPipeLineStyle3D firtsStyle3D = fristPipeline.Style as GSOPipeLineStyle3D;
            GSOPipeLineStyle3D secondStyle3D = SecondPipeline.Style as GSOPipeLineStyle3D;
            //判断是不是管线被选中
            if (firtsStyle3D == null || secondStyle3D == null)  //先判断要素类型然后判断是否为管线
            {
                MessageBox.Show("请选择管线！！");
                return false;
            }
            // Both pipelines must come from the same layer; otherwise the stored results are
            // cleared again and the check fails.
            if (!m_ConnexityAnalysisFirstLayer.IsSameInnerObject(m_COnnexityAnalysisSecondLayer))  //如果两个要素不在同一图层要求跨图层选择
            {
                MessageBox.Show("不在同一个图层！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ClearConnexityAnalysis();
                return false;
            }
            GSODataset dataset = null;
            dataset = m_ConnexityAnalysisFirstLayer.Dataset;
            String layername = dataset.Name;
            // The topology dataset is looked up in the same data source under the layer dataset's
            // name plus "Network", for example "Water" becomes "WaterNetwork". If it is missing or
            // not a network dataset, the check fails.
            GSODataset test = dataset.DataSource.GetDatasetByName(layername + "Network");
            GSONetworkDataset m_Networkdataset = test as GSONetworkDataset;
            if (m_Networkdataset == null)
            {
                MessageBox.Show("该图层没有创建网络拓扑，请先创建网络拓扑信息再进行分析！", "提示");
                return false;
            }
            //网络拓扑类
            int[] connextiyArray;  //连通的矢量集
            //网络拓扑分析得到相同的管线
            m_Networkdataset.ConnexityAnalysis(m_ConnexityAnalysisFirstFeature.ID, m_ConnexityAnaylsisSecondFeature.ID, out connextiyArray, false, true);
            //获得网络拓扑分析的结果要素
            m_ConnexityAnalyResFeatures = m_ConnexityAnalysisFirstLayer.GetFeaturesByIDs(connextiyArray);
            if (m_ConnexityAnalyResFeatures == null || m_ConnexityAnalyResFeatures.Length < 1)  //矢量集为空
            {
                String firstNname = "管线：" + m_ConnexityAnalysisFirstFeature.ID;
                String SecondNname = "管线：" + m_ConnexityAnaylsisSecondFeature.ID;

                MessageBox.Show("请选择两条相通的管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 右键显示树上对应节点的菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layerMarkerTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only right clicks are handled. The two root nodes get no menu.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Node.Text == "标注管理" || e.Node.Text == "传感器管理")
                {
                    return;
                }

                // Direct children of a root are layer nodes and get contextMenuStrip2;
                // grandchildren tagged with a feature get contextMenuStrip3. The clicked node is
                // stored in the menu's Tag so the item handlers know their target.
                if (e.Node.Parent.Text == "标注管理")
                {
                    this.layerMarkerTree.SelectedNode = e.Node;
                    this.contextMenuStrip2.Show(this.layerMarkerTree, e.X, e.Y);
                    this.contextMenuStrip2.Tag = e.Node;
                }
                else if (e.Node.Parent.Text == "传感器管理")
                {
                    // For sensor nodes the selection is set on layerSensorTree, even though this
                    // handler is for layerMarkerTree.
                    this.layerSensorTree.SelectedNode = e.Node;
                    this.contextMenuStrip2.Show(this.layerSensorTree, e.X, e.Y);
                    this.contextMenuStrip2.Tag = e.Node;
                }
                else
                {
                    //遍历树的节点
                    //【当前树上的节点对应的显示对象三维更改为“标注显示
                    if (e.Node.Tag is GSOFeature)
                    {
                        if (e.Node.Parent.Parent.Text == "标注管理")
                        {
                            this.layerMarkerTree.SelectedNode = e.Node;
                            this.contextMenuStrip3.Show(this.layerMarkerTree, e.X, e.Y);
                            this.contextMenuStrip3.Tag = e.Node;
                        }
                        else if (e.Node.Parent.Parent.Text == "传感器管理")
                        {
                            this.layerSensorTree.SelectedNode = e.Node;
                            this.contextMenuStrip3.Show(this.layerSensorTree, e.X, e.Y);
                            this.contextMenuStrip3.Tag = e.Node;
                        }
                    }
                }
            }
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Rebuilds the feature list only when the stored node sits directly under one of the
            // two roots.
            TreeNode selectedNode = this.contextMenuStrip2.Tag as TreeNode;
            TreeNode parentNode = selectedNode.Parent;
            int index = selectedNode.Index;
            if (parentNode.Text == "标注管理" || parentNode.Text == "传感器管理")
            {
                RefreshTreeNodeLayerFeatureList(selectedNode);
            }
        }
        private void RefreshTreeNodeLayerFeatureList(TreeNode layerTreeNode)
        {

            // Existing child nodes are cleared first, so repeated refreshes don't duplicate
            // entries. The node's Tag must be a GSOLayer, since it is cast directly. Only feature
            // datasets get their features listed again.
            layerTreeNode.Nodes.Clear();
            GSOLayer layer = (GSOLayer)layerTreeNode.Tag;
            if (layer.Dataset is GSOFeatureDataset)
            {
                VisitFeature3Ds(layer.GetAllFeatures(), layerTreeNode);
            }
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            //菜单由树节点的右键传来
            TreeNode selectedNode = this.contextMenuStrip3.Tag as TreeNode;
            // The node comes from the feature context menu's Tag. The feature is deleted from its
            // layer, the globe is redrawn, and then its tree node is removed.
            GSOFeature m_Feature = selectedNode.Tag as GSOFeature;
            if (selectedNode == null)
            {
                return;
            }
            if (m_Feature != null)
            {//三维要素
                m_Feature.Delete();  //从树列表中去除
                globeControl1.Globe.Refresh();
                selectedNode.Remove();
            }
        }
        private void layerMarkerTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
                // Checks set from code arrive with Action Unknown and are ignored.
                // CheckChildTreeNode sets child checkboxes itself, so this keeps the event from
                // re-entering for each child.
                if (e.Action != TreeViewAction.Unknown)
                {
                    CheckTreeNode(e.Node, e.Node.Checked);

                }
        }

        /// <summary>
        /// 遍历树节点
        /// </summary>
        private void CheckTreeNode(TreeNode node, bool bChecked)
        {
            // Propagates the state through the whole subtree, then redraws the globe once at the
            // end.
            CheckChildTreeNode(node, bChecked);
            globeControl1.Globe.Refresh();
        }


        /// <summary>
        /// 遍历树节点
        /// </summary>
        private void CheckChildTreeNode(TreeNode node, bool bChecked)
        {
            // Applies the state to whatever the node's Tag holds. Tags whose type is exactly
            // GSOFeatureFolder or GSOFeature change feature visibility directly. Layers and
            // terrains get Visible set; any other tag or a null tag changes nothing.
            if (node == null) return;
            //设置图层或者地形可见
            if (node.Tag != null)
            {
                if (node.Tag.GetType() == typeof(GSOFeatureFolder) || node.Tag.GetType() == typeof(GSOFeature))
                {
                    ((GSOFeature)node.Tag).SetVisibleDirectly(bChecked);
                }
                else
                {
                    GSOLayer layer = node.Tag as GSOLayer;
                    GSOTerrain terr = node.Tag as GSOTerrain;
                    if (layer != null)
                    {
                        layer.Visible = bChecked;
                    }
                    else if (terr != null)
                    {
                        terr.Visible = bChecked;
                    }
                }
            }
            // Each child's checkbox is set and the same state applied recursively, so checking a
            // layer node also shows or hides every listed feature beneath it.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bChecked;
                CheckChildTreeNode(node.Nodes[i], bChecked);  //递归方式，树节点所有子节点都设置
            }
        }
        private void 删除ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //菜单由树上层图层的右键传来
            TreeNode selectedNode = this.contextMenuStrip2.Tag as TreeNode;
            // The layer is found by the node's text as its caption. All of its features are
            // removed and the child nodes cleared, while the layer and its node remain.
            GSOLayer layer = globeControl1.Globe.Layers.GetLayerByCaption(selectedNode.Text);
            if (layer != null)
            {
                layer.RemoveAllFeature();  //删除图层要素
                selectedNode.Nodes.Clear();  //删除图层分支节点
                this.globeControl1.Refresh();
            }
        }
        #endregion

        #region 用户管理
        private void buttonItem108_Click(object sender, EventArgs e)
        {
            // Opens the user form modally with the argument -1.
            FrmUserRepo user = new FrmUserRepo(-1);
            user.ShowDialog();
        }
        #endregion
    }
}
