/*
 * Key strings for the Language table used by the guild screens. Each constant's value is exactly
 * its own name, so the constant and the matching text literal can be used interchangeably. Because
 * they are const, their values are compiled into the code that uses them, so changing a value
 * means rebuilding those callers.
 */
namespace DataBaseSpace
{
    /// <summary>
    /// Keys of the Language table used by the guild screens.
    /// </summary>
    public static class LanguageString
    {
        /// <summary>
        /// Grouped by prefix (Army, then ArmyUI, then CommonUI) and in ascending number within each
        /// group. The numbers are not consecutive.
        /// </summary>
        public const string Army1002 = "Army1002";
        public const string Army1007 = "Army1007";
        public const string Army1008 = "Army1008";
        public const string Army1011 = "Army1011";
        public const string Army1012 = "Army1012";
        public const string Army1016 = "Army1016";
        public const string Army1017 = "Army1017";
        public const string Army1018 = "Army1018";
        public const string Army1019 = "Army1019";
        public const string Army1043 = "Army1043";
        public const string ArmyUI1022 = "ArmyUI1022";
        public const string ArmyUI1026 = "ArmyUI1026";
        public const string ArmyUI1028 = "ArmyUI1028";
        public const string ArmyUI1029 = "ArmyUI1029";
        public const string ArmyUI1030 = "ArmyUI1030";
        public const string ArmyUI1031 = "ArmyUI1031";
        public const string ArmyUI1032 = "ArmyUI1032";
        public const string ArmyUI1033 = "ArmyUI1033";
        public const string ArmyUI1034 = "ArmyUI1034";
        public const string CommonUI1025 = "CommonUI1025";
        public const string CommonUI1026 = "CommonUI1026";
        public const string CommonUI1040 = "CommonUI1040";
    }
}
