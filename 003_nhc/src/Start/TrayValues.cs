namespace SOLVAVIA
{
	// whether the tray tooltip text must be rebuilt before it is shown again
	public enum TooltipState
	{
		Outdated,
		Current
	}
}
