namespace BrimeTor.IdlProcessing.LanguageConverters {
    public static class ConverterConstants {
        /// <summary>
        /// These strings are shown as section titles, so changing them changes visible names.
        /// </summary>
        public static string StaticTreeName { get { return "Static tree"; } }     // Use "Static tree" to easy search in the method description.
        public static string DynamicObjectsName { get { return "Dynamic objects"; } }
        public static string DataStructuresName { get { return "Data structures"; } }
        public static string EnumerationsName { get { return "Enumerations"; } }
    }
}
