using System;
using System.IO;
using System.Windows.Forms;
using SelbeNia;
using SelbeNia.Classes;
using SelbeNia.Classes.Downloader;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            Env.Reset();
            clStatic.InstallationData = new clData();
            File.WriteAllText(Env.ShareFolder + "EnvironmentSetup.msi", "msi");
            File.WriteAllText(Env.ShareFolder + "comps.txt", Env.Reachable);
        }

        static frmInstallationSettings Open()
        {
            var frm = new frmInstallationSettings();
            frm.Show();
            return frm;
        }

        static void Type(frmInstallationSettings frm, string msi, string msp, string compList)
        {
            Env.Field<TextBox>(frm, "txtMSIFilePath").Text = msi;
            Env.Field<TextBox>(frm, "txtMSPFilePath").Text = msp;
            Env.Field<TextBox>(frm, "txtCompListFilePath").Text = compList;
        }

        static string Error(frmInstallationSettings frm, string box)
        {
            return Env.Field<ErrorProvider>(frm, "errorProvider1").GetError(Env.Field<TextBox>(frm, box));
        }

        [Fact]
        public void EachValidationRuleRefusesTheSave()
        {
            using (var frm = Open())
            {
                Type(frm, "", "", Env.Share + "comps.txt");
                Env.Call(frm, "btnOk_Click", null, EventArgs.Empty);
                Assert.Equal("Here is not path.", Error(frm, "txtMSIFilePath"));

                Type(frm, Env.Share + "missing.msi", "", Env.Share + "comps.txt");
                Env.Call(frm, "btnOk_Click", null, EventArgs.Empty);
                Assert.Equal("File doesn't exist", Error(frm, "txtMSIFilePath"));

                File.WriteAllText(Env.ShareFolder + "with space.txt", "");
                Type(frm, Env.Share + "EnvironmentSetup.msi", "", Env.Share + "with space.txt");
                Env.Call(frm, "btnOk_Click", null, EventArgs.Empty);
                Assert.Equal("The path must not contain spaces", Error(frm, "txtCompListFilePath"));

                Type(frm, Env.ShareFolder + "EnvironmentSetup.msi", "", Env.Share + "comps.txt");
                Env.Call(frm, "btnOk_Click", null, EventArgs.Empty);
                Assert.Equal("This is not network folder", Error(frm, "txtMSIFilePath"));

                Type(frm, Env.Share + "EnvironmentSetup.msi", Env.Share + "missing.msp", Env.Share + "comps.txt");
                Env.Call(frm, "btnSaveAndCheckStatus_Click", null, EventArgs.Empty);
                Assert.Equal("File doesn't exist", Error(frm, "txtMSPFilePath"));
                Assert.False(frm.bcheckstatus);

                Assert.True(frm.Visible);
                Assert.Equal("", clFunctions.ReadValueFromRegister(@"SOFTWARE\IT\RIT\", "MSIFilePath"));
            }
        }

        [Fact]
        public void SavedSettingsAreLoadedBack()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "site", "www", "files", "patches", "Cumulative16.0.4270.msp"), Env.ShareFolder + "Cumulative16.0.4270.msp");
            using (var frm = Open())
            {
                Type(frm, Env.Share + "EnvironmentSetup.msi", Env.Share + "Cumulative16.0.4270.msp", Env.Share + "comps.txt");
                Assert.Equal("16.0.4270", Env.Field<Label>(frm, "lbVersMSP").Text);
                Env.Field<CheckBox>(frm, "cbCMDShow").Checked = true;
                Env.Field<CheckBox>(frm, "cbPause").Checked = true;
                var messages = Env.Answering(() => Env.Call(frm, "btnSaveAndCheckStatus_Click", null, EventArgs.Empty));
                // The copy step reads the helper files from the test host's startup folder, where
                // there are none.
                Assert.Contains("CheckMulti.dll", Assert.Single(messages));
                Assert.True(frm.bcheckstatus);
                Assert.False(File.Exists(Env.ShareFolder + "CheckMulti.dll"));
            }
            clStatic.InstallationData = new clData();
            using (var frm = Open())
            {
                Assert.Equal(Env.Share + "EnvironmentSetup.msi", Env.Field<TextBox>(frm, "txtMSIFilePath").Text);
                Assert.Equal(Env.Share + "Cumulative16.0.4270.msp", Env.Field<TextBox>(frm, "txtMSPFilePath").Text);
                Assert.Equal(Env.Share + "comps.txt", Env.Field<TextBox>(frm, "txtCompListFilePath").Text);
                Assert.True(Env.Field<CheckBox>(frm, "cbPause").Checked);
            }
        }

        [Fact]
        public void MsiIsDownloadedOrAWarningShown()
        {
            var data = new clData() { MSIFilePath = Env.Share + "Downloaded.msi" };
            Assert.Empty(Env.Answering(() => new clMSIDownloader(data)));
            Assert.StartsWith("Sample Environment installer", File.ReadAllText(Env.ShareFolder + "Downloaded.msi"));
            Assert.Equal(data.MSIFilePath, clFunctions.ReadValueFromRegister(@"SOFTWARE\IT\RIT\", "MSIFilePath"));

            data.MSIFilePath = @"\\selbenia-test\missing\Downloaded.msi";
            var messages = Env.Answering(() => new clMSIDownloader(data));
            Assert.Equal(new[] { "Can't download or save to folder " + data.MSIFilePath }, messages);
            Assert.Equal(Env.Share + "Downloaded.msi", clFunctions.ReadValueFromRegister(@"SOFTWARE\IT\RIT\", "MSIFilePath"));
        }

        [Fact]
        public void MspIsDownloadedBesideTheMsiAndSaved()
        {
            Env.SaveSetting("MSIFilePath", Env.Share + "EnvironmentSetup.msi");
            Env.SaveSetting("CompListFilePath", Env.Share + "comps.txt");
            clStatic.InstallationData.LatestNumbers = new clCheckerLatestVersion().Check();
            using (var frm = Open())
            {
                Env.Call(frm, "btnDownLoadMSP_Click", null, EventArgs.Empty);
                Assert.Equal("16.0.4270", Env.Field<Label>(frm, "lbVersMSP").Text);
                Env.Answering(() => Env.Call(frm, "btnOk_Click", null, EventArgs.Empty));
            }
            Assert.True(File.Exists(Env.ShareFolder + "Cumulative16.0.4270.msp"));
            Assert.EndsWith(@"share\Cumulative16.0.4270.msp", clFunctions.ReadValueFromRegister(@"SOFTWARE\IT\RIT\", "MSPFilePath"));
        }

        [Fact]
        public void GetListReachesItsOwnMessageWithoutShell32()
        {
            using (var frm = Open())
            {
                var messages = Env.Answering(() => Env.Call(frm, "btnCreateListOfComputer_Click", null, EventArgs.Empty));
                Assert.Equal(new[] { "Can't create computer list!" }, messages);
                Assert.Equal("", Env.Field<TextBox>(frm, "txtCompListFilePath").Text);
            }
        }
    }
}
