/*
 * Console entry point that picks one action from its first argument: registering a license key,
 * writing the installed product version and registration state to a file on the local Admin$
 * share, writing a one-line marker file there, or setting an admin permission flag in the
 * registry. Registration starts the license library, creates clCheck objects with pauses between
 * them, and then passes the key from the second argument to setLicense. In mode "2," a successful
 * registration is followed by copying the user setting values from the registry into a file, but
 * only when at least one of them is non-empty.
 */
using CheckMulti;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace envreg
{
    class Program
    {
        /// <summary>
        /// Modes "0,", "2," and "3," must be passed with the trailing comma and "1" and "4" without
        /// it, because each is an exact string comparison; any other value falls through every
        /// check and the program does nothing.
        /// </summary>
        static void Main(string[] args)
        {

            // With no arguments the program exits silently.
            if (args.Length == 0)
            {
                return;
            }
            if (args[0] == "0,") //запись ключа
            {
                isRegistration(args);
            }
            if (args[0] == "1") //чтение лицензии 
            {
                ReadVersionAndActive();
            }
            if (args[0] == "2,") //запись ключа и UserSetting.txt
            {
                // Settings are saved only when isRegistration returns true, which happens only
                // when setLicense returned 1.
                if (isRegistration(args))
                {
                    clUserSettings userSettings = new clUserSettings();
                    if (!userSettings.isEmpty())
                    {
                        userSettings.SaveToFile();
                    }
                }
            }
            if (args[0] == "3,")
            {
                // Needs the file name in args[1] and throws IndexOutOfRangeException without it;
                // for example machine PC1 and name flag.txt give \\PC1\Admin$\flag.txt, which is
                // overwritten with the single line "2".
                string filename = @"\\" + Environment.MachineName + @"\Admin$\" + args[1];

                StreamWriter os = new StreamWriter(filename);
                os.WriteLine("2");
                os.Close();
            }

            if (args[0] == "4") //установка прав для копирование файла EnvAppConfig.xml и архива
            {
                clManagmentByOrg.saveAdminPermission("1");

            }

        }

        /// <summary>
        /// Overwrites EnvPar.txt on the Admin$ share with three lines: the MSI version of the
        /// product named "Environment" (empty when it is not installed), "License" or "NOT
        /// Registered", and the current local time.
        /// </summary>
        public static void ReadVersionAndActive()
        {
            string activeState = GetRegistered();

            string version = clFunctions.GetVersion("Environment");
            string filename = @"\\" + Environment.MachineName + @"\Admin$\";

            StreamWriter os = new StreamWriter(filename + "EnvPar.txt");
            
            os.WriteLine(version);
            os.WriteLine(activeState);
            os.WriteLine(DateTime.Now);
            os.Close();
            Console.WriteLine("End ReadVersionAndActive()" + version);

        }
        /// <summary>
        /// The comparison ignores case, so "true" and "TRUE" both count; a missing key or value
        /// reads as "" and gives "NOT Registered".
        /// </summary>
        private static string GetRegistered()
        {
            string sFolderPath = "SOFTWARE\\IT\\UserSettings\\";
            string active = clFunctions.GetRegisterParameterValue("active", sFolderPath);
            if (active.ToUpper() == "True".ToUpper())
            {
                return "License";
            }
            else
                return "NOT Registered";
        }
        /// <summary>
        /// Returns true only for result code 1; with anything other than exactly two arguments,
        /// setLicense is never called, and codes outside -5..1 return false without any message.
        /// </summary>
        public static bool isRegistration(string[] args)
        {
            license.License.Init("Console Registration");
                clCheck theclCheck = new clCheck("Start");
                Thread.Sleep(3000);
                // A second clCheck is created after a three second pause and replaces the first
                // instance.
                theclCheck = new clCheck("Start");

            // The extra three second wait happens only when "u" is missing or empty under
            // HKCU\SOFTWARE\IT\UserSettings.
            if (clFunctions.GetRegisterParameterValue("u", "SOFTWARE\\IT\\UserSettings\\") == "")
            {

                Thread.Sleep(3000);

            }

            if (args.Count() == 2)
            {
                switch (license.License.setLicense(args[1]))
                {
                    case -5:
                        Console.WriteLine("This Educational License key is already in use on another device.\nIf this is your key and you want to continue learning on this computer, please use the link to transfer your license.\nThis link was sent to the email associated with your license along with the license key.");
                        return false;
                    case -4:
                        Console.WriteLine("You cannot use an Educational License to run on this device.\nThe reason for this is that such a license has already been used on this computer in the past.");
                        return false;
                    case -3:
                        Console.WriteLine("This key is being used on too many devices.");
                        return false;
                    case -2:
                        Console.WriteLine("This license key has expired.");
                        return false;
                    case -1:
                        Console.WriteLine("Server has no connect!");
                        return false;
                    case 0:
                        Console.WriteLine("This license key does not exist.");
                        return false;
                    case 1:
                        Console.WriteLine("The license key is successful.");
                        // After a successful key, the method waits again and builds one more
                        // clCheck before reporting success.
                        Thread.Sleep(3000);
                        theclCheck = new clCheck("Start");
                        return true;
                }
            }
             
            return false;
        }
    }
}
