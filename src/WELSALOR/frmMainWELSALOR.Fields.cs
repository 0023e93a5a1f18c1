/*
 * Holds the shared state of the main form: status flags, cursor and drag positions, the grid and
 * button arrays, the two parameter images, and the CRC-32C lookup table that the parameter checks
 * use.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TALNEVO;

namespace WELSALOR
{
    partial class frmMainWELSALOR
    {
        private const int SP_MODE_MAX_COL = 128;
        private const int HT_MODE_MAX_COL = 32;
        private const int SP_TEMP_MAX_COL = 32;
        private const int HT_TEMP_MAX_COL = 16;

        private bool bEndOK;
        private bool bSendOK;
        private bool bStartOK;
        private bool bChanging;
        private bool bOpening;
        private bool bReceiving;
        private bool bRecFlag;
        private bool bSaveToMFlag;
        private bool bGetLangFlag;
        private bool bStartAppFlag;
        private bool bGetLength;
        private bool bUnlockMachineFlag;
        private bool bCellValidatedError;
        private bool bEditingCell;
        private bool m_VerDrag;
        private bool m_HorDrag;
        private bool m_Received;
        private bool m_LinuxComStart;
        private bool m_ComBusy;
        private bool isManualRemove;

        private int m_CurGrid;
        private int m_OldGrid;
        private int g_CurRow;
        private int g_CurCol;
        private int iUserType;
        private int iGrid;
        private int iOldColForPaste;
        private int LangConfig;
        private int MemPos;
        private int packPos;
        private int receiveLength;
        private int byteFiles;
        private int byteLength;
        private int m_VerDragYPos;
        private int m_HorDragXPos;

        private string m_curLangFile;
        private string sLangurageFlag0;
        private string m_ComNo;
        private List<string> sValue = new List<string>();
        private List<byte> lengthBytes = new List<byte>();
        private DataGridViewTextBoxEditingControl CellEdit;
        private USB usbwatcher;
        private Form parentForm;

        /// <summary>
        /// Indexed by grid number, so MenuIndex values and m_CurGrid select a grid directly.
        /// </summary>
        private DataGridView[] m_pGrid = new DataGridView[(int)GridList.MAX_GRID];
        private DataGridView[] parTabGrids = new DataGridView[(int)tableList.MAX_TABLE];
        private PictureBox[] m_pImgBtn = new PictureBox[(int)btnList.NONE_BTN];
        private byte[] dataPack = new byte[137];

        /// <summary>
        /// Both images start from a zero-filled buffer of ParameterModule's marshalled size. The
        /// Check methods write edited values into pmSave, and the template drop-downs read
        /// bModeDefine from Gpm.
        /// </summary>
        private ParameterModule pmSave = (ParameterModule)BeltarixUtils.BytesToStruct(new byte[Marshal.SizeOf(typeof(ParameterModule))], typeof(ParameterModule));
        private ParameterModule Gpm = (ParameterModule)BeltarixUtils.BytesToStruct(new byte[Marshal.SizeOf(typeof(ParameterModule))], typeof(ParameterModule));
        private RecordFile RecordFiles;
        /// <summary>
        /// Starts as an empty array, so Length is 0 rather than a null reference before any records
        /// are read.
        /// </summary>
        private StorageRecord[] RecordMessages = new StorageRecord[0];

        /// <summary>
        /// CRC-32C (reflected polynomial 0x82F63B78), indexed by the low byte as crc32c() reads it.
        /// </summary>
        private static readonly uint[] crc32c_table = MakeCrc32cTable();

        /// <summary>
        /// Builds the reflected table: each byte value is shifted right eight times, with the
        /// polynomial XORed in whenever the bit shifted out is 1. Entry 0 stays 0. Entry 128
        /// reaches 1 after seven shifts and becomes 0x82F63B78 on the eighth.
        /// </summary>
        private static uint[] MakeCrc32cTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0x82F63B78 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
