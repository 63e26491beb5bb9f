namespace SOLVAVIA
{
	public static class Constants
	{
		// names of the NHC service and of the per-user single-instance mutex
		public static class Names
		{
			public const string ServiceName = "nhcService";
			public const string ServiceProcess = "nhcService";
			public const string ServiceExecutable = "nhcService.exe";
			public const string MutexPrefix = "NotebookHardwareControl";
		}
	}
}
