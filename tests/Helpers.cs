using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SelbeNia.Classes.Observer;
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
            // Values are cleared rather than keys deleted: Mono keeps writing a deleted key's
            // values to its vanished folder.
            foreach (var path in new[] { @"SOFTWARE\IT\", @"SOFTWARE\IT\RIT\", @"SOFTWARE\IT\UserSettings\" })
            {
                var key = Registry.CurrentUser.CreateSubKey(path);
                foreach (var name in key.GetValueNames())
                    key.DeleteValue(name);
            }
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

        /// <summary>
        /// Runs a job as the user would sit through it: closes each message box, keeping its text,
        /// and presses Stop on each progress window once it waits.
        /// </summary>
        public static List<string> Answering(Action action)
        {
            var messages = new List<string>();
            using (var timer = new Timer() { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(Field<string>(form, "msgbox_text"));
                            form.Close();
                        }
                        if (form is frmObserverProgress progress)
                            progress.isTerminateExecution = true;
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
