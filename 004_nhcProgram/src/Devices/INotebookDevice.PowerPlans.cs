namespace NHC_PROGRAM.Devices
{
    /// <summary>The operating system's power plans with their processor settings (Windows Vista and 7).</summary>
    public partial interface INotebookDevice
    {
        /// <summary>The power plans, a copy.</summary>
        PowerPlan[] PowerPlans { get; }

        /// <summary>The active power plan (index into PowerPlans).</summary>
        int ActivePowerPlan { get; set; }

        /// <summary>Counts the changes of the plans and of the active plan.</summary>
        long PowerPlanChanges { get; }

        /// <summary>Changes a plan's processor settings on AC or on battery.</summary>
        void SetPlanProcessor(int plan, bool ac, PlanProcessorSettings settings);

        /// <summary>Gives a plan its default processor settings back.</summary>
        void RestorePlanDefaults(int plan);
    }

    public class PowerPlan
    {
        public string Name;
        public string Description;
        public PlanProcessorSettings Ac = new PlanProcessorSettings();
        public PlanProcessorSettings Dc = new PlanProcessorSettings();
    }

    public class PlanProcessorSettings
    {
        public int MinimumState;        // percent of the highest clock
        public int MaximumState;        // percent
        public bool PassiveCooling;     // slow the processor down before the fan speeds up
    }
}
