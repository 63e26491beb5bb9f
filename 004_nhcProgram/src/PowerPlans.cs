using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>The operating system's power plans (Windows Vista and 7) and the profile linked to each.</summary>
    public static class PowerPlans
    {
        private const string ProfilePrefix = "PowerPlan.Profile.";
        private const string OnlyNhcKey = "PowerPlan.OnlyThroughNhc";
        private const string ActiveKey = "PowerPlan.Active";

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        public static bool Available
        {
            get { return Device != null && Device.PowerPlans.Length > 0; }
        }

        /// <summary>The plans, the active one and the profile links; null when there are none.</summary>
        public static PowerDefinitions.PowerPlanSet Read()
        {
            if (!Available)
                return null;
            PowerPlan[] plans = Device.PowerPlans;
            var set = new PowerDefinitions.PowerPlanSet();
            set.ActiveIndex = Device.ActivePowerPlan;
            foreach (PowerPlan plan in plans)
            {
                var entry = new PowerDefinitions.PowerPlanSet.PowerPlan();
                entry.Name = plan.Name;
                entry.Description = plan.Description;
                entry.ProfileIndex = Settings.Get(ProfilePrefix + plan.Name, -1);
                entry.Online = Convert(plan.Ac);
                entry.Battery = Convert(plan.Dc);
                set.Plans.Add(entry);
            }
            return set;
        }

        private static PowerDefinitions.PowerPlanSet.ProcessorSettings Convert(PlanProcessorSettings settings)
        {
            var result = new PowerDefinitions.PowerPlanSet.ProcessorSettings();
            result.MinimumState = settings.MinimumState;
            result.MaximumState = settings.MaximumState;
            result.PassiveCooling = settings.PassiveCooling;
            return result;
        }

        /// <summary>The active plan and a stamp that changes with every change of the plans; false without plans.</summary>
        public static bool TryGetActive(ref int index, ref long stamp)
        {
            if (!Available)
                return false;
            if (OnlyThroughNhc && Settings.Contains(ActiveKey))
            {
                int set = Settings.Get(ActiveKey, 0);
                if (set != Device.ActivePowerPlan && set < Device.PowerPlans.Length)
                    Device.ActivePowerPlan = set;
            }
            index = Device.ActivePowerPlan;
            stamp = Device.PowerPlanChanges;
            return true;
        }

        public static void Activate(int index)
        {
            if (!Available || index < 0 || index >= Device.PowerPlans.Length)
                return;
            Device.ActivePowerPlan = index;
            Settings.Set(ActiveKey, index);
        }

        /// <summary>Links the active plan to a profile (-1: none).</summary>
        public static void LinkProfile(int profile)
        {
            if (!Available)
                return;
            Settings.Set(ProfilePrefix + Device.PowerPlans[Device.ActivePowerPlan].Name, profile);
        }

        public static bool OnlyThroughNhc
        {
            get { return Settings.Get(OnlyNhcKey, false); }
            set
            {
                Settings.Set(OnlyNhcKey, value);
                if (value && Available)
                    Settings.Set(ActiveKey, Device.ActivePowerPlan);
            }
        }

        /// <summary>Changes the active plan's processor settings on AC or on battery.</summary>
        public static void SetProcessorSettings(bool ac, int minimum, int maximum, bool passiveCooling)
        {
            if (!Available)
                return;
            var settings = new PlanProcessorSettings { MinimumState = minimum, MaximumState = maximum, PassiveCooling = passiveCooling };
            Device.SetPlanProcessor(Device.ActivePowerPlan, ac, settings);
        }

        /// <summary>Gives the active plan its default processor settings back.</summary>
        public static void RestoreDefaults()
        {
            if (Available)
                Device.RestorePlanDefaults(Device.ActivePowerPlan);
        }
    }
}
