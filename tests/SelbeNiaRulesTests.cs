using System;
using System.IO;
using SelbeNia.Classes;
using SelbeNia.Classes.CommandCreator;
using SelbeNia.Classes.SignVerificator;
using SelbeNia.Classes.WorkWithSets;
using Xunit;

namespace Tests
{
    public class SelbeNiaRulesTests
    {
        static readonly string SampleMsp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "site", "www", "files", "patches", "Cumulative16.0.4270.msp");

        static clLatestNumbers Numbers(string installation, string patch)
        {
            return new clLatestNumbers() { LatestInstallationNumberOnSite = installation, LatestPatchNumberOnSite = patch };
        }

        [Fact]
        public void MspVersionIsReadFromTheSample()
        {
            Assert.Equal("16.0.4270", clFunctions.GetMSPVersion(SampleMsp));
            Assert.Equal("", clFunctions.GetMSPVersion("/no/such.msp"));
        }

        [Fact]
        public void LatestNumberIsTheHigherOrNoData()
        {
            Assert.Equal("No data", Numbers("", "16.0.4270").GetLatestNumber());
            Assert.Equal("17.0.1000", Numbers("17.0.1000", "16.0.4270").GetLatestNumber());
            Assert.Equal("16.0.4270", Numbers("16.0.4266", "16.0.4270").GetLatestNumber());
        }

        [Fact]
        public void InstallButtonAsksForADownloadWithoutALocalMsiVersion()
        {
            var data = new clData() { MSIFilePath = "", MSPFilePath = SampleMsp };
            data.LatestNumbers = Numbers("", "");
            Assert.Equal(clEnumState.InstallLatest, new clMSIMSPNumber().GetVersion(data));
            data.LatestNumbers = Numbers("16.0.4266", "16.0.4270");
            Assert.Equal(clEnumState.DownloadAndInstall, new clMSIMSPNumber().GetVersion(data));
        }

        [Fact]
        public void CommandCreatorsWriteTheirBatchText()
        {
            var data = new clData() { MSIFilePath = @"\\srv\share\EnvironmentSetup.msi", MSPFilePath = @"\\srv\share\Cumulative16.0.4270.msp", PauseAfterProcessing = true };
            Assert.Equal(" msiexec /i \"C:\\Windows\\EnvironmentSetup.msi\"  /L*V \"envinstall.log\" /quiet\r\n envreg 3, envprocess.txt\r\n envreg 4 \r\n pause ",
                new clInstallCommandCreator().CreateCommand(data));
            Assert.Contains("   msiexec /p \"C:\\Windows\\Cumulative16.0.4270.msp\" /qb\r\n envreg 3, envprocess.txt", new clInstallPatchCommandCreator().CreateCommand(data));
            Assert.StartsWith(" msiexec /p \"C:\\Windows\\Cumulative16.0.4270.msp\" /qb\r\n", new clPatchCommandCreator().CreateCommand(data));
            Assert.StartsWith(" wmic product where name=\"Environment\" call uninstall /nointeractive\r\n envreg 3, envprocess.txt", new clDeleteCommandCreator().CreateCommand(data));
            Assert.StartsWith("envreg 0, \"AB-CD\"\r\n envreg 3, envprocess.txt", new clRegistrationCommandCreator() { LicenseKey = "AB\"-CD\r\n" }.CreateCommand(data));
            Assert.Equal("\\\\%%i\\Admin$\\envreg 1\r\n\\\\%%i\\Admin$\\envreg 3, envprocess.txt\r\n pause ", new clCopyCheckMultiLicenseEnvregCommandCreator().CreateCommand(data));
            data.CompListFilePath = @"\\srv\my share\comps.txt";
            var copy = new clReadVersionActiveCommandCreator().CreateCommand(data);
            Assert.StartsWith("FOR /F \"usebackq\" %%i IN (\"\\\\srv\\my share\\comps.txt\") DO ", copy);
            Assert.EndsWith("\\\\%%i\\Admin$\\envreg 1\r\n envreg 3, envprocess.txt\r\n pause ", copy);
        }

        [Fact]
        public void SetsAreAddedRenamedFilledAndRemoved()
        {
            var sets = new clMegaSets();
            Assert.True(sets.Add("TestSetA"));
            Assert.True(sets.Add("TestSetB"));
            sets.AddToSet("TestSetA", new System.Collections.Generic.List<string>() { "C1", "C2" });
            sets.AddToSet("TestSetB", new System.Collections.Generic.List<string>() { "C2" });
            Assert.Equal("TestSetA", sets.GetNameOfSetByComputerName("C1"));
            Assert.Equal("TestSetB", sets.GetNameOfSetByComputerName("C2"));
            Assert.Equal(clStatic.UndefinedSetName, sets.GetNameOfSetByComputerName("C3"));

            Assert.True(sets.Edit("TestSetA", "TestSetC"));
            Assert.False(sets.Edit("TestSetC", "TestSetB"));
            var reread = new clMegaSets();
            reread.Read();
            Assert.Equal("TestSetC", reread.GetNameOfSetByComputerName("C1"));

            Assert.True(sets.Remove("TestSetC"));
            Assert.True(sets.Remove("TestSetB"));
            Assert.Equal(clStatic.UndefinedSetName, sets.GetNameOfSetByComputerName("C1"));
            Assert.DoesNotContain("TestSetC", sets.getSetsName());
        }

        [Fact]
        public void LatestNumbersComeFromTheSite()
        {
            var numbers = new clCheckerLatestVersion().Check();
            Assert.Equal("16.0.4266", numbers.LatestInstallationNumberOnSite);
            Assert.Equal("16.0.4270", numbers.LatestPatchNumberOnSite);
        }

        [Fact]
        public void TheHelperFilesAreBuiltSignedAndAnUnsignedFileIsNot()
        {
            var verificator = new clSignVerificator();
            foreach (var file in new[] { "CheckMulti.dll", "license.dll", "envreg.exe" })
                Assert.True(verificator.isSigned(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)), file);
            Assert.False(verificator.isSigned(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelbeNia.exe")));
        }
    }
}
