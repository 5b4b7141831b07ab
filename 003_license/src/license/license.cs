/*
 * Gates a Revit add-in's features on a license. The decision comes partly from encoded registry
 * values and partly from a web server. CheckMulti reads hardware identifiers once, decodes the
 * stored time range through getTrialTime and picks on or off locally. It then rewrites the encoded
 * range, builds the shared urlData query fragment and lets the server's JSON reply override the
 * local decision. All state lives in static fields shared by every method, so GetState and
 * fastCheck report whatever the last CheckMulti, activation or license call left behind.
 */
using Microsoft.Win32;
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace license
{
    /// <summary>
    /// Static, so one license state exists per process. CheckMulti must run before GetState,
    /// because firstTrialTimeOut is assigned only there and GetState dereferences it.
    /// </summary>
    public static class License
    {
        /// <summary>
        /// Parsed from the first eight hex digits of the processor identifier on the first
        /// getTrialTime call, and read only by HBitsWrite0.
        /// </summary>
        static long hbitsClock;
        /// <summary>
        /// Parsed from the first eight hex digits of the MAC address on the first getTrialTime
        /// call, and read only by HBitsWrite0.
        /// </summary>
        static long hbitsMac;
        /// <summary>
        /// Value returned by HBitsWho0 and one of the two multipliers that encode the range in
        /// HBitsWrite1 and decode it in getTrialTime, so it must match between write and read. It
        /// is also sent in urlData.
        /// </summary>
        static long hbitsWho;
        /// <summary>
        /// Result of the latest getTrialTime call; null until CheckMulti first runs.
        /// </summary>
        static LicenseState firstTrialTimeOut;

        /// <summary>
        /// Incremented by every getTrialTime call, so it already reads 1 during the first
        /// CheckMulti. The sessionCount == 1 tests therefore mean the first check of this process,
        /// and urlData is rebuilt only while the count is below 4.
        /// </summary>
        static short sessionCount = 0;
        /// <summary>
        /// Sent to the server by hello0; askGui adds 0.001 when its registry read throws.
        /// </summary>
        static double licenseErrorCode = 0.0000001;
        static string cpuIdText = string.Empty;
        /// <summary>
        /// Second multiplier of the range encoding, used by both HBitsWrite1 and getTrialTime.
        /// </summary>
        static long primaryKeyHash = 18873264;
        static string cpuIdGuid = string.Empty;
        static string macAddress = string.Empty;
        /// <summary>
        /// Current Unix time in seconds, refreshed at the start of every CheckMulti.
        /// </summary>
        static long firstReadClock = 0;
        /// <summary>
        /// Decoded write-time clock, that is, the firstReadClock that was current when HBitsWrite1
        /// last ran.
        /// </summary>
        static long baseStamp = 0;
        /// <summary>
        /// Range start in Unix seconds; zero means unset, and HBitsWrite1 then fills a default.
        /// </summary>
        static long startStamp = 0;
        /// <summary>
        /// Range end in Unix seconds; GetState turns it into endDate and Days measures up to it.
        /// </summary>
        static long firstReadNow = 0;
        /// <summary>
        /// Extra value carried through the encoding and replaced from the server's openMessage.
        /// </summary>
        static long firstReadTicks = Convert.ToInt64(717);
        static string registryRootName = StringDecoder.bz(185040394);
        static string serverData = string.Empty;
        static string urlAddress = Convert.ToString("717");
        static string licenseKey = string.Empty;
        /// <summary>
        /// Last deserialized server reply. hello0 replaces it on success but only clears connect on
        /// failure, so its other fields can be stale.
        /// </summary>
        static LicenseResponse licenseResult = new LicenseResponse();
        static string pcName = string.Empty;
        /// <summary>
        /// Compared against one constant throughout: equal means off, and any other value,
        /// including empty, counts as active in GetState.
        /// </summary>
        static string activeState = string.Empty;
        static bool isError = false;
        static bool isSessionClosed = false;
        static string licenseState = string.Empty;
        static string func1 = StringDecoder.bz(185040443);
        static string func2 = StringDecoder.bz(185040483);
        /// <summary>
        /// Query fragment built in CheckMulti and appended to every request URL. It stays empty
        /// until the first CheckMulti, so earlier activation calls send only their own parameters.
        /// </summary>
        static string urlData = string.Empty;
        static string hashWho = string.Empty;
        static bool isActivated = false;
        static string versionInfo = StringDecoder.bz(185040503);
        /// <summary>
        /// Names queued by the fastCheck and CheckMulti overloads and joined by a separator; hello0
        /// sends them and then clears the queue.
        /// </summary>
        static string execCount = string.Empty;
        /// <summary>
        /// Set by ValidateServerCertificate during a request and appended to urlData when
        /// CheckMulti next rebuilds it, so it reports an earlier request's outcome.
        /// </summary>
        static string certStatus = StringDecoder.bz(185040511);

        /// <summary>
        /// Returns true without any dialog when the stored registry value equals the expected
        /// constant. Registry.GetValue returns null for a missing key, so ToString throws, and the
        /// catch returns false. Otherwise the Yes/No dialog decides: only No gives false, so
        /// cancelling the dialog returns true.
        /// </summary>
        private static bool askGui()
        {
            try
            {
                if (StringDecoder.bz(185040263) == Registry.GetValue(registryRootName, StringDecoder.bz(185040266), StringDecoder.bz(185040281)).ToString())
                {
                    return true;
                }
            }
            catch (Exception)
            {
                licenseErrorCode += 0.001;
                return false;
            }
            TaskDialog messageGui = new TaskDialog(StringDecoder.bz(185040301));
            messageGui.MainInstruction = StringDecoder.bz(185040323);
            messageGui.MainContent = StringDecoder.bz(185040047);
            messageGui.AllowCancellation = true;
            messageGui.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
            TaskDialogResult uf = messageGui.Show();
            if (uf == TaskDialogResult.No)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records which SSL policy error occurred in certStatus and accepts the certificate only
        /// when there is none. The comparisons are exact, so a combination of several error flags
        /// matches no branch and leaves certStatus unchanged.
        /// </summary>
        private static bool ValidateServerCertificate(
              object sender,
              X509Certificate certificate,
              X509Chain chain,
              SslPolicyErrors sslPolicyErrors)
            {
              if (sslPolicyErrors == SslPolicyErrors.None)
                certStatus = StringDecoder.bz(185039893);
              else if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
                certStatus = StringDecoder.bz(185039901);
              else if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
                certStatus = StringDecoder.bz(185039910);
              else if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateNotAvailable)
                certStatus = StringDecoder.bz(185039919);
              return sslPolicyErrors == SslPolicyErrors.None;
            }



        /// <summary>
        /// Appends a separator and the given text each time it is called. urlData picks the result
        /// up only when CheckMulti rebuilds it, so call this before the first CheckMulti.
        /// </summary>
        public static void Init(string versions = "")
        {
            versionInfo = versionInfo + StringDecoder.bz(185040768) + versions;
        }

        /// <summary>
        /// Whole days from the current check time to the range end, both in Unix seconds. For
        /// example, firstReadNow = firstReadClock + 200000 gives 200000 / 86400 = 2. A range end in
        /// the past gives a negative value, which fails fastCheck.
        /// </summary>
        public static int Days()
        {
            return (int)(firstReadNow - firstReadClock) / 86400;
        }
        /// <summary>
        /// Sends urlData to the activation endpoint with an 8-second timeout. A reply equal to one
        /// constant returns 0 and changes nothing. Any other reply marks the session active, clears
        /// isSessionClosed so CheckMulti stops short-circuiting, persists the state, calls funcOn
        /// and returns 1. Any exception, including a timeout or a rejected certificate, returns -1.
        /// </summary>
        public static int activateMe(Action funcOn = null)
        {
            try
            {
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(func1 + StringDecoder.bz(185039920) + urlData);
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                HttpWebResponse responseObject = (HttpWebResponse)requestObject.GetResponse();
                using (Stream stream = responseObject.GetResponseStream())
                using (StreamReader str = new StreamReader(stream))
                {
                    string result = str.ReadToEnd();
                    if (result == StringDecoder.bz(185039938)) { return 0; }
                    responseObject.Close();


                    activeState = StringDecoder.bz(185040550);

                    isActivated = true;
                    isSessionClosed = false;
                    // Stored both as a separate value and inside the combined record from
                    // checkSaveData0, so getSaveData0 can fall back to the separate one.
                    Registry.SetValue(registryRootName, StringDecoder.bz(185040553), activeState);
                    checkSaveData0();
                    funcOn?.Invoke();

                    return 1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns 0, -3, -5 or -4 for four specific replies before anything is stored. After those
        /// checks the key is saved, so a -2 reply still keeps it. Any other reply is stored as the
        /// license state, both separately and in the combined record, and 1 is returned. Exceptions
        /// give -1.
        /// </summary>
        public static int setLicense(String key)
        {
            try
            {
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(func1 + StringDecoder.bz(185039954) + urlData + StringDecoder.bz(185039980) + key);
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                HttpWebResponse responseObject = (HttpWebResponse)requestObject.GetResponse();
                using (Stream stream = responseObject.GetResponseStream())
                using (StreamReader str = new StreamReader(stream))
                {
                    string result = str.ReadToEnd();


                    if (result == StringDecoder.bz(185039938))
                    {
                        return 0;
                    }
                    if (result == StringDecoder.bz(185039987))
                    {
                        return -3;
                    }

                    if (result == StringDecoder.bz(185039764))
                    {
                        return -5;
                    }

                    if (result == StringDecoder.bz(185039785))
                    {
                        return -4;
                    }
                    Registry.SetValue(registryRootName, StringDecoder.bz(185039815), key);

                    if (result == StringDecoder.bz(185039817))
                    {
                        return -2;
                    }


                    Registry.SetValue(registryRootName, StringDecoder.bz(185040527), result);
                    licenseState = result;
                    licenseKey = key;
                    checkSaveData0();
                    responseObject.Close();

                    return 1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns the raw reply body, or an empty string when the reply equals the rejection
        /// constant or the request fails; callers cannot tell those two cases apart.
        /// </summary>
        public static String getActiveFriends()
        {
            try
            {
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(func1 + StringDecoder.bz(185039835) + urlData);
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                HttpWebResponse responseObject = (HttpWebResponse)requestObject.GetResponse();
                using (Stream stream = responseObject.GetResponseStream())
                using (StreamReader str = new StreamReader(stream))
                {
                    string result = str.ReadToEnd();
                    if (result == StringDecoder.bz(185039938)) { return String.Empty; }
                    responseObject.Close();

                    return result;
                }
            }
            catch
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Same flow and return codes as activateMe, with friendName added to the query; success
        /// activates this session.
        /// </summary>
        public static int kickActiveFriend(string friendName, Action funcOn = null)
        {
            try
            {
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(func1 + StringDecoder.bz(185039859) + urlData + StringDecoder.bz(185039627) + friendName);
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                HttpWebResponse responseObject = (HttpWebResponse)requestObject.GetResponse();
                using (Stream stream = responseObject.GetResponseStream())
                using (StreamReader str = new StreamReader(stream))
                {
                    string result = str.ReadToEnd();
                    if (result == StringDecoder.bz(185039938)) { return 0; }
                    responseObject.Close();


                    activeState = StringDecoder.bz(185040550);

                    isActivated = true;
                    isSessionClosed = false;
                    Registry.SetValue(registryRootName, StringDecoder.bz(185040553), activeState);
                    checkSaveData0();
                    funcOn?.Invoke();

                    return 1;
                }
            }
            catch
            {
                return -1;
            }

        }
        /// <summary>
        /// endDate converts firstReadNow from Unix seconds at 10,000,000 ticks per second, so a
        /// value of 86400 gives 2 January 1970 UTC. licenseType uses the server's value only when
        /// the last hello0 connected, and falls back to the locally stored licenseState otherwise.
        /// </summary>
        public static ExportState GetState()
        {
            ExportState exportState = new ExportState();
            exportState.isTrial = firstTrialTimeOut.IsTrial();
            exportState.isLicense = firstTrialTimeOut.IsLicensed();
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            long lv = firstReadNow * 10000000;
            exportState.endDate = new DateTime(dtDateTime.Ticks + lv, System.DateTimeKind.Utc);
            exportState.licenseKey = licenseKey;
            exportState.connect = licenseResult.connect;
            exportState.licenseType = licenseResult.connect ? licenseResult.licenseType : licenseState;
            exportState.licenseLabel = licenseResult.licenseLabel;
            exportState.licenseStatus = licenseResult.licenseStatus;
            exportState.email = licenseResult.email;
            exportState.isActive = activeState != StringDecoder.bz(185040776) ? true : false;
            return exportState;
        }


        /// <summary>
        /// Sends a request with key in the URL and does not wait for a caller. The reply is
        /// discarded and every error is swallowed.
        /// </summary>
        private static async void funcTask0(string key)
        {
            try
            {
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(func1
                    + StringDecoder.bz(185040615) + key);
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                HttpWebResponse responseObject = (HttpWebResponse)await requestObject.GetResponseAsync();
                responseObject.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Turns the feature off locally first (state, registry, funcOff) and only then notifies
        /// the server, so the local change holds even if the request fails. isSessionClosed stays
        /// true until activateMe or kickActiveFriend succeeds, and until then every CheckMulti
        /// reports off without contacting the server.
        /// </summary>
        public static async void sessionExit(Action funcOff)
        {
            activeState = StringDecoder.bz(185040776);
            isActivated = false;
            isSessionClosed = true;
            Registry.SetValue(registryRootName, StringDecoder.bz(185040553), activeState);
            checkSaveData0();
            funcOff();
            try
            {
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(func1
                    + StringDecoder.bz(185040639) + urlData);
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                HttpWebResponse responseObject = (HttpWebResponse)await requestObject.GetResponseAsync();
                responseObject.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Queues execFuncName for the next hello0 report, then runs the plain check.
        /// </summary>
        public static bool fastCheck(string execFuncName = "")
        {
            if (execFuncName != String.Empty)
            {
                if (execCount != string.Empty)
                    execCount += StringDecoder.bz(185040768);
                execCount += execFuncName;
            }
            return fastCheck();
        }
        /// <summary>
        /// Because ^ binds tighter than &amp;&amp; and != tighter than ^, this reads as isActivated
        /// &amp;&amp; ((Valid &amp;&amp; (Trial ^ Licensed)) ^ TrialActive) &amp;&amp;
        /// ((activeState != off) ^ isError) &amp;&amp; score &lt; 1 &amp;&amp; Days() &gt;= 0.
        /// Exactly one of the stored-range result and the trial-active fallback must hold, and with
        /// isError false the session must not be marked off. Only local state is read; no request
        /// is made.
        /// </summary>
        public static bool fastCheck()
        {
            return isActivated
                && ((firstTrialTimeOut.IsValid() && firstTrialTimeOut.IsTrial() ^ firstTrialTimeOut.IsLicensed()) ^ firstTrialTimeOut.IsTrialActive()
                && activeState != StringDecoder.bz(185040776) ^ isError
                && firstTrialTimeOut.GetScore() < 1.0)
                && Days() >= 0;
        }

        /// <summary>
        /// Queues the name the same way as fastCheck(string), then starts the plain CheckMulti
        /// without awaiting it.
        /// </summary>
        public static async void CheckMulti(Action funcOn, Action funcOff, string execFuncName = "")
        {
            if (execFuncName != String.Empty)
            {
                if (execCount != string.Empty)
                    execCount += StringDecoder.bz(185040768);
                execCount += execFuncName;
            }
            CheckMulti(funcOn, funcOff);
        }
        /// <summary>
        /// Runs synchronously until hello0 awaits the server, so the local decision reaches funcOn
        /// or funcOff first and the server's answer may call them again later. Callers cannot await
        /// it.
        /// </summary>
        public static async void CheckMulti(Action funcOn, Action funcOff)
        {
            // Calls exactly one callback and mirrors the result in isActivated, which fastCheck
            // reads.
            void funcStatusChanges(bool getStatus)
            {
                if (getStatus)
                {
                    funcOn();
                }
                if (!getStatus)
                {
                    funcOff();
                }
                isActivated = getStatus;
            }

            // Cleared so that GetState, while this check runs, does not report a connection left
            // over from an earlier one.
            licenseResult.connect = false;
            if (isSessionClosed) { funcStatusChanges(false); return; }

            // Seconds since the Unix epoch; this must be set before getTrialTime, whose validity
            // test compares against it.
            firstReadClock = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            firstTrialTimeOut = getTrialTime();
            try
            {
                // Parses as IsValid && (IsTrial ^ IsLicensed): the stored range must be valid and
                // fall into exactly one of the two classes. Even then, an off activeState still
                // wins.
                if (firstTrialTimeOut.IsValid() && firstTrialTimeOut.IsTrial() ^ firstTrialTimeOut.IsLicensed())
                {
                    if (activeState == StringDecoder.bz(185040776)) { funcStatusChanges(false); }
                    else { funcStatusChanges(true); }
                }
                else if (firstTrialTimeOut.IsTrialActive() && sessionCount == 1 && firstTrialTimeOut.GetScore() < 1)
                {
                    funcStatusChanges(true);
                }
                else funcStatusChanges(false);
            }
            catch (Exception)
            {
                // Mirrors the fallback when the decision itself throws; on later checks the
                // earlier on/off state is left as it was.
                if (sessionCount == 1)
                {
                    if (firstTrialTimeOut.GetScore() < 1)
                    {
                        funcStatusChanges(true);
                    }
                }
            }
            // Rewrites the encoded range with this call's clock as the base, so the next
            // getTrialTime decodes baseStamp as this time. HBitsWrite1's defaults apply if
            // startStamp or firstReadNow is still 0.
            firstTrialTimeOut.SetDetail(HBitsWrite1(1));

            // getTrialTime has already incremented sessionCount, so this runs for the first three
            // checks; later checks reuse the last urlData.
            if (sessionCount < 4)
            {
                getSaveData0();
                string pcPath = string.Empty;
                int getOsVersion = -1;
                try
                {
                    getOsVersion = Environment.OSVersion.Version.Major;
                    pcPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                }
                catch
                {
                    // Used when reading the profile folder throws: takes the parent of
                    // ApplicationData, and goes one more level up when the OS major version is 6
                    // or higher.
                    pcPath = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
                    if (getOsVersion >= 6)
                    {
                        pcPath = Directory.GetParent(pcPath).ToString();
                    }
                }
                // Joins user, CPU ID, MAC, hbitsWho, clock, firstReadTicks, domain, profile path,
                // OS version and versionInfo, with constant separators, into the fragment that
                // every request appends.
                urlData = String.Concat(new object[] { StringDecoder.bz(185040796), Environment.UserName, StringDecoder.bz(185040813), cpuIdGuid, StringDecoder.bz(185040825),
                    macAddress, StringDecoder.bz(185040847), hbitsWho, StringDecoder.bz(185040861), firstReadClock, StringDecoder.bz(185040866), firstReadTicks, StringDecoder.bz(185040880), Environment.UserDomainName, StringDecoder.bz(185040655),
                    pcPath, StringDecoder.bz(185040678), getOsVersion, StringDecoder.bz(185040688), versionInfo });


                if (licenseKey != String.Empty)
                    urlData += (StringDecoder.bz(185040705) + licenseKey);
                urlData += (StringDecoder.bz(185040721) + certStatus);
            }

            // A failed request returns the previous licenseResult with connect false, so nothing
            // below runs and the local decision stands.
            LicenseResponse response = await hello0();
            if (response.connect)
            {
                // Three statuses are accepted; any other status from a reachable server turns the
                // feature off.
                if (response.licenseStatus == StringDecoder.bz(185040731) || response.licenseStatus == StringDecoder.bz(185040749) || response.licenseStatus == StringDecoder.bz(185040753))
                {
                    // Turns the feature on and takes firstReadTicks and the range start and end
                    // from the reply; HBitsCheck turns unparseable fields into -1. The range is
                    // re-encoded at once, and firstReadTicks is also stored on its own.
                    if (response.licenseStatus == StringDecoder.bz(185040731))
                    {
                        funcStatusChanges(true);
                        firstReadTicks = HBitsCheck(response.openMessage);
                        startStamp = HBitsCheck(response.data);
                        firstReadNow = HBitsCheck(response.licenseExpDate);
                        HBitsWrite1(1);
                        Registry.SetValue(registryRootName, StringDecoder.bz(185040519), firstReadTicks);
                        if (response.licenseType != null)
                        {
                            Registry.SetValue(registryRootName, StringDecoder.bz(185040527), response.licenseType);
                            checkSaveData0();
                        }
                    }
                    // Updates only the range and leaves the current on/off decision as it is.
                    if (response.licenseStatus == StringDecoder.bz(185040749))
                    {
                        startStamp = HBitsCheck(response.data);
                        firstReadNow = HBitsCheck(response.licenseExpDate);
                        HBitsWrite1(1);
                    }
                    // Updates the range and lets the server's isActive decide on or off. One reply
                    // value is first normalised to the off value, so the two are stored and
                    // compared alike; any other value counts as on.
                    if (response.licenseStatus == StringDecoder.bz(185040753))
                    {
                        startStamp = HBitsCheck(response.data);
                        firstReadNow = HBitsCheck(response.licenseExpDate);
                        HBitsWrite1(1);
                        if (response.isActive == StringDecoder.bz(185040530))
                        {
                            response.isActive = StringDecoder.bz(185040776);
                        }
                        if (response.isActive == StringDecoder.bz(185040776))
                        {
                            activeState = StringDecoder.bz(185040776);
                            isError = false;
                            funcStatusChanges(false);
                        }
                        else
                        {
                            activeState = StringDecoder.bz(185040550);
                            isError = false;
                            funcStatusChanges(true);
                        }
                        Registry.SetValue(registryRootName, StringDecoder.bz(185040553), response.isActive);
                        checkSaveData0();
                    }
                }
                else
                {
                    funcStatusChanges(false);
                }
            }
        }
        /// <summary>
        /// Builds a fresh LicenseState on each call and reverses HBitsWrite1's arithmetic on the
        /// XOR-decoded registry record. With hbitsWho 3 and primaryKeyHash 5 for illustration,
        /// writing clock 10, start 9, end 40 and ticks 7 stores 80, 75, 170 and -8. Decoding then
        /// gives 80/8 = 10, (75-30)/5 = 9, (170-50)/3 = 40 and -8+170-75-80 = 7.
        /// </summary>
        private static LicenseState getTrialTime()
        {
            LicenseState dd = new LicenseState();
            // The score collects small increments as steps complete; CheckMulti and fastCheck
            // require it to stay below 1.
            dd.SetScore(dd.GetScore() + 0.0000001);
            dd.SetRunCount(sessionCount);

            var sessionCountNow = sessionCount;
            // The count taken before incrementing decides whether this is the first call, so
            // hardware identifiers are read once per process and kept in static fields.
            sessionCount++;
            if (sessionCountNow == 0)
            {
                try
                {
                    hbitsWho = HBitsWho0();
                    dd.SetScore(dd.GetScore() + 0.0001);
                    cpuIdGuid = HBitsCpu();
                    // Reads the first eight hex digits as a base-16 number, so "1234ABCD5678"
                    // gives 0x1234ABCD = 305441741. A value shorter than eight characters or not
                    // in hex throws into the catch.
                    hbitsClock = Convert.ToInt64(cpuIdGuid.Remove(8), 16);
                    dd.SetScore(dd.GetScore() + 0.0001);
                    macAddress = HBitsMac();
                    hbitsMac = Convert.ToInt64(macAddress.Remove(8), 16);
                    dd.SetScore(dd.GetScore() + 0.0001);
                }
                catch
                {
                    if (dd.GetScore() == 0) { dd.SetScore(dd.GetScore() + 1.0); dd.SetStatusMessage(dd.GetStatusMessage() + StringDecoder.bz(185039640)); return dd; }
                }
            }


            try
            {
                // A missing value yields the default, which the next test catches and returns with
                // every range flag false. A missing key makes ToString throw into the outer catch
                // instead.
                dd.SetRawValue(Registry.GetValue(registryRootName, StringDecoder.bz(185039650), StringDecoder.bz(185039658)).ToString());
                if (dd.GetRawValue() == StringDecoder.bz(185039658))
                {
                    dd.SetScore(dd.GetScore() + 0.1);
                    dd.SetStatusMessage(dd.GetStatusMessage() + StringDecoder.bz(185039677));
                    return dd;
                }

                string gggg = HBitsCode(dd.GetRawValue());
                dd.SetScore(dd.GetScore() + 0.001);
                string[] numbers = gggg.Split(' ');
                var clock_cost = HBitsCheck(numbers[0]);
                var cost_Mac = HBitsCheck(numbers[1]);
                var clock_Mac = HBitsCheck(numbers[2]);
                dd.SetScore(dd.GetScore() + 0.001);
                // The first field is clock × (hbitsWho + primaryKeyHash), so dividing returns the
                // write-time clock, which the next two lines need in order to remove their clock
                // terms. A zero divisor throws into the catch.
                baseStamp = clock_cost / (hbitsWho + primaryKeyHash);
                startStamp = (cost_Mac - baseStamp * hbitsWho) / primaryKeyHash;
                firstReadNow = (clock_Mac - baseStamp * primaryKeyHash) / hbitsWho;
                firstReadTicks = HBitsCheck(numbers[3]) + clock_Mac - cost_Mac - clock_cost;
                dd.SetScore(dd.GetScore() + 0.001);

                // With span = end - start, trial is true unless span mod 2678400 lies in [86400,
                // 2592000] or the quotient is at least 4, since a long is compared with 3.05.
                // HBitsWrite1's defaults give span 2678401: remainder 1 and quotient 1, so trial
                // is true.
                long monthTrial = (firstReadNow - startStamp) % 2678400;
                long monthLicense = (firstReadNow - startStamp) / 2678400;
                dd.SetTrial(!((monthTrial <= 2592000 && monthTrial >= 86400) || monthLicense >= 3.05));

                // Licensed is true unless span mod 31536000 lies in [100000, 31436000]. The
                // default span 2678401 lies inside that range, so licensed is false and exactly
                // one of the two flags holds.
                long monthLi = (firstReadNow - startStamp) % 31536000;
                dd.SetLicensed(!(monthLi <= 31436000 && monthLi >= 100000));
                // Valid requires the range end to still be ahead of the current clock and the last
                // write time to be before it.
                dd.SetValid(firstReadClock < firstReadNow && baseStamp < firstReadClock);

            }
            catch (Exception)
            {
                // Any decoding failure sets the fallback flag, which CheckMulti honours only on
                // the first check.
                dd.SetTrialActive(true);
            }
            return dd;
        }
        /// <summary>
        /// Reads the value under which CheckMulti stores firstReadTicks, returning an empty string
        /// if the read throws.
        /// </summary>
        private static string HBitsWho()
        {
            String mName = String.Empty;
            try
            {
                mName = Registry.GetValue(registryRootName, StringDecoder.bz(185040519), StringDecoder.bz(185039687)).ToString();
            }
            catch (Exception)
            {
            }

            return mName;
        }
        /// <summary>
        /// Joins activeState, licenseState and licenseKey with a separator and stores them
        /// XOR-encoded as one value; called after each change to any of the three.
        /// </summary>
        private static void checkSaveData0()
        {
            string www = activeState + StringDecoder.bz(185039689) + licenseState + StringDecoder.bz(185039689) + licenseKey;
            www = HBitsCode(www);
            Registry.SetValue(registryRootName, StringDecoder.bz(185039697), www);
        }
        /// <summary>
        /// Loads the three fields from the combined record. If the record is absent, the default is
        /// returned and the fields keep their current values.
        /// </summary>
        private static void getSaveData0()
        {
            try
            {
                string gsg = Registry.GetValue(registryRootName, StringDecoder.bz(185039697), StringDecoder.bz(185039658)).ToString();
                if (gsg == StringDecoder.bz(185039658)) { return; }
                gsg = HBitsCode(gsg);
                // Takes the first three parts; fewer parts throws into the catch, which reads each
                // field from its own value and rewrites the combined record from them.
                string[] numbers = gsg.Split(' ');
                activeState = numbers[0];
                licenseState = numbers[1];
                licenseKey = numbers[2];
            }
            catch
            {
                try
                {
                    licenseKey = Registry.GetValue(registryRootName, StringDecoder.bz(185039815), (string)String.Empty).ToString();
                }
                catch (Exception)
                {
                }
                try
                {
                    licenseState = Registry.GetValue(registryRootName, StringDecoder.bz(185040527), (string)String.Empty).ToString();
                }
                catch (Exception)
                {
                }
                try
                {
                    activeState = Registry.GetValue(registryRootName, StringDecoder.bz(185040553), (string)String.Empty).ToString();
                }
                catch (Exception)
                {
                }
                checkSaveData0();
            }
        }
        /// <summary>
        /// Stores three sums of products plus a fourth value built from them, XOR-encoded, as the
        /// registry record that getTrialTime decodes.
        /// </summary>
        private static string HBitsWrite1(int addOne)
        {
            string valueHash = string.Empty;
            // Unset range defaults are one second before now and 2678400 seconds after now. These
            // assignments change the static fields, not just the written record.
            if (startStamp == 0) startStamp = firstReadClock - 1;
            if (firstReadNow == 0) firstReadNow = firstReadClock + 2678400;
            long clock_cost = firstReadClock * hbitsWho + firstReadClock * primaryKeyHash;
            long cost_Mac = startStamp * primaryKeyHash + firstReadClock * hbitsWho;
            long clock_Mac = firstReadNow * hbitsWho + firstReadClock * primaryKeyHash;
            // Lets getTrialTime recover firstReadTicks by adding clock_Mac and subtracting the
            // other two sums.
            long t_param = firstReadTicks + clock_cost + cost_Mac - clock_Mac;
            valueHash = String.Concat(new object[] { clock_cost, StringDecoder.bz(185039689), cost_Mac, StringDecoder.bz(185039689), clock_Mac, StringDecoder.bz(185039689), t_param });
            valueHash = HBitsCode(valueHash);
            Registry.SetValue(registryRootName, StringDecoder.bz(185039650), valueHash);
            return valueHash;
        }
        /// <summary>
        /// Same scheme as HBitsWrite1 under another registry value. It repeats the three sums with
        /// hbitsClock and hbitsMac as the first multiplier and carries write and write1 in the last
        /// two fields.
        /// </summary>
        private static string HBitsWrite0(int write, int write1)
        {
            string valueHash = string.Empty;
            if (startStamp == 0) startStamp = firstReadClock - 1;
            if (firstReadNow == 0) firstReadNow = firstReadClock + 2678400;
            long clock_cost = firstReadClock * hbitsWho + firstReadClock * primaryKeyHash;
            long cost_Mac = startStamp * primaryKeyHash + firstReadClock * hbitsWho;
            long clock_Mac = firstReadNow * hbitsWho + firstReadClock * primaryKeyHash;
            long t_param = write + clock_cost + cost_Mac - clock_Mac;
            long x_param = write1 + clock_cost + clock_Mac - cost_Mac;

            long clock_cost_Key = firstReadClock * hbitsClock + firstReadClock * primaryKeyHash;
            long cost_Mac_Key = startStamp * primaryKeyHash + firstReadClock * hbitsClock;
            long clock_Mac_Key = firstReadNow * hbitsClock + firstReadClock * primaryKeyHash;
            long clock_cost_Key2 = firstReadClock * hbitsMac + firstReadClock * primaryKeyHash;
            long cost_Mac_Key2 = startStamp * primaryKeyHash + firstReadClock * hbitsMac;
            long clock_Mac_Key2 = firstReadNow * hbitsMac + firstReadClock * primaryKeyHash;
            valueHash = String.Concat(new object[] { clock_cost, StringDecoder.bz(185039689), cost_Mac, StringDecoder.bz(185039689), clock_Mac, StringDecoder.bz(185039689),
                clock_cost_Key, StringDecoder.bz(185039689), cost_Mac_Key, StringDecoder.bz(185039689), clock_Mac_Key, StringDecoder.bz(185039689),
                clock_cost_Key2, StringDecoder.bz(185039689), cost_Mac_Key2, StringDecoder.bz(185039689), clock_Mac_Key2, StringDecoder.bz(185039689),
                t_param, StringDecoder.bz(185039689), x_param });
            valueHash = HBitsCode(valueHash);
            Registry.SetValue(registryRootName, StringDecoder.bz(185039705), valueHash);
            return valueHash;
        }
        /// <summary>
        /// XORs each character with a fixed 15-character key repeated by position, so character 16
        /// uses key index 1. Applying it twice returns the input, which is why the same method both
        /// encodes and decodes. The output may contain control characters.
        /// </summary>
        private static string HBitsCode(string gf)
        {
            char[] pp = new char[] { 'K', 'E', 'Y', '_', 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R' };
            char[] cb;
            cb = new Char[gf.Length];
            for (int j = 0; j < gf.Length; j++)
                cb[j] = (char)(gf[j] ^ pp[j % pp.Length]);

            return new string(cb);
        }
        /// <summary>
        /// Runs a WMI query and returns one property of the first object, or an empty string if the
        /// query returns nothing.
        /// </summary>
        private static string HBitsCpu()
        {
            ManagementObjectSearcher mg = new ManagementObjectSearcher(StringDecoder.bz(185039713));
            ManagementObjectCollection cc = mg.Get();
            String gname = string.Empty;
            foreach (ManagementObject myObject in cc)
            {
                gname = myObject[StringDecoder.bz(185039511)].ToString();
                break;
            }

            return gname;
        }
        /// <summary>
        /// Returns the address of the first interface reported as up, as PhysicalAddress.ToString
        /// formats it, or an empty string if none is up. Enumeration order decides which adapter is
        /// used.
        /// </summary>
        private static string HBitsMac()
        {
            String gname = string.Empty;
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    gname = networkInterface.GetPhysicalAddress().ToString();
                    break;
                }
            }
            return gname;
        }
        /// <summary>
        /// Target of the JSON deserialization in hello0, so property names must match the server's
        /// keys; connect is overwritten locally after parsing.
        /// </summary>
        private sealed class LicenseResponse
        {
            public string licenseStatus { get; set; }
            public string licenseExpDate { get; set; }
            public string openMessage { get; set; }
            public string data { get; set; }
            public bool connect { get; set; }
            public string email { get; set; }
            public string friends { get; set; }
            public string licenseType { get; set; }
            public string licenseLabel { get; set; }
            public string isActive { get; set; }
        }
        /// <summary>
        /// Per-check result built by getTrialTime; its four flags and its score drive CheckMulti,
        /// fastCheck and GetState.
        /// </summary>
        private sealed class LicenseState
        {
            private string rawValue;
            private int runCount;
            private double score;
            private string statusMessage;
            private long timestamp;
            private string notes;
            private string errorText;
            private string detail;
            private bool trial;
            private bool licensed;
            private bool valid;
            private bool trialActive;

            public string GetRawValue() { return rawValue; }
            public void SetRawValue(string value) { rawValue = value; }
            public int GetRunCount() { return runCount; }
            public void SetRunCount(int value) { runCount = value; }
            public double GetScore() { return score; }
            public void SetScore(double value) { score = value; }
            public string GetStatusMessage() { return statusMessage; }
            public void SetStatusMessage(string value) { statusMessage = value; }
            public long GetTimestamp() { return timestamp; }
            public void SetTimestamp(long value) { timestamp = value; }
            public string GetNotes() { return notes; }
            public void SetNotes(string value) { notes = value; }
            public string GetErrorText() { return errorText; }
            public void SetErrorText(string value) { errorText = value; }
            public string GetDetail() { return detail; }
            public void SetDetail(string value) { detail = value; }
            public bool IsTrial() { return trial; }
            public void SetTrial(bool value) { trial = value; }
            public bool IsLicensed() { return licensed; }
            public void SetLicensed(bool value) { licensed = value; }
            public bool IsValid() { return valid; }
            public void SetValid(bool value) { valid = value; }
            public bool IsTrialActive() { return trialActive; }
            public void SetTrialActive(bool value) { trialActive = value; }
        }
        /// <summary>
        /// Creates a COM object from a ProgID, calls one method with the application startup path
        /// and another on that result, then reads a boolean property. When the property is true it
        /// returns a second property as a long, otherwise -1. COM or reflection errors propagate to
        /// getTrialTime's catch.
        /// </summary>
        private static long HBitsWho0()
        {
            Type tt = Type.GetTypeFromProgID(StringDecoder.bz(185039521));
            object dd = Activator.CreateInstance(tt);
            object inner = dd.GetType().InvokeMember(StringDecoder.bz(185039569), BindingFlags.InvokeMethod, null, dd, new object[] { System.Windows.Forms.Application.StartupPath });
            object yo = dd.GetType().InvokeMember(StringDecoder.bz(185039554), BindingFlags.InvokeMethod, null, dd, new object[] { inner });
            dynamic check = yo.GetType().InvokeMember(StringDecoder.bz(185039596), BindingFlags.GetProperty, null, yo, new object[] { });
            if (check)
            {
                dynamic value = yo.GetType().InvokeMember(StringDecoder.bz(185039602), BindingFlags.GetProperty, null, yo, new object[] { });
                long result = value;
                return result;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Parses a decimal long and returns -1 on failure, so "abc" gives -1 and -1 marks a bad
        /// field.
        /// </summary>
        private static long HBitsCheck(string gggg)
        {
            long x = 0;
            return (long.TryParse(gggg, out x) ? x : -1);

        }
        /// <summary>
        /// Sends urlData plus licenseErrorCode, sessionCount and any queued names to the main
        /// endpoint. Queued names are cleared as soon as the URL is built, so they are sent at most
        /// once even if the request then fails. On success the JSON reply replaces licenseResult
        /// with connect true; on any failure the old object comes back with connect false.
        /// </summary>
        private static async Task<LicenseResponse> hello0()
        {
            string funcLic = String.Empty;
            try
            {
                if (execCount != string.Empty)
                {
                    funcLic = StringDecoder.bz(185040574) + execCount;
                    execCount = string.Empty;
                }
                HttpWebRequest requestObject = (HttpWebRequest)HttpWebRequest.Create(String.Concat(new object[] { func1,
                    func2, urlData, StringDecoder.bz(185040576),
                    licenseErrorCode, StringDecoder.bz(185040587), sessionCount, funcLic }));
                requestObject.ServerCertificateValidationCallback += ValidateServerCertificate;
                requestObject.UserAgent = StringDecoder.bz(185040605);
                requestObject.Timeout = 8000;
                WebResponse responseObject = await requestObject.GetResponseAsync();
                HttpWebResponse response = (HttpWebResponse)responseObject;
                responseObject = null;
                using (Stream stream = response.GetResponseStream())
                using (StreamReader str = new StreamReader(stream))
                {
                    string result = str.ReadToEnd();
                    licenseResult = new JavaScriptSerializer().Deserialize<LicenseResponse>(result);
                    licenseResult.connect = true;
                    result = null;
                }
                response.Close();
                response = null;
            }
            catch (Exception)
            {
                licenseResult.connect = false;
            }

            return licenseResult;

        }
        /// <summary>
        /// Shows the same dialog as askGui without the registry check, returning false only on No.
        /// </summary>
        private static bool startGui()
        {
            TaskDialog messageGui = new TaskDialog(StringDecoder.bz(185040301));
            messageGui.MainInstruction = StringDecoder.bz(185040323);
            messageGui.MainContent = StringDecoder.bz(185040047);
            messageGui.AllowCancellation = true;
            messageGui.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
            TaskDialogResult uf = messageGui.Show();
            if (uf == TaskDialogResult.No)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Public snapshot returned by GetState. isActive reflects the local activeState; the text
        /// fields come from the last server reply or from local storage.
        /// </summary>
        public class ExportState
        {
            public bool isTrial { get; set; }
            public bool isLicense { get; set; }
            public System.DateTime endDate { get; set; }
            public string licenseKey { get; set; }
            public bool connect { get; set; }
            public string licenseStatus { get; set; }
            public string licenseType { get; set; }
            public string licenseLabel { get; set; }
            public string email { get; set; }
            public bool isActive { get; set; }
        }
    }
}
