/*
 * Turns numbered button presses into simulator calculator-code strings for the FBW380,
 * HEADWIND330, FNX320 and PMDG737 profiles, with separate ON and OFF handlers. Each handler
 * follows the same path. It builds a fresh table from button index to a pair of calculator code
 * and log text, then adds or overwrites some entries based on the form's per-aircraft state fields
 * and the shared buttonStates dictionary. It then looks up the pressed index, passes the code to
 * ExecuteCalculatorCode and logs the message with a profile prefix. These handlers only read the
 * state fields and buttonStates and never write them. An index missing from the table sends no
 * code and logs a generic line.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Handles an OFF press for the FBW380 profile. Indices 1, 2 and anything above 16 are not
        /// in the table, so they only produce the invalid-index log line and send no code.
        /// </summary>
        public void APADDOFFFBW380(int buttonIndex)
        {
            // The table is rebuilt on every call, so the conditional entries below always reflect
            // the state fields at the moment of the press. Entries whose code is empty still match
            // the lookup, so a "Not Assigned" index is logged and an empty string is passed to
            // ExecuteCalculatorCode.
            var actions = new Dictionary<int, (string code, string message)>
    {
        { 3, ("0 (>K:STROBES_OFF)", "STROBE OFF") },
        { 4, ("(>K:BEACON_LIGHTS_OFF)", "BEACON OFF") },
        { 5, ("0 (>K:NAV_LIGHTS_SET)", "NAV OFF") },
        { 6, ("(>K:WING_LIGHTS_OFF)", "WING OFF") },
        { 7, ("", "Not Assigned") },
        { 8, ("0 (>A:CIRCUIT SWITCH ON:21, Bool) 0 (>A:CIRCUIT SWITCH ON:22, Bool)", "RWY OFF") },
        { 10, ("0 (>A:CIRCUIT SWITCH ON:20, Bool)", "TAXI OFF") },
        { 12, ("2 (>L:XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_POSITION)", "NO MOBILE OFF") },
        { 14, ("0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_1_POSITION, Bool) 0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_2_POSITION, Bool) 0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_3_POSITION, Bool) 0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_4_POSITION, Bool)", "Anti ice ENGINE OFF") },
        { 15, ("", "Not Assigned") },
        { 16, ("", "Not Assigned") }
    };

            // buttonStates[10] is the recorded state of the TAXI button. ContainsKey is checked
            // first because the Dictionary indexer throws KeyNotFoundException for a key that was
            // never stored, which would abort the press.
            if (buttonStates.ContainsKey(10) && buttonStates[10])
            {
                 // Both variants retract and switch off the secondary landing lights and send
                 // LANDING_LIGHTS_OFF. They differ only in the last value written to
                 // LIGHTING_LANDING_1: 1 here and 2 in the else branch. Turning the landing lights
                 // off therefore leaves the taxi light on when its button is recorded as on.
                 actions[9] = ("2 (>L:LANDING_2_RETRACTED,bool) 2 (>L:LANDING_3_RETRACTED,bool) 2 (>L:LIGHTING_LANDING_2,bool) 2 (>L:LIGHTING_LANDING_3,bool) 0 (>K:LANDING_LIGHTS_OFF) 1 (>L:LIGHTING_LANDING_1,bool)", "LANDING OFF - Taxi Light ON");
             }
            else
            {
                actions[9] = ("2 (>L:LANDING_2_RETRACTED,bool) 2 (>L:LANDING_3_RETRACTED,bool) 2 (>L:LIGHTING_LANDING_2,bool) 2 (>L:LIGHTING_LANDING_3,bool) 0 (>K:LANDING_LIGHTS_OFF) 2 (>L:LIGHTING_LANDING_1,bool)", "LANDING OFF - Taxi Light OFF");
            }
            // The seatbelt OFF command is built only when FBW380Seatbelt is 0 or 1. For any other
            // value, index 11 maps to an empty code and an empty message, so the press logs just
            // "FBW380, ".
            if (FBW380Seatbelt == 0 || FBW380Seatbelt == 1)
            {
                actions[11] = ("2 (>L:XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position, Number) 1 (>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "Seatbelt OFF");
            }
            else
            {
                actions[11] = ("", "");
            }
            // TOGGLE_STRUCTURAL_DEICE flips the current state rather than setting one. It is
            // therefore sent only when FBW380AIWing is 1; any other value leaves index 13 empty,
            // so an OFF press cannot switch wing anti-ice on.
            if (FBW380AIWing == 1)
            {
                actions[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING OFF");
            }
             else
            {
                actions[13] = ("", "");
            }

            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                // The log line is written only after ExecuteCalculatorCode returns, so an
                // exception thrown there leaves no entry for this press.
                ExecuteCalculatorCode(commandCode);
                inputlog("FBW380, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }



        /// <summary>
        /// Handles an ON press for HEADWIND330. Keys 18, 19, 21 and 22 are added only while the ND
        /// knob can still move in that direction, so a press at a limit falls through to the
        /// invalid-index log.
        /// </summary>
        public void APADDONHEAD330(int buttonIndex)
        {

            // Dictionary yang memetakan buttonIndex ke aksi
            var actions = new Dictionary<int, (string code, string message)>
    {
        { 1, ("", "Not Assigned") },
        { 2, ("", "Not Assigned") },
        { 3, ("1 (>K:STROBES_ON)", "STROBE ON") },
        { 4, ("(>K:BEACON_LIGHTS_ON)", "BEACON ON") },
        { 5, ("1 (>K:NAV_LIGHTS_SET)", "NAV ON") },
        { 6, ("(>K:WING_LIGHTS_ON)", "WING ON") },
        { 7, ("1 (>K:LOGO_LIGHTS_SET)", "LOGO ON") },
        { 8, ("1 (>A:CIRCUIT SWITCH ON:21, Bool) 1 (>A:CIRCUIT SWITCH ON:22, Bool)", "RWY ON") },
        { 9, ("0 (>L:LANDING_2_RETRACTED,bool) 0 (>L:LANDING_3_RETRACTED,bool) 0 (>L:LIGHTING_LANDING_2,bool) 0 (>L:LIGHTING_LANDING_3,bool) 0 (>L:LIGHTING_LANDING_1,bool) 0 (>K:LANDING_LIGHTS_ON)", "LANDING ON") },
        { 10, ("1 (>A:CIRCUIT SWITCH ON:20, Bool)", "TAXI ON") },
        { 12, ("0 (>L:XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_POSITION)", "NO SMOKING ON") },
        { 14, ("1 (>K:ANTI_ICE_SET_ENG1) 1 (>K:ANTI_ICE_SET_ENG2)", "Anti ice ENGINE ON") },
        { 15, ("", "Not assigned") },
        { 16, ("1 (>L:A32NX_MAN_PITOT_HEAT, Bool)", "Anti ice PROBE ON") },
        { 17, ("", "Not Assigned") },
        { 20, ("", "Not Assigned") },
    };

            // Aksi khusus berdasarkan kondisi tertentu
            if (HEAD330Seatbelt == 0)
            {
                // The seatbelt toggle is sent only when HEAD330Seatbelt is 0, so that an ON press
                // cannot switch an already-lit sign off.
                actions[11] = ("(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "Seatbelt ON");
            }
            else
            {
                actions[11] = ("", "");
            }
            // Aksi berdasarkan mode atau jangkauan ND
            if (HEAD330NDmode != 0)
            {
                // The code text is built from the cached mode. With HEAD330NDmode at 2 it becomes
                // "2 1 - (>L:A32NX_EFIS_L_ND_MODE, Number)", which writes 1, and the != 0 guard
                // keeps the result from going below 0. This method does not change the field, so
                // unless it is refreshed before the next press, the same value is written again.
                actions[18] = ($"{HEAD330NDmode} 1 - (>L:A32NX_EFIS_L_ND_MODE, Number)", "LEFT KNOB LEFT");
            }
            if (HEAD330NDmode != 4)
            {
                // The upper bound for mode is 4. At 3 the code writes 4, and at 4 key 19 is never
                // added.
                actions[19] = ($"{HEAD330NDmode} 1 + (>L:A32NX_EFIS_L_ND_MODE, Number)", "LEFT KNOB RIGHT");
            }
            if (HEAD330NDrange != 0)
            {
                // Range uses the same pattern with bounds 0 and 5. For example, HEAD330NDrange at
                // 5 produces only key 21, which writes 4.
                actions[21] = ($"{HEAD330NDrange} 1 - (>L:A32NX_EFIS_L_ND_RANGE, Number)", "RIGHT KNOB LEFT");
            }
            if (HEAD330NDrange != 5)
            {
                actions[22] = ($"{HEAD330NDrange} 1 + (>L:A32NX_EFIS_L_ND_RANGE, Number)", "RIGHT KNOB RIGHT");
            }

            // Aksi berdasarkan AIWing
            if (HEAD330AIWing == 0)
            {
                // Wing anti-ice ON uses the toggle event only when HEAD330AIWing is 0, the same
                // guard pattern used for the seatbelt toggle above.
                actions[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING ON");
            }
            else
            {
                actions[13] = ("", "");
            }
            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                ExecuteCalculatorCode(commandCode);
                inputlog("HEADWIND330, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Handles OFF presses for HEADWIND330. Indices 1, 2 and anything above 16 are absent and
        /// only log the invalid-index line.
        /// </summary>
        public void APADDOFFHEAD330(int buttonIndex)
        {
            // Dictionary yang memetakan buttonIndex ke aksi OFF
            var actions = new Dictionary<int, (string code, string message)>
    {
        { 3, ("0 (>K:STROBES_OFF)", "STROBE OFF") },
        { 4, ("(>K:BEACON_LIGHTS_OFF)", "BEACON OFF") },
        { 5, ("0 (>K:NAV_LIGHTS_SET)", "NAV OFF") },
        { 6, ("(>K:WING_LIGHTS_OFF)", "WING OFF") },
        { 7, ("0 (>K:LOGO_LIGHTS_SET)", "LOGO OFF") },
        { 8, ("0 (>A:CIRCUIT SWITCH ON:21, Bool) 0 (>A:CIRCUIT SWITCH ON:22, Bool)", "RWY OFF") },
        { 10, ("0 (>A:CIRCUIT SWITCH ON:20, Bool)", "TAXI OFF") },
        { 12, ("2 (>L:XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_POSITION)", "NO SMOKING OFF") },
        { 13, ("0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_WING_POSITION, Bool)", "Anti ice WING OFF") },
        { 14, ("0 (>K:ANTI_ICE_SET_ENG1) 0 (>K:ANTI_ICE_SET_ENG2)", "Anti ice ENGINE OFF") },
        { 15, ("", "Not Assigned") },
        { 16, ("0 (>L:A32NX_MAN_PITOT_HEAT, Bool)", "Anti ice PROBE OFF") }
    };
            // Aksi khusus berdasarkan kondisi tertentu
            if (buttonStates.ContainsKey(10) && buttonStates[10])
            {
                // This is the same landing-off pair as in the FBW380 handler. The final write to
                // LIGHTING_LANDING_1 is 1 when buttonStates[10] is true and 2 otherwise.
                actions[9] = ("2 (>L:LANDING_2_RETRACTED,bool) 2 (>L:LANDING_3_RETRACTED,bool) 2 (>L:LIGHTING_LANDING_2,bool) 2 (>L:LIGHTING_LANDING_3,bool) 0 (>K:LANDING_LIGHTS_OFF) 1 (>L:LIGHTING_LANDING_1,bool)", "LANDING OFF - Taxi Light ON");
            }
            else
            {
                actions[9] = ("2 (>L:LANDING_2_RETRACTED,bool) 2 (>L:LANDING_3_RETRACTED,bool) 2 (>L:LIGHTING_LANDING_2,bool) 2 (>L:LIGHTING_LANDING_3,bool) 0 (>K:LANDING_LIGHTS_OFF) 2 (>L:LIGHTING_LANDING_1,bool)", "LANDING OFF - Taxi Light OFF");
            }
            // Aksi berdasarkan kondisi tertentu
            if (HEAD330Seatbelt == 1)
            {
                // The OFF handler sends the seatbelt toggle only when HEAD330Seatbelt is 1, the
                // opposite guard to the ON handler, so an OFF press cannot light the sign.
                actions[11] = ("(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "Seatbelt OFF");
            }
            else
            {
                actions[11] = ("", "");
            }
            // HEAD330AIWing must be 1 for the toggle to be sent. Any other value leaves index 13
            // with an empty code and an empty message.
            if (HEAD330AIWing == 1)
            {
                actions[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING OFF");
            }
            else
            {
                actions[13] = ("", "");
            }
            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                ExecuteCalculatorCode(commandCode);
                inputlog("HEADWIND330, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Handles ON presses for FNX320. Apart from the ND knobs, every entry writes a fixed value
        /// to a switch L-var instead of sending a toggle event. Repeated presses therefore write
        /// the same value, and no state check precedes them.
        /// </summary>
        public void APADDONFNX320(int buttonIndex)
        {

            // Dictionary yang memetakan buttonIndex ke aksi
            var actions = new Dictionary<int, (string code, string message)>
    {
        { 1, ("", "Not Assigned") },
        { 2, ("", "Not Assigned") },
        { 3, ("2 (>L:S_OH_EXT_LT_STROBE)", "STROBE ON") },
        { 4, ("1 (>L:S_OH_EXT_LT_BEACON)", "BEACON ON") },
        { 5, ("1 (>L:S_OH_EXT_LT_NAV_LOGO)", "NAV ON") },
        { 6, ("1 (>L:S_OH_EXT_LT_WING)", "WING ON") },
        { 7, ("2 (>L:S_OH_EXT_LT_NAV_LOGO)", "LOGO ON") },
        { 8, ("1 (>L:S_OH_EXT_LT_RWY_TURNOFF)", "RWY ON") },
        { 9, ("2 (>L:S_OH_EXT_LT_LANDING_L, number) 2 (>L:S_OH_EXT_LT_LANDING_R, number) 2 (>L:S_OH_EXT_LT_NOSE, number)", "LANDING ON") },
        { 10, ("1 (>L:S_OH_EXT_LT_NOSE, number)", "TAXI ON") },
        { 11, ("1 (>L:S_OH_SIGNS)", "SEAT BELTS ON") },
        { 12, ("2 (>L:S_OH_SIGNS_SMOKING)", "NO SMOKING ON") },
        { 13, ("1 (>L:S_OH_PNEUMATIC_WING_ANTI_ICE)", "Anti ice WING ON") },
        { 14, ("1 (>L:S_OH_PNEUMATIC_ENG1_ANTI_ICE) 1 (>L:S_OH_PNEUMATIC_ENG2_ANTI_ICE)", "Anti ice ENGINE ON") },
        { 15, ("", "Not Assigned") },
        { 16, ("1 (>L:S_OH_PROBE_HEAT)", "Anti ice PROBE ON") },
        { 17, ("", "Not Assigned") },
        { 20, ("", "Not Assigned") },
    };


            // Aksi berdasarkan mode atau jangkauan ND
            if (FNX320NDmode != 0)
            {
                // This is the same bounded step as the HEADWIND330 knob, with FNX320NDmode kept
                // within 0 to 4. For example, a mode of 3 gives "3 1 - ..." and writes 2.
                actions[18] = ($"{FNX320NDmode} 1 - (>L:S_FCU_EFIS1_ND_MODE, number)", "LEFT KNOB LEFT");
            }
            if (FNX320NDmode != 4)
            {
                actions[19] = ($"{FNX320NDmode} 1 + (>L:S_FCU_EFIS1_ND_MODE, number)", "LEFT KNOB RIGHT");
            }
            if (FNX320NDRange != 0)
            {
                // Range steps the S_FCU_EFIS1_ND_ZOOM variable within 0 to 5. At 0 only key 22
                // exists, and pressing it writes 1.
                actions[21] = ($"{FNX320NDRange} 1 - (>L:S_FCU_EFIS1_ND_ZOOM, number)", "RIGHT KNOB LEFT");
            }
            if (FNX320NDRange != 5)
            {
                actions[22] = ($"{FNX320NDRange} 1 + (>L:S_FCU_EFIS1_ND_ZOOM, number)", "RIGHT KNOB RIGHT");
            }

            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                ExecuteCalculatorCode(commandCode);
                inputlog("FNX320, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Handles OFF presses for FNX320. Indices 1, 2 and anything above 16 are absent and only
        /// produce the invalid-index log line.
        /// </summary>
        public void APADDOFFFNX320(int buttonIndex)
        {
            // Dictionary yang memetakan buttonIndex ke aksi OFF
            var actions = new Dictionary<int, (string code, string message)>
    {
        { 3, ("0 (>L:S_OH_EXT_LT_STROBE)", "STROBE OFF") },
        { 4, ("0 (>L:S_OH_EXT_LT_BEACON)", "BEACON OFF") },
        { 5, ("0 (>K:NAV_LIGHTS_SET)", "NAV OFF") },
        { 6, ("0 (>L:S_OH_EXT_LT_WING)", "WING OFF") },
        { 8, ("0 (>L:S_OH_EXT_LT_RWY_TURNOFF)", "RWY OFF") },
        { 10, ("0 (>L:S_OH_EXT_LT_NOSE, number)", "TAXI OFF") },
        { 11, ("0 (>L:S_OH_SIGNS)", "SEAT BELTS OFF") },
        { 12, ("0 (>L:S_OH_SIGNS_SMOKING)", "NO SMOKING OFF") },
        { 13, ("0 (>L:S_OH_PNEUMATIC_WING_ANTI_ICE)", "Anti ice WING OFF") },
        { 14, ("0 (>L:S_OH_PNEUMATIC_ENG1_ANTI_ICE) 0 (>L:S_OH_PNEUMATIC_ENG2_ANTI_ICE)", "Anti ice ENGINE OFF") },
        { 15, ("", "Not assigned") },
        { 16, ("0 (>L:S_OH_PROBE_HEAT)", "Anti ice PROBE OFF") }
    };


            // Aksi khusus berdasarkan kondisi tertentu
            if (buttonStates.ContainsKey(5) && buttonStates[5])
            {
                // LOGO OFF is sent through NAV_LIGHTS_SET. When buttonStates[5], the NAV button,
                // is recorded as on, it writes 1 so the nav lights stay lit; otherwise it writes
                // 0.
                actions[7] = ("1 (>K:NAV_LIGHTS_SET)", "LOGO OFF");
            }
            else
            {
                actions[7] = ("0 (>K:NAV_LIGHTS_SET)", "LOGO OFF");
            }

            if (buttonStates.ContainsKey(10) && buttonStates[10])
            {
                // Landing off always zeroes both landing L-vars. The nose light is then set to 1
                // when buttonStates[10] is true and to 0 otherwise, so an active taxi light
                // survives the landing-off press.
                actions[9] = ("0 (>L:S_OH_EXT_LT_LANDING_L, number) 0 (>L:S_OH_EXT_LT_LANDING_R, number) 1 (>L:S_OH_EXT_LT_NOSE, number)", "LANDING OFF - Taxi Light ON");
            }
            else
            {
                actions[9] = ("0 (>L:S_OH_EXT_LT_LANDING_L, number) 0 (>L:S_OH_EXT_LT_LANDING_R, number) 0 (>L:S_OH_EXT_LT_NOSE, number)", "LANDING OFF - Taxi Light OFF");
            }


            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                ExecuteCalculatorCode(commandCode);
                inputlog("FNX320, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Handles ON presses for PMDG737. Most entries send a number through the ROTOR_BRAKE event
        /// and are built only when the matching state field is 0. When the field holds any other
        /// value, the entry's code and message are empty, so the press passes an empty code and
        /// logs just "PMDG737, ".
        /// </summary>
        public void APADDONPMDG737(int buttonIndex)
        {

            // Dictionary yang memetakan buttonIndex ke aksi
            var actions = new Dictionary<int, (string code, string message)>
{
        { 1, ("", "Not Assigned") },
        { 2, ("", "Not Assigned") },
        { 3, ("12302 (>K:ROTOR_BRAKE) 12302 (>K:ROTOR_BRAKE)", "STROBE ON") },
        { 5, ("12301 (>K:ROTOR_BRAKE)", "NAV ON") },
        { 8, ("1 (>L:S_OH_EXT_LT_RWY_TURNOFF)", "RWY ON") },
        { 11, ("10401 (>K:ROTOR_BRAKE) 10401 (>K:ROTOR_BRAKE)", "SEAT BELTS ON") },
        { 12, ("10301 (>K:ROTOR_BRAKE)", "NO SMOKING ON") },
        { 17, ("", "Not Assigned") },
        { 18, ("35900 1 + (>K:ROTOR_BRAKE)", "LEFT KNOB LEFT") },
        { 19, ("35900 2 + (>K:ROTOR_BRAKE)", "LEFT KNOB RIGHT") },
        { 20, ("", "Not Assigned") },
        { 21, ("36100 1 + (>K:ROTOR_BRAKE)", "RIGHT KNOB LEFT") },
        { 22, ("36100 2 + (>K:ROTOR_BRAKE)", "RIGHT KNOB RIGHT") }
    };


            // Aksi khusus berdasarkan kondisi tertentu
            if (PMDG737Logo == 0)
            {
                actions[7] = ("12200 1 + (>K:ROTOR_BRAKE)", "LOGO ON");
            }
            else
            {
                actions[7] = ("", "");
            }
            if (PMDG737Wing == 0)
            {
                actions[6] = ("12501 (>K:ROTOR_BRAKE)", "WING ON");
            }
            else
            {
                actions[6] = ("", "");
            }
             if (PMDG737Beacon == 0)
            {
                actions[4] = ("12400 1 + (>K:ROTOR_BRAKE)", "BEACON ON");
            }
            else
            {
                actions[4] = ("", "");
            }
            // For paired switches, both sides must read 0. If the sides differ, for example
            // PMDG737LandingL at 0 and PMDG737LandingR at 100, neither this handler nor the OFF
            // handler sends anything for index 9.
            if (PMDG737LandingL == 0 && PMDG737LandingR == 0)
            {
                actions[9] = ("11300 1 + (>K:ROTOR_BRAKE) 11400 1 + (>K:ROTOR_BRAKE)", "LANDING ON");
            }
            else
            {
                actions[9] = ("", "");
            }
            // The runway turnoff pair follows the same rule: both PMDG737RwyL and PMDG737RwyR must
            // be 0, and the two events are sent in one string.
            if (PMDG737RwyL == 0 && PMDG737RwyR == 0)
            {
                actions[8] = ("11500 1 + (>K:ROTOR_BRAKE) 11600 1 + (>K:ROTOR_BRAKE)", "RWY ON");
            }
            else
            {
                actions[8] = ("", "");
            }
            if (PMDG737Taxi == 0)
            {
                actions[10] = ("11700 1 + (>K:ROTOR_BRAKE)", "TAXI ON");
            }
            else
            {
                actions[10] = ("", "");
            }
            if (PMDG737AIWing == 0)
            {
                actions[13] = ("15600 1 + (>K:ROTOR_BRAKE)", "ANTI ICE WING ON");
            }
            else
            {
                actions[13] = ("", "");
            }
            // Engine anti-ice is also a pair. If only one side is 0, index 14 is emptied.
            if (PMDG737AIEngL == 0 && PMDG737AIEngR == 0)
            {
                actions[14] = ("15700 1 + (>K:ROTOR_BRAKE) 15800 1 + (>K:ROTOR_BRAKE)", "ANTI ICE ENG ON");
            }
            else
            {
                actions[14] = ("", "");
            }
            // The window heat entry sends four events in one code string, and only when
            // PMDG737AIWindow is 0.
            if (PMDG737AIWindow == 0)
            {
                actions[15] = ("13501 (>K:ROTOR_BRAKE) 13601 (>K:ROTOR_BRAKE) 13801 (>K:ROTOR_BRAKE) 13901 (>K:ROTOR_BRAKE)", "ANTI ICE WINDOW ON");
            }
            else
            {
                actions[15] = ("", "");
            }
            if (PMDG737AIProbeL == 0 && PMDG737AIProbeR == 0)
            {
                actions[16] = ("14000 1 + (>K:ROTOR_BRAKE) 14100 1 + (>K:ROTOR_BRAKE)", "ANTI ICE PROBE ON");
            }
            else
            {
                actions[16] = ("", "");
            }

            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                ExecuteCalculatorCode(commandCode);
                inputlog("PMDG737, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Handles OFF presses for PMDG737. The state-dependent entries mirror the ON handler but
        /// are built only when each field is exactly 100. A field at 0 or at any value other than
        /// 100 gives an empty code.
        /// </summary>
        public void APADDOFFPMDG737(int buttonIndex)
        {
            // Dictionary yang memetakan buttonIndex ke aksi OFF
            var actions = new Dictionary<int, (string code, string message)>
{
        { 5, ("12302 (>K:ROTOR_BRAKE)", "NAV OFF") },
        { 11, ("10402 (>K:ROTOR_BRAKE) 10402 (>K:ROTOR_BRAKE)", "SEAT BELTS OFF") },
        { 12, ("10302 (>K:ROTOR_BRAKE)", "NO SMOKING OFF") },
        { 15, ("", "Not assigned") },
        { 16, ("0 (>L:S_OH_PROBE_HEAT)", "Anti ice PROBE OFF") }
    };


            // Aksi khusus berdasarkan kondisi tertentu
            if (PMDG737AIWindow == 100)
            {
                // This sends the same four events as the ON handler; only the required field value
                // (100 rather than 0) and the message differ.
                actions[15] = ("13501 (>K:ROTOR_BRAKE) 13601 (>K:ROTOR_BRAKE) 13801 (>K:ROTOR_BRAKE) 13901 (>K:ROTOR_BRAKE)", "ANTI ICE WINDOW OFF");
            } else
            {
                actions[15] = ("", "");
            }
            if (PMDG737AIProbeL == 100 && PMDG737AIProbeR == 100)
            {
                // Both probe fields must be 100. The codes are the same as in the ON handler's
                // probe entry.
                actions[16] = ("14000 1 + (>K:ROTOR_BRAKE) 14100 1 + (>K:ROTOR_BRAKE)", "ANTI ICE PROBE OFF");
            }
            else
            {
                actions[16] = ("", "");
            }
            if (PMDG737AIWing == 100)
            {
                actions[13] = ("15600 1 + (>K:ROTOR_BRAKE)", "ANTI ICE WING OFF");
            }
            else
            {
                actions[13] = ("", "");
            }
            if (PMDG737AIEngL == 100 && PMDG737AIEngR == 100)
            {
                actions[14] = ("15700 1 + (>K:ROTOR_BRAKE) 15800 1 + (>K:ROTOR_BRAKE)", "ANTI ICE ENG OFF");
            }
            else
            {
                actions[14] = ("", "");
            }
            if (PMDG737Logo == 100)
            {
                // Logo, wing and beacon each use the same event value as their ON counterparts,
                // selected by the field being 100 instead of 0.
                actions[7] = ("12200 1 + (>K:ROTOR_BRAKE)", "LOGO OFF");
            }
            else
            {
                actions[7] = ("", "");
            }
            if (PMDG737Wing == 100)
            {
                actions[6] = ("12501 (>K:ROTOR_BRAKE)", "WING OFF");
            }
            else
            {
                actions[6] = ("", "");
            }
            if (PMDG737Beacon == 100)
            {
                actions[4] = ("12400 1 + (>K:ROTOR_BRAKE)", "BEACON OFF");
            }
            else
            {
                actions[4] = ("", "");
            }
            // The number of times event 12301 is sent depends on the recorded NAV button: twice
            // when buttonStates[5] is true and once otherwise. Both branches set index 3, so
            // STROBE OFF always has a code.
            if (buttonStates.ContainsKey(5) && buttonStates[5])
            {
                actions[3] = ("12301 (>K:ROTOR_BRAKE) 12301 (>K:ROTOR_BRAKE)", "STROBE OFF");
            }
            else
            {
                actions[3] = ("12301 (>K:ROTOR_BRAKE)", "STROBE OFF");
            }
            // Both runway fields must be 100 for the pair to be sent. A mixed pair leaves index 8
            // empty.
            if (PMDG737RwyL == 100 && PMDG737RwyR == 100)
            {
                actions[8] = ("11500 1 + (>K:ROTOR_BRAKE) 11600 1 + (>K:ROTOR_BRAKE)", "RWY OFF");
            }
            else
            {
                actions[8] = ("", "");
            }
            // Landing off requires both PMDG737LandingL and PMDG737LandingR to be 100, mirroring
            // the both-zero check in the ON handler.
            if (PMDG737LandingL == 100 && PMDG737LandingR == 100)
            {
                actions[9] = ("11300 1 + (>K:ROTOR_BRAKE) 11400 1 + (>K:ROTOR_BRAKE)", "LANDING OFF");
            }
            else
            {
                actions[9] = ("", "");
            }
            // Taxi off is sent only when PMDG737Taxi is exactly 100.
            if (PMDG737Taxi == 100)
            {
                actions[10] = ("11700 1 + (>K:ROTOR_BRAKE)", "TAXI OFF");
            }
            else
            {
                actions[10] = ("", "");
            }

            // Melakukan aksi berdasarkan buttonIndex
            if (actions.TryGetValue(buttonIndex, out var action))
            {
                var (commandCode, message) = action;
                ExecuteCalculatorCode(commandCode);
                inputlog("PMDG737, " + message);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }
    }
}
