extern alias mt;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using MtStatic = mt::MultiTask.clStatic;
using RemoteExecutor = mt::SelbeNia.Classes.clRemoteExecutor;

namespace Tests
{
    public class MultiTaskTests
    {
        static void Main(params string[] args)
        {
            typeof(MtStatic).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        static string[] Read(string name)
        {
            return File.ReadAllLines(Path.Combine(Env.ProgramData, name));
        }

        static void Write(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Env.ProgramData, name), lines);
        }

        public MultiTaskTests()
        {
            Env.Reset();
            MtStatic.InstallationData = new mt::MultiTask.clData();
        }

        [Fact]
        public void Mode0ProbesTheSharesInListOrder()
        {
            Write("ritaCompForProcess.txt", Env.Unreachable, Env.Reachable);
            Main("0");
            Assert.Equal(new[] { Env.Unreachable + ";Network path is unaccessible", Env.Reachable + ";Ok" }, Read("ritaCompStatuses.txt"));
        }

        [Fact]
        public void Mode1LooksForEnvPar()
        {
            File.WriteAllText(Env.ReachableFolder + "EnvPar.txt", "");
            Write("ritaCompForProcess.txt", Env.Reachable, Env.Unreachable);
            Main("1");
            Assert.Equal(new[] { Env.Reachable + ";True", Env.Unreachable + ";False" }, Read("ritaFileStatuses.txt"));
        }

        [Fact]
        public void Mode2CopiesTheHelpersWritesTheBatchAndRecordsErrors()
        {
            foreach (var file in new[] { "CheckMulti.dll", "license.dll", "envreg.exe" })
                File.Copy(file, Env.ShareFolder + file);
            Env.SaveSetting("MSIFilePath", Env.Share + "EnvironmentSetup.msi");
            File.WriteAllText(Env.ReachableFolder + "EnvPar.txt", "old");
            File.WriteAllText(Env.ReachableFolder + "envprocess.txt", "old");
            Write("ritaCompForRemoteProcess.txt", Env.Reachable, Env.Unreachable);
            File.WriteAllText(Path.Combine(Env.ProgramData, "ritaCommandForProcess.txt"), @"\\%%i\Admin$\envreg 1");

            Main("2", "envfill.bat");

            Assert.True(File.Exists(Env.ReachableFolder + "CheckMulti.dll"));
            Assert.True(File.Exists(Env.ReachableFolder + "license.dll"));
            Assert.True(File.Exists(Env.ReachableFolder + "envreg.exe"));
            Assert.False(File.Exists(Env.ReachableFolder + "EnvPar.txt"));
            Assert.False(File.Exists(Env.ReachableFolder + "envprocess.txt"));
            Assert.Equal(@"\\" + Env.Reachable + @"\Admin$\envreg 1", File.ReadAllText(Env.ReachableFolder + "envfill.bat").Trim());
            var errors = Read("ritaRemoteExecutorErrors.txt");
            Assert.Equal(Env.Reachable + ";The method or operation is not implemented.", errors[0]);
            Assert.Equal(Env.Unreachable + ";Network path is unaccessible", errors[1]);
        }

        [Fact]
        public void ProbeAnswers()
        {
            Assert.Equal("Ok", MtStatic.CheckAccessibilityOfNetworkPath(@"\\" + Env.Reachable + @"\Admin$", Env.Reachable).Status);
            Assert.Equal("Network path is unaccessible", MtStatic.CheckAccessibilityOfNetworkPath(@"\\" + Env.Unreachable + @"\Admin$", Env.Unreachable).Status);
            Assert.Equal("False", MtStatic.CheckAccessibilityOfNetworkPath("", "X").Status);
        }

        [Fact]
        public void MsiBatchCopiesTheInstallerAndPatchOnly()
        {
            File.WriteAllText(Env.ShareFolder + "EnvironmentSetup.msi", "msi");
            File.WriteAllText(Env.ShareFolder + "Cumulative16.0.4270.msp", "msp");
            MtStatic.InstallationData.MSIFilePath = Env.Share + "EnvironmentSetup.msi";
            MtStatic.InstallationData.MSPFilePath = Env.Share + "Cumulative16.0.4270.msp";
            var executor = new RemoteExecutor();

            Assert.False(executor.Run(Env.Reachable, "msiexec", "envmsiinstall.bat"));

            Assert.Equal("msi", File.ReadAllText(Env.ReachableFolder + "EnvironmentSetup.msi"));
            Assert.Equal("msp", File.ReadAllText(Env.ReachableFolder + "Cumulative16.0.4270.msp"));
            Assert.False(File.Exists(Env.ReachableFolder + "envreg.exe"));
            Assert.True(File.Exists(Env.ReachableFolder + "envmsiinstall.bat"));
        }

        [Fact]
        public void MissingHelperFilesAreRecorded()
        {
            MtStatic.InstallationData.MSIFilePath = Env.Share + "EnvironmentSetup.msi";
            var executor = new RemoteExecutor();
            executor.BatchRun(new List<string> { Env.Reachable }, "x", "envfill.bat");
            Assert.Contains("CheckMulti.dll", executor.Errors[Env.Reachable]);
            Assert.False(File.Exists(Env.ReachableFolder + "envfill.bat"));
        }
    }
}
