/*
 * Declares enums of user and machine kinds, and a struct holding one string.
 */
namespace TALNEVO
{
    public enum User_Type
    {
        END_USER,
        BRANCH,
        FACTORY,
        DISTRIBUTOR /*Distributor*/
    }

    public enum Machinme_Type
    {
        MACHINE_F7_View3 = 0x01,
        MACHINE_F7_View3Pro,

        MACHINE_F17_View5,
        MACHINE_F17_View5Pro,

        MACHINE_F12_View8,
        MACHINE_F12_View8Plus,
        MACHINE_F12_View8Pro,

        MACHINE_F13_View12R,
        MACHINE_F13_View12RPro,
        MACHINE_F13_View12RMax,

        /// <summary>
        /// Explicit values restart the numbering here: MINI4SPlus is 0x51, and after D90 at 0x70,
        /// MACHINE_H9_FH9 is 0x71, while the models above run from 1 to 10.
        /// </summary>
        MACHINE_F9_MINI4S = 0x50,
        MACHINE_F24_MINI4SPlus,

        MACHINE_F8_D90 = 0x70,

        MACHINE_H9_FH9,

        UNKNOWN = 0xFF,
    }

    public struct USBControllerDevice
    {
        public string Dependent;
    }
}
