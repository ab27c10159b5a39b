/*
 * Turns addon panel button presses and releases into simulator calculator code for the INI350
 * aircraft, then logs a description of the action. Each call rebuilds a table that maps a button
 * number to a command and a label. The press table adds the navigation display knob entries from
 * the current INI350NDMode and INI350NDRange values. The release table picks its landing-light
 * command from the shared buttonStates entry for button 10. A button with no entry in the table
 * only logs a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Button numbers are 1-based, as PollJoystick passes them. Entries marked Not Assigned
        /// still pass their empty command string to ExecuteCalculatorCode and log their
        /// description.
        /// </summary>
        public void APADDONINI350(int buttonIndex)
        {
            // Each command is reverse Polish calculator code: a value is pushed, then (>L:NAME,
            // Number) writes it to that local variable, so "1 (>L:INI_LIGHTS_STROBE, Number)" sets
            // the strobe variable to 1. Keys 18, 19, 21 and 22 are missing here and are added
            // below only while the matching knob can still move.
            Dictionary<int, (string Command, string Description)> apCommands = new Dictionary<int, (string Command, string Description)>
    {
        {1, ("", "Not Assigned") },                    // Not Assigned

        {2, ("", "Not Assigned") },                    // Not Assigned

        {3, ("1 (>L:INI_LIGHTS_STROBE, Number)", "STROBE ON") },   // STROBE ON

        {4, ("1 (>L:INI_LIGHTS_BEACON, Number, Number)", "BEACON ON") },  // BEACON ON

        {5, ("1 (>L:INI_LIGHTS_NAV, Number)", "NAV ON") },        // NAV ON

        {6, ("1 (>L:INI_LIGHTS_WING, Number)", "WING ON") },      // WING ON

        {7, ("1 (>L:INI_LIGHTS_LOGO, Number)", "LOGO ON") },      // LOGO ON

        {8, ("", "Not Assigned") },                    // Not Assigned

        {9, ("1 (>L:INI_LIGHTS_LANDING, Number) 2 (>L:INI_LIGHTS_NOSE, Number)", "LANDING ON") },  // LANDING ON

        {10, ("1 (>L:INI_LIGHTS_NOSE, Number)", "TAXI ON") },      // TAXI ON

        {11, ("2 (>L:INI_SEATBELTS_SWITCH, Number)", "SEAT BELTS ON") },    // SEAT BELTS ON

        {12, ("1 (>L:INI_NO_SMOKING_SWITCH, Number)", "NO SMOKING ON") },   // NO SMOKING ON

        {13, ("1 (>L:INI_WING_ANTI_ICE1_STATE, Number)", "Anti ice WING ON") },    // Anti ice WING

        {14, ("1 (>L:INI_ENG_ANTI_ICE1_STATE, Number) 1 (>L:INI_ENG_ANTI_ICE2_STATE, Number)", "Anti ice ENGINE ON") },  // Anti ice ENGINE

        {15, ("", "Not assigned") },                   // Not Assigned

        {16, ("1 (>L:INI_PROBE_WINDOW_HEAT1_STATE, Number)", "Anti ice PROBE ON") },  // Anti ice PROBE

        {17, ("", "Not Assigned") },                   // Not Assigned

        {20, ("", "Not Assigned") }                    // Not Assigned
    };

            // The mode steps only within 0 to 4. With INI350NDMode at 2, button 18 sends "2 1 -
            // (>L:INI_MAP_MODE_CAPT_SWITCH, Number)", which writes 1. At 0 the key is left out, so
            // the press falls through to the invalid-index log. The field is not changed here, so
            // each step is relative to the value last stored in it.
            if (INI350NDMode != 0)
            {
                apCommands[18] = (Convert.ToString(INI350NDMode) + " 1 - " + "(>L:INI_MAP_MODE_CAPT_SWITCH, Number)", "LEFT KNOB LEFT");
            }
            if (INI350NDMode != 4)
            {
                apCommands[19] = (Convert.ToString(INI350NDMode) + " 1 + " + "(>L:INI_MAP_MODE_CAPT_SWITCH, Number)", "LEFT KNOB RIGHT");
            }
            // The range steps the same way but within 4 to 11. At 11, button 22 has no entry.
            if (INI350NDRange != 4)
            {
                apCommands[21] = (Convert.ToString(INI350NDRange) + " 1 - " + "(>L:INI_MAP_RANGE_CAPT_SWITCH, Number)", "RIGHT KNOB LEFT");
            }
            if (INI350NDRange != 11)
            {
                apCommands[22] = (Convert.ToString(INI350NDRange) + " 1 + " + "(>L:INI_MAP_RANGE_CAPT_SWITCH, Number)", "RIGHT KNOB RIGHT");
            }

            if (apCommands.TryGetValue(buttonIndex, out var command))
            {
                string commandToExecute = command.Command;
                string description = command.Description;
                ExecuteCalculatorCode(commandToExecute);
                inputlog("INI350, " + description);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }


public void APADDOFFINI350(int buttonIndex)
{
    // Release table. Buttons 1, 2 and those above 16 have no entry and only log the invalid-index
    // message.
    Dictionary<int, (string Command, string Description)> apCommands = new Dictionary<int, (string Command, string Description)>
    {
        {3, ("0 (>L:INI_LIGHTS_STROBE, Number)", "STROBE OFF") },   // STROBE OFF

        {4, ("0 (>L:INI_LIGHTS_BEACON, Number, Number)", "BEACON OFF") },  // BEACON OFF

        {5, ("0 (>L:INI_LIGHTS_NAV, Number)", "NAV OFF") },        // NAV OFF

        {6, ("0 (>L:INI_LIGHTS_WING, Number)", "WING OFF") },      // WING OFF

        {7, ("0 (>L:INI_LIGHTS_LOGO, Number)", "LOGO OFF") },      // LOGO OFF

        {8, ("", "Not Assigned") },                    // Not Assigned

        {10, ("0 (>L:INI_LIGHTS_NOSE, Number)", "TAXI OFF") },     // TAXI OFF

        {11, ("0 (>L:INI_SEATBELTS_SWITCH, Number)", "SEAT BELTS OFF") },   // SEAT BELTS OFF

        {12, ("0 (>L:INI_NO_SMOKING_SWITCH, Number)", "NO SMOKING OFF") },  // NO SMOKING OFF

        {13, ("0 (>L:INI_WING_ANTI_ICE1_STATE, Number)", "Anti ice WING OFF") },   // Anti ice WING OFF

        {14, ("0 (>L:INI_ENG_ANTI_ICE1_STATE, Number) 0 (>L:INI_ENG_ANTI_ICE2_STATE, Number)", "Anti ice ENGINE OFF") },  // Anti ice ENGINE OFF

        {15, ("", "Not Assigned") },                   // Not Assigned

        {16, ("0 (>L:INI_PROBE_WINDOW_HEAT1_STATE, Number)", "Anti ice PROBE OFF") }  // Anti ice PROBE OFF
    };

    // Check if taxi light is on and modify LANDING OFF command accordingly
    if (buttonStates.ContainsKey(10) && buttonStates[10]) // Check if TAXI ON
    {
        // Update LANDING OFF command as commanded
        apCommands[9] = ("0 (>L:INI_LIGHTS_LANDING, Number) 1 (>L:INI_LIGHTS_NOSE, Number)", "LANDING OFF - Taxi Light ON");
    }
    else
    {
        // With button 10 released, or never seen, releasing landing writes 0 to the nose light as
        // well. With button 10 held, the nose light goes back to 1, the value its TAXI ON entry
        // sets. PerformActionAPADDON stores the state before calling here, so buttonStates
        // reflects the latest event.
        apCommands[9] = ("0 (>L:INI_LIGHTS_LANDING, Number) 0 (>L:INI_LIGHTS_NOSE, Number)", "LANDING OFF - Taxi Light OFF");
    }

    // The lookup runs after the entry for button 9 is set, so button 9 always resolves in one of
    // its two forms.
    if (apCommands.TryGetValue(buttonIndex, out var command))
    {
        string commandToExecute = command.Command;
        string description = command.Description;
        ExecuteCalculatorCode(commandToExecute);
        inputlog("INI350, " + description);
    }
    else
    {
        inputlog("Invalid button index or no command associated.");
    }
}

    }
}
