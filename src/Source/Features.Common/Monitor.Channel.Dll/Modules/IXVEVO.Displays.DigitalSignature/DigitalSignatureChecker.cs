using System;
using System.Diagnostics.Tracing;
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
		/// Checks that a file is signed by a certificate that chains to a trusted root.
		/// </summary>
		/// <param name="filePath">Path of the file.</param>
		/// <returns>True if the signature is trusted.</returns>
		public bool CheckSignature(string filePath)
		{
			try
			{
				var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
				var chain = new X509Chain();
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
	}
}
