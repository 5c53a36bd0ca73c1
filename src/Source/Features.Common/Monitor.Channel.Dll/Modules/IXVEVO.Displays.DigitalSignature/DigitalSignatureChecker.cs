using System;
using System.Diagnostics.Tracing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using IXVEVO.Displays.Log;

namespace IXVEVO.Displays.DigitalSignature
{
	/// <summary>
	/// Checks the Authenticode signature of a file.
	/// </summary>
	public class DigitalSignatureChecker
	{
		/// <summary>
		/// Logging instance.
		/// </summary>
		private readonly ILogger logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="DigitalSignatureChecker"/> class.
		/// </summary>
		/// <param name="logger">Logging instance.</param>
		public DigitalSignatureChecker(ILogger logger)
		{
			this.logger = logger;
		}

		/// <summary>
		/// Checks that a file is unchanged since it was signed, by a certificate that chains to a trusted root.
		/// </summary>
		/// <param name="filePath">Path of the file.</param>
		/// <returns>True if the signature is trusted.</returns>
		public bool CheckSignature(string filePath)
		{
			try
			{
				// An unsigned file throws here, and the catch turns that into a logged false.
				var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));

				if (!MatchesItsSignature(filePath))
				{
					this.logger.WriteLog(EventLevel.Warning, $"DigitalSignatureChecker::CheckSignature - {filePath} was changed after it was signed.");
					return false;
				}

				var chain = new X509Chain();
				// No revocation lookup is made while the chain is built.
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;

				if (chain.Build(certificate))
				{
					return true;
				}

				this.logger.WriteLog(EventLevel.Warning, $"DigitalSignatureChecker::CheckSignature - {filePath} is signed by {certificate.Subject}, which is not trusted.");
			}
			catch (Exception ex)
			{
				this.logger.LogException(ex);
			}

			return false;
		}

		/// <summary>
		/// Checks the Authenticode signature in a PE file's certificate table, and that the digest it signs is the file's.
		/// </summary>
		/// <param name="filePath">Path of the file.</param>
		/// <returns>True if the file's digest is the signed one.</returns>
		private static bool MatchesItsSignature(string filePath)
		{
			var file = File.ReadAllBytes(filePath);
			// e_lfanew sits at 0x3C; adding 24 skips the 4-byte PE signature and the 20-byte COFF
			// header. For example, 0x80 gives an optional header at 0x98.
			var optionalHeader = BitConverter.ToInt32(file, 0x3C) + 24;
			var checksum = optionalHeader + 64;
			// Magic 0x20B marks PE32+, whose data directories start at 112 rather than 96. The
			// security directory is entry 4 of 8 bytes each, so it lies 32 bytes further on.
			var securityDirectory = optionalHeader + (BitConverter.ToUInt16(file, optionalHeader) == 0x20B ? 144 : 128);
			var certificateTable = BitConverter.ToInt32(file, securityDirectory);
			var signedData = new SignedCms();
			// A WIN_CERTIFICATE starts with an 8-byte header whose length field counts those 8
			// bytes, so both the skip and the take drop them.
			signedData.Decode(file.Skip(certificateTable + 8).Take(BitConverter.ToInt32(file, certificateTable) - 8).ToArray());
			// Checks only the signature, not the certificate chain, which the caller builds. It
			// throws on failure.
			signedData.CheckSignature(true);

			using (var hash = HashAlgorithm.Create(signedData.SignerInfos[0].DigestAlgorithm.FriendlyName))
			{
				// The Authenticode digest leaves out the 4-byte CheckSum and the 8-byte security
				// directory entry, and stops at the certificate table.
				hash.TransformBlock(file, 0, checksum, null, 0);
				hash.TransformBlock(file, checksum + 4, securityDirectory - checksum - 4, null, 0);
				hash.TransformFinalBlock(file, securityDirectory + 8, certificateTable - securityDirectory - 8);
				var content = signedData.ContentInfo.Content;
				// The signed content ends with the file digest, so only its last bytes are
				// compared.
				return content.Skip(content.Length - hash.Hash.Length).SequenceEqual(hash.Hash);
			}
		}
	}
}
