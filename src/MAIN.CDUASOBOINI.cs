/*
 * Turns a numbered keypad button into a command string for one of three control-display-unit
 * layouts, runs that command, and writes a log line. Each method builds a table that maps the keys
 * 1 to 72 to a command string and a label. It looks up the index, passes the command to
 * ExecuteCalculatorCode and the label to inputlog; both are members of MAIN not defined here. The
 * three tables put the line keys, digits and letters at the same index positions. No state is kept
 * between calls, and an index with no entry only produces a log message.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Most commands here use the "(&gt;H:NAME)" calculator-code form, which fires a named H:
        /// event without pushing a value. Entry 1 instead uses "1 (&gt;B:NAME)", which sends the
        /// value 1 to a B: input.
        /// </summary>
        public void CDUASOBO737M(int buttonIndex)
        {

            // The table is built anew on every call. Index layout: 1–6 are left line keys L1–L6,
            // 7–12 are right line keys R1–R6, 13–30 are page and function keys, 31–42 are the
            // number pad, 43–68 are the letters A to Z in order, and 69–72 are space, delete,
            // slash and clear. A letter's index is 42 plus its place in the alphabet, so M (13th)
            // is 55. Digits 1–9 sit at 31–39 and 0 at 41.
            Dictionary<int, (string command, string displayName)> buttonCommandMapping = new Dictionary<int, (string, string)>
            {

    { 1, ("1 (>B:FMC_EV_L1_1)", "L1") },
    { 2, ("(>H:B747_8_FMC_1_BTN_L2)", "L2") },
    { 3, ("(>H:B747_8_FMC_1_BTN_L3)", "L3") },
    { 4, ("(>H:B747_8_FMC_1_BTN_L4)", "L4") },
    { 5, ("(>H:B747_8_FMC_1_BTN_L5)", "L5") },
    { 6, ("(>H:B747_8_FMC_1_BTN_L6)", "L6") },
    { 7, ("(>H:B747_8_FMC_1_BTN_R1)", "R1") },
    { 8, ("(>H:B747_8_FMC_1_BTN_R2)", "R2") },
    { 9, ("(>H:B747_8_FMC_1_BTN_R3)", "R3") },
    { 10, ("(>H:B747_8_FMC_1_BTN_R4)", "R4") },
    { 11, ("(>H:B747_8_FMC_1_BTN_R5)", "R5") },
    { 12, ("(>H:B747_8_FMC_1_BTN_R6)", "R6") },
    { 13, ("(>H:B747_8_FMC_1_BTN_INIT)", "INIT") },
    { 14, ("(>H:B747_8_FMC_1_BTN_RTE)", "RTE") },
    { 15, ("(>H:B747_8_FMC_1_BTN_DEPARR)", "DEPARR") },
    { 16, ("(>H:B747_8_FMC_1_BTN_ATC)", "ATC") },
    { 17, ("(>H:B747_8_FMC_1_BTN_VNAV)", "VNAV") },
    { 18, ("", "null") },
    { 19, ("(>H:B747_8_FMC_1_BTN_FIX)", "FIX") },
    { 20, ("(>H:B747_8_FMC_1_BTN_LEGS)", "LEGS") },
    { 21, ("(>H:B747_8_FMC_1_BTN_HOLD)", "HOLD") },
    { 22, ("(>H:B747_8_FMC_1_BTN_FMCCOMM)", "FMC_COMM") },
    { 23, ("(>H:B747_8_FMC_1_BTN_PROG)", "PROG") },
    { 24, ("(>H:B747_8_FMC_1_BTN_EXEC)", "EXEC") },
    { 25, ("(>H:B747_8_FMC_1_BTN_MENU)", "MENU") },
    { 26, ("(>H:B747_8_FMC_1_BTN_NAVRAD)", "NAV_RAD") },
    { 27, ("(>H:B747_8_FMC_1_BTN_PREVPAGE)", "PREVPAGE") },
    { 28, ("(>H:B747_8_FMC_1_BTN_NEXTPAGE)", "NEXTPAGE") },
    { 29, ("", "NULL") },
    { 30, ("", "NULL") },
    { 31, ("(>H:B747_8_FMC_1_BTN_1)", "1") },
    { 32, ("(>H:B747_8_FMC_1_BTN_2)", "2") },
    { 33, ("(>H:B747_8_FMC_1_BTN_3)", "3") },
    { 34, ("(>H:B747_8_FMC_1_BTN_4)", "4") },
    { 35, ("(>H:B747_8_FMC_1_BTN_5)", "5") },
    { 36, ("(>H:B747_8_FMC_1_BTN_6)", "6") },
    { 37, ("(>H:B747_8_FMC_1_BTN_7)", "7") },
    { 38, ("(>H:B747_8_FMC_1_BTN_8)", "8") },
    { 39, ("(>H:B747_8_FMC_1_BTN_9)", "9") },
    { 40, ("(>H:B747_8_FMC_1_BTN_DOT)", "DOT") },
    { 41, ("(>H:B747_8_FMC_1_BTN_0)", "0") },
    { 42, ("(>H:B747_8_FMC_1_BTN_PLUSMINUS)", "PLUS MINUS") },
    { 43, ("(>H:B747_8_FMC_1_BTN_A)", "A") },
    { 44, ("(>H:B747_8_FMC_1_BTN_B)", "B") },
    { 45, ("(>H:B747_8_FMC_1_BTN_C)", "C") },
    { 46, ("(>H:B747_8_FMC_1_BTN_D)", "D") },
    { 47, ("(>H:B747_8_FMC_1_BTN_E)", "E") },
    { 48, ("(>H:B747_8_FMC_1_BTN_F)", "F") },
    { 49, ("(>H:B747_8_FMC_1_BTN_G)", "G") },
    { 50, ("(>H:B747_8_FMC_1_BTN_H)", "H") },
    { 51, ("(>H:B747_8_FMC_1_BTN_I)", "I") },
    { 52, ("(>H:B747_8_FMC_1_BTN_J)", "J") },
    { 53, ("(>H:B747_8_FMC_1_BTN_K)", "K") },
    { 54, ("(>H:B747_8_FMC_1_BTN_L)", "L") },
    { 55, ("(>H:B747_8_FMC_1_BTN_M)", "M") },
    { 56, ("(>H:B747_8_FMC_1_BTN_N)", "N") },
    { 57, ("(>H:B747_8_FMC_1_BTN_O)", "O") },
    { 58, ("(>H:B747_8_FMC_1_BTN_P)", "P") },
    { 59, ("(>H:B747_8_FMC_1_BTN_Q)", "Q") },
    { 60, ("(>H:B747_8_FMC_1_BTN_R)", "R") },
    { 61, ("(>H:B747_8_FMC_1_BTN_S)", "S") },
    { 62, ("(>H:B747_8_FMC_1_BTN_T)", "T") },
    { 63, ("(>H:B747_8_FMC_1_BTN_U)", "U") },
    { 64, ("(>H:B747_8_FMC_1_BTN_V)", "V") },
    { 65, ("(>H:B747_8_FMC_1_BTN_W)", "W") },
    { 66, ("(>H:B747_8_FMC_1_BTN_X)", "X") },
    { 67, ("(>H:B747_8_FMC_1_BTN_Y)", "Y") },
    { 68, ("(>H:B747_8_FMC_1_BTN_Z)", "Z") },
    { 69, ("(>H:B747_8_FMC_1_BTN_SP)", "SPACE") },
    { 70, ("(>H:B747_8_FMC_1_BTN_DEL)", "DELETE") },
    { 71, ("(>H:B747_8_FMC_1_BTN_DIV)", "SLASH") },
    { 72, ("(>H:B747_8_FMC_1_BTN_CLR)", "CLEAR") }
            };

            // TryGetValue means an index with no entry, such as 0, a negative number or anything
            // above 72, reaches the else branch instead of throwing. Entries 18, 29 and 30 have an
            // empty command and a placeholder label, but they are found, so they take this branch.
            if (buttonCommandMapping.TryGetValue(buttonIndex, out var result))
            {
                string command = result.command;
                string name = result.displayName;
                // The command runs before the log line is written, so if ExecuteCalculatorCode
                // throws, nothing is logged for this press.
                ExecuteCalculatorCode(command);
                // The label is appended after a leading space and a comma; index 24, for example,
                // logs " ASOBO737M, EXEC".
                inputlog(" ASOBO737M, " + name);


            }
            else
            {
                // This message has no unit prefix and is identical in all three methods, so the
                // log does not show which table rejected the index.
                inputlog("Invalid button index or no command associated.");
            }

        }





















        /// <summary>
        /// Every non-empty command here has the form "1 (&gt;L:NAME)", which pushes 1 and stores it
        /// into a local L: variable. The log shows the table's label column, not the variable name:
        /// index 14 writes A310_MCDU1_MODE and logs "PROG".
        /// </summary>
        public void CDUINI310(int buttonIndex)
        {

            // Here the empty commands are at 18, 21 and 40, so the decimal key is at 42 instead of
            // 40. The line keys (1–12), digits (31–39, 41) and letters (43–68) keep the positions
            // used by the other two tables. Index 69, for example, writes A310_MCDU1_MINUS and
            // logs "DIV".
            Dictionary<int, (string command, string displayName)> buttonCommandMapping = new Dictionary<int, (string, string)>
            {

    { 1, ("1 (>L:A310_MCDU1_LSK1L)", "L1") },
    { 2, ("1 (>L:A310_MCDU1_LSK2L)", "L2") },
    { 3, ("1 (>L:A310_MCDU1_LSK3L)", "L3") },
    { 4, ("1 (>L:A310_MCDU1_LSK4L)", "L4") },
    { 5, ("1 (>L:A310_MCDU1_LSK5L)", "L5") },
    { 6, ("1 (>L:A310_MCDU1_LSK6L)", "L6") },
    { 7, ("1 (>L:A310_MCDU1_RSK1R)", "R1") },
    { 8, ("1 (>L:A310_MCDU1_RSK2R)", "R2") },
    { 9, ("1 (>L:A310_MCDU1_RSK3R)", "R3") },
    { 10, ("1 (>L:A310_MCDU1_RSK4R)", "R4") },
    { 11, ("1 (>L:A310_MCDU1_RSK5R)", "R5") },
    { 12, ("1 (>L:A310_MCDU1_RSK6R)", "R6") },
    { 13, ("1 (>L:A310_MCDU1_DIR_TO)", "DIR") },
    { 14, ("1 (>L:A310_MCDU1_MODE)", "PROG") },
    { 15, ("1 (>L:A310_MCDU1_TACT_MODE)", "PERF") },
    { 16, ("1 (>L:A310_MCDU1_INIT)", "INIT") },
    { 17, ("1 (>L:A310_MCDU1_REF)", "DATA") },
    { 18, ("", "NULL") },
    { 19, ("1 (>L:A310_MCDU1_FPLAN)", "FPLN") },
    { 20, ("1 (>L:A310_MCDU1_TO_APPR)", "RAD") },
    { 21, ("", "NULL") },
    { 22, ("1 (>L:A310_MCDU1_SEC_PLAN)", "SEC") },
    { 23, ("1 (>L:A310_MCDU1_MENU)", "ATC") },
    { 24, ("1 (>L:A310_MCDU1_ENGOUT)", "MENU") },
    { 25, ("1 (>L:A310_MCDU1_PROG)", "AIRPORT") },
    { 26, ("1 (>L:A310_MCDU1_UARROW)", "null") },
    { 27, ("1 (>L:A310_MCDU1_NEXT)", "PREVPAGE") },
    { 28, ("1 (>L:A310_MCDU1_UP)", "UP") },
    { 29, ("1 (>L:A310_MCDU1_NEXTPAGE)", "NEXTPAGE") },
    { 30, ("1 (>L:A310_MCDU1_DOWN)", "DOWN") },
    { 31, ("1 (>L:A310_MCDU1_1)", "1") },
    { 32, ("1 (>L:A310_MCDU1_2)", "2") },
    { 33, ("1 (>L:A310_MCDU1_3)", "3") },
    { 34, ("1 (>L:A310_MCDU1_4)", "4") },
    { 35, ("1 (>L:A310_MCDU1_5)", "5") },
    { 36, ("1 (>L:A310_MCDU1_6)", "6") },
    { 37, ("1 (>L:A310_MCDU1_7)", "7") },
    { 38, ("1 (>L:A310_MCDU1_8)", "8") },
    { 39, ("1 (>L:A310_MCDU1_9)", "9") },
    { 40, ("", "NULL") },
    { 41, ("1 (>L:A310_MCDU1_0)", "0") },
    { 42, ("1 (>L:A310_MCDU1_DOT)", "DOT") },
    { 43, ("1 (>L:A310_MCDU1_A)", "A") },
    { 44, ("1 (>L:A310_MCDU1_B)", "B") },
    { 45, ("1 (>L:A310_MCDU1_C)", "C") },
    { 46, ("1 (>L:A310_MCDU1_D)", "D") },
    { 47, ("1 (>L:A310_MCDU1_E)", "E") },
    { 48, ("1 (>L:A310_MCDU1_F)", "F") },
    { 49, ("1 (>L:A310_MCDU1_G)", "G") },
    { 50, ("1 (>L:A310_MCDU1_H)", "H") },
    { 51, ("1 (>L:A310_MCDU1_I)", "I") },
    { 52, ("1 (>L:A310_MCDU1_J)", "J") },
    { 53, ("1 (>L:A310_MCDU1_K)", "K") },
    { 54, ("1 (>L:A310_MCDU1_L)", "L") },
    { 55, ("1 (>L:A310_MCDU1_M)", "M") },
    { 56, ("1 (>L:A310_MCDU1_N)", "N") },
    { 57, ("1 (>L:A310_MCDU1_O)", "O") },
    { 58, ("1 (>L:A310_MCDU1_P)", "P") },
    { 59, ("1 (>L:A310_MCDU1_Q)", "Q") },
    { 60, ("1 (>L:A310_MCDU1_R)", "R") },
    { 61, ("1 (>L:A310_MCDU1_S)", "S") },
    { 62, ("1 (>L:A310_MCDU1_T)", "T") },
    { 63, ("1 (>L:A310_MCDU1_U)", "U") },
    { 64, ("1 (>L:A310_MCDU1_V)", "V") },
    { 65, ("1 (>L:A310_MCDU1_W)", "W") },
    { 66, ("1 (>L:A310_MCDU1_X)", "X") },
    { 67, ("1 (>L:A310_MCDU1_Y)", "Y") },
    { 68, ("1 (>L:A310_MCDU1_Z)", "Z") },
    { 69, ("1 (>L:A310_MCDU1_MINUS)", "DIV") },
    { 70, ("1 (>L:A310_MCDU1_PLUS)", "SPACE") },
    { 71, ("1 (>L:A310_MCDU1_SLASH)", "OVFY") },
    { 72, ("1 (>L:A310_MCDU1_CLR)", "CLR") }
            };

            // As in the other methods, an index outside 1–72 is not found. The empty-command
            // entries are found and pass an empty string to ExecuteCalculatorCode.
            if (buttonCommandMapping.TryGetValue(buttonIndex, out var result))
            {
                string command = result.command;
                string name = result.displayName;
                // Writing the L: variable comes before logging, in the same order as CDUASOBO737M.
                ExecuteCalculatorCode(command);
                // The log line is the label with an " INI310, " prefix; index 72 logs " INI310,
                // CLR".
                inputlog(" INI310, " + name);


            }
            else
            {
                // An index with no entry only produces this log message, and ExecuteCalculatorCode
                // is not called.
                inputlog("Invalid button index or no command associated.");
            }

        }








        /// <summary>
        /// Uses the same "1 (&gt;L:NAME)" form as CDUINI310, with INI_MCDU1 variables. Its index
        /// positions match CDUINI310 for the line keys, digits and letters, so the same index
        /// selects the equivalent key on either unit.
        /// </summary>
        public void CDUINI320(int buttonIndex)
        {

            // Only 18 and 26 have empty commands here. Position 40 is DECIMAL and 42 writes
            // INI_MCDU1_PLUS while logging "PLUS MINUS". The last four keys are 69 DIV, 70 SP
            // (logged as "SPACE"), 71 OVFY and 72 CLR; index 70, for example, writes 1 into
            // INI_MCDU1_SP.
            Dictionary<int, (string command, string displayName)> buttonCommandMapping = new Dictionary<int, (string, string)>
            {
    { 1, ("1 (>L:INI_MCDU1_LSK1L)", "L1") },
    { 2, ("1 (>L:INI_MCDU1_LSK2L)", "L2") },
    { 3, ("1 (>L:INI_MCDU1_LSK3L)", "L3") },
    { 4, ("1 (>L:INI_MCDU1_LSK4L)", "L4") },
    { 5, ("1 (>L:INI_MCDU1_LSK5L)", "L5") },
    { 6, ("1 (>L:INI_MCDU1_LSK6L)", "L6") },
    { 7, ("1 (>L:INI_MCDU1_RSK1R)", "R1") },
    { 8, ("1 (>L:INI_MCDU1_RSK2R)", "R2") },
    { 9, ("1 (>L:INI_MCDU1_RSK3R)", "R3") },
    { 10, ("1 (>L:INI_MCDU1_RSK4R)", "R4") },
    { 11, ("1 (>L:INI_MCDU1_RSK5R)", "R5") },
    { 12, ("1 (>L:INI_MCDU1_RSK6R)", "R6") },
    { 13, ("1 (>L:INI_MCDU1_DIR)", "DIR") },
    { 14, ("1 (>L:INI_MCDU1_PROG)", "PROG") },
    { 15, ("1 (>L:INI_MCDU1_PERF)", "PERF") },
    { 16, ("1 (>L:INI_MCDU1_INIT)", "INIT") },
    { 17, ("1 (>L:INI_MCDU1_DATA)", "DATA") },
    { 18, ("", "null") },
    { 19, ("1 (>L:INI_MCDU1_FPLN)", "FPLN") },
    { 20, ("1 (>L:INI_MCDU1_RAD)", "RAD") },
    { 21, ("1 (>L:INI_MCDU1_FUEL)", "FUEL") },
    { 22, ("1 (>L:INI_MCDU1_SEC)", "SEC") },
    { 23, ("1 (>L:INI_MCDU1_ATC)", "ATC") },
    { 24, ("1 (>L:INI_MCDU1_MENU)", "MENU") },
    { 25, ("1 (>L:INI_MCDU1_AIRPORT)", "AIRPORT") },
    { 26, ("", "null") },
    { 27, ("1 (>L:INI_MCDU1_PREVPAGE)", "PREVPAGE") },
    { 28, ("1 (>L:INI_MCDU1_UP)", "UP") },
    { 29, ("1 (>L:INI_MCDU1_NEXTPAGE)", "NEXTPAGE") },
    { 30, ("1 (>L:INI_MCDU1_DOWN)", "DOWN") },
    { 31, ("1 (>L:INI_MCDU1_1)", "1") },
    { 32, ("1 (>L:INI_MCDU1_2)", "2") },
    { 33, ("1 (>L:INI_MCDU1_3)", "3") },
    { 34, ("1 (>L:INI_MCDU1_4)", "4") },
    { 35, ("1 (>L:INI_MCDU1_5)", "5") },
    { 36, ("1 (>L:INI_MCDU1_6)", "6") },
    { 37, ("1 (>L:INI_MCDU1_7)", "7") },
    { 38, ("1 (>L:INI_MCDU1_8)", "8") },
    { 39, ("1 (>L:INI_MCDU1_9)", "9") },
    { 40, ("1 (>L:INI_MCDU1_DECIMAL)", "DECIMAL") },
    { 41, ("1 (>L:INI_MCDU1_0)", "0") },
    { 42, ("1 (>L:INI_MCDU1_PLUS)", "PLUS MINUS") },
    { 43, ("1 (>L:INI_MCDU1_A)", "A") },
    { 44, ("1 (>L:INI_MCDU1_B)", "B") },
    { 45, ("1 (>L:INI_MCDU1_C)", "C") },
    { 46, ("1 (>L:INI_MCDU1_D)", "D") },
    { 47, ("1 (>L:INI_MCDU1_E)", "E") },
    { 48, ("1 (>L:INI_MCDU1_F)", "F") },
    { 49, ("1 (>L:INI_MCDU1_G)", "G") },
    { 50, ("1 (>L:INI_MCDU1_H)", "H") },
    { 51, ("1 (>L:INI_MCDU1_I)", "I") },
    { 52, ("1 (>L:INI_MCDU1_J)", "J") },
    { 53, ("1 (>L:INI_MCDU1_K)", "K") },
    { 54, ("1 (>L:INI_MCDU1_L)", "L") },
    { 55, ("1 (>L:INI_MCDU1_M)", "M") },
    { 56, ("1 (>L:INI_MCDU1_N)", "N") },
    { 57, ("1 (>L:INI_MCDU1_O)", "O") },
    { 58, ("1 (>L:INI_MCDU1_P)", "P") },
    { 59, ("1 (>L:INI_MCDU1_Q)", "Q") },
    { 60, ("1 (>L:INI_MCDU1_R)", "R") },
    { 61, ("1 (>L:INI_MCDU1_S)", "S") },
    { 62, ("1 (>L:INI_MCDU1_T)", "T") },
    { 63, ("1 (>L:INI_MCDU1_U)", "U") },
    { 64, ("1 (>L:INI_MCDU1_V)", "V") },
    { 65, ("1 (>L:INI_MCDU1_W)", "W") },
    { 66, ("1 (>L:INI_MCDU1_X)", "X") },
    { 67, ("1 (>L:INI_MCDU1_Y)", "Y") },
    { 68, ("1 (>L:INI_MCDU1_Z)", "Z") },
    { 69, ("1 (>L:INI_MCDU1_DIV)", "DIV") },
    { 70, ("1 (>L:INI_MCDU1_SP)", "SPACE") },
    { 71, ("1 (>L:INI_MCDU1_OVFY)", "OVFY") },
    { 72, ("1 (>L:INI_MCDU1_CLR)", "CLR") }
            };

            // The lookup is the same as in the other two methods: any int with no entry is not
            // found and falls to the else branch rather than raising an exception.
            if (buttonCommandMapping.TryGetValue(buttonIndex, out var result))
            {
                string command = result.command;
                string name = result.displayName;
                // Entries 18 and 26 still reach this call, with an empty command string.
                ExecuteCalculatorCode(command);
                // The label is prefixed with " INI320, ", so index 21 logs " INI320, FUEL".
                inputlog(" INI320, " + name);


            }
            else
            {
                // Like the other methods, an unmatched index only logs this message and runs no
                // command.
                inputlog("Invalid button index or no command associated.");
            }

        }
    }
}
