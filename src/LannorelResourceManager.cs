using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;

using NordaRa;

// Provides a ResourceManager that redirects to our own managed function the lookup for resource strings.
internal sealed class LannorelResourceManager : System.Resources.ResourceManager
{
	// Inner resource manager.
	private System.Resources.ResourceManager m_inner;

	// Constructor.
	public LannorelResourceManager(System.Resources.ResourceManager inner)
	{
		this.m_inner = inner;
	}

	// Get string (maybe from native).
	public override sealed string GetString(string name, CultureInfo culture)
	{
		// Use exception to avoid dependency on an imported native function.
		try {
			// An exception from the host lookup, for example when it cannot be reached, falls
			// through to the built-in resources below.
			String hostString = Module1.at(name);
			// A null or empty host result counts as not found, so the built-in text is used
			// instead.
			if (!String.IsNullOrEmpty(hostString)) {
				// Keeps this manager reachable until the lookup has returned.
				GC.KeepAlive(this);
				return hostString;
			}

			String builtInString = this.m_inner.GetString(name, culture);
			GC.KeepAlive(this);
			return builtInString;
		}
		catch {
			String builtInString = this.m_inner.GetString(name, culture);
			GC.KeepAlive(this);
			return builtInString;
		}
	}
}
