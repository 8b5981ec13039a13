/*
 * These MainFrm handlers connect menu and panel controls to the 3D globe control and to sensor
 * tables in MySQL. Most buttons only open a management dialog modally. The sensor handlers turn
 * the selected point feature into a table name and equipment id: the layer caption is looked up in
 * Utility.sensorMarkerLayers and the id is taken from the feature's Description. The same list
 * drives a 30-second alarm check that highlights features whose latest reading is above the
 * layer's limit. The spacing-analysis panel shares trackflag, the globe Action, layerTemp and its
 * grids with the reset and close handlers. Each reset handler puts those back to an idle state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Point = GeoScene.Data.GSOPoint3d;
using RectangleF = System.Drawing.RectangleF;
using DevData = GeoScene.Data;
using DevGlobe = GeoScene.Globe;

namespace Zallavo
{
    public partial class MainFrm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// This handler and the ones through buttonItem135 create a new dialog on every click and
        /// show it with ShowDialog, so the main window is blocked until the dialog closes and no
        /// state carries over between openings.
        /// </summary>
        private void buttonItem111_Click(object sender, EventArgs e)
        {
            FrmUserRepoMgr frm = new FrmUserRepoMgr();
            frm.ShowDialog();
        }

        private void buttonItem112_Click(object sender, EventArgs e)
        {
            
        }

        private void buttonItem113_Click(object sender, EventArgs e)
        {
            
        }

        private void buttonItem114_Click(object sender, EventArgs e)
        {
            FrmOper frm = new FrmOper(-1);
            frm.ShowDialog();
        }

        private void buttonItem115_Click(object sender, EventArgs e)
        {
            FrmOperMgr frm = new FrmOperMgr();
            frm.ShowDialog();
        }

        private void buttonItem116_Click(object sender, EventArgs e)
        {
            FrmRESC frm = new FrmRESC(-1);
            frm.ShowDialog();
        }

        private void buttonItem117_Click(object sender, EventArgs e)
        {
            FrmRESCMgr frm = new FrmRESCMgr();
            frm.ShowDialog();
        }

        private void buttonItem118_Click(object sender, EventArgs e)
        {
            FrmPerm frm = new FrmPerm(-1);
            frm.ShowDialog();
        }

        private void buttonItem119_Click(object sender, EventArgs e)
        {
            FrmPermMgr frm = new FrmPermMgr();
            frm.ShowDialog();
        }

        private void buttonItem120_Click(object sender, EventArgs e)
        {
            FrmAccess frm = new FrmAccess(-1);
            frm.ShowDialog();
        }

        private void buttonItem121_Click(object sender, EventArgs e)
        {
            FrmAccessMgr frm = new FrmAccessMgr();
            frm.ShowDialog();
        }

        private void buttonItem122_Click(object sender, EventArgs e)
        {
            FrmRegionTypeMgr frm = new FrmRegionTypeMgr();
            frm.ShowDialog();
        }

        private void buttonItem128_Click_1(object sender, EventArgs e)
        {
            FrmUserManager frm = new FrmUserManager();
            frm.ShowDialog();
        }

        private void 添加角色_Click(object sender, EventArgs e)
        {
            FrmRole frm = new FrmRole(-1);
            frm.ShowDialog();
        }

        private void 角色管理_Click(object sender, EventArgs e)
        {
            FrmRoleMgr frm = new FrmRoleMgr();
            frm.ShowDialog();
        }

        private void buttonItem133_Click(object sender, EventArgs e)
        {
            FrmRegionRoleMgr frm = new FrmRegionRoleMgr();
            frm.ShowDialog();
        }

        private void buttonItem130_Click(object sender, EventArgs e)
        {
            FrmRegionMgr frm = new FrmRegionMgr();
            frm.ShowDialog();
        }

        private void buttonItem135_Click(object sender, EventArgs e)
        {
            FrmLogManager frm = new FrmLogManager();
            frm.ShowDialog();
        }

        /// <summary>
        /// 监控信息查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem131_Click_1(object sender, EventArgs e)
        {
            // Looks up the newest record of the selected sensor. The globe selection gives the
            // feature, its layer caption gives the table through getTableName, and its Description
            // gives the EqtID. getFields builds the column list, one row is fetched and
            // FrmQueryMessage shows it. Any step that finds nothing ends in a message box instead
            // of a query.
            GeoScene.Data.GSOFeature selectedFeature = globeControl1.Globe.SelectedObject;
            if (selectedFeature == null)
            {
                MessageBox.Show("请选择一个传感器对象！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Only 3D point features can be sensors here; lines, polygons and features without
                // geometry are turned away with the same prompt.
                if (selectedFeature.Geometry != null && selectedFeature.Geometry.Type == GeoScene.Data.EnumGeometryType.GeoPoint3D)
                {
                    GeoScene.Globe.GSOLayer selectedLayer = globeControl1.Globe.SelectedObjectLayer;
                    // Returns "" when the layer is not listed in Utility.sensorMarkerLayers, which
                    // the check below treats as "not a sensor".
                    string tableName = getTableName(selectedLayer.Caption);
                    // The feature's Description is expected to hold the equipment id; it is
                    // trimmed so stray spaces do not defeat the numeric parse below.
                    string eqtID = selectedFeature.Description.Trim();
                    if (tableName != "" && eqtID != "")
                    {
                        // An empty result means the matching layer entry has no field map, so the
                        // message below points at the sensor configuration file.
                        string fields = getFields(tableName);
                        if (fields != "")
                        {
                            long eqtNumber;
                            // The id is parsed to a long and that number, not the raw Description
                            // text, is written into the SQL, so only digits reach the query.
                            if (!long.TryParse(eqtID, out eqtNumber))
                            {
                                MessageBox.Show("请选择一个传感器对象！", "提示");
                                return;
                            }
                            // For example, table Data_3a and id 12 give "select <fields> from
                            // <sensorDatabase>.Data_3a where EqtID=12 order by RecordDate desc
                            // limit 1;", which is the single newest row by RecordDate.
                            string sql = "select " + fields + " from " + Utility.sensorDatabase + "." + tableName + " where EqtID=" + eqtNumber.ToString() + " order by RecordDate desc limit 1;";
                            DataTable dataTable = MySqlHelper.queryDataTable(sql);
                            if (dataTable != null && dataTable.Rows.Count > 0)
                            {
                                // The layer caption is passed on as well as the one-row table, so
                                // the result form can show which sensor layer the row came from.
                                FrmQueryMessage.ShowForm(this, dataTable, selectedLayer.Caption);
                            }
                            else
                            {
                                MessageBox.Show("没有查询到相关信息！", "提示");
                            }
                        }
                        else
                        {
                            MessageBox.Show("配置文件 \"sensorConfig.xml\" 有误！", "提示");
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选择一个传感器对象！", "提示");
                    }
                }
                else
                {
                    MessageBox.Show("请选择一个传感器对象！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 根据图层名称返回表名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string getTableName(string name)
        {
            // Scans the configured sensor layers in order and returns the tableName of the first
            // one whose layerName equals the caption exactly (no trimming, case-sensitive). It
            // returns "" when the list is null or nothing matches.
            string tableName = "";
            if (Utility.sensorMarkerLayers != null)
            {
                for (int j = 0; j < Utility.sensorMarkerLayers.Count; j++)
                {
                    MarkerLayer layer = Utility.sensorMarkerLayers[j];
                    if (layer.layerName == name)
                    {
                        tableName = layer.tableName;
                        break;
                    }
                }
            }
            return tableName;
        }

        /// <summary>
        /// 根据表名返回字段
        /// </summary>
        /// <param name="tabelName"></param>
        /// <returns></returns>
        private string getFields(string tabelName)
        {
            // Builds the SELECT column list for a table from the first configured layer with that
            // table name. Each entry of its fields map becomes "table.key as value", and the
            // entries are joined by commas. It returns "" when the list is null, no layer matches,
            // or the matching layer has no map.
            string fields = "";
            if (Utility.sensorMarkerLayers != null)
            {
                for (int j = 0; j < Utility.sensorMarkerLayers.Count; j++)
                {
                    MarkerLayer layer = Utility.sensorMarkerLayers[j];
                    // Unlike getTableName, both sides are trimmed here, so a configured table name
                    // with padding still matches.
                    if (layer.tableName.Trim() == tabelName.Trim())
                    {
                        if (layer.fields != null)
                        {
                            foreach (string key in layer.fields.Keys)
                            {
                                string value = layer.fields[key];
                                // For table "T" with fields {A: X, B: Y} the loop builds "T.A as
                                // X,T.B as Y," and the trailing comma is removed below. Keys
                                // become column names and values become result column aliases.
                                fields += tabelName.Trim() + "." + key + " as " + value + ",";
                            }
                            if (fields.Length > 0)
                            {
                                // Removes the one trailing comma left by the loop. An empty map
                                // leaves fields at "" and the Remove is skipped.
                                fields = fields.Remove(fields.Length - 1);
                            }
                        }
                        // Stops at the first layer with this table name, even when its field map
                        // is null, so later entries for the same table are never used.
                        break;
                    }
                }
            }
            return fields;
        }

        private void buttonItem132_Click(object sender, EventArgs e)
        {
            // Opens the history form for the selected sensor. It follows the same selection checks
            // as the newest-record query, but it passes the Description untrimmed and unparsed as
            // the id string to FrmQueryHistory.
            GeoScene.Data.GSOFeature selectedFeature = globeControl1.Globe.SelectedObject;
            if (selectedFeature == null)
            {
                MessageBox.Show("请选择一个对象！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (selectedFeature.Geometry != null && selectedFeature.Geometry.Type == GeoScene.Data.EnumGeometryType.GeoPoint3D)
                {
                    GeoScene.Globe.GSOLayer selectedLayer = globeControl1.Globe.SelectedObjectLayer;
                    string tableName = getTableName(selectedLayer.Caption);
                    string eqtID = selectedFeature.Description;
                    if (tableName != "" && eqtID != "")
                    {
                        FrmQueryHistory.ShowForm(this, tableName, eqtID);
                    }
                    else
                    {
                        MessageBox.Show("请选择一个传感器对象！", "提示");
                    }
                }
                else
                {
                    MessageBox.Show("请选择一个传感器对象！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void buttonItem134_Click(object sender, EventArgs e)
        {
            if (timerOfSensor == null)
            {
                // The timer is created and its Tick handler attached only on the first click.
                // Later clicks reuse it, so checkSensor is never wired twice and run twice per
                // interval.
                timerOfSensor = new System.Windows.Forms.Timer();
                // Interval is in milliseconds: 30000 ms means checkSensor runs every 30 seconds
                // while the timer is running.
                timerOfSensor.Interval = 30000;
                timerOfSensor.Tick += new EventHandler(timerOfSensor_Tick);
            }
            FrmQuerySensorAlarm.ShowForm(this);
        }

        private void timerOfSensor_Tick(object sender, EventArgs e)
        {
            checkSensor();
        }

        private void checkSensor()
        {
            // For each configured sensor layer that has an alarm limit, this fetches each sensor's
            // latest reading. Any reading above the limit turns on HighLight for the globe feature
            // whose Description equals that sensor's EqtID. This method only sets HighLight; it
            // never turns it off.
            if (Utility.sensorMarkerLayers != null)
            {
                for (int j = 0; j < Utility.sensorMarkerLayers.Count; j++)
                {
                    MarkerLayer layer = Utility.sensorMarkerLayers[j];
                    // An alarmValue of 0 or less means the layer is not checked at all, so no
                    // query is run for it.
                    if (layer.alarmValue > 0)
                    {
                        // The latest row per EqtID, so each sensor is checked once per tick.
                        string sql = "select t.* from " + Utility.sensorDatabase + "." + layer.tableName + " t inner join (select EqtID, max(CollectTime) as maxTime from " + Utility.sensorDatabase + "." + layer.tableName + " group by EqtID) m on t.EqtID = m.EqtID and t.CollectTime = m.maxTime;";
                        DataTable dataTable = MySqlHelper.queryDataTable(sql);
                        if (dataTable != null && dataTable.Rows.Count > 0)
                        {
                            for (int i = 0; i < dataTable.Rows.Count; i++)
                            {
                                try
                                {
                                    // If a row lacks any of these columns, the indexer throws and
                                    // the catch below skips only that row.
                                    string eqtID = dataTable.Rows[i]["EqtID"].ToString().Trim();
                                    string recordDate = dataTable.Rows[i]["RecordDate"].ToString().Trim();
                                    string recordTime = dataTable.Rows[i]["RecordTime"].ToString().Trim();
                                    string collectTime = dataTable.Rows[i]["CollectTime"].ToString().Trim();

                                    string collectValue = "";
                                    // The Data_3a table keeps its reading in InstantValue, and
                                    // every other table uses CollectValue, so the column name
                                    // depends on the table.
                                    if (layer.tableName == "Data_3a")
                                    {
                                        collectValue = dataTable.Rows[i]["InstantValue"].ToString().Trim();
                                    }
                                    else
                                    {
                                        collectValue = dataTable.Rows[i]["CollectValue"].ToString().Trim();
                                    }

                                    double colV = 0;
                                    // Readings that do not parse as a number are skipped and
                                    // never raise an alarm.
                                    if (double.TryParse(collectValue, out colV))
                                    {
                                        // The test is strictly greater: with alarmValue 50, a
                                        // reading of 50 does not alarm and 50.1 does.
                                        if (colV > layer.alarmValue)
                                        {
                                            // The globe layer is found by the same layerName used
                                            // in the configuration, so the globe caption and the
                                            // configured name must match exactly.
                                            GeoScene.Globe.GSOLayer l = globeControl1.Globe.Layers.GetLayerByCaption(layer.layerName);
                                            if (l != null)
                                            {
                                                // Features are scanned by index until the first one
                                                // whose trimmed Description equals the row's EqtID.
                                                // GetAllFeatures() is called again on every pass to
                                                // get the bound.
                                                for (int k = 0; k < l.GetAllFeatures().Length; k++)
                                                {
                                                    GeoScene.Data.GSOFeature feature = l.GetAt(k);
                                                    if (feature != null && feature.Description.Trim() == eqtID)
                                                    {
                                                        // Only the first matching feature is highlighted,
                                                        // and the globe is redrawn right away so the alarm
                                                        // shows without waiting for another refresh.
                                                        feature.HighLight = true;
                                                        globeControl1.Globe.Refresh();
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    
                                }
                            }
                        }
                    }
                }
            }
        }

        private void buttonItem138_Click(object sender, EventArgs e)
        {
            // Animates a chosen 3D model (.gcm or .3ds) along the selected polyline. The
            // polyline's first part is copied into a non-looping route, attached to a
            // dynamic-route geometry with the model as its actor, and started. The result is added
            // to the globe's memory layer as a new feature.
            if (globeControl1.Globe.SelectedObject == null)
            {
                MessageBox.Show("请先选择一条线!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            GeoScene.Data.GSOFeature feat = globeControl1.Globe.SelectedObject;
            if (feat.Geometry == null || feat.Geometry.Type != GeoScene.Data.EnumGeometryType.GeoPolyline3D)
            {
                MessageBox.Show("请先选择一条线!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            OpenFileDialog aFileDialog = new OpenFileDialog();
            // Three filter entries, each a description|pattern pair: both formats together, .3ds
            // only, and .gcm only.
            aFileDialog.Filter = "*.gcm;*.3ds|*.gcm;*.3ds|*.3ds|*.3ds|*.gcm|*.gcm";
            if (aFileDialog.ShowDialog() == DialogResult.OK)
            {
                GeoScene.Data.GSOGeoModel model3d = new GeoScene.Data.GSOGeoModel();
                model3d.FilePath = aFileDialog.FileName;

                GeoScene.Data.GSOGeoDynamicRoute geoRoute = new GeoScene.Data.GSOGeoDynamicRoute();
                geoRoute.ActorGeometry = model3d;

                GeoScene.Data.GSORoute route = new GeoScene.Data.GSORoute();
                GeoScene.Data.GSOGeoPolyline3D line = feat.Geometry as GeoScene.Data.GSOGeoPolyline3D;
                // Only part 0 of the polyline is copied, so on a multipart line the model follows
                // just the first part.
                for (int i = 0; i < line[0].Count; i++)
                {
                    route.Add(line[0][i]);
                }
                // CircleRoute false makes the model run the path once instead of looping back to
                // the start.
                route.CircleRoute = false;
                route.Speed = 30;
                route.RotateSpeed = 50;
                // The route takes the line's altitude mode so its vertex heights are read the same
                // way the line's are.
                route.AltitudeMode = line.AltitudeMode;


                geoRoute.Route = route;

                GeoScene.Data.GSOFeature f = new GeoScene.Data.GSOFeature();
                // Play is started before the geometry is assigned to the feature and before the
                // feature is added to the layer.
                geoRoute.Play();
                f.Geometry = geoRoute;

                globeControl1.Globe.MinModelVisibleSize = 0;
                // The moving model goes into the globe's MemoryLayer, not into the polyline's own
                // layer, so the source layer's features are left as they were.
                globeControl1.Globe.MemoryLayer.AddFeature(f);
                globeControl1.Globe.Refresh();
            }
        }

        private void buttonItem99_Click(object sender, EventArgs e)
        {
            // Steps the globe's edit history back one operation; the next handler redoes it.
            globeControl1.Globe.UnDoEdit();
        }

        private void buttonItem100_Click(object sender, EventArgs e)
        {
            globeControl1.Globe.ReDoEdit();
        }

        private void textBoxX4_TextChanged(object sender, EventArgs e)
        {
            // The three TextChanged handlers below work the same way. A non-empty text that parses
            // as a double is written into the matching result label, e.g. "2.5" gives
            // "水平净距小于2.5米的管线有：".
            string value = textBoxX4.Text.Trim();
            if (value != "")
            {
                double distanceValue = 0;
                bool isright = double.TryParse(value, out distanceValue);
                // Text that does not parse, or empty text, leaves the label showing the last valid
                // value.
                if (isright)
                {
                    labelX24.Text = "水平净距小于" + distanceValue.ToString() + "米的管线有：";
                }
            }
        }

        private void textBoxX2_TextChanged(object sender, EventArgs e)
        {
            string value = textBoxX2.Text.Trim();
            if (value != "")
            {
                double distanceValue = 0;
                bool isright = double.TryParse(value, out distanceValue);
                if (isright)
                {
                    labelX23.Text = "垂直净距小于" + distanceValue.ToString() + "米的管线有：";
                }
            }
        }

        private void textBoxX3_TextChanged(object sender, EventArgs e)
        {
            string value = textBoxX3.Text.Trim();
            if (value != "")
            {
                double distanceValue = 0;
                bool isright = double.TryParse(value, out distanceValue);
                if (isright)
                {
                    labelX17.Text = "覆土深度小于" + distanceValue.ToString() + "米的管线有：";
                }
            }
        }

        private void buttonItemSensor全区域查询_Click(object sender, EventArgs e)
        {
            FrmAccessoriesSensor.ShowForm(globeControl1, instrumenLayerNames, 0);
        }

        private void buttonItemSensor绘制区域查询_Click(object sender, EventArgs e)
        {
            FrmAccessoriesSensor.ShowForm(globeControl1, instrumenLayerNames, 1);
        }

        private void buttonX7_Click_1(object sender, EventArgs e)
        {
            // Closes the panel. Clearing trackflag and setting the action to doNothing together
            // stop further globe clicks from feeding this panel before it is hidden.
            trackflag = "";
            globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.doNothing;
            sideBarPanelItem4.Visible = false;
            panel2.Visible = false;
            checkBoxX3.Checked = false;
            checkBoxX4.Checked = false;
            comboBoxEx2.SelectedIndex = -1;
            dataGridViewX4.Rows.Clear();
            dataGridViewX5.Rows.Clear();
            sideBar1.Visible = false;
            this.buttonItem1.Checked = false;
            this.Refresh();
        }

        private void buttonX16_Click(object sender, EventArgs e)
        {
            trackflag = "";
            globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.doNothing;
            checkBoxX5.Checked = false;
            checkBoxX6.Checked = false;
            comboBoxEx3.SelectedIndex = -1;
            comboBoxEx3.Enabled = false;
            // Setting the text to "1" fires textBoxX3_TextChanged when the text changes, which
            // resets labelX17 to the 1-metre wording.
            textBoxX3.Text = "1";
            dataGridViewX6.Rows.Clear();
            dataGridViewX7.Rows.Clear();
            // layerTemp holds the temporary analysis graphics, and it is emptied here along with
            // the grids.
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }

        private void 数字预处理buttonItem140_Click(object sender, EventArgs e)
        {
            FrmEditShapeFile frmEditShapeFile = new FrmEditShapeFile(globeControl1);
            frmEditShapeFile.ShowDialog(this);
        }

        private void 导出矢量buttonItem140_Click(object sender, EventArgs e)
        {
            // Gathers the layer names offered for vector export: pipeline layers first, then the
            // valve, work-well, instrument and pipe-fitting lists, in that order. Each name
            // appears once, at its first position.
            List<string> list = new List<string>  ();
            for (int i = 0; i < m_PipelineLayerNames.Count; i++)
            {
                // These seven named pipeline layers are left out of the export list, and no other
                // list is filtered this way.
                if (m_PipelineLayerNames[i] == "移动" || m_PipelineLayerNames[i] == "联通" || m_PipelineLayerNames[i] == "电信" || m_PipelineLayerNames[i] == "共通"
                    || m_PipelineLayerNames[i] == "有限电视" || m_PipelineLayerNames[i] == "交通信号" || m_PipelineLayerNames[i] == "供电")
                {
                    continue;
                }
                // The Contains check removes duplicates. A name already added from an earlier list
                // is not added again from a later one.
                if (!list.Contains(m_PipelineLayerNames[i]))
                {
                    list.Add(m_PipelineLayerNames[i]);
                }
            }
            for (int i = 0; i < this.valueLayerNames.Count; i++)
            {
                if (!list.Contains(this.valueLayerNames[i]))
                {
                    list.Add(this.valueLayerNames[i]);
                }
            }
            for (int i = 0; i < this.workwellLayerNames.Count; i++)
            {
                if (!list.Contains(this.workwellLayerNames[i]))
                {
                    list.Add(this.workwellLayerNames[i]);
                }
            }
            for (int i = 0; i < this.instrumenLayerNames.Count; i++)
            {
                if (!list.Contains(this.instrumenLayerNames[i]))
                {
                    list.Add(this.instrumenLayerNames[i]);
                }
            }
            for (int i = 0; i < this.pipefittingLayerNames.Count; i++)
            {
                if (!list.Contains(this.pipefittingLayerNames[i]))
                {
                    list.Add(this.pipefittingLayerNames[i]);
                }
            }

            FrmExportVector frmExportVector = new FrmExportVector(this.globeControl1, list);
            frmExportVector.ShowDialog();
        }

        private void 绘制城市七线buttonItem140_Click(object sender, EventArgs e)
        {
            // Asks for a city-line type and, on OK, puts the globe into line-drawing mode aimed at
            // the layer whose caption equals that type. The type string doubles as the target
            // layer caption.
            Forms.FrmCitySevenLineType frm = new Forms.FrmCitySevenLineType();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Of the three drawing flags, only the city-line one is left on.
                globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.drawPipeline;
                m_isDrawCitySevenLine = true;
                m_isDrawTunnel = false;
                m_AddPipeLine = false;
                citySevenLineType = frm.citySevenLineType;    //这是图层名，与linetype相同
                this.cityServerLineName = frm.citySevenLineName;
                // Every case does the same thing: it finds the layer by caption, makes it the
                // destination for new features, and makes it editable. If no layer has that
                // caption, the destination is left unchanged.
                switch (frm.citySevenLineType)
                {
                    case "城市红线":
                        GeoScene.Globe.GSOLayer l1 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l1 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l1;
                            l1.Editable = true;
                        }
                        break;
                    case "城市橙线":
                        GeoScene.Globe.GSOLayer l2 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l2 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l2;
                            l2.Editable = true;
                        }
                        break;
                    case "城市黄线":
                        GeoScene.Globe.GSOLayer l3 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l3 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l3;
                            l3.Editable = true;
                        }
                        break;
                    case "城市绿线":
                        GeoScene.Globe.GSOLayer l4 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l4 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l4;
                            l4.Editable = true;
                        }
                        break;
                    case "城市蓝线":
                        GeoScene.Globe.GSOLayer l5 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l5 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l5;
                            l5.Editable = true;
                        }
                        break;
                    case "城市紫线":
                        GeoScene.Globe.GSOLayer l6 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l6 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l6;
                            l6.Editable = true;
                        }
                        break;
                    case "城市黑线":
                        GeoScene.Globe.GSOLayer l7 = globeControl1.Globe.Layers.GetLayerByCaption(frm.citySevenLineType);
                        if (l7 != null)
                        {
                            globeControl1.Globe.DestLayerFeatureAdd = l7;
                            l7.Editable = true;
                        }
                        break;
                    // For an unlisted type the drawing mode and flags above are still set, but no
                    // destination layer is chosen.
                    default:
                        break;
                }
            }
        }

        private void 七线审核buttonItem141_Click(object sender, EventArgs e)
        {
            FrmCityServerLineAnalysis frm = new FrmCityServerLineAnalysis(globeControl1, m_PipelineLayerNames);
            frm.ShowDialog(this);
        }

        private void buttonStartAnalysis_Click(object sender, EventArgs e)
        {
            // The inputs are checked in order: a selection mode must be ticked, and both distance
            // fields must be non-empty and numeric. The first failure shows its message and
            // nothing is cleared.
            if (!checkBoxSelectPipeline.Checked && !checkBoxSelectLayer.Checked)
            {
                MessageBox.Show("请确定是选择管线还是选择图层！", "提示");
                return;
            }

            if (textBoxVerticalDistance.Text.Trim() == "")
            {
                MessageBox.Show("垂直净距标准不能为空！", "提示");
                return;
            }

            if (textBoxHorizontalDistance.Text.Trim() == "")
            {
                MessageBox.Show("水平净距标准不能为空！", "提示");
                return;
            }

            double verticalDistance = 0;
            if (!double.TryParse(textBoxVerticalDistance.Text.Trim(), out verticalDistance))
            {
                MessageBox.Show("请输入正确的垂直净距标准！", "提示");
                return;
            }

            double horizontalDistance = 0;
            if (!double.TryParse(textBoxHorizontalDistance.Text.Trim(), out horizontalDistance))
            {
                MessageBox.Show("请输入正确的水平净距标准！", "提示");
                return;
            }

            // The list grid must have rows in both modes. In layer mode it is filled by
            // comboBoxLayer_SelectedIndexChanged, so picking a layer is what satisfies this check.
            if (dataGridViewLineList.Rows.Count > 0)
            {
                // Results from the previous run are cleared first: counts and lengths per layer,
                // the statistics list, temporary graphics, analysis polygons, highlights, the
                // result grid and the numbered-feature map. Without this, results from two runs
                // would be mixed.
                featCount.Clear();
                featLenth.Clear();
                listBoxStasticsResult.Items.Clear();
                layerTemp.RemoveAllFeature();

                polygonJingJuAnalysises.RemoveAll();

                clearFeatureHighLight();
                dataGridViewAnalysisResult.Rows.Clear();
                m_FeaturesWithBianhao.Clear();

                this.Cursor = Cursors.WaitCursor;

                if (checkBoxSelectPipeline.Checked)
                {
                    for (int j = 0; j < dataGridViewLineList.Rows.Count; j++)
                    {
                        // In pipeline mode the features come from the row Tags, and rows without a
                        // GSOFeature Tag are skipped.
                        GeoScene.Data.GSOFeature feature = dataGridViewLineList.Rows[j].Tag as GeoScene.Data.GSOFeature;
                        if (feature != null)
                        {
                            // selectState is set to 1 before each analysis call, and the "no
                            // violations" message below requires it to be 1.
                            selectState = 1;
                            VerticalDistanceAnalysis("间距分析", feature, m_PipelineLayerNames, verticalDistance, horizontalDistance);
                        }
                    }
                }
                else if (checkBoxSelectLayer.Checked)
                {
                    if (comboBoxLayer.SelectedItem == null)
                    {
                        MessageBox.Show("请选择一个图层！", "提示");
                        return;
                    }

                    GeoScene.Globe.GSOLayer l = globeControl1.Globe.Layers.GetLayerByCaption(comboBoxLayer.SelectedItem.ToString());
                    if (l == null)
                    {
                        return;
                    }

                    GeoScene.Globe.GSOFeatureLayer layer = l as GeoScene.Globe.GSOFeatureLayer;
                    if (layer == null)
                    {
                        return;
                    }

                    GeoScene.Data.GSOFeatures features = layer.GetAllFeatures();
                    if (features == null)
                    {
                        return;
                    }

                    // In layer mode every feature of the chosen layer is analysed directly from
                    // the layer, not from the grid rows.
                    for (int j = 0; j < features.Length; j++)
                    {
                        selectState = 1;
                        VerticalDistanceAnalysis("间距分析", features[j], m_PipelineLayerNames, verticalDistance, horizontalDistance);
                    }
                }

                if (featCount.Count > 0)
                {
                    // The statistics lines are listed in m_PipelineLayerNames order and only for
                    // layers that have both a count and a length. For example, 3 features
                    // totalling 12.5 m give "<layer>:3条，共12.50米".
                    for (int j = 0; j < m_PipelineLayerNames.Count; j++)
                    {
                        if (featCount.ContainsKey(m_PipelineLayerNames[j]) && featLenth.ContainsKey(m_PipelineLayerNames[j]))
                        {
                            listBoxStasticsResult.Items.Add(m_PipelineLayerNames[j] + ":" + featCount[m_PipelineLayerNames[j]] + "条，共" + featLenth[m_PipelineLayerNames[j]].ToString("0.00") + "米");
                        }
                    }
                }

                // The message appears only when no result rows were produced and selectState is
                // still 1.
                if (dataGridViewAnalysisResult.Rows.Count == 0 && selectState == 1)
                {
                    MessageBox.Show("没有不符合间距分析标准的管线！", "提示");
                }
            }
            else
            {
                MessageBox.Show("请选中要进行间距分析的管线！", "提示");
            }
            // The globe is redrawn and the cursor restored after the run, including the path where
            // the grid had no rows.
            globeControl1.Refresh();
            this.Cursor = Cursors.Default;
        }

        private void buttonClearAnalysisResult_Click(object sender, EventArgs e)
        {
            // Returns the spacing panel to its starting state while it stays open. Unticking both
            // checkboxes runs their CheckedChanged handlers, which also clear highlights and
            // analysis graphics.
            trackflag = "";
            globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.doNothing;
            checkBoxSelectLayer.Checked = false;
            checkBoxSelectPipeline.Checked = false;
            comboBoxLayer.SelectedIndex = -1;
            comboBoxLayer.Enabled = false;
            dataGridViewLineList.Rows.Clear();
            dataGridViewAnalysisResult.Rows.Clear();
            listBoxStasticsResult.Items.Clear();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }

        private void buttonExportExcel_Click(object sender, EventArgs e)
        {
            // The export runs only when the result grid has rows. The statistics list is passed
            // along so the totals go into the workbook too.
            if (dataGridViewAnalysisResult.Rows.Count > 0)
            {
                ExportExcel("间距分析", dataGridViewAnalysisResult, listBoxStasticsResult);
            }
            else
            {
                MessageBox.Show("表格内容为空！", "提示");
            }
        }

        private void buttonClosePanel_Click(object sender, EventArgs e)
        {
            // Like the reset, but it also hides the panel and side bar. The statistics list and
            // temporary graphics are not cleared here.
            trackflag = "";
            globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.doNothing;
            sideBarPanelItem4.Visible = false;
            panelSpacingAnalysis.Visible = false;
            checkBoxSelectPipeline.Checked = false;
            checkBoxSelectLayer.Checked = false;
            comboBoxLayer.SelectedIndex = -1;
            dataGridViewLineList.Rows.Clear();
            dataGridViewAnalysisResult.Rows.Clear();
            sideBar1.Visible = false;
            this.Refresh();
        }

        private void dataGridViewAnalysisResult_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left double-click on a data row flies the camera to that result. The header row
            // has RowIndex -1 and is ignored.
            if (e.Button == MouseButtons.Left)
            {
                if (e.RowIndex > -1)
                {
                    Object obj = dataGridViewAnalysisResult.Rows[e.RowIndex].Tag;
                    GeoScene.Data.GSOFeature feat = obj as GeoScene.Data.GSOFeature;
                    if (feat != null)
                    {
                        if (feat.Geometry != null && feat.Geometry.Type == GeoScene.Data.EnumGeometryType.GeoPolyline3D)
                        {
                            GeoScene.Data.GSOGeoPolyline3D line = feat.Geometry as GeoScene.Data.GSOGeoPolyline3D;
                            // The polyline's length is measured on a sphere of radius
                            // FPubVar.g_dRadius. The segment from 0 to half that length ends at
                            // the midpoint. For a 100 m line, GetSegment(0, 50) ends 50 m along
                            // it, and its last vertex is the target.
                            double space = line.GetSpaceLength(true, FPubVar.g_dRadius);
                            GeoScene.Data.GSOGeoPolyline3D halfPolyline = line.GetSegment(0, space / 2);
                            Point p = halfPolyline[halfPolyline.PartCount - 1][halfPolyline[halfPolyline.PartCount - 1].Count - 1];
                            globeControl1.Globe.JumpToPosition(p, GeoScene.Data.EnumAltitudeMode.AMRelativeToGround, 5);
                        }
                        else
                        {
                            // Any non-polyline result, such as a point feature, jumps to the
                            // feature itself.
                            globeControl1.Globe.JumpToFeature(feat, 5);
                        }
                    }
                }
            }
        }

        private void checkBoxSelectPipeline_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking this box starts interactive selection on the globe. It clears earlier
            // analysis graphics and grids, disables the layer combo, and sets trackflag to
            // "spacing" with the Measure action. The reset and close handlers clear that pair
            // again.
            clearFeatureHighLight();
            if (checkBoxSelectPipeline.Checked)
            {
                globeControl1.Globe.ClearAnalysis();
                layerTemp.RemoveAllFeature();
                globeControl1.Refresh();
                comboBoxLayer.Enabled = false;
                dataGridViewLineList.Rows.Clear();
                dataGridViewAnalysisResult.Rows.Clear();
                trackflag = "spacing";
                globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.Measure;
            }
            else
            {
                // Unticking re-enables the layer combo but leaves the globe action and trackflag
                // as they were.
                comboBoxLayer.Enabled = true;
            }
        }

        private void checkBoxSelectLayer_CheckedChanged(object sender, EventArgs e)
        {
            clearFeatureHighLight();
            // The combo is enabled exactly while this box is ticked. Ticking also stops globe
            // picking and clears the grids and the combo selection.
            comboBoxLayer.Enabled = checkBoxSelectLayer.Checked;
            if (checkBoxSelectLayer.Checked)
            {
                globeControl1.Globe.Action = GeoScene.Data.EnumAction3D.doNothing;
                trackflag = "";
                dataGridViewLineList.Rows.Clear();
                dataGridViewAnalysisResult.Rows.Clear();
                comboBoxLayer.SelectedIndex = -1;
            }
            // Both ticking and unticking clear globe analysis graphics and the temporary layer.
            globeControl1.Globe.ClearAnalysis();
            layerTemp.RemoveAllFeature();
            globeControl1.Refresh();
        }

        private void comboBoxLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resetting SelectedIndex to -1, as the reset handlers do, lands here and does
            // nothing.
            if (comboBoxLayer.SelectedIndex > -1)
            {
                dataGridViewLineList.Rows.Clear();
                dataGridViewAnalysisResult.Rows.Clear();
                listBoxStasticsResult.Items.Clear();

                GeoScene.Globe.GSOLayer layerlist = globeControl1.Globe.Layers.GetLayerByCaption(comboBoxLayer.SelectedItem.ToString());
                if (layerlist == null) return;

                GeoScene.Globe.GSOFeatureLayer layer = layerlist as GeoScene.Globe.GSOFeatureLayer;
                if (layer == null) return;

                GeoScene.Data.GSOFeatures features = layer.GetAllFeatures();
                if (features == null) return;

                for (int j = 0; j < features.Length; j++)
                {
                    // Each feature becomes a row with the layer caption and feature name but no
                    // Tag; the layer-mode analysis reads features from the layer again instead of
                    // from these rows.
                    int index = dataGridViewLineList.Rows.Add();
                    dataGridViewLineList.Rows[index].Cells[0].Value = comboBoxLayer.SelectedItem.ToString();
                    dataGridViewLineList.Rows[index].Cells[1].Value = features[j].Name;
                }
            }
        }

        private void 管线自动缩进buttonItem140_Click(object sender, EventArgs e)
        {
            // The indent dialog gets the globe plus the pipeline and work-well layer name lists,
            // and it is shown modally over this form.
            FrmPipelineIndented frmPipelineIndented = new FrmPipelineIndented(globeControl1, m_PipelineLayerNames, workwellLayerNames);
            frmPipelineIndented.ShowDialog(this);
        }

        private void btnExportCADs_Click(object sender, EventArgs e)
        {
            
        }
    }

}
