/*
 * Hooks COM registration into Windows Installer custom actions by running the platform's regasm
 * tool on this assembly. Install registers the assembly and then launches a test program from the
 * install target. Uninstall and rollback unregister it and ignore any failure, so removal can
 * finish.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Dalsatra.SmartExporter.Properties;

namespace Dalsatra.SmartExporter
{
	[RunInstaller(true)]
	public class ExporterInstaller : Installer
	{
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			// A registration failure propagates out of Install, whereas a failure to start the
			// test program is ignored.
			RunEsriRegAsm(false);
			try { Process.Start(Path.Combine(Context.Parameters[Resources.InstallTargetParameter], Resources.StartupTestApp)); }
			catch { }
		}

		public override void Uninstall(IDictionary savedState)
		{
			try { RunEsriRegAsm(true); }
			catch { }
			base.Uninstall(savedState);
		}

		public override void Rollback(IDictionary savedState)
		{
			try { RunEsriRegAsm(true); }
			catch { }
			base.Rollback(savedState);
		}

		private static string ResolveRegasmPath(string environmentVariable)
		{
			string value = Environment.GetEnvironmentVariable(environmentVariable);
			if (string.IsNullOrEmpty(value)) return null;
			string candidate = Path.Combine(value, Resources.EsriRegAsmFileName);
			return File.Exists(candidate) ? candidate : null;
		}

		public static void RunEsriRegAsm(bool unregister)
		{
			// The environment variables are tried in the listed order; the first whose folder
			// contains the regasm file is used.
			string regasmPath = ResolveRegasmPath(Resources.ProductHomeEnvironmentVariable) ?? ResolveRegasmPath(Resources.Desktop102EnvironmentVariable) ?? ResolveRegasmPath(Resources.Desktop103EnvironmentVariable);
			if (string.IsNullOrEmpty(regasmPath)) throw new IOException(Resources.ErrorEsriRegAsmNotFound);

			string location = Assembly.GetAssembly(typeof(ExporterInstaller)).Location;
			string arguments = '"' + location + "\" /codebase" + (unregister ? " /u" : "");

			Process process = Process.Start(new ProcessStartInfo(regasmPath, arguments) { CreateNoWindow = true, UseShellExecute = false });
			if (process == null) throw new IOException(Resources.ErrorEsriRegAsmDidNotStart);
			// Waits up to 15 seconds. On timeout the process handle is closed without killing the
			// process, and an IOException follows.
			bool exited = process.WaitForExit(15000);
			int exitCode = exited ? process.ExitCode : 0;
			process.Close();
			if (!exited) throw new IOException(Resources.ErrorEsriRegAsmDidNotFinish);

			// Only negative exit codes count as failure; the code is appended to the error
			// message.
			if (exitCode < 0) throw new IOException(Resources.ErrorEsriRegAsmCodedIncorrectly + exitCode);
		}
	}
}
