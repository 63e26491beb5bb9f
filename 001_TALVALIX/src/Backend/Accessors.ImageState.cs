using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>AC line and battery.</summary>
            public static class ImageState
            {
                /// <summary>A battery is there.</summary>
                public static bool IsValid
                {
                    get { return PowerSource.IsValid; }
                }

                public static ValueDefinitions.FirstValueType Primary
                {
                    get { return PowerSource.AcLine; }
                }

                public static ValueDefinitions.SecondValueType Secondary
                {
                    get { return PowerSource.ReadStatus(); }
                }

                public static ValueDefinitions.ThirdValueType Tertiary
                {
                    get { return PowerSource.ReadBatteries(); }
                }
            }
        }
    }
}
