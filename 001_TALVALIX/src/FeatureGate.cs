namespace TALVALIX
{
    /// <summary>The licence gate of the NHC Pro features: each check is open only for a registered copy.</summary>
    public static class FeatureGate
    {
        public delegate bool Check();

        public static Check checkVisibilityHandler = new Check(IsRegistered);
        public static Check checkVisibilityRelayHandler = new Check(checkVisibilityHandler.Invoke);
        public static Check checkInputFinal = new Check(IsRegistered);
        public static Check checkInputRelay = new Check(checkInputFinal.Invoke);
        public static Check checkDisplayHandler = new Check(IsRegistered);
        public static Check checkLayoutHandler = new Check(IsRegistered);

        private static bool IsRegistered()
        {
            return Backend.Connection.IsActive && Backend.Connection.Accessors.DocumentState.GetTitle() != null;
        }
    }
}
