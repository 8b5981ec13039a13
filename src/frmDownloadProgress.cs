/*
 * Downloads an installer from a URL into a machine-level folder while a single modal form shows
 * progress. When the download succeeds, it uninstalls the installed product through msiexec, runs
 * the downloaded file and waits for it to exit. The static frm tracks the one open form: getForm
 * creates it and shows it modally, and Load starts the asynchronous download. The WebClient
 * callbacks update and finally close frm, and FormClosing clears it so that a later call can
 * create a new form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.IO;
using DevComponents.DotNetBar;

namespace Zallavo
{
    public partial class FrmDownloadProgress : Office2007Form
    {
        private static FrmDownloadProgress frm = null;
        /// <summary>
        /// Set by updateVersion and read by the completion handler, so the handler runs the file
        /// the download was written to.
        /// </summary>
        private static string localPath = "";

        /// <summary>
        /// ShowDialog blocks until the form closes, and FormClosing sets frm to null, so a call
        /// that creates the form returns null. A call made while a form already exists returns that
        /// form without showing it again.
        /// </summary>
        public static FrmDownloadProgress getForm(string url)
        {
            if (frm == null)
            {
                frm = new FrmDownloadProgress(url);
                frm.ShowDialog();
            }
            return frm;
        }

        private string programUrl = "";
        public FrmDownloadProgress(string url)
        {
            InitializeComponent();
            programUrl = url;
        }

        private void FrmDownloadProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            frm = null;
        }
        private void FrmDownloadProgress_Load(object sender, EventArgs e)
        {
            updateVersion(programUrl);
        }

        private static void updateVersion(string programUrl)
        {
            try
            {
                // Machine-level variables are read and written. Setting one needs administrator
                // rights, and a failure surfaces through the catch as a message box.
                string path = Environment.GetEnvironmentVariable("ZallaVo", EnvironmentVariableTarget.Machine);
                if (path == null)
                {
                    Environment.SetEnvironmentVariable("ZallaVo", @"C:\ZallaVo", EnvironmentVariableTarget.Machine);
                    path = Environment.GetEnvironmentVariable("ZallaVo", EnvironmentVariableTarget.Machine);
                }
                createFolder(path);
                // The file name is the URL's last path segment: a URL ending in "/Setup.msi" gives
                // "C:\ZallaVo\Setup.msi" when the default folder is used.
                localPath = path + "\\" + Path.GetFileName(programUrl);
                delOldVersion(localPath);
                WebClient wc = new WebClient();
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(myWebClient_DownloadProgressChanged);
                wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(myWebClient_DownloadFileCompleted);
                // Returns at once. WebClient raises the progress and completion events on the
                // synchronization context captured here, that is the UI thread during Load, so the
                // handlers can touch the form's controls.
                wc.DownloadFileAsync(new Uri(programUrl), localPath);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private static void createFolder(string folerName)
        {
            if (!Directory.Exists(folerName))
            {
                Directory.CreateDirectory(folerName);
            }
        }

        private static void delOldVersion(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// On error or cancellation, the form closes without uninstalling anything. On success the
        /// steps run in order: uninstall the old product, run the new file and wait, then close.
        /// </summary>
        private static void myWebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null) MessageBox.Show(e.Error.Message);
                if (frm != null) frm.Close();
                return;
            }
            unstall();
            if (File.Exists(localPath))
            {
                Process.Start(localPath).WaitForExit();
            }
            if (frm != null) frm.Close();
        }

        private static void myWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (frm != null)
            {
                try
                {
                    frm.progressBarX1.Maximum = (int)e.TotalBytesToReceive;
                    frm.progressBarX1.Value = (int)e.BytesReceived;
                }
                catch
                {
                    throw;
                }
                double allsize = e.TotalBytesToReceive / (1024.0 * 1024);
                double receivedsize = e.BytesReceived / (1024.0 * 1024);
                // For 5,242,880 of 10,485,760 bytes at 50%, the label reads "已下载50%(5M/10M)".
                frm.labelX1.Text = "已下载" + e.ProgressPercentage + "%(" + Math.Round(receivedsize, 1) + "M/" + Math.Round(allsize, 1) + "M)";
            }
        }

        /// <summary>
        /// 卸载
        /// </summary>
        private static void unstall()
        {
            try
            {
                if (getProductCode("Zallavo") == "")
                {
                    return;
                }
                // msiexec /x uninstalls the product with the given code and /qr uses the reduced
                // user interface; WaitForExit keeps the new installer from starting before the
                // uninstall finishes.
                string arg = "/x {" + getProductCode("Zallavo") + "} /qr";
                string dir = Environment.SystemDirectory;
                Process.Start(dir + "\\msiexec.exe ", arg).WaitForExit();
            }
            catch (Exception e)
            {
                MessageBox.Show("旧版本卸载失败！" + e.Message);
            }
        }

        /// <summary>
        /// 获取已安装程序的产品代码
        /// </summary>
        /// <param name="programName">程序的显示名称</param>
        /// <returns>产品代码，未找到时为空字符串</returns>
        private static string getProductCode(string programName)
        {
            // Walks the HKLM Uninstall subkeys and returns the code from the first whose
            // DisplayName equals programName exactly. The code is the text between the first '{'
            // and '}' of its UninstallString: "MsiExec.exe /X{ABC}" splits into "MsiExec.exe /X",
            // "ABC" and "", which gives "ABC". Subkeys that lack either value throw inside the try
            // and are skipped. An empty string means no match.
            string returnCode = "";
            string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            Microsoft.Win32.RegistryKey rkLocalMachine = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey rkSoftware = rkLocalMachine.OpenSubKey(key, false);
            string[] subkeyNames = rkSoftware.GetSubKeyNames();            //取得该项下所有子项的名称的序列，并传递给预定的数组中
            foreach (string subkey in subkeyNames)     //遍历整个数组
            {
                Microsoft.Win32.RegistryKey popkey = rkSoftware.OpenSubKey(subkey);    //根据子项的名称，来获得子项的详细信息
                try
                {
                    string i = popkey.GetValue("DisplayName").ToString();     //获取显示名称
                    if (i == programName)
                    {
                        string unNamestall = popkey.GetValue("UninstallString").ToString();
                        string[] strStall = unNamestall.Split('{', '}');
                        returnCode = strStall[1];
                        return returnCode;
                    }
                }
                catch { }
            }
            return returnCode;
        }
    }
}
