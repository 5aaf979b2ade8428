using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace Lanvivio.Common.Utilities.XmlEncryption
{
    /// <summary>
    /// Encrytor/Decrytor class to encrypt/decrypt config files
    /// </summary>
    public class DocumentEncryptor
    {
        /// <summary>
        /// Encrypt the given element in the given file. If the file is not and XML  
        /// 	file (like app.exe.config, machine.config, etc...) then of course 
        /// 	that file will need to be already loaded into an XmlDocument and 
        /// 	you should call EncryptElement(XmlDocument, ...) overload. 
        /// </summary>
        /// <param name="filename">The EXACT name of the file (ex: MyApp.exe.config)</param>
        /// <param name="xpath">An XPath expression to the element.</param>
        /// <param name="keyname">The name of the key.</param>
        /// <returns>Success/Failure</returns>
        public static bool EncryptElement(string filename, string xpath, string keyname)
        {
            try
            {
                //load the doc
                XmlDocument xdoc = new XmlDocument();
                // The file must be well-formed XML. Load and Save exceptions are turned into a
                // false return.
                xdoc.Load(filename);

                //encrypt
                bool retVal = EncryptElement(xdoc, xpath, keyname);

                //save
                if (retVal)
                {
                    // The file is rewritten only when the document-level call reports success.
                    xdoc.Save(filename);
                }

                return retVal;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 
        /// Encrypt the given element in the given XmlDocument.
        /// </summary> 
        /// <param name="xdoc">An XmlDocument object.</param> 
        /// <param name="xpath">An XPath expression to the element.</param>
        /// <param name="keyname">The name of the key.</param>
        /// <returns>Success/Failure</returns>
        public static bool EncryptElement(XmlDocument xdoc, string xpath, string keyname)
        {
            try
            {
                //get the key
                RSA rsaKey = GetEncryptionKey();

                //find the element
                XmlElement element = xdoc.SelectSingleNode(xpath) as XmlElement;
                // An xpath that matches nothing, or matches a non-element node, still returns
                // true, so the caller saves the document unchanged.
                if (element != null)
                {
                    return Encrypt(xdoc, element, rsaKey, keyname);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary> 
        /// Decrypt the given element in the given file. If the file is not and XML  
        /// 	file (like app.exe.config, machine.config, etc...) then of course 
        /// 	that file will need to be already loaded into an XmlDocument and 
        /// 	you should call DecryptElement(XmlDocument, ...) overload. 
        /// </summary> 
        /// <param name="filename">The EXACT name of the file (ex: MyApp.exe.config)</param> 
        /// <param name="keyname">The name of the key.</param>
        /// <returns>Success/Failure</returns>
        public static bool DecryptElement(string filename, string keyname)
        {
            try
            {
                //load the doc
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(filename);

                //decrypt
                bool retVal = DecryptElement(xdoc, keyname);

                //save
                if (retVal)
                {
                    xdoc.Save(filename);
                }

                return retVal;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 
        /// Decrypt the given element in the given XmlDocument.
        /// </summary> 
        /// <param name="xdoc">An XmlDocument object.</param> 
        /// <param name="keyname">The name of the key.</param>
        /// <returns>Success/Failure</returns>
        public static bool DecryptElement(XmlDocument xdoc, string keyname)
        {
            try
            {
                //get the key
                RSA rsaKey = GetEncryptionKey();
                                
                // Decrypt returns false when decryption fails, for example when no EncryptedData
                // carries a matching key name.
                return Decrypt(xdoc, rsaKey, keyname);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Produces a 256-byte Rijndael key.
        /// </summary>
        /// <returns>256-byte pseudo-random key to use to encrypt/decrypt sensitive information.</returns>
        private static byte[] GetRijndaelKey()
        {
            //Get machine and user name used to encrypt/decrypt using Rijndael.
            string machineName = System.Environment.MachineName;
            // The derived bytes depend on both the machine name and the user's domain name, so
            // they differ between machines and domains.
            string userName = System.Environment.UserDomainName;

            //Get Salt
            string salt = "SALT_PLACEHOLDER";
            string hashAlgorithmName = "SHA1";
            int passwordIterations = 2;
            int keySize = 256;

            byte[] saltVector = Encoding.ASCII.GetBytes(salt);
            byte[] userNameVector = Encoding.ASCII.GetBytes(userName);

            //Use PasswordDeriveBytes to produce our 256-byte key.
            PasswordDeriveBytes rijndaelKey = new PasswordDeriveBytes(machineName, userNameVector, hashAlgorithmName, passwordIterations);
            // GetBytes takes a byte count, so this yields 256 bytes, not 256 bits.
            return rijndaelKey.GetBytes(keySize);
        }

        /// <summary> 
        /// Encrypt the given element of the given XmlDocument. 
        /// </summary>
        /// <param name="Doc">The document to be encrypted.</param> 
        /// <param name="elementToEncrypt">The element in the document to encrypt.</param> 
        /// <param name="Alg">The PKI asymmetric algorithm to be used to encrypt the symmetric key.</param> 
        /// <param name="KeyName">The name of the key.</param>
        /// <returns>Success/Failure</returns> 
        private static bool Encrypt(XmlDocument Doc, XmlElement elementToEncrypt, RSA Alg,
            string KeyName)
        {
            try
            {
                // Create a new Rijndael key. We need a symmetric key to do the actual encryption.
                RijndaelManaged rijndaelKey = new RijndaelManaged();
                byte[] raw = GetRijndaelKey();

                // Setting KeySize generates a fresh random AES-256 key. Each encryption therefore
                // uses a new symmetric key, which is wrapped by RSA below.
                rijndaelKey.KeySize = 256;

                //Create an EncryptedXml object. This will be used to do the actual encryption.
                EncryptedXml eXml = new EncryptedXml();

                //This is the actual encrypted data
                byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, rijndaelKey, false);

                //Create an EncryptedData object and populate it. This will be used as the replacement for the encrypted element.
                EncryptedData edElement = new EncryptedData();
                // The Element type marks that the whole element, tags included, was encrypted.
                // This must agree with the false passed to EncryptData and ReplaceElement.
                edElement.Type = EncryptedXml.XmlEncElementUrl; //"http://www.w3.org/2001/04/xmlenc#Element";
                edElement.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url); //"http://www.w3.org/2001/04/xmlenc#aes256-cbc"

                //Encrypt the Rijndael key
                EncryptedKey ekKey = new EncryptedKey();
                // false selects PKCS#1 v1.5 padding, which must match the rsa-1_5 method URI
                // declared on the next lines.
                byte[] encryptedKey = EncryptedXml.EncryptKey(rijndaelKey.Key, Alg, false);
                ekKey.CipherData = new CipherData(encryptedKey);
                ekKey.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url); //"http://www.w3.org/2001/04/xmlenc#rsa-1_5"

                //Add the key name
                edElement.KeyInfo = new KeyInfo();
                
                KeyInfoName kin = new KeyInfoName();
                kin.Value = KeyName;
                // The key name goes on the encrypted key, which lets Decrypt's AddKeyNameMapping
                // find the RSA key under the same name.
                ekKey.KeyInfo.AddClause(kin);

                //Add the encrypted key to the encrypteddata object
                edElement.KeyInfo.AddClause(new KeyInfoEncryptedKey(ekKey));
                // The ciphertext is set last, after KeyInfo, so edElement is complete before it
                // replaces the element.
                edElement.CipherData.CipherValue = encryptedElement;

                //Replace the element with the encrypted value.
                EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false); //true = encrypt only the element contents and not the element itself.

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///  Decrypt the given element of the given XmlDocument. 
        /// </summary> 
        /// <param name="Doc">The document to be decrypted.</param> 
        /// <param name="Alg">The PKI asymmetric algorithm used to encrypt the symmetric key.</param> 
        /// <param name="KeyName">The name of the key.</param>
        /// <returns>Success/Failure</returns> 
        private static bool Decrypt(XmlDocument Doc, RSA Alg, string KeyName)
        {
            try
            {
                // DecryptDocument processes every EncryptedData in the document, not just one
                // element.
                EncryptedXml exml = new EncryptedXml(Doc);

                //add a key-name mapping. This method can only decrypt documents that present the specified key name.
                exml.AddKeyNameMapping(KeyName, Alg);

                //Decrypt the element.
                exml.DecryptDocument();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the RSA key 
        /// </summary>
        /// <returns>RSA key</returns>
        private static RSA GetEncryptionKey()
        {
            try
            {
                //Get the unique thing about this assembly and machine.
                Guid guid = System.Reflection.Assembly.GetAssembly(typeof(DocumentEncryptor)).ManifestModule.ModuleVersionId;

                //Generate unique containername i.e. combination of GUID & MachineName
                string machineName = System.Environment.MachineName;
                // The container name combines the assembly's ModuleVersionId with the machine
                // name. Rebuilding the assembly changes ModuleVersionId and therefore selects a
                // different RSA key, which cannot decrypt files written under the old one.
                string containerName = guid.ToString() + "_" + machineName;

                /////Get the key from container:
                RSA alg = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = containerName });

                //Means we have a valid key
                return alg;
            }
            catch (Exception)
            {
                // A null key makes the later EncryptKey or decryption step throw, which the
                // callers turn into false.
                return null;
            }
        }

    }
}
