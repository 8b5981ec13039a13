/*
 * Drives the login form the way a user does and checks what a login leaves behind. Each test shows
 * its own FrmLogin, types into the user and password boxes and clicks OK. It then checks the
 * dialog result, the static Utility session fields and the remembered-login file. All UI test
 * classes share the xUnit collection "ui", so they never run in parallel over the same static
 * state and open forms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Zallavo.Tests
{
    [Collection("ui")]
    public class LoginTests
    {
        /// <summary>
        /// Shows the form and pumps once, so the form is ready before any field is set; every test
        /// gets a new instance.
        /// </summary>
        static FrmLogin Open()
        {
            FrmLogin login = new FrmLogin();
            login.Show();
            TestUi.Pump();
            return login;
        }

        static void LogIn(FrmLogin login, string user, string password)
        {
            TestUi.Field<TextBox>(login, "txtUser").Text = user;
            TestUi.Field<TextBox>(login, "textBoxPassWord").Text = password;
            TestUi.Field<Button>(login, "btnOK").PerformClick();
        }

        [Fact]
        public void RightPasswordLogsInWithTheRole()
        {
            FrmLogin login = Open();
            LogIn(login, "admin", "admin123");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal("admin", Utility.userName);
            Assert.Contains("权限管理", Utility.userRole);
            Assert.Contains("资源管理", Utility.userRole);
        }

        [Fact]
        public void WrongPasswordSaysSoAndClearsBothFields()
        {
            FrmLogin login = Open();
            // Answering returns the texts of the message boxes the click raises, and the wrong
            // password must produce one of them.
            var messages = TestUi.Answering(() => LogIn(login, "admin", "wrong"));
            Assert.Contains(messages, m => m.Contains("用户名、密码不正确"));
            Assert.Equal("", TestUi.Field<TextBox>(login, "txtUser").Text);
            Assert.Equal("", TestUi.Field<TextBox>(login, "textBoxPassWord").Text);
            // Without an OK result the form stays open, so the test closes it itself.
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
            login.Close();
        }

        [Fact]
        public void RememberPasswordWritesLoginXmlAndTheNextLoginReadsIt()
        {
            // The remembered login overwrites this file, so its old text is kept here and written
            // back in finally, leaving later tests the state they expect.
            string saved = File.ReadAllText(FrmLogin.filename);
            try
            {
                FrmLogin login = Open();
                TestUi.Field<CheckBox>(login, "checkBoxXRememberPassword").Checked = true;
                LogIn(login, "admin", "admin123");
                XmlDocument doc = new XmlDocument();
                doc.Load(FrmLogin.filename);
                Assert.Equal("admin123", doc.SelectSingleNode("Params/password").InnerText);
                Assert.Equal("true", doc.SelectSingleNode("Params/isremember").InnerText);

                // A second form, built after the save, must read the file and prefill both boxes
                // and the checkbox.
                FrmLogin next = Open();
                Assert.Equal("admin", TestUi.Field<TextBox>(next, "txtUser").Text);
                Assert.Equal("admin123", TestUi.Field<TextBox>(next, "textBoxPassWord").Text);
                Assert.True(TestUi.Field<CheckBox>(next, "checkBoxXRememberPassword").Checked);
                next.Close();
            }
            finally
            {
                File.WriteAllText(FrmLogin.filename, saved);
            }
        }
    }
}
