using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Computers and shares stood in for by folders (DESIGN.md), the settings key, and reflection
    /// into the forms' private members.
    /// </summary>
    static class Env
    {
        public const string Reachable = "TESTPC1";
        public const string Unreachable = "TESTPC2";
        public const string Share = @"\\selbenia-test\share\";
        public static readonly string ShareFolder = "/selbenia-test/share/";
        public static readonly string ReachableFolder = "/" + Reachable + "/Admin$/";
        public static readonly string ProgramData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "C:", "ProgramData");

        /// <summary>
        /// Fresh folders, an empty settings key, and the output folder as the working folder.
        /// </summary>
        public static void Reset()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var dir in new[] { "/selbenia-test", "/" + Reachable, "/" + Unreachable })
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            Directory.CreateDirectory(ShareFolder);
            Directory.CreateDirectory(ReachableFolder);
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\IT", false);
        }

        public static void SaveSetting(string name, string value)
        {
            clFunctions.SaveValueToRegister(name, @"SOFTWARE\IT\RIT\", value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
