/*
 * Lists the datasets of a shared GeoScene data source, filtered by a pipeline type, and adds the
 * selected one to the globe as a layer, then moves the camera to it. The constructor stores the
 * data source in a static field and keeps the globe control. Load fills the combo box from a
 * comma-separated setting and fills the list with every dataset. Changing the combo box refills
 * the list. The button reopens an Oracle data source from the same settings and looks up the
 * selected name in it. Datasets whose lowercased names contain "network" never appear in the list.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GeoScene.Engine;
using GeoScene.Globe;
using GeoScene.Data;

namespace Zallavo.Forms
{
    public partial class FrmShLayers : Office2007Form
    {
         /// <summary>
         /// Static, so every instance of the form and the click handler read and replace one shared
         /// source; constructing another form overwrites it.
         /// </summary>
         public static GSODataSource ds = null;      

        public FrmShLayers(GSOGlobeControl _glb, GSODataSource _ds)
        {
            ds = _ds;
            globeControl2 = _glb;
            InitializeComponent();
        }

    
        private GSOGlobeControl globeControl2;
      
      
        /// <summary>
        /// Reads ds.DatasetCount directly, so ds must be non-null by the time the form loads. The
        /// combo box gets the catch-all entry first and then one item per comma-separated type: a
        /// setting of "A,B" gives three items.
        /// </summary>
        private void FrmShLayers_Load(object sender, EventArgs e)
        {
            string pipelineTypes = Utility.pipelinetype;
            string[] types = pipelineTypes.Split(',');
            pipelineTypeCbo.Items.Clear();
            pipelineTypeCbo.Items.Add("全部");
            for (int i = 0; i < types.Length; i++)
            {
                pipelineTypeCbo.Items.Add(types[i]);
            }
            pipelineTypeCbo.Text = "全部";
            listBox1.Items.Clear();
            for (int i = 0; i < ds.DatasetCount; i++)
            {
                GeoScene.Engine.GSODataset dt = ds.GetDatasetAt(i);
                if (dt.Name.ToLower().Contains("network"))
                {
                    continue;
                }
                listBox1.Items.Add(dt.Name);
            }
            buttonX1.Enabled = true;
        }

       

        /// <summary>
        /// The type filter is a case-sensitive substring match on the name, while the network
        /// exclusion ignores case. With type "A", "A_pipe" is listed and "a_pipe" is not. Choosing
        /// the catch-all entry lists every non-network dataset again.
        /// </summary>
        private void pipelineTypeCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
             string pipelineType = pipelineTypeCbo.Text;
            listBox1.Items.Clear();
            if (pipelineType != "全部")
            {
                for (int i = 0; i < ds.DatasetCount; i++)
                {
                    GeoScene.Engine.GSODataset dt = ds.GetDatasetAt(i);
                    if (dt.Name.ToLower().Contains("network"))
                    {
                        continue;
                    }
                    if (dt.Name.Contains(pipelineType))
                    {
                        listBox1.Items.Add(dt.Name);
                    }
                }
            }
            else
            {
                for (int i = 0; i < ds.DatasetCount; i++)
                {
                    GeoScene.Engine.GSODataset dt = ds.GetDatasetAt(i);
                    if (dt.Name.ToLower().Contains("network"))
                    {
                        continue;
                    }
                    listBox1.Items.Add(dt.Name);
                }
            }
            buttonX1.Enabled = true;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            string ip = Utility.sgdbip;
            string database = Utility.sgdbname;
            string user = Utility.sgdbuser;
            string pwd = Utility.sgdbpwd;
            if (ds == null)
            {
                if (!Utility.isNetworkConnectionSuccess(ip.Trim()))
                {
                    MessageBox.Show("网络连接失败！", "提示");
                    return;
                }
                 // The first argument is built as ip + "/" + database and the next two are empty;
                 // a null result means the open failed.
                 ds= globeControl2.Globe.DataManager.OpenOracleDataSource(ip + "/" + database, "", "", user, pwd);     
                if (ds == null)
                {
                    MessageBox.Show("数据库连接失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                // When a source already exists, it is replaced by a newly opened one built from
                // the same settings.
                ds = globeControl2.Globe.DataManager.OpenOracleDataSource(ip + "/" + database, "", "", user, pwd);
            }
           
            if (listBox1.SelectedItems.Count > 0)
            {
              
                // listBox1.Text is the selected item's text, that is a dataset name, which is
                // looked up in the source opened just above.
                GeoScene.Engine.GSODataset pipeLi = ds.GetDatasetByName(listBox1.Text);

                GSOLayer lay = globeControl2.Globe.Layers.Add(pipeLi);
                if ((lay as GSOLayer) != null)
                {
                    // The camera first jumps to the feature with ID 0. It then jumps to the centre
                    // of the layer's latitude/longitude bounds at absolute altitude 100, so the
                    // second jump decides where the view ends up.
                    globeControl2.Globe.JumpToFeature((lay as GSOLayer).GetFeatureByID(0), 100);
                    double lon = ((lay as GSOLayer).LatLonBounds.Center.X);
                    double lat = ((lay as GSOLayer).LatLonBounds.Center.Y);
                    globeControl2.Globe.JumpToPosition(new GSOPoint3d(lon,lat, 0),  EnumAltitudeMode.Absolute, 100);
                }
                
                
            }
            else
            {
                MessageBox.Show("请选择要加入的图层！");
            }
        }

    }
}
