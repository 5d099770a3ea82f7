// Stand-in for the Android native utility plugin; no device is here. No package is installed unless a
// test installs one; the check answers on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AN_PackageCheckResult
{
	public string packageName;
	public bool IsSucceeded;
}

public class AndroidNativeUtility
{
	public static HashSet<string> installedPackages = new HashSet<string>();

	public static event Action<AN_PackageCheckResult> OnPackageCheckResult;

	static AndroidNativeUtility()
	{
		Engine.Resetting += () =>
		{
			installedPackages.Clear();
			OnPackageCheckResult = null;
		};
	}

	public static AndroidNativeUtility Instance { get; } = new AndroidNativeUtility();

	public void CheckIsPackageInstalled(string packageName)
	{
		bool installed = installedPackages.Contains(packageName);
		Debug.Log("Device: " + packageName + (installed ? " is installed" : " is not installed"));
		Engine.Later(() => OnPackageCheckResult?.Invoke(new AN_PackageCheckResult { packageName = packageName, IsSucceeded = installed }));
	}
}
