// Stand-in, power plan area: the operating system's power plans with their processor settings (Windows Vista and
// 7), held in memory. Section <powerplans> of notebook.xml gives the plans, their defaults and the active one;
// writes change the state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Microsoft.Win32;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        private List<PowerPlan> plans;
        private int activePlan;
        private long planChanges;

        private void EnsurePowerPlans()
        {
            if (plans != null)
                return;
            XElement section = Section("powerplans");
            plans = new List<PowerPlan>();
            foreach (XElement plan in section.Elements("plan"))
                plans.Add(DefaultPlan(plan));
            activePlan = Math.Min((int)Unsigned(section, "plan", 0), Math.Max(plans.Count - 1, 0));
        }

        // the XP power scheme the processor page reads (HKCU\Control Panel\PowerCfg), from the plans:
        private void WritePowerScheme()
        {
            EnsurePowerPlans();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\PowerCfg"))
            {
                key.SetValue("CurrentPowerPolicy", activePlan.ToString(CultureInfo.InvariantCulture));
                for (int i = 0; i < plans.Count; i++)
                    using (RegistryKey scheme = key.CreateSubKey(@"PowerPolicies\" + i))
                        scheme.SetValue("Name", plans[i].Name);
            }
        }

        private static PowerPlan DefaultPlan(XElement plan)
        {
            var result = new PowerPlan();
            result.Name = Text(plan, "name", "");
            result.Description = Text(plan, "description", "");
            result.Ac = PlanSettings(plan, "ac");
            result.Dc = PlanSettings(plan, "dc");
            return result;
        }

        private static PlanProcessorSettings PlanSettings(XElement plan, string source)
        {
            var settings = new PlanProcessorSettings();
            settings.MinimumState = (int)Unsigned(plan, source + "min", 5);
            settings.MaximumState = (int)Unsigned(plan, source + "max", 100);
            settings.PassiveCooling = Text(plan, source + "cooling", "active") == "passive";
            return settings;
        }

        private static PlanProcessorSettings Copy(PlanProcessorSettings settings)
        {
            return new PlanProcessorSettings { MinimumState = settings.MinimumState, MaximumState = settings.MaximumState, PassiveCooling = settings.PassiveCooling };
        }

        public PowerPlan[] PowerPlans
        {
            get
            {
                lock (sync)
                {
                    EnsurePowerPlans();
                    var copy = new PowerPlan[plans.Count];
                    for (int i = 0; i < copy.Length; i++)
                        copy[i] = new PowerPlan { Name = plans[i].Name, Description = plans[i].Description, Ac = Copy(plans[i].Ac), Dc = Copy(plans[i].Dc) };
                    return copy;
                }
            }
        }

        public int ActivePowerPlan
        {
            get { lock (sync) { EnsurePowerPlans(); return activePlan; } }
            set
            {
                lock (sync)
                {
                    EnsurePowerPlans();
                    if (value < 0 || value >= plans.Count)
                        throw new ArgumentOutOfRangeException("value");
                    if (activePlan != value)
                        planChanges++;
                    activePlan = value;
                }
            }
        }

        public long PowerPlanChanges
        {
            get { lock (sync) { EnsurePowerPlans(); return planChanges; } }
        }

        public void SetPlanProcessor(int plan, bool ac, PlanProcessorSettings settings)
        {
            lock (sync)
            {
                EnsurePowerPlans();
                if (settings.MinimumState < 0 || settings.MaximumState > 100 || settings.MinimumState > settings.MaximumState)
                    throw new ArgumentOutOfRangeException("settings");
                if (ac)
                    plans[plan].Ac = Copy(settings);
                else
                    plans[plan].Dc = Copy(settings);
                planChanges++;
            }
        }

        public void RestorePlanDefaults(int plan)
        {
            lock (sync)
            {
                EnsurePowerPlans();
                int index = 0;
                foreach (XElement element in Section("powerplans").Elements("plan"))
                {
                    if (index++ == plan)
                    {
                        plans[plan] = DefaultPlan(element);
                        planChanges++;
                    }
                }
            }
        }
    }
}
