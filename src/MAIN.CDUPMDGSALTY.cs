/*
 * Turns a numeric button index from the form into a simulator calculator-code string and sends it,
 * for two cockpit keypads that share one index layout: 1–12 are line keys L1–R6, 13–28 are page
 * and function keys, and 31–72 are digits, letters and edit keys. Each method rebuilds its own
 * index-to-(command, description) table on every call, looks the index up, hands the command to
 * ExecuteCalculatorCode and then writes a line through inputlog. Neither method keeps state
 * between calls. Both rely only on those two members of MAIN. The two tables put the same keys at
 * the same indices, except index 16 (ALTN versus ATC) and slots 18, 29 and 30.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Sends one keypad press as a generated calculator expression, and every entry uses the
        /// same expression except for its leading number. Traced for index 1: 328 100 * gives
        /// 32800, which is stored in register 0. Adding 1 gives 32801 in register 1, which is
        /// written to L:SwitchID and passed to K:ROTOR_BRAKE. After WAIT:100, the expression
        /// computes 32800 + 4 = 32804 into register 1 and passes that to K:ROTOR_BRAKE. Indices 18,
        /// 29 and 30 have no entry, so they reach the else branch.
        /// </summary>
        public void CDUPMDG777(int buttonIndex)
        {
            // Dictionary mapping button indices to their corresponding commands and descriptions
            var commandsPMDG = new Dictionary<int, (string command, string description)>
            {
                { 1, ("328 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L1") },
                { 2, ("329 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L2") },
                { 3, ("330 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L3") },
                { 4, ("331 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L4") },
                { 5, ("332 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L5") },
                { 6, ("333 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L6") },
                { 7, ("334 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R1") },
                { 8, ("335 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R2") },
                { 9, ("336 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R3") },
                { 10, ("337 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R4") },
                { 11, ("338 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R5") },
                { 12, ("339 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R6") },
                { 13, ("340 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","INIT") },
                { 14, ("341 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","RTE") },
                { 15, ("342 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","DEP ARR") },
                { 16, ("343 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","ALTN") },
                { 17, ("344 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","VNAV") },

                { 19, ("345 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","FIX") },
                { 20, ("346 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","LEGS") },
                { 21, ("347 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","HOLD") },
                { 22, ("3471 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","FMC COMM") },
                { 23, ("348 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","PROG") },
                { 24, ("349 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","EXEC") },
                { 25, ("350 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","MENU") },
                { 26, ("351 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","NAV RAD") },
                { 27, ("352 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","PREV PAGE") },
                { 28, ("353 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","NEXT PAGE") },

                { 31, ("354 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","1") },
                { 32, ("355 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","2") },
                { 33, ("356 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","3") },
                { 34, ("357 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","4") },
                { 35, ("358 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","5") },
                { 36, ("359 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","6") },
                { 37, ("360 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","7") },
                { 38, ("361 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","8") },
                { 39, ("362 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","9") },
                { 40, ("363 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","DOT") },
                { 41, ("364 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","0") },
                { 42, ("365 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","PLUS MINUS") },
                { 43, ("366 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","A") },
                { 44, ("367 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","B") },
                { 45, ("368 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","C") },
                { 46, ("369 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","D") },
                { 47, ("370 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","E") },
                { 48, ("371 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","F") },
                { 49, ("372 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","G") },
                { 50, ("373 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","H") },
                { 51, ("374 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","I") },
                { 52, ("375 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","J") },
                { 53, ("376 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","K") },
                { 54, ("377 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","L") },
                { 55, ("378 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","M") },
                { 56, ("379 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","N") },
                { 57, ("380 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","O") },
                { 58, ("381 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","P") },
                { 59, ("382 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","Q") },
                { 60, ("383 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","R") },
                { 61, ("384 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","S") },
                { 62, ("385 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","T") },
                { 63, ("386 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","U") },
                { 64, ("387 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","V") },
                { 65, ("388 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","W") },
                { 66, ("389 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","X") },
                { 67, ("390 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","Y") },
                { 68, ("391 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","Z") },
                { 69, ("392 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","SPACE") },
                { 70, ("393 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","DEL") },
                { 71, ("394 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","SLASH") },
                { 72, ("395 100 * s0 l0 1 + s1 (>L:SwitchID, number) l1 (>K:ROTOR_BRAKE) (WAIT:100) l0 4 + s1 (L:SwitchID, number) l1 (>K:ROTOR_BRAKE)","CLR") },


            };

            // Check if the button index is valid and has an associated command
            if (commandsPMDG.TryGetValue(buttonIndex, out var commandInfo))
            {
                // The string is passed on unchanged, so any per-button difference must live inside
                // the table entry. Nothing here adds the index or any other parameter to it.
                string codeToExecute = commandInfo.command;
                // The description is used only for the log line. It can be edited without changing
                // what reaches the simulator.
                string description = commandInfo.description;
                // Dispatch happens before logging, so if ExecuteCalculatorCode throws, the press
                // is not logged. The 100 in WAIT:100 sits inside the string and is handled by
                // whatever evaluates the expression, not by this method.
                ExecuteCalculatorCode(codeToExecute);

                // The log text is the fixed prefix plus the label, so index 24 logs " PMDG737,
                // EXEC". The leading space belongs to the prefix.
                inputlog(" PMDG737, " + description);
            }
            else
            {
                // This branch is reached for any index outside the table, including 0, negative
                // values, values above 72 and the unmapped 18, 29 and 30. Nothing is sent to the
                // simulator in that case, and the message does not say which index was rejected.
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Sends one keypad press by writing a single H: event per key, named after the key. Unlike
        /// the other method, the expression carries no arithmetic, registers or wait. Indices 18,
        /// 29 and 30 exist here with an empty command, so they pass the lookup instead of failing
        /// it.
        /// </summary>
        public void CDUSALTY747(int buttonIndex)
        {
            // Dictionary mapping button indices to their corresponding commands and descriptions
            var commands = new Dictionary<int, (string command, string description)>
            {
                { 1, ("(>H:B747_8_FMC_1_BTN_L1)", "L1") },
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
                { 72, ("(>H:B747_8_FMC_1_BTN_CLR)", "CLEAR") },
            };

            // Check if the button index is valid and has an associated command
            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // For indices 18, 29 and 30 this is the empty string, and it is still passed on to
                // ExecuteCalculatorCode below.
                string codeToExecute = commandInfo.command;
                // These labels are spelled differently from the other method's (DEPARR, FMC_COMM,
                // NAV_RAD, DELETE, CLEAR). Log lines for the same index therefore differ between
                // the two keypads beyond their prefix.
                string description = commandInfo.description;
                // The order matches the other method: dispatch first, log second. A throw here
                // leaves no log line for the press.
                ExecuteCalculatorCode(codeToExecute);

                // Index 72 logs " SALTY747, CLEAR". Index 29 logs " SALTY747, NULL", because the
                // empty slots still reach this line after their empty command is dispatched.
                inputlog(" SALTY747, " + description);
            }
            else
            {
                // Only indices outside 1–72 land here, such as 0, negative values or 73 and above,
                // because every index from 1 to 72 has an entry in this table.
                inputlog("Invalid button index or no command associated.");
            }
        }





    }
}
