/*
 * Declares two plain enums whose members take implicit sequential values starting at 0: one names
 * kinds of data field, the other names tables.
 */
namespace NORBEMEX
{
    public enum dataType
    {
        TYPE_BLANK,   // blank type
        TYPE_TEXT,
        TYPE_FILL_BYTE,  // 1 byte
        TYPE_BYTE,  // integer -128~127,0~254,unsigned
        TYPE_WORD,  // integer  -32768~32767, 0~65535, unsigned
        TYPE_LONG,  // integer  0-4294967295,unsigned
        TYPE_FLOAT, // floating 
        TYPE_STR,
        TYPE_ONOFF,
        TYPE_LIST,
        TYPE_LIST_2,
        TYPE_LANGUAGE,
        TYPE_LANGUAGE_2,
        TYPE_DATEPICKER,  //  for DateTime
        TYPE_PASSWORD,
        TYPE_VERSION, // software version

        /*    for bit*/
        TYPE_BITS_IN_LONG,
        TYPE_FILL_IN_LONG,
        TYPE_BITS_FBMODE,
        TYPE_BITS_YEAR,
        TYPE_BITS_MONTH,
        TYPE_BITS_DAY,
        TYPE_BITS_HOUR,
        TYPE_BITS_MINUTE,
        TYPE_BITS_INDEX,

        /// <summary>
        /// TYPE_MAX equals 25, one past TYPE_BITS_INDEX at 24; inserting a member anywhere above
        /// shifts it and every later value.
        /// </summary>
        TYPE_MAX,
    };

    public enum tableList
    {
        USERINFO_TABLE,
        ENCRYPT_TABLE,
        FACT_SYSTEM_TABLE,
        FACT_MOTOR_TABLE,
        FACT_MOTORDIS_TABLE,
        FACT_CAMERA_TABLE,
        OPTION_TABLE,
        MACHINE_TABLE,

        /// <summary>
        /// MAX_TABLE is 8, one past MACHINE_TABLE at 7.
        /// </summary>
        MAX_TABLE,
    };
}
