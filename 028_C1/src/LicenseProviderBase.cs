/*
 * Adapts the component-model LicenseProvider hook to this licensing scheme. GetLicense treats the
 * instance as a product code and chooses runtime or design-time lookup. It saves usable
 * design-time results, runs a one-time initialization callback for results that are not fully
 * activated, and then handles invalid results. Subclasses supply Descriptors and can override each
 * step.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

internal abstract class LicenseProviderBase : LicenseProvider
{
	/// <summary>
	/// Exists only so that its constructor calls OnInitialized; the static field holding it marks
	/// that the callback has already run.
	/// </summary>
	private class Initializer
	{
		public Initializer(LicenseProviderBase providerValue, string productCodeValue, LicenseResult resultValue)
		{
			providerValue.OnInitialized(productCodeValue, resultValue);
		}
	}

	/// <summary>
	/// Static and shared by every subclass, so OnInitialized runs at most once per process for the
	/// first provider to get there.
	/// </summary>
	private static Initializer initializer;

	public abstract LicenseDescriptor[] Descriptors { get; }

	public sealed override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
	{
		string text = instance as string ?? "";
		// Runtime mode is downgraded to design-time when LicenseValidator.IsDesignMode reports a
		// designer, so designers use the design-time lookup.
		bool flag = context.UsageMode == LicenseUsageMode.Runtime;
		if (flag && LicenseValidator.IsDesignMode())
		{
			flag = false;
		}
		LicenseResult licenseResult;
		try
		{
			licenseResult = (flag ? GetRuntimeLicense(text) : GetDesignTimeLicense(text));
		}
		catch (Exception ex)
		{
			// When exceptions are allowed, IO and access errors are rethrown as new bare
			// exceptions of the same type, and any other exception is rethrown.
			if (allowExceptions)
			{
				if (ex is IOException)
				{
					throw new IOException();
				}
				if (ex is UnauthorizedAccessException)
				{
					throw new UnauthorizedAccessException();
				}
				throw ex;
			}
			// When exceptions are not allowed, a failed lookup becomes a result built from the
			// first descriptor; an empty Descriptors array makes First throw here.
			licenseResult = new LicenseResult(flag, text, Descriptors.First());
		}
		// This tests the context's own mode, not the downgraded flag, so a design mode detected at
		// runtime does not save a license.
		if (context.UsageMode == LicenseUsageMode.Designtime)
		{
			SaveDesignTimeLicense(context, text, licenseResult);
		}
		if (ShouldInitialize(text, licenseResult))
		{
			InitializeOnce(text, licenseResult);
		}
		if (allowExceptions && IsLicenseInvalid(text, licenseResult))
		{
			if (flag)
			{
				OnInvalidLicense(text, licenseResult);
				return licenseResult;
			}
			throw new LicenseException(type);
		}
		return licenseResult;
	}

	protected virtual LicenseResult GetDesignTimeLicense(string productCode)
	{
		return LicenseValidator.CreateLicense(productCode, Descriptors);
	}

	protected virtual LicenseResult GetRuntimeLicense(string productCode)
	{
		return LicenseValidator.CreateSavedLicense(productCode, Descriptors);
	}

	protected virtual void SaveDesignTimeLicense(LicenseContext context, string productCode, LicenseResult resultValue)
	{
		if (resultValue.BestLicense == null)
		{
			return;
		}
		// Saves only a ProductLicense that is Activated or in Grace; trial entries and other
		// states are not saved.
		if (resultValue.BestLicense is ProductLicense productLicense && (productLicense.Status == LicenseState.Activated || productLicense.Status == LicenseState.Grace))
		{
			LicenseValidator.SaveLicense(context, productCode, resultValue.Product, productLicense);
		}
	}

	public virtual void InitializeOnce(string productCode, LicenseResult resultValue)
	{
		if (initializer == null)
		{
			initializer = new Initializer(this, productCode, resultValue);
		}
	}

	protected virtual bool ShouldInitialize(string productCode, LicenseResult resultValue)
	{
		// Activated non-trial results skip initialization; every other state, including Grace and
		// activated trials, triggers it.
		if (resultValue.BestLicenseState == LicenseState.Activated && !resultValue.IsBestTrial)
		{
			return false;
		}
		return true;
	}

	protected virtual void OnInitialized(string productCode, LicenseResult resultValue)
	{
	}

	protected virtual bool IsLicenseInvalid(string productCode, LicenseResult resultValue)
	{
		// Only Activated and Grace count as valid; any other state is invalid.
		if (resultValue.BestLicenseState != LicenseState.Activated)
		{
			return resultValue.BestLicenseState != LicenseState.Grace;
		}
		return false;
	}

	protected virtual void OnInvalidLicense(string productCode, LicenseResult resultValue)
	{
		Environment.Exit(0);
	}
}
