using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace dorvaRel.Crypto.Helpers
{
    /// <summary>
    /// Podpis XAdES-BES (otaczany) dokumentu XML certyfikatem z kluczem prywatnym RSA lub EC.
    /// </summary>
    public static class SignatureService
    {
        private const string XadesNs = "http://uri.etsi.org/01903/v1.3.2#";
        private const string RsaSha256 = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        private const string EcdsaSha256 = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha256";
        private const string Sha256 = "http://www.w3.org/2001/04/xmlenc#sha256";

        public static string Sign(string xml, X509Certificate2 cert)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);

            AsymmetricAlgorithm key = (AsymmetricAlgorithm)cert.GetRSAPrivateKey() ?? cert.GetECDsaPrivateKey();
            if (key == null) throw new Exception("Brak klucza prywatnego RSA lub EC w certyfikacie");
            if (key is ECDsa && CryptoConfig.CreateFromName(EcdsaSha256) == null)
                CryptoConfig.AddAlgorithm(typeof(EcdsaSha256SignatureDescription), EcdsaSha256);

            string sigId = "Signature-" + Guid.NewGuid().ToString("N");
            string propsId = "SignedProperties-" + Guid.NewGuid().ToString("N");

            var signedXml = new XadesSignedXml(doc) { SigningKey = key };
            signedXml.Signature.Id = sigId;
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signedXml.SignedInfo.SignatureMethod = key is ECDsa ? EcdsaSha256 : RsaSha256;

            var docRef = new Reference("") { DigestMethod = Sha256 };
            docRef.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            docRef.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(docRef);

            var propsRef = new Reference("#" + propsId) { DigestMethod = Sha256, Type = "http://uri.etsi.org/01903#SignedProperties" };
            propsRef.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(propsRef);

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(cert));
            signedXml.KeyInfo = keyInfo;

            var dataObject = new DataObject { Data = CreateQualifyingProperties(doc, sigId, propsId, cert).ChildNodes };
            signedXml.AddObject(dataObject);

            signedXml.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            return doc.OuterXml;
        }

        private static XmlElement CreateQualifyingProperties(XmlDocument owner, string sigId, string propsId, X509Certificate2 cert)
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            XmlElement wrapper = d.CreateElement("wrapper");
            XmlElement qp = d.CreateElement("xades", "QualifyingProperties", XadesNs);
            qp.SetAttribute("Target", "#" + sigId);
            wrapper.AppendChild(qp);
            XmlElement sp = d.CreateElement("xades", "SignedProperties", XadesNs);
            sp.SetAttribute("Id", propsId);
            qp.AppendChild(sp);
            XmlElement ssp = d.CreateElement("xades", "SignedSignatureProperties", XadesNs);
            sp.AppendChild(ssp);
            XmlElement time = d.CreateElement("xades", "SigningTime", XadesNs);
            time.InnerText = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            ssp.AppendChild(time);
            XmlElement sc = d.CreateElement("xades", "SigningCertificate", XadesNs);
            ssp.AppendChild(sc);
            XmlElement c = d.CreateElement("xades", "Cert", XadesNs);
            sc.AppendChild(c);
            XmlElement cd = d.CreateElement("xades", "CertDigest", XadesNs);
            c.AppendChild(cd);
            XmlElement dm = d.CreateElement("ds", "DigestMethod", SignedXml.XmlDsigNamespaceUrl);
            dm.SetAttribute("Algorithm", Sha256);
            cd.AppendChild(dm);
            XmlElement dv = d.CreateElement("ds", "DigestValue", SignedXml.XmlDsigNamespaceUrl);
            dv.InnerText = Convert.ToBase64String(HashLib.SHA256Bytes(cert.RawData));
            cd.AppendChild(dv);
            XmlElement issuerSerial = d.CreateElement("xades", "IssuerSerial", XadesNs);
            c.AppendChild(issuerSerial);
            XmlElement issuer = d.CreateElement("ds", "X509IssuerName", SignedXml.XmlDsigNamespaceUrl);
            issuer.InnerText = cert.IssuerName.Name;
            issuerSerial.AppendChild(issuer);
            XmlElement serial = d.CreateElement("ds", "X509SerialNumber", SignedXml.XmlDsigNamespaceUrl);
            serial.InnerText = System.Numerics.BigInteger.Parse("0" + cert.SerialNumber, System.Globalization.NumberStyles.HexNumber).ToString();
            issuerSerial.AppendChild(serial);
            return wrapper;
        }

        /// <summary>
        /// SignedXml, który odnajduje elementy o danym Id także wewnątrz dodanych obiektów (SignedProperties).
        /// </summary>
        private class XadesSignedXml : SignedXml
        {
            public XadesSignedXml(XmlDocument doc) : base(doc) { }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                XmlElement e = base.GetIdElement(document, idValue);
                if (e != null) return e;
                foreach (DataObject o in Signature.ObjectList)
                {
                    foreach (XmlNode n in o.Data)
                    {
                        if (n is XmlElement el)
                        {
                            if (el.GetAttribute("Id") == idValue) return el;
                            if (el.SelectSingleNode(".//*[@Id='" + idValue + "']") is XmlElement found) return found;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Opis algorytmu ecdsa-sha256 dla SignedXml (podpis r||s).
        /// </summary>
        public class EcdsaSha256SignatureDescription : SignatureDescription
        {
            public EcdsaSha256SignatureDescription()
            {
                KeyAlgorithm = typeof(ECDsa).AssemblyQualifiedName;
                DigestAlgorithm = typeof(SHA256Managed).AssemblyQualifiedName;
            }

            public override HashAlgorithm CreateDigest() { return SHA256.Create(); }

            public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key) { return new EcdsaFormatter((ECDsa)key); }

            public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key) { return new EcdsaDeformatter((ECDsa)key); }

            private class EcdsaFormatter : AsymmetricSignatureFormatter
            {
                private ECDsa _key;
                public EcdsaFormatter(ECDsa key) { _key = key; }
                public override void SetKey(AsymmetricAlgorithm key) { _key = (ECDsa)key; }
                public override void SetHashAlgorithm(string strName) { }
                public override byte[] CreateSignature(byte[] rgbHash) { return _key.SignHash(rgbHash); }
            }

            private class EcdsaDeformatter : AsymmetricSignatureDeformatter
            {
                private ECDsa _key;
                public EcdsaDeformatter(ECDsa key) { _key = key; }
                public override void SetKey(AsymmetricAlgorithm key) { _key = (ECDsa)key; }
                public override void SetHashAlgorithm(string strName) { }
                public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature) { return _key.VerifyHash(rgbHash, rgbSignature); }
            }
        }
    }
}
