using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace AlneNo.SmartBatch.Util {
	public static class Crypto {
		// AES-128 in CBC mode with PKCS7 padding; the README shows the openssl command that encrypts with this key and IV.
		private static readonly byte[] key = Encoding.ASCII.GetBytes("AlneNo.SmartBat1");
		private static readonly byte[] iv = Encoding.ASCII.GetBytes("RemoteAgentConf1");

		/* The value of the first attribute of that name in the XML file, or null where the file or the attribute is missing */
		public static string GetAttribute(string fileName, string attributeName) {
			// A missing file returns null so callers fall back to defaults; a malformed file still
			// throws from Load.
			if (File.Exists(fileName) == false) {
				return null;
			}
			XmlDocument xd = new XmlDocument();
			// No resolver, so external DTDs and entities named in the file are not fetched.
			xd.XmlResolver = null;
			xd.Load(fileName);
			// Matches the attribute on any element; the first in document order wins.
			XmlNode attribute = xd.SelectSingleNode("//@" + attributeName);
			return attribute == null ? null : attribute.Value;
		}

		/* Turns the Base64 text of the encrypted password back into the password */
		public static string Decrypt(string encrypted) {
			// Throws FormatException on text that isn't Base64, and a CryptographicException when
			// decryption or padding fails.
			byte[] cipher = Convert.FromBase64String(encrypted);
			using (Aes aes = Aes.Create())
			using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv)) {
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}
	}
}
