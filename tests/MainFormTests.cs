using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelbeNia;
using SelbeNia.Classes;
using Xunit;

namespace Tests
{
    public class MainFormTests : IDisposable
    {
        MainForm form;

        public MainFormTests()
        {
            Env.Reset();
            clStatic.InstallationData = new clData();
            File.WriteAllText(Env.ShareFolder + "EnvironmentSetup.msi", "msi");
            File.WriteAllLines(Env.ShareFolder + "comps.txt", new[] { Env.Reachable, Env.Unreachable });
            Env.SaveSetting("MSIFilePath", Env.Share + "EnvironmentSetup.msi");
            Env.SaveSetting("CompListFilePath", Env.Share + "comps.txt");
            form = new MainForm();
            form.Show();
        }

        MainFormTests(MainForm form)
        {
            this.form = form;
        }

        public void Dispose()
        {
            form.Dispose();
            foreach (var set in new[] { "TestSetA", "TestSetB" })
                clStatic.InstallationData.MegaSets.Remove(set);
        }

        void Click(string handler)
        {
            Env.Answering(() => Env.Call(form, handler, null, EventArgs.Empty));
        }

        DataGridView Grid => Env.Field<DataGridView>(form, "dgvComputers");

        DataGridViewRow Row(string comp) => Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ComputerName"].Value == comp);

        void CheckReachable()
        {
            Click("btnUpdateComputerList_Click");
            Row(Env.Reachable).Cells["Select"].Value = "True";
        }

        [Fact]
        public void StartShowsTheSettingsAndTheSite()
        {
            Assert.Equal(Env.Share + "EnvironmentSetup.msi", form.lblPath.Text);
            Assert.Equal("", form.errorProvider1.GetError(form.lblPath));
            var link = Env.Field<LinkLabel>(form, "llLatestVersion");
            Assert.EndsWith(" 16.0.4270", link.Text);
            Assert.Equal("16.0.4270", link.Text.Substring(link.Links[0].Start, link.Links[0].Length));
            Assert.Equal(clEnumState.DownloadAndInstall, form.btnInstall.Text);
            Assert.True(clStatic.InstallationData.isDownloadBeforeInstall);
        }

        [Fact]
        public void UpdateComputerListFillsTheGrid()
        {
            foreach (var file in new[] { "CheckMulti.dll", "license.dll", "envreg.exe" })
                File.Copy(file, Env.ShareFolder + file);
            Click("btnUpdateComputerList_Click");
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal("Network path is unaccessible", Row(Env.Unreachable).Cells["Status"].Value);
            Assert.Equal("The method or operation is not implemented.", Row(Env.Reachable).Cells["Status"].Value);
            Assert.Equal(clStatic.UndefinedSetName, Row(Env.Reachable).Cells["SetColumn"].Value);
        }

        [Fact]
        public void CheckStatusShowsAComputersEnvPar()
        {
            CheckReachable();
            // Without the helper files in the MSI folder the remote step stops before deleting
            // EnvPar.txt, so the grid reads it.
            File.WriteAllLines(Env.ReachableFolder + "EnvPar.txt", new[] { "16.0.4266", "License", "12/01/2026 10:00:00" });
            Click("btnCheckStatus_Click");
            Assert.Equal("16.0.4266", Row(Env.Reachable).Cells["Version"].Value);
            Assert.Equal("12/01/2026 10:00:00", Row(Env.Reachable).Cells["InstallationDate"].Value);
            Assert.Contains("CheckMulti.dll", (string)Row(Env.Reachable).Cells["Status"].Value);
        }

        [Fact]
        public void InstallDownloadsThenWritesTheBatchWithTheFiles()
        {
            CheckReachable();
            Click("btnInstall_Click");
            Assert.StartsWith("Sample Environment installer", File.ReadAllText(Env.ReachableFolder + "EnvironmentSetup.msi"));
            Assert.True(File.Exists(Env.ReachableFolder + "Cumulative16.0.4270.msp"));
            var batch = File.ReadAllText(Env.ReachableFolder + "envmsiinstall.bat");
            Assert.Contains("msiexec /i \"C:\\Windows\\EnvironmentSetup.msi\"", batch);
            Assert.Contains("msiexec /p \"C:\\Windows\\Cumulative16.0.4270.msp\"", batch);
            Assert.False(File.Exists("/" + Env.Unreachable + "/Admin$/envmsiinstall.bat"));
        }

        [Fact]
        public void PatchDeleteAndRegistrationWriteTheirBatches()
        {
            // The clicks run in a fresh domain, where clStatic.InstallationData is the one that
            // clStatic itself made, as in the program.
            var domain = AppDomain.CreateDomain("SelbeNia", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(PatchDeleteAndRegisterInAFreshProgram);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            var batches = new[] { "envmsipatch.bat", "envdelete.bat", "envregistration.bat" }.Select(name => File.ReadAllText(Env.ReachableFolder + name)).ToList();
            Assert.StartsWith(" msiexec /p", batches[0]);
            Assert.StartsWith(" wmic product where name=\"Environment\"", batches[1]);
            Assert.StartsWith("envreg 0, \"AB-CD\"", batches[2]);
            Assert.All(batches, batch => Assert.Contains(" envreg 3, envprocess.txt\r\n", batch));
        }

        static void PatchDeleteAndRegisterInAFreshProgram()
        {
            var test = new MainFormTests(new MainForm());
            test.form.Show();
            test.CheckReachable();
            Env.Field<TextBox>(test.form, "txtLicenseKey").Text = "AB-CD";
            test.Click("btnPatch_Click");
            test.Click("btnDelete_Click");
            test.Click("btnRegistration_Click");
            test.form.Dispose();
        }

        [Fact]
        public void SetsAreMadeFilledFilteredAndRemoved()
        {
            Click("btnUpdateComputerList_Click");
            var sets = Env.Field<ComboBox>(form, "cbSets");
            var name = Env.Field<TextBox>(form, "txtSetName");
            name.Text = "TestSetA";
            Click("btnAddSet_Click");
            sets.SelectedItem = "TestSetA(0)";
            name.Text = "TestSetB";
            Click("btnRenameSet_Click");
            Assert.Contains("TestSetB(0)", sets.Items.Cast<string>());

            Env.Call(form, "PutIntoSet", "TestSetB", Env.Reachable);
            Assert.Equal("TestSetB", Row(Env.Reachable).Cells["SetColumn"].Value);
            sets.SelectedItem = "TestSetB(1)";
            Assert.Equal(Env.Reachable, Assert.Single(Grid.Rows.Cast<DataGridViewRow>()).Cells["ComputerName"].Value);

            Click("btnRemoveSet_Click");
            Assert.DoesNotContain("TestSetB(1)", sets.Items.Cast<string>());
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal(clStatic.UndefinedSetName, Row(Env.Reachable).Cells["SetColumn"].Value);
        }

        [Fact]
        public void ButtonsFollowTheMsiAndTheListFile()
        {
            var data = new clData() { MSIFilePath = Env.Share + "missing.msi", CompListFilePath = Env.Share + "comps.txt" };
            form.errorProvider1.SetError(form.lblPath, "MSI file doesn't exist");
            new clEnablerDisabler().SetEnableDisable(data, form);
            Assert.False(form.btnCheckStatus.Enabled || form.btnDelete.Enabled || form.btnRegistration.Enabled);
            Assert.True(form.btnInstall.Enabled);

            data.CompListFilePath = Env.Share + "missing.txt";
            new clEnablerDisabler().SetEnableDisable(data, form);
            Assert.False(form.btnInstall.Enabled);
            Assert.Equal(Color.OrangeRed, form.btnUpdateComputerList.BackColor);

            data.MSIFilePath = Env.Share + "EnvironmentSetup.msi";
            data.CompListFilePath = Env.Share + "comps.txt";
            new clEnablerDisabler().SetEnableDisable(data, form);
            Assert.True(form.btnInstall.Enabled && form.btnCheckStatus.Enabled && form.btnDelete.Enabled && form.btnRegistration.Enabled);
        }
    }
}
