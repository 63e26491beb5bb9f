namespace DORBEZO {
    public static class StringTools {
        // appends one argument to a space-separated argument string
        public static void AddArgument(string argument, ref string arguments) {
            if (arguments == null || arguments.Length == 0) {
                arguments = argument;
            } else {
                arguments = arguments + " " + argument;
            }
        }
    }
}
