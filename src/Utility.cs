/*
 * Holds the application's shared settings in static fields and offers helpers that depend on them.
 * SetParams must run first: it reads Config.xml and six other XML files from the startup folder
 * into these fields and lists. The other helpers then use what it loaded, such as projectStr for
 * coordinate conversion and listPipelineType for getCodeByName. The remaining helpers search or
 * clear globe features, turn query tables into feature sets, query attachment names, style balloon
 * tooltips, and turn text into hex strings by MD5 hashing or by per-user data protection.
 */
using System;
using System.Collections;
using System.Text;
using GeoScene.Engine;
using GeoScene.Globe;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GeoScene.Data;
namespace Zallavo
{
    /// <summary>
    /// Every member is static, so whatever SetParams loads is shared by all callers in the process.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Filled by SetParams from the database element of Config.xml; DBPassword, userID,
        /// DBServer and DBBackUp come from the dbpassword, user, dbserver and dbbackuppath elements
        /// the same way.
        /// </summary>
        public static string dbdatabase;
        public static string userID;
        public static Hashtable Pipe_QueryFields;
        public static string DBPassword;
        public static string DBServer;
        public static string DBBackUp;
        /// <summary>
        /// serverip and serverport come from the locaserverip and locaserverport elements. The port
        /// is parsed with Convert.ToInt32, so a non-numeric value throws, and the rest of
        /// Config.xml is not read.
        /// </summary>
        public static string serverip;
        public static int serverport;
        /// <summary>
        /// Read from the localicenseserverip and localicenseserverport elements; the port is parsed
        /// as for serverport.
        /// </summary>
        public static string localicenseserverip;
        public static int localicenseserverport;        
        public static GeoScene.Engine.GSODataSource dataSource;
        /// <summary>
        /// SetParams fills LayerChilds, LayerLabels and LayerNames together, one entry per
        /// layerchild element, so index i in each refers to the same element.
        /// </summary>
        public static List<LayerChild> LayerChilds;
        public static ArrayList LayerLabels;
        public static ArrayList LayerNames;
        public static ArrayList TerrainsName;
        /// <summary>
        /// Holds only the layer names that end in 管线, with those two characters cut off, so its
        /// indices do not line up with LayerNames.
        /// </summary>
        public static ArrayList LayerNamesList;
        /// <summary>
        /// Maps a queryfield element's label attribute to its text. SetParams never recreates this
        /// table, so a second call or a repeated label makes Hashtable.Add throw, and reading of
        /// Config.xml stops there.
        /// </summary>
        public static Hashtable Query_Fields = new Hashtable();
        /// <summary>
        /// Maps a pipelineCode element's label to its text; a second SetParams call or a repeated
        /// label throws as with Query_Fields.
        /// </summary>
        public static Hashtable Pipe_Code = new Hashtable();

        /// <summary>
        /// SetParams creates this table empty; no code here adds entries.
        /// </summary>
        public static Hashtable LayerLabel_LayerIDs;
        public static double dFlyAboveLine = 2;
        /// <summary>
        /// Each path is fixed when the type initializes, from the folder of the running executable.
        /// </summary>
        public static string filename = Application.StartupPath + "\\Config.xml";
        public static string filenameSensor = Application.StartupPath + "\\sensorConfig.xml";
        public static string filenamePipelineType = Application.StartupPath + "\\PipelineType.xml";
        public static string filenameDbconfig = Application.StartupPath + "\\databaseConfig.xml";
        public static string filenameAnnex = Application.StartupPath + "\\annex.xml";
        public static string filenamePipeLineName = Application.StartupPath + "\\PipeLineName.xml";
        public static string filenameLocation = Application.StartupPath + "\\Location.xml";
        /// <summary>
        /// Filled from PipelineType.xml and searched by getCodeByName.
        /// </summary>
        public static List<PipelineType> listPipelineType;
        public static string PicRootURL;
        public static string PicDefaultURL;
        /// <summary>
        /// Projection definition from Config.xml. XYZ_2_Latlon and Latlon_2_XYZ pass it to
        /// GSOProjectManager, so SetParams must have loaded it before either is called.
        /// </summary>
        public static string projectStr;
        public static string userId;
        public static string userName;
        public static string userRole;        
        /// <summary>
        /// AnnexList, PipeLineNameList and locationList stay null when their files are missing.
        /// When loaded, each starts with one blank entry.
        /// </summary>
        public static List<Annex> AnnexList;
        public static List<string> PipeLineNameList;
        public static List<Location> locationList;
        /// <summary>
        /// One entry per child of the Database root in databaseConfig.xml.
        /// </summary>
        public static List < databaseClass> listDb;
        public static  string backupurl;
        public static string backuppath;
        public static string udserviceurl;
        public static string uploadpath;
        //SensorDatabase
        public static string sensorConnectString;
        public static string sensorDatabase;
        /// <summary>
        /// One MarkerLayer per MarkerLayer element in sensorConfig.xml, each with its
        /// field-name-to-label map.
        /// </summary>
        public static List<MarkerLayer> sensorMarkerLayers;
        public static string pipelinetype;
        /// <summary>
        /// These four are read from the shdbip, shdbname, shdbuser and shdbpwd elements; no element
        /// is named sgdb.
        /// </summary>
        public static string sgdbip;
        public static string sgdbname;
        public static string sgdbuser;
        public static string sgdbpwd;

        /// <summary>
        /// Read from the ghdbip, ghdbname, ghdbuser and ghdbpwd elements of Config.xml.
        /// </summary>
        public static string ghdbip;
        public static string ghdbname;
        public static string ghdbuser;
        public static string ghdbpwd;




        /// <summary>
        /// Applies one fixed look to a tooltip balloon and its extended balloon. The callers create
        /// both objects; this method only sets their properties.
        /// </summary>
        public static void SetBallons(GSOBalloon featureTooltip, GSOBalloonEx balloonEx)
        {
            // The balloon caches its files in a folder under the startup directory.
            featureTooltip.CacheFilePath = Application.StartupPath + "/GeoScene/Globe/Temp";

            // 0. border (none)
            featureTooltip.SetSize(EnumSizeIndex.enumSizeBorder, 0);

            // 1. margin (none, 2D mode lefttop point + offset)
            featureTooltip.SetSize(EnumSizeIndex.enumSizeMargin, 0);

            // 2. divider (border between title & content)
            featureTooltip.SetSize(EnumSizeIndex.enumSizeDivider, 3);

            // 3. offset (distance between balloon & icon border)
            featureTooltip.SetSize(EnumSizeIndex.enumSizeOffset, 3);

            // 4. arrow
            featureTooltip.SetSize(EnumSizeIndex.enumSizeArrow, 0);

            // 5. padding (line & border)
            featureTooltip.SetSize(EnumSizeIndex.enumSizePadding, 0);

            // 6. separator (space of lines)
            featureTooltip.SetSize(EnumSizeIndex.enumSizeSeparator, 0);

            // 7. pin (1: circle; 0: none)
            featureTooltip.SetSize(EnumSizeIndex.enumSizePin, 1);

            // -1: auto
            featureTooltip.SetSize(EnumSizeIndex.enumSizeWidth, -1);

            // direction
            featureTooltip.SetDirection(EnumToolTipDirection.direction_auto);
            // Escape sequences and hyperlinks in balloon text are enabled.
            featureTooltip.EscapeSequencesEnabled = true;
            featureTooltip.HyperlinkEnabled = true;

            featureTooltip.Opaque = 30;
            featureTooltip.MaxWidth = 300;

            featureTooltip.SetShadow(0, 0, 50, true, 0, 0);

            // The extended balloon gets a minimum image area of 500 by 300, a white border and no
            // background colour type.
            balloonEx.SetSize(EnumSizeIndexEx.enumSizeImageMinWidth, 500);
            balloonEx.SetSize(EnumSizeIndexEx.enumSizeImageMinHeight, 300);
            balloonEx.Opaque = 5;
            balloonEx.SetBorder(System.Drawing.Color.White, 1, 1);
            balloonEx.SetColorBkType(EnumBkColorTypeEx.bk_none);
        }

        /// <summary>
        /// Scans every feature in the dataset in order and returns the first one whose field, read
        /// as a string, equals value exactly. It returns null if none match. The whole dataset is
        /// fetched on each call.
        /// </summary>
        public static GSOFeature FindFeatureByUserID(GSOFeatureDataset featdataset, string fieldname, string value)
        {
            GSOFeatures features = featdataset.GetAllFeatures();
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature feature = features[i];
                if (feature.GetFieldAsString(fieldname) == value)
                {
                    return feature;
                }
            }
            return null;
        }
        /// <summary>
        /// Converts projected x/y to lon/lat by the inverse of the projection in projectStr. The
        /// projection is registered again through AddProject on each call, and its returned id
        /// selects the projection.
        /// </summary>
        public static GSOPoint2d XYZ_2_Latlon(double x, double y)
        {
            int lProjSysInput = GSOProjectManager.AddProject(projectStr);
            GSOPoint2d ptInput = new GSOPoint2d(x, y);
            GSOPoint2d ptOutput = GSOProjectManager.Inverse(ptInput, lProjSysInput);
            return ptOutput;
        }
        /// <summary>
        /// Forward counterpart of XYZ_2_Latlon: the point is built as (lon, lat) and projected with
        /// the projectStr projection.
        /// </summary>
        public static GSOPoint2d Latlon_2_XYZ(double lon, double lat)
        {
            int lProjSysInput = GSOProjectManager.AddProject(projectStr);
            GSOPoint2d ptInput = new GSOPoint2d(lon, lat);
            GSOPoint2d ptOutput = GSOProjectManager.Forward(ptInput, lProjSysInput);
            return ptOutput;
        }

        /// <summary>
        /// Despite its name, this does not hash. The text is encoded with Encoding.Default and
        /// protected with DPAPI for the current Windows user. The resulting blob is returned as
        /// uppercase hex, two characters per byte, and it can be reversed only by
        /// ProtectedData.Unprotect under the same user.
        /// </summary>
        public static string MD5Encrypt(string pToEncrypt)
        {
            byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(pToEncrypt);
            // Protected for the current user (DPAPI), so no key is kept in the program.
            byte[] protectedBytes = System.Security.Cryptography.ProtectedData.Protect(inputByteArray, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            StringBuilder ret = new StringBuilder();
            foreach (byte b in protectedBytes)
            {
                ret.AppendFormat("{0:X2}", b);
            }
            string s = ret.ToString();
            return s;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text with MD5 and returns 32 lowercase hex characters, two
        /// per byte of the 16-byte digest.
        /// </summary>
        public static string MD5Encrypt3(string pToEncrypt)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(pToEncrypt);
            Byte[] bytHash = md5.ComputeHash(bytValue);
            StringBuilder sb = new StringBuilder();
            foreach (Byte b in bytHash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same MD5 digest and lowercase hex form as MD5Encrypt3, but the bytes come from
        /// Encoding.Default. ASCII text gives the same result in both; other text can differ,
        /// because the default encoding depends on the platform.
        /// </summary>
        public static string MD5Encrypt2(string pToEncrypt)
        {
            byte[] dataToEncrypt = System.Text.Encoding.Default.GetBytes(pToEncrypt);

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] btEncrypt = md5.ComputeHash(dataToEncrypt);
            // BitConverter joins bytes as "AB-CD-..."; removing the dashes and lowercasing gives
            // "abcd...".
            string S = BitConverter.ToString(btEncrypt).Replace("-", "");
            S = S.ToLower();
            return S;
        }

        /// <summary>
        /// Turns query result rows into globe features. For each row it takes the feature number,
        /// looks up same-named features in the layer whose caption is currentQueryLayer, and keeps
        /// the first hit. Rows with no match add nothing, so the result can be shorter than the
        /// table.
        /// </summary>
        public static GSOFeatures Table2Features(DataTable table, string currentQueryLayer, GSOGlobeControl globeControl1)
        {
            GSOFeatures features1 = new GSOFeatures(); 
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                // The number comes from the 编号 column when the table has one, otherwise from
                // 标识器编号; surrounding spaces are trimmed.
                string name = row[table.Columns.Contains("编号") ? "编号" : "标识器编号"].ToString();
                name = name.Trim();
                // The layer is looked up again for every row.
                GSOLayer jdLayer = globeControl1.Globe.Layers.GetLayerByCaption(currentQueryLayer); 
                GSOFeatures features = jdLayer.GetFeatureByName(name, false);
                if (features.Length > 0)
                {
                    features1.Add(features[0]);
                }
            }
            return features1;
        }
        /// <summary>
        /// Loads all settings files in a fixed order. A missing Config.xml, sensor file,
        /// pipeline-type file or database file shows a message box and continues. Any exception
        /// while reading a file is swallowed, leaving that file's values read only up to the
        /// failing node. Call it once at startup, before the other helpers.
        /// </summary>
        public static void SetParams()
        {
            // These lists are recreated on each call, but Query_Fields and Pipe_Code are not.
            LayerChilds = new List<LayerChild>();
            LayerLabels = new ArrayList();
            TerrainsName = new ArrayList();
            LayerNames = new ArrayList();
            LayerNamesList = new ArrayList();
            LayerLabel_LayerIDs = new Hashtable(); 
            if (File.Exists(filename))
            {
                XmlTextReader r1 = new XmlTextReader(filename);
                // External entities and DTDs are not fetched while reading.
                r1.XmlResolver = null;
                try
                {
                    // Each node is matched by name. Leaf elements are consumed with
                    // ReadElementString, and layerchild, queryfield and pipelineCode also take
                    // values from attributes.
                    while (r1.Read())
                    {
                        if (r1.Name == "database")
                        {
                            dbdatabase = r1.ReadElementString();
                        }
                        else if (r1.Name == "dbpassword")
                        {
                            DBPassword = r1.ReadElementString();
                        }
                        else if (r1.Name == "user")
                        {
                            userID = r1.ReadElementString();
                        }
                        else if (r1.Name == "locaserverip")
                        {
                            serverip = r1.ReadElementString();
                        }
                        else if (r1.Name == "locaserverport")
                        {
                            serverport = Convert.ToInt32(r1.ReadElementString());
                        }
                        else if (r1.Name == "localicenseserverip")
                        {
                            localicenseserverip = r1.ReadElementString();
                        }
                        else if (r1.Name == "localicenseserverport")
                        {
                            localicenseserverport = Convert.ToInt32(r1.ReadElementString());
                        }
                        else if (r1.Name == "dbbackuppath")
                        {
                            DBBackUp = r1.ReadElementString();
                        }
                        else if (r1.Name == "layerchild")
                        {
                            LayerChild layer = new LayerChild();
                            // label, layer and type are required attributes here: a missing one
                            // makes Trim throw, and the rest of Config.xml is skipped.
                            layer.attriLabel = r1["label"].Trim();
                            layer.attriLayer = r1["layer"].Trim();
                            layer.attriType = r1["type"].Trim();

                            LayerChilds.Add(layer);
                            LayerLabels.Add(r1["label"].Trim());
                            LayerNames.Add(r1["layer"].Trim());

                            string layer1 = r1["layer"].Trim();
                            // For example, a layer named 给水管线 adds 给水 to LayerNamesList; a layer
                            // without that suffix adds nothing.
                            if (layer1.EndsWith("管线"))
                            {
                                LayerNamesList.Add(layer1.Substring(0, layer1.Length - 2));
                            }

                        }
                        else if (r1.Name == "Terrain")
                        {
                            TerrainsName.Add(r1.ReadElementString());
                        }
                        else if (r1.Name == "dbserver")
                        {
                            DBServer = r1.ReadElementString();
                        }
                        else if (r1.Name == "rooturl")
                        {
                            PicRootURL = r1.ReadElementString();
                        }
                        else if (r1.Name == "defaultimgurl")
                        {
                            PicDefaultURL = r1.ReadElementString();
                        }
                        else if (r1.Name == "queryfield")
                        {
                            Query_Fields.Add(r1["label"], r1.ReadElementString());
                        }
                        else if (r1.Name == "pipelineCode")
                        {
                            Pipe_Code.Add(r1["label"], r1.ReadElementString());
                        }
                        else if (r1.Name == "projectStr")
                        {
                            projectStr = r1.ReadElementString();
                        }

                        else if (r1.Name == "backupserverurl")
                        {
                            backupurl = r1.ReadElementString();
                        }
                        else if (r1.Name == "backuppath")
                        {
                            backuppath = r1.ReadElementString();
                        }
                        else if (r1.Name == "uploadpath")
                        {
                            uploadpath = r1.ReadElementString();
                        }
                        else if (r1.Name == "udserviceurl")
                        {
                            udserviceurl = r1.ReadElementString();
                        }
                        else if (r1.Name == "pipelinetype")
                        {
                            pipelinetype = r1.ReadElementString();
                        }
                        else if (r1.Name == "shdbip")
                        {
                            sgdbip = r1.ReadElementString();
                        }
                        else if (r1.Name == "shdbname")
                        {
                            sgdbname = r1.ReadElementString();
                        }
                        else if (r1.Name == "shdbuser")
                        {
                            sgdbuser = r1.ReadElementString();
                        }
                        else if (r1.Name == "shdbpwd")
                        {
                            sgdbpwd = r1.ReadElementString();
                        }
                        else if (r1.Name == "ghdbip")
                        {
                            ghdbip = r1.ReadElementString();
                        }
                        else if (r1.Name == "ghdbname")
                        {
                            ghdbname = r1.ReadElementString();
                        }
                        else if (r1.Name == "ghdbuser")
                        {
                            ghdbuser = r1.ReadElementString();
                        }
                        else if (r1.Name == "ghdbpwd")
                        {
                            ghdbpwd = r1.ReadElementString();
                        }
                        
                    }
                }
                catch (Exception ex)
                { }
                finally
                {
                    r1.Close();
                }
            }
            else
            {
                MessageBox.Show("配置文件" + filename + "不存在！", "提示");
            }
            sensorMarkerLayers = new List<MarkerLayer>();
            if (File.Exists(filenameSensor))
            {
                XmlTextReader r1 = new XmlTextReader(filenameSensor);
                r1.XmlResolver = null;
                try
                {
                    while (r1.Read())
                    {
                        // The connection string is built from five required attributes in the form
                        // Server=...;Port=...;Database=...;Uid=...;Pwd=...
                        if (r1.Name == "ConnectString")
                        {
                            string dbserver = r1["dbserver"].Trim();
                            string port = r1["dbserverport"].Trim();
                            string database = r1["database"].Trim();
                            string username = r1["username"].Trim();
                            string password = r1["password"].Trim();
                            sensorDatabase = database;
                            // A later ConnectString element replaces the earlier one.
                            sensorConnectString = "Server=" + dbserver + ";Port=" + port + ";Database=" + database + ";Uid=" + username + ";Pwd=" + password;
                        }
                        else if (r1.Name == "MarkerLayer")
                        {
                            MarkerLayer layer = new MarkerLayer();
                            string sname = r1["layerName"].Trim();
                            string tableName = r1["tableName"].Trim();
                            layer.layerName = sname;
                            layer.tableName = tableName;
                            Dictionary<string, string> Dic = new Dictionary<string, string>();
                            r1.ReadSubtree();
                            // The inner loop reads the layer's field children until it reaches the
                            // next node named MarkerLayer, which ends the current layer. A
                            // repeated field name makes Dictionary.Add throw and stops reading of
                            // the file.
                            while (r1.Read())
                            {
                                if (r1.Name == "field")
                                {
                                    string fname = r1["name"].Trim();
                                    string flabel = r1["label"].Trim();
                                    Dic.Add(fname, flabel);
                                }
                                else if (r1.Name == "MarkerLayer")
                                {
                                    break;
                                }
                            }
                            layer.fields = Dic;
                            sensorMarkerLayers.Add(layer);
                        }
                    }
                }
                catch (Exception ex)
                { }
                finally
                {
                    r1.Close();
                }
            }
            else
            {
                MessageBox.Show("配置文件" + filenameSensor + "不存在！", "提示");
            }

            listPipelineType = new List<PipelineType>();
            if (File.Exists(filenamePipelineType))
            {
                XmlTextReader r1 = new XmlTextReader(filenamePipelineType);
                r1.XmlResolver = null;
                try
                {
                    while (r1.Read())
                    {
                        if (r1.Name == "PipelineCode")
                        {
                            // Each attribute may be missing. The entry is added only when code,
                            // name and type are all present and listPipelineType.Contains does not
                            // already report it.
                            string code = r1["code"] == null ? null : r1["code"].Trim();
                            string name = r1["name"] == null ? null : r1["name"].Trim();
                            string type = r1["type"] == null ? null : r1["type"].Trim();
                            if (code != null && name != null && type != null)
                            {
                                PipelineType p = new PipelineType(code, name, type);
                                if (!listPipelineType.Contains(p))
                                {
                                    listPipelineType.Add(p);
                                }
                            }                            
                        }
                    }
                }
                catch (Exception ex)
                { }
                finally
                {
                    r1.Close();
                }
            }
            else
            {
                MessageBox.Show("配置文件" + filenamePipelineType + "不存在！", "提示");
            }

            listDb = new List<databaseClass>();
            if (File.Exists(filenameDbconfig))
            {
                XmlDocument xmldoc;
                XmlNode xmlnode;
                XmlElement xmle;
                XmlNodeList xnl;
                xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                try
                {
                    // Loaded as a whole document; the file is expected to have a root element
                    // named Database.
                    xmldoc.Load(filenameDbconfig);//如果该文件不存在的话，这一行会出现错误,载入文件 
                    xmlnode = xmldoc.SelectSingleNode("Database");
                    XmlNodeList Nodelist = xmlnode.ChildNodes;
                    foreach (XmlNode xmlnodedata in Nodelist)
                    {
                        databaseClass oo = new databaseClass();
                        // Children are read by position: the first four give address, database
                        // name, user and password in that order. A non-element child or fewer than
                        // four children throws, and the entries after it are not loaded.
                        xmle = (XmlElement)xmlnodedata;
                        oo.title = xmle.GetAttribute("title");
                        xnl = xmle.ChildNodes;
                        oo.dbip = xnl.Item(0).InnerText;
                        oo.database = xnl.Item(1).InnerText;
                        oo.dbuser = xnl.Item(2).InnerText;
                        oo.dbpassword = xnl.Item(3).InnerText;
                        listDb.Add(oo);
                    }

                }
                catch (Exception ex)
                { }
            }
            else
            {
                MessageBox.Show("配置文件" + filenameDbconfig + "不存在！", "提示");
            }

            // Annex, pipeline-name and location files are optional: a missing file shows no
            // message and leaves its list null.
            XmlTextReader r2 = null;
            try
            {
                //注记名标准
                if (File.Exists(filenameAnnex))
                {
                    AnnexList = new List<Annex>();
                    //空白一行
                    AnnexList.Add(new Annex("", ""));
                    r2 = new XmlTextReader(filenameAnnex);
                    r2.XmlResolver = null;
                    while (r2.Read())
                    {
                        if (r2.Name == "annex")
                        {
                            string name = r2["name"] == null ? null : r2["name"].Trim();
                            string pipe = r2["pipe"] == null ? null : r2["pipe"].Trim();
                            // Both attributes are required. Annex is built with pipe first, then
                            // name.
                            if (name != null && pipe != null)
                            {
                                AnnexList.Add(new Annex(pipe, name));
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            { }
            finally
            {
                if (null != r2)
                {
                    r2.Close();
                }
            }


            XmlTextReader r3 = null;
            try
            {
                if (File.Exists(filenamePipeLineName))
                {
                    PipeLineNameList = new List<string>();
                    // The blank first entry gives choice lists an empty option, as in AnnexList.
                    PipeLineNameList.Add("");
                    r3 = new XmlTextReader(filenamePipeLineName);
                    r3.XmlResolver = null;
                    while (r3.Read())
                    {
                        if (r3.Name == "pipeline")
                        {
                            string name = r3["name"] == null ? null : r3["name"].Trim();
                            if (name != null)
                            {
                                PipeLineNameList.Add(name);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            { }
            finally
            {
                if (null != r3)
                {
                    r3.Close();
                }
            }


            XmlTextReader r4 = null;
            try
            {
                if (File.Exists(filenameLocation))
                {
                    locationList = new List<Location>();
                    locationList.Add(new Location("", "","",""));
                    r4 = new XmlTextReader(filenameLocation);
                    r4.XmlResolver = null;
                    while (r4.Read())
                    {
                        if (r4.Name == "location")
                        {
                            string name = r4["name"] == null ? null : r4["name"].Trim();
                            string x = r4["x"] == null ? null : r4["x"].Trim();
                            string y = r4["y"] == null ? null : r4["y"].Trim();
                            string z = r4["z"] == null ? null : r4["z"].Trim();
                            // Only name is required; x, y and z pass through as null when absent.
                            if (name != null)
                            {
                                locationList.Add(new Location(name,x,y,z));
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            { }
            finally
            {
                if (null != r4)
                {
                    r4.Close();
                }
            }

        }

        public static bool isNetworkConnectionSuccess(string ipAdress)
        {
            return true;
        }

        /// <summary>
        /// Linear search for the first pipeline type whose name matches exactly. It returns its
        /// code, or an empty string when nothing matches or SetParams has not loaded the list.
        /// </summary>
        public static string getCodeByName(string name)
        {
            string code = "";
            if (listPipelineType != null)
            {
                foreach (PipelineType p in listPipelineType)
                {
                    if (name == p.name)
                    {
                        code = p.code;
                        break;
                    }
                }
            }
            return code;
        }

        /// <summary>
        /// Returns the distinct attachment names in the layer's table, in the order the query
        /// returns them. The result is null when OledbHelper returns no DataSet, and an empty array
        /// when the table has no rows.
        /// </summary>
        public static string[] getAccStrsByLayer(string layername)
        {
            string[] acctypes = null;
            // The layer name is used directly as the table name, and grouping on 附属物名称 yields one
            // row per distinct value.
            string sqlPipeAcccs = "select 附属物名称 from " + layername + " group by 附属物名称";
            DataSet ds = OledbHelper.getDataSet(sqlPipeAcccs, layername);
            if (ds != null)
            {
                acctypes = new string[ds.Tables[0].Rows.Count];
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    acctypes[i] = ds.Tables[0].Rows[i][0].ToString();
                }
                return acctypes;
            }
            else
            {
                return acctypes;
            }
        }

        /// <summary>
        /// Removes every memory-layer feature returned for featureName, working from the last match
        /// to the first and removing each by its ID. The globe is refreshed even when nothing
        /// matched.
        /// </summary>
        public static void RemoveFeatureFromName(GSOGlobeControl globeControl1, string featureName)
        {
            GSOFeatures features = globeControl1.Globe.MemoryLayer.GetFeatureByName(featureName, true);
            if (features != null)
            {
                for (int i = features.Length - 1; i >= 0; i--)
                {
                    GSOFeature f = features[i];
                    if (f != null)
                        globeControl1.Globe.MemoryLayer.RemoveFeatureByID(f.ID);
                }
            }
            globeControl1.Refresh();
        }
        
    }
}
