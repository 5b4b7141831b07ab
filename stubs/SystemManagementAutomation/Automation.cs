// Stand-in for Windows PowerShell 5.1's System.Management.Automation (RunspaceConfiguration is
// served by no registry): only the members clSignVerificator.isSigned calls. The one command it
// runs, Get-AuthenticodeSignature -LiteralPath '...', reads the file's Authenticode signature
// through X509Certificate.CreateFromSignedFile, which the framework (or Mono) ships.
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    public enum SignatureStatus
    {
        Valid,
        UnknownError,
        NotSigned,
        HashMismatch,
        NotTrusted,
        NotSupportedFileFormat,
        Incompatible
    }

    public class Signature
    {
        public X509Certificate2 SignerCertificate { get; internal set; }
        public SignatureStatus Status { get; internal set; }
        public string Path { get; internal set; }
    }

    public class PSObject
    {
        public PSObject(object baseObject)
        {
            BaseObject = baseObject;
        }

        public object BaseObject { get; }
    }
}

namespace System.Management.Automation.Runspaces
{
    public class RunspaceConfiguration
    {
        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration)
        {
            return new Runspace();
        }
    }

    public class Runspace : IDisposable
    {
        public void Open() { }
        public void Close() { }
        public Pipeline CreatePipeline()
        {
            return new Pipeline();
        }
        public void Dispose() { }
    }

    public class CommandCollection : Collection<string>
    {
        public void AddScript(string scriptContents)
        {
            Add(scriptContents);
        }
    }

    public class Pipeline : IDisposable
    {
        public CommandCollection Commands { get; } = new CommandCollection();

        public Collection<PSObject> Invoke()
        {
            var results = new Collection<PSObject>();
            foreach (var script in Commands)
            {
                var match = Regex.Match(script, @"^\s*Get-AuthenticodeSignature\s+-LiteralPath\s+'((?:[^']|'')*)'\s*$", RegexOptions.IgnoreCase);
                if (!match.Success)
                    throw new NotSupportedException("Only Get-AuthenticodeSignature -LiteralPath is supported: " + script);
                results.Add(new PSObject(GetAuthenticodeSignature(match.Groups[1].Value.Replace("''", "'"))));
            }
            return results;
        }

        static Signature GetAuthenticodeSignature(string path)
        {
            if (!IO.File.Exists(path))
                throw new IO.FileNotFoundException("Cannot find path '" + path + "' because it does not exist.", path);
            var signature = new Signature { Path = path, Status = SignatureStatus.NotSigned };
            try
            {
                signature.SignerCertificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(path));
                signature.Status = SignatureStatus.Valid;
            }
            catch (Security.Cryptography.CryptographicException)
            {
            }
            return signature;
        }

        public void Dispose() { }
    }
}
