/*
 * Assembles the row tables of the splice and heater mode and template pages and of the record grid
 * by concatenating runs of rows, so shared runs such as the edit rows, the index rows and the
 * reserved padding are written once and reused. ModeRow sets each row's change flag from its type,
 * and ModeTipText later turns each finished table into an input-range text array of the same
 * length. Static initializers run top to bottom, so the lists and spEditFlags stay above the
 * tables, and the tip arrays stay below them.
 */
using System.Collections.Generic;

namespace WELSALOR
{
    partial class frmMainWELSALOR
    {
        // The display lists: a stored value is the index of its text.
        private static readonly string[] str_Enable = { "Disable", "Enable" };
        /// <summary>
        /// ModeList compares against this exact array by reference, so only rows built from
        /// str_OnOff become on/off rows (type 8); an equal copy would give type 9.
        /// </summary>
        private static readonly string[] str_OnOff = { "Off", "On" };
        /// <summary>
        /// Four entries, so ModeList gives Splice Type a range of 0 to 3, and its tip reads
        /// SM/MM/DS/NZ.
        /// </summary>
        private static readonly string[] str_SpliceType = { "SM", "MM", "DS", "NZ" };
        private static readonly string[] str_AlignType = { "Core", "Clad", "Manual" };
        // Heater control, stored as index + 2.
        private static readonly string[] str_ShortLong = { "Short", "Long" };
        // Arc time unit, index = bTimeUnit.
        private static readonly string[] str_MsS = { "ms", "s" };
        private static readonly string[] str_SpliceDomain = { "Normal", "Special" };

        /// <summary>
        /// ModeEdits takes its row names from the front of this array: the splice tables use all
        /// 22, the heater tables only the first three. It must be declared above those tables, or
        /// ModeEdits would index a null array.
        /// </summary>
        private static readonly string[] spEditFlags = { "EditTemplateName", "EditModeName", "EditModeNote",
            "EditTargetLoss", "EditAlignType", "EditFocusRate", "EditFiberMfd", "EditArcAdjust", "EditPullTest",
            "EditEstimateOption", "EditLossLimit", "EditCoreLimit", "EditCleaveLimit", "EditKerfOption",
            "EditClearArc", "EditPreheatArc", "EditFuseArc", "EditTaperArc", "EditSecondArc", "EditAgainArc",
            "EditFuseExposal", "EditFuseSpeed" };

        // One entry per case of FillSpModeCol, in that order.
        private static readonly tabStruct[] SpMode_Table = ModeJoin(new tabStruct[]
        {
            ModeRow("Template", 1, 0, 7), ModeRow("Name", 3, 0, 7), ModeRow("Note", 3, 0, 15),
            ModeList("Splice Type", str_SpliceType), ModeRow("Target Loss", 4, 0, 25.5), ModeList("Align Type", str_AlignType),
            ModeRow("Left Focus Rate", 0, 0, 255), ModeRow("Right Focus Rate", 0, 0, 255),
            ModeRow("Left MFD", 4, 0, 25.5), ModeRow("Right MFD", 4, 0, 25.5),
            ModeList("Arc Adjust", str_OnOff), ModeList("Pull Test", str_OnOff), ModeList("Loss Estimate", str_OnOff),
            ModeRow("Min Loss", 4, 0, 2.55), ModeRow("Loss Limit", 4, 0, 2.55),
            ModeRow("Core Angle Limit", 4, 0, 25.5), ModeRow("Cleave Angle Limit", 4, 0, 25.5),
            ModeRow("Gap Position", 0, -50, 205), ModeRow("Gap", 0, 0, 255), ModeRow("Overlap", 0, 0, 255),
            ModeRow("Clear Arc Value", 0, 0, 255), ModeRow("Clear Arc Time", 0, 0, 65535),
            ModeRow("Preh Arc Value", 0, 0, 255), ModeRow("Preh Arc Time", 0, 0, 65535),
            ModeRow("Fuse Arc Value", 0, 0, 255), ModeRow("Fuse Arc Time", 0, 0, 65535),
            ModeRow("Taper Arc Value", 0, 0, 255), ModeRow("Taper Arc Time", 0, 0, 65535),
            ModeRow("Second Arc Value", 0, 0, 255), ModeRow("Second Arc Time", 0, 0, 65535),
            ModeRow("Again Arc Value", 0, 0, 255), ModeRow("Again Arc Time", 0, 0, 65535),
            ModeRow("Exposal Time", 0, 0, 255), ModeRow("Fuse Motor Speed", 0, 0, 255), ModeList("Taper Enable", str_OnOff),
            ModeRow("Taper Motor Speed", 0, 0, 255), ModeRow("Taper Wait Time", 0, 0, 65535), ModeRow("Taper Length", 0, 0, 65535),
            ModeRow("Second On Time", 0, 0, 65535), ModeRow("Second Off Time", 0, 0, 65535)
        }, ModeEdits(22), ModeIndexRows(), ModeReserved(29));

        // One entry per case of FillHtModeCol, in that order.
        private static readonly tabStruct[] HtMode_Table = ModeJoin(new tabStruct[]
        {
            ModeRow("Template", 1, 0, 7), ModeRow("Name", 3, 0, 7), ModeRow("Note", 3, 0, 15),
            ModeList("Heater Contrl", str_ShortLong), ModeRow("Heater Temp", 0, 0, 65535),
            ModeRow("Heater Time", 0, 0, 65535), ModeRow("Cooling Time", 0, 0, 65535)
        }, ModeEdits(3), ModeIndexRows(), ModeReserved(76));

        // One entry per case of FillSpTempCol, in that order.
        private static readonly tabStruct[] SpTemp_Table = ModeJoin(ModeEdits(22), ModeIndexRows(), new tabStruct[]
        {
            ModeList("SpliceType", str_SpliceType), ModeRow("TargetLoss", 6, 0, 25.5), ModeList("AlignType", str_AlignType),
            ModeRow("LeftFocusRate", 0, 0, 255), ModeRow("RightFocusRate", 0, 0, 255),
            ModeRow("LeftMFD", 6, 0, 25.5), ModeRow("RightMFD", 6, 0, 25.5),
            ModeList("ArcAdjust", str_OnOff), ModeList("PullTest", str_OnOff), ModeList("LossEstimate", str_OnOff),
            ModeRow("MinLoss", 6, 0, 2.55), ModeRow("LossLimit", 6, 0, 2.55),
            ModeRow("CoreAngleLimit", 6, 0, 25.5), ModeRow("CleaveAngleLimit", 6, 0, 25.5),
            ModeRow("GapPosition", 0, -50, 205), ModeRow("Gap", 0, 0, 255), ModeRow("Overlap", 0, 0, 255)
        }, ModeArcs("ClearArc"), ModeArcs("PreheatArc"), ModeArcs("FuseArc"), ModeArcs("TaperArc"), ModeArcs("SecondArc"), ModeArcs("AgainArc"),
        new tabStruct[]
        {
            ModeRow("ExposalTime", 0, 0, 255), ModeRow("FuseMotorSpeed", 0, 0, 255), ModeList("TaperEnable", str_OnOff),
            ModeRow("TaperMotorSpeed", 0, 0, 255), ModeRow("TaperWaitTime", 0, 0, 65535), ModeRow("TaperLength", 0, 0, 65535),
            ModeRow("SecondOnTime", 0, 0, 65535), ModeRow("SecondOffTime", 0, 0, 65535),
            ModeRow("Template", 7, 0, 7), ModeRow("Name", 7, 0, 7), ModeRow("Note", 7, 0, 15)
        }, ModeReserved(29));

        // One entry per case of FillHtTempCol, in that order.
        private static readonly tabStruct[] HtTemp_Table = ModeJoin(ModeEdits(3), ModeIndexRows(), new tabStruct[]
        {
            ModeList("HeaterContrl", str_ShortLong), ModeRow("HeaterTemperature", 0, 0, 65535),
            ModeRow("HeaterTime", 0, 0, 65535), ModeRow("CoolingTime", 0, 0, 65535),
            ModeRow("Template", 7, 0, 7), ModeRow("Name", 7, 0, 7), ModeRow("Note", 7, 0, 15)
        }, ModeReserved(76));

        // The 21 columns of dgvRecord, in the order FillRecordGrid fills them.
        private static readonly tabStruct[] Record_Table = ModeJoin(ModeFlags("RecordNumber", "SplicePlace", "LossEstimate",
            "CoreAngle", "LeftAngle", "RightAngle", "CladAxisOffset", "CoreAxisOffset", "LossLimit", "CleaveAngleLimit",
            "GapPosition", "Gap", "Overlap", "FiberType", "PreheatArcValue", "PreheatArcTime", "FuseArcValue",
            "FuseArcTime", "SecondArcValue", "SecondArcTime", "SpliceDate"));

        /// <summary>
        /// Declared after the four tables so that the tables are built first. Each tip array
        /// matches its table's length; for example, SpMode_Table has 96 entries: 40 named rows, 22
        /// edit rows, 5 index rows and 29 reserved.
        /// </summary>
        private static readonly string[] spModeTipText = ModeTipText(SpMode_Table);
        private static readonly string[] htModeTipText = ModeTipText(HtMode_Table);
        /// <summary>
        /// SpTemp_Table has 102 rows. Its Template, Name and Note rows are type 7, so they read as
        /// character limits, just as the type 1 and type 3 text rows of SpMode_Table do.
        /// </summary>
        private static readonly string[] SpTempTipText = ModeTipText(SpTemp_Table);
        private static readonly string[] HtTempTipText = ModeTipText(HtTemp_Table);

        // Display-only (1, 2), on/off (8) and list (9) rows are closed to typing (change 1).
        private static tabStruct ModeRow(string flag, int type, double min, double max, string[] str = null)
        {
            // For example, Template (type 1) gets 1, while Name (type 3) and Gap Position (type 0)
            // get 0; rows of type 4, 6 and 7 also stay at 0.
            int change = (type == 1 || type == 2 || type == 8 || type == 9) ? 1 : 0;
            return new tabStruct(flag, type, min, max, str, change);
        }

        // str_OnOff gives an on/off row (8), any other list a list row (9).
        private static tabStruct ModeList(string flag, string[] str)
        {
            // max is the last index and min is always 0, so two-item lists span 0 to 1 and
            // str_SpliceType spans 0 to 3.
            return ModeRow(flag, (str == str_OnOff) ? 8 : 9, 0, str.Length - 1, str);
        }

        private static tabStruct[] ModeEdits(int count)
        {
            tabStruct[] t = new tabStruct[count];
            for (int i = 0; i < count; i++)
            {
                // Names come from spEditFlags in order. str_Enable is not str_OnOff, so each row
                // is type 9 with the tip Disable/Enable. A count above 22 throws
                // IndexOutOfRangeException.
                t[i] = ModeList(spEditFlags[i], str_Enable);
            }
            return t;
        }

        private static tabStruct[] ModeIndexRows()
        {
            // These five rows follow the edit rows in every mode and template table.
            return new tabStruct[] { ModeRow("ModeIndex", 0, 0, 255), ModeList("ModeLock", str_OnOff), ModeList("ModeDefine", str_OnOff),
                ModeList("ModeActive", str_OnOff), ModeRow("TemplateIndex", 0, 0, 255) };
        }

        private static tabStruct[] ModeArcs(string arc)
        {
            // Three rows per arc stage, in value, unit, time order; for example,
            // ModeArcs("FuseArc") gives FuseArcValue, FuseArcUnit (ms/s) and FuseArcTime.
            // SpTemp_Table calls this six times, for 18 rows.
            return new tabStruct[] { ModeRow(arc + "Value", 0, 0, 255), ModeList(arc + "Unit", str_MsS), ModeRow(arc + "Time", 0, 0, 65535) };
        }

        private static tabStruct[] ModeReserved(int count)
        {
            tabStruct[] t = new tabStruct[count];
            for (int i = 0; i < count; i++)
            {
                // Padding rows are type 0 with range 0 to 255 and are open to typing. Their names
                // restart at Reserved[0] in each table.
                t[i] = ModeRow("Reserved[" + i + "]", 0, 0, 255);
            }
            return t;
        }

        private static tabStruct[] ModeFlags(params string[] flags)
        {
            tabStruct[] t = new tabStruct[flags.Length];
            for (int i = 0; i < flags.Length; i++)
            {
                // Record columns are type 0 with min and max 0; they set the column names and
                // their order.
                t[i] = ModeRow(flags[i], 0, 0, 0);
            }
            return t;
        }

        private static tabStruct[] ModeJoin(params tabStruct[][] parts)
        {
            List<tabStruct> t = new List<tabStruct>();
            foreach (tabStruct[] part in parts)
            {
                // Parts are appended in argument order, so moving an argument shifts every later
                // row index. With a single part, as for Record_Table, the result is simply a copy
                // of that part.
                t.AddRange(part);
            }
            return t.ToArray();
        }

        // The "Input range" text of each row: its items, its character limit or its min and max.
        private static string[] ModeTipText(tabStruct[] table)
        {
            string[] tip = new string[table.Length];
            // For example, Note (type 3, max 15) reads "15 characters", Gap Position reads "-50 ~
            // 205", and Target Loss (type 4) reads "0 ~ 25.5".
            for (int i = 0; i < table.Length; i++)
            {
                // A list takes precedence over the type: on/off and list rows show their items
                // joined with "/", such as Disable/Enable or ms/s.
                if (table[i].str != null)
                    tip[i] = string.Join("/", table[i].str);
                else if (table[i].type == 1 || table[i].type == 3 || table[i].type == 7)
                    tip[i] = table[i].max + " characters";
                else
                    tip[i] = table[i].min + " ~ " + table[i].max;
            }
            return tip;
        }
    }
}
