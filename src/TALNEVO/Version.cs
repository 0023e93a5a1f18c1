/*
 * Holds the process-wide machine and application identity: a settable MachineType, from which
 * GetMachineType builds a title string, plus fixed constants for the registration name, software
 * versions and user type. UserType also feeds the single-instance mutex name built in Program.
 */
namespace TALNEVO
{
    public class VERSION
    {
        /// <summary>
        /// Starts as UNKNOWN, so GetMachineType returns the unknown-type message until a caller
        /// assigns a concrete value.
        /// </summary>
        public static Machinme_Type MachineType = Machinme_Type.UNKNOWN;
        public static string GetMachineType()
        {
            // Each listed enum value maps to its own model name followed by "Data Communication".
            // Any other value, including UNKNOWN, falls to the default message.
            switch (MachineType)
            {
                case Machinme_Type.MACHINE_F7_View3:
                    return "View3 Data Communication";
                case Machinme_Type.MACHINE_F7_View3Pro:
                    return "View3Pro Data Communication";
                case Machinme_Type.MACHINE_F17_View5:
                    return "View5 Data Communication";
                case Machinme_Type.MACHINE_F17_View5Pro:
                    return "View5Pro Data Communication";
                case Machinme_Type.MACHINE_F12_View8:
                    return "View8 Data Communication";
                case Machinme_Type.MACHINE_F12_View8Plus:
                    return "View8Plus Data Communication";
                case Machinme_Type.MACHINE_F12_View8Pro:
                    return "View8Pro Data Communication";
                case Machinme_Type.MACHINE_F13_View12R:
                    return "View12R Data Communication";
                case Machinme_Type.MACHINE_F13_View12RPro:
                    return "View12RPro Data Communication";
                case Machinme_Type.MACHINE_F13_View12RMax:
                    return "View12RMax Data Communication";
                case Machinme_Type.MACHINE_F9_MINI4S:
                    return "MINI4S Data Communication";
                case Machinme_Type.MACHINE_F24_MINI4SPlus:
                    return "MINI4SPlus Data Communication";
                case Machinme_Type.MACHINE_F8_D90:
                    return "D90 Data Communication";
                case Machinme_Type.MACHINE_H9_FH9:
                    return "FH9 Data Communication";
                default:
                    return "Unknown machine type!";
            }
        }

        public static double MachineHWVersion = 0;
        public static string CurrentComNo = string.Empty;

        public const string Register_Name = "BELTARIX Fiber Splicer";
        public const double APP_SF_VER = 0.01;
        /// <summary>
        /// Because this is const, its value is compiled into the code that uses it, such as the
        /// mutex name, so changing it requires rebuilding those uses.
        /// </summary>
        public const User_Type UserType = User_Type.END_USER;
        public const string MachineSFVersion = "V1.06";
    }
}
