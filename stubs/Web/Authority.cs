// Stand-in for the certificates of the secure sites the app reads: one certificate authority of the web stand-in's own,
// kept in the user's Root store (which .NET on Linux trusts, as a phone trusts a certificate its user installed), made on
// the first start and found again by its name later; it signs a certificate for each host asked for.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Web
{
    public static class Authority
    {
        public const string Name = "CN=Web stand-in authority, O=stubs/Web";

        static readonly Lazy<X509Certificate2> _authority = new Lazy<X509Certificate2>(FindOrMake);
        static readonly ConcurrentDictionary<string, X509Certificate2> _hosts = new ConcurrentDictionary<string, X509Certificate2>();

        public static X509Certificate2 Certificate => _authority.Value;

        static X509Certificate2 FindOrMake()
        {
            using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            var found = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, Name, false).FirstOrDefault(c => c.HasPrivateKey);
            if (found != null) return found;
            using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest(Name, key, HashAlgorithmName.SHA256);
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
            var made = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
            store.Add(made);
            return made;
        }

        // A server certificate for HOST, signed by the authority.
        public static X509Certificate2 For(string host) => _hosts.GetOrAdd(host, name =>
        {
            var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=" + name, key, HashAlgorithmName.SHA256);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName(name);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            using var signed = request.Create(Certificate, DateTimeOffset.UtcNow.AddDays(-1), Certificate.NotAfter, RandomNumberGenerator.GetBytes(16));
            return signed.CopyWithPrivateKey(key);
        });
    }
}
