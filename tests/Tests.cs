using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using NordaRa;
using Xunit;

public class Tests
{
	// Starts the program as a user would and returns what it printed.
	static string Run(string title, bool host = true)
	{
		var start = new ProcessStartInfo("dotnet", "Security.dll Title Absent") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
		start.Environment["Title"] = title;
		// An empty library path keeps the host library from loading, so the fallback shows.
		if (!host)
			start.Environment["LD_LIBRARY_PATH"] = "";
		using var p = Process.Start(start);
		// Reading all output before waiting keeps a full pipe from blocking the child's exit.
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		Assert.Equal(0, p.ExitCode);
		return output;
	}

	[Fact]
	public void StartPrintsHostStringsFirst()
	{
		Assert.Equal("From the host\n\n", Run("From the host"));
		// An empty host string falls back to the same text as no host.
		Assert.Equal("Security\n\n", Run(""));
		Assert.Equal("Security\n\n", Run("From the host", host: false));
	}

	[Fact]
	public void ManagedDepsLoadsFromItsFolder()
	{
		string dir = Path.Combine(AppContext.BaseDirectory, "ManagedDeps");
		Directory.CreateDirectory(dir);
		var dep = new PersistedAssemblyBuilder(new AssemblyName("Dep"), typeof(object).Assembly);
		dep.DefineDynamicModule("Dep");
		dep.Save(Path.Combine(dir, "Dep.dll"));
		ManagedDeps.Setup();
		Assert.Equal(Path.Combine(dir, "Dep.dll"), Assembly.Load("Dep").Location);
		Assert.Throws<FileNotFoundException>(() => Assembly.Load("Absent"));
	}
}
