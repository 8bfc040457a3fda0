using System;
using System.Security.Cryptography;
using System.Text;

namespace CalloutMarkers
{
	/// <summary>
	/// The licence state of the plug-in. No licence key exists for this build, so no activation code
	/// is accepted and the product is never licensed: exports show the unlicensed reminder.
	/// </summary>
	internal static class LicenseManager
	{
		public static bool IsLicensed()
		{
			return false;
		}

		public static int DaysRemaining()
		{
			return 0;
		}

		public static DateTime LicenseDate()
		{
			return DateTime.MinValue;
		}

		/// <summary>
		/// Without a licence key no code can be verified, so every code is refused and the state
		/// stays unlicensed.
		/// </summary>
		public static void Activate(string code)
		{
		}

		/// <summary>
		/// Material bound to this machine and user, as shown in the licence request.
		/// </summary>
		public static byte[] GetKeyMaterial()
		{
			using (SHA256 sha = SHA256.Create())
			{
				return sha.ComputeHash(Encoding.UTF8.GetBytes(ResourceHelper.EscapeNonAlphanumeric(Environment.MachineName) + ResourceHelper.EscapeNonAlphanumeric(Environment.UserName)));
			}
		}
	}
}
