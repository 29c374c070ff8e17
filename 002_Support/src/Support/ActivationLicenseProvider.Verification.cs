using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;

namespace Support
{
	internal partial class ActivationLicenseProvider
	{
		/// <summary>
		/// The licence granted for a type whose saved key verified.
		/// </summary>
		private class ActivationLicense : License
		{
			private readonly string licenseKey;

			public ActivationLicense(string licenseKey)
			{
				this.licenseKey = licenseKey;
			}

			public override string LicenseKey
			{
				get { return licenseKey; }
			}

			public override void Dispose()
			{
			}
		}

		/// <summary>
		/// The licence key saved for the type in the context; null when none is saved.
		/// </summary>
		private string FetchLicense(LicenseContext context, Type type)
		{
			return context == null ? null : context.GetSavedLicenseKey(type, null);
		}

		/// <summary>
		/// A key is valid when, decoded from its text encoding, it is the signature of the type's
		/// full name under the provider's public key (exponent and modulus, keySizeInBits long).
		/// Any other key, or no key, gives null.
		/// </summary>
		private License ReadValidLicense(LicenseContext context, Type type, string strLicense)
		{
			if (String.IsNullOrEmpty(strLicense) || modulus.Length == 0 || expontent.Length == 0)
				return null;
			byte[] signature = DecodeKey(strLicense);
			if (signature == null)
				return null;
			try
			{
				key.Exponent = expontent;
				key.Modulus = modulus;
				using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
				{
					rsa.ImportParameters(key);
					if (rsa.KeySize != keySizeInBits)
						return null;
					byte[] data = Encoding.UTF8.GetBytes(type.FullName);
					if (!rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature))
						return null;
				}
			}
			catch (CryptographicException)
			{
				return null;
			}
			return new ActivationLicense(strLicense);
		}

		/// <summary>
		/// Reads the key's text as hex or as Base32 over CHARACTER_SET, as textEncoding says;
		/// null when the text holds a character outside that alphabet.
		/// </summary>
		private static byte[] DecodeKey(string text)
		{
			text = text.Replace("-", "").Trim().ToUpperInvariant();
			int bitsPerChar = textEncoding == Licensing.TextEncoding.Hex ? 4 : 5;
			string alphabet = textEncoding == Licensing.TextEncoding.Hex ? "0123456789ABCDEF" : CHARACTER_SET;
			byte[] result = new byte[text.Length * bitsPerChar / 8];
			int buffer = 0, bits = 0, index = 0;
			foreach (char c in text)
			{
				int value = alphabet.IndexOf(c);
				if (value < 0)
					return null;
				buffer = (buffer << bitsPerChar) | value;
				bits += bitsPerChar;
				if (bits >= 8)
				{
					bits -= 8;
					if (index < result.Length)
						result[index++] = (byte)(buffer >> bits);
					buffer &= (1 << bits) - 1;
				}
			}
			return result;
		}
	}
}
