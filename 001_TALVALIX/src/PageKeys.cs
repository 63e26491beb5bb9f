/*
 * Maps each PageKey value to a fixed key string whose segments are joined by underscores, and
 * keeps one shared current key. TryNavigate consumes that current key one matching segment per
 * successful call, so SetCurrentKey must be called first. BuildArguments turns a page into "-show"
 * and "-open <key>" arguments, which ShowPage passes to MessageState.HasMessages, returning its
 * answer.
 */
using System.Collections.Generic;
namespace TALVALIX
{
public static class PageKeys
{
	public enum PageKey
	{
		Status,
		Monitoring,
		Processor,
		ProcessorControl,
		ProcessorControlConfigurationFile,
		ProcessorAdvanced,
		AcpiCs,
		Hardware,
		HardwareAcpiClassEditor,
		HardwareAcpiObjectExplorer,
		HardwareInfo,
		Options,
		OptionsAutoStart,
		ProfileService
	}

	private static string s_currentKey = null;
	public static string CurrentKey
	{
		get { return s_currentKey; }
	}
	public static string GetPageKey(PageKeys.PageKey page)
	{
		switch(page)
		{
			case PageKeys.PageKey.ProfileService: return "Options_ProfileService";
			case PageKeys.PageKey.OptionsAutoStart: return "Options_AutoStart";
			case PageKeys.PageKey.HardwareAcpiObjectExplorer: return "Hardware_AcpiObjectExplorer";
			case PageKeys.PageKey.HardwareInfo: return "HardwareInfo";
			case PageKeys.PageKey.Options: return "Options";
			case PageKeys.PageKey.HardwareAcpiClassEditor: return "Hardware_AcpiClassEditor";
			case PageKeys.PageKey.AcpiCs: return "AcpiCS";
			case PageKeys.PageKey.Hardware: return "Hardware";
			case PageKeys.PageKey.ProcessorControlConfigurationFile: return "ProcessorControl_ConfigurationFile";
			case PageKeys.PageKey.ProcessorAdvanced: return "ProcessorAdvanced";
			case PageKeys.PageKey.Processor: return "Processor";
			case PageKeys.PageKey.ProcessorControl: return "ProcessorControl";
			case PageKeys.PageKey.Monitoring: return "Monitoring";
			case PageKeys.PageKey.Status: return "Status";
		}
		// Reached only for values outside the enum's named members, which get an empty key.
		return "";
	}
	public static void SetCurrentKey(string key)
	{
		s_currentKey = key;
	}
	static readonly char[] s_separator = new [] {'_'};
	/// <summary>
	/// Finds the first entry of the working list that equals any segment of the page's key, removes
	/// it and rebuilds the current key from the rest. Example: current key "Options_AutoStart",
	/// page Options, parts null: parts becomes [Options, AutoStart], "Options" matches, the current
	/// key becomes "AutoStart" and true is returned.
	/// </summary>
	public static bool TryNavigate(PageKeys.PageKey page, ref List<string> parts)
	{
		if(s_currentKey == null)
		{
			return false;
		}
		if(s_currentKey.Length == 0)
		{
			return false;
		}
		var pageKey = GetPageKey(page);
		var pageParts = pageKey.Split(s_separator);
		// A null list is seeded from the current key; a non-null list is matched as given.
		if(parts == null)
		{
			var currentParts = s_currentKey.Split(s_separator);
			if(currentParts == null || currentParts.Length == 0)
			{
				return false;
			}
			parts = new List<string>(0);
			parts.AddRange(currentParts);
		}
		for(int partIndex = 0; partIndex < parts.Count; partIndex++)
		{
			for(int pageIndex = 0; pageIndex < pageParts.Length; pageIndex++)
			{
				if(parts[partIndex] == pageParts[pageIndex])
				{
					parts.RemoveAt(partIndex);
					// Removing the last segment sets the current key to null, so later calls
					// return false.
					if(parts.Count == 0)
					{
						s_currentKey = null;
					}
					else
					{
						s_currentKey = string.Empty;
						for(int restIndex = 0; restIndex < parts.Count; restIndex++)
						{
							if(restIndex == 0)
							{
								s_currentKey = parts[restIndex];
							}
							else
							{
								s_currentKey = s_currentKey + "_" + parts[restIndex];
							}
						}
					}
					// On success the caller's list is reset to null, so the next call re-reads the
					// updated current key.
					parts = null;
					return true;
				}
			}
		}
		return false;
	}
	public static bool ShowPage(PageKeys.PageKey page)
	{
		var arguments = BuildArguments(page);
		var shown = Backend.Connection.Accessors.MessageState.HasMessages(arguments);
		return shown;
	}
	public static List<string> BuildArguments(PageKeys.PageKey page)
	{
		var pageKey = GetPageKey(page);
		var arguments = new List<string>(0);
		arguments.Add("-show");
		arguments.Add("-open " + pageKey);
		return arguments;
	}
}
}
