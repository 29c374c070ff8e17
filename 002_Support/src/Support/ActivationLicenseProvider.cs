/*
 * A LicenseProvider whose static constructor loads a debug flag, an exponent and modulus as byte
 * arrays, a key size, an OAEP flag and a text encoding through Graphics3DManifestLoader.
 * GetLicense fetches the stored license text, passes it to ReadValidLicense, and turns a null
 * result into a LicenseException when the caller allows exceptions.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography;

namespace Support
{
	internal partial class ActivationLicenseProvider : global::System.ComponentModel.LicenseProvider 
	{
		private	const	string	CHARACTER_SET	= "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
		
		#region Data Members
		private static bool					m_Debug;
		private static RSAParameters		key;
		private static byte[]				keyData;
		private static byte[]				extraKeyData;
		private static byte[]				expontent;
		private static byte[]				modulus;
		private static int					keySizeInBits;
		private static bool					useOAEP;
		private static Licensing.TextEncoding textEncoding;
		#endregion

		#region Construction
		public ActivationLicenseProvider() 
		{
		}

		/// <summary>
		/// Runs once before first use, so every instance shares these values.
		/// </summary>
		static ActivationLicenseProvider()
		{
			m_Debug = Graphics3DManifestLoader.hyd(121227) != 0;

			byte[] l_Exponent = new byte[Graphics3DManifestLoader.hyd(121231)];
			Graphics3DManifestLoader.hyd((System.Array) l_Exponent, 121235);
			expontent = l_Exponent;

			byte[] l_Modulus = new byte[Graphics3DManifestLoader.hyd(121244)];
			Graphics3DManifestLoader.hyd((System.Array) l_Modulus, 121248);
			modulus = l_Modulus;

			keySizeInBits = Graphics3DManifestLoader.hyd(121257);
			useOAEP = Graphics3DManifestLoader.hyd(121261) != 0;
			textEncoding = (Licensing.TextEncoding) Graphics3DManifestLoader.hyd(121265);
		}
		#endregion

		#region Property Accessors
		/// <summary>
		/// Static, so setting it changes the shared flag for every provider instance.
		/// </summary>
		public static bool IsValidated
		{
			get { return m_Debug; }
			set { m_Debug = value; }
		}
		#endregion

		#region Methods
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// our license is stored as a string
			String strLicense = FetchLicense(context, type);

			// determine if its authentic
			License license = ReadValidLicense(context, type, strLicense);

			// if license is invalid then throw as necessary
			if( license == null && allowExceptions == true )
			{
				// Chooses the LicenseException overload that includes the instance when one was
				// supplied; when allowExceptions is false, null is returned instead of throwing.
				if( instance != null )
				{
					// throw license exception with type and instance
					throw new LicenseException(type, instance);
				}
				else
				{
					// throw license exception with type
					throw new LicenseException(type);
				}
			}

			// return the null or valid license
			return license;
		}
		#endregion
	}
}
