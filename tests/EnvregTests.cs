extern alias er;
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;
using EnvregProgram = er::envreg.Program;
using EnvregFunctions = er::clFunctions;

namespace Tests
{
    public class EnvregTests
    {
        static readonly string Share = "/" + Environment.MachineName + "/Admin$/";

        static void Main(params string[] args)
        {
            Env.Call(typeof(EnvregProgram), "Main", new object[] { args });
        }

        public EnvregTests()
        {
            Env.Reset();
            Directory.CreateDirectory(Share);
        }

        [Fact]
        public void Mode1WritesVersionLicenceStateAndTime()
        {
            Main("1");
            var lines = File.ReadAllLines(Share + "EnvPar.txt");
            Assert.Equal("", lines[0]);
            Assert.Equal("NOT Registered", lines[1]);
            Assert.True(DateTime.TryParse(lines[2], out _));

            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IT\UserSettings\").SetValue("active", "true");
            Main("1");
            Assert.Equal("License", File.ReadAllLines(Share + "EnvPar.txt")[1]);
        }

        [Fact]
        public void Mode3WritesTheMarkerAndNeedsItsName()
        {
            Main("3,", "envprocess.txt");
            Assert.Equal("2", File.ReadAllText(Share + "envprocess.txt").Trim());
            Assert.Throws<IndexOutOfRangeException>(() => Main("3,"));
        }

        [Fact]
        public void Mode4SetsAdminPermission()
        {
            Main("4");
            Assert.Equal("1", Registry.CurrentUser.OpenSubKey(@"SOFTWARE\IT\").GetValue("AdminPermission"));
        }

        [Fact]
        public void NoOrUnknownModeDoesNothing()
        {
            File.Delete(Share + "EnvPar.txt");
            Main();
            Main("9");
            Assert.False(File.Exists(Share + "EnvPar.txt"));
            Assert.Empty(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\IT\").GetValueNames());
        }

        [Fact]
        public void RegistrationStopsAtTheLicenceWithNoStateWritten()
        {
            var ex = Assert.Throws<TypeInitializationException>(() => Main("0,", "SOMEKEY"));
            Assert.IsType<NotSupportedException>(ex.InnerException);
            Assert.Throws<TypeInitializationException>(() => Main("2,", "SOMEKEY"));
            Assert.Empty(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\IT\").GetValueNames());
            Assert.Empty(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\IT\UserSettings\").GetValueNames());
        }

        [Fact]
        public void IsOneMoreTwoComparesPartByPart()
        {
            Assert.True(EnvregFunctions.isOneMoreTwo("2.10.0", "2.9.5"));
            Assert.False(EnvregFunctions.isOneMoreTwo("1.9.9", "2.0.0"));
            Assert.True(EnvregFunctions.isOneMoreTwo("3", "2.1.1"));
            Assert.True(EnvregFunctions.isOneMoreTwo("2.1.2", "2.1.1"));
            Assert.False(EnvregFunctions.isOneMoreTwo("2.1.1", "2.1.1"));
            Assert.Throws<Exception>(() => EnvregFunctions.isOneMoreTwo("", "1.0.0"));
        }
    }
}
