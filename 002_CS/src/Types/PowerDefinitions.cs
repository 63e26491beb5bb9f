using System.Collections.Generic;
namespace DORBEZO {
    public static class PowerDefinitions {
        // the operating system's power plans and the NHC profile each one switches to
        public class PowerPlanSet {
            public int ActiveIndex;
            public List<PowerPlanSet.PowerPlan> Plans = new List<PowerPlanSet.PowerPlan>(0);
            public class PowerPlan {
                public string Name;
                public string Description;
                public int ProfileIndex;
                public PowerPlanSet.ProcessorSettings Online = new PowerPlanSet.ProcessorSettings();
                public PowerPlanSet.ProcessorSettings Battery = new PowerPlanSet.ProcessorSettings();
            }
            // a plan's processor power management on one power source
            public class ProcessorSettings {
                public int MinimumState;           // percent
                public int MaximumState;           // percent
                public bool PassiveCooling;
            }
        }
    }
}
