/*
 * Turns a numbered button press into a simulator calculator-code string and runs it, with one ON
 * and one OFF method for each aircraft family. Each method builds a fresh dictionary that maps a
 * button index to a (command, description) pair. It then adds or overwrites entries from state
 * fields read at the moment of the press, so the same button can send different code depending on
 * that state. The chosen string goes to ExecuteCalculatorCode and the description goes to
 * inputlog, while an index with no entry only produces an error log line. These methods only read
 * the state fields and never write them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Buttons 3 to 10 and 15 depend on a PMDG777 state field: when it is 0 the entry gets the
        /// ON command, and any other value gets an empty command and an empty description. Those
        /// empty entries are still found by the lookup, so the press runs an empty string and logs
        /// "PMDG777, ". After the checks every key from 1 to 22 exists, so only indexes outside
        /// 1..22 reach the invalid branch.
        /// </summary>
        public void APADDONPMDG777(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {1, ("", "Not Assigned")},
                {2, ("", "Not Assigned")}, 

                {5, ("12301 (>K:ROTOR_BRAKE)", "NAV ON")}, 
                {8, ("1 (>L:S_OH_EXT_LT_RWY_TURNOFF)", "RWY ON")},

                {11, ("3002 (>K:ROTOR_BRAKE) 3002 (>K:ROTOR_BRAKE)", "SEAT BELTS ON")},
                {12, ("2902 (>K:ROTOR_BRAKE) 2902 (>K:ROTOR_BRAKE)", "NO SMOKING ON")},
                {13, ("11102 + (>K:ROTOR_BRAKE)", "Anti ice WING ON")},
                {14, ("11202 + (>K:ROTOR_BRAKE) 11302 + (>K:ROTOR_BRAKE)", "Anti ice ENGINE ON")},

                {16, ("", "Not Assigned")},
                {17, ("", "Not Assigned")},

                {18, ("18500 1 + (>K:ROTOR_BRAKE)", "LEFT KNOB LEFT")}, // Left knob decrement
                {19, ("18500 2 + (>K:ROTOR_BRAKE)", "LEFT KNOB RIGHT")}, // Left knob increment
                {20, ("", "Not Assigned")},
                {21, ("18700 1 + (>K:ROTOR_BRAKE)", "RIGHT KNOB LEFT")}, // Right knob decrement
                {22, ("18700 2 + (>K:ROTOR_BRAKE)", "RIGHT KNOB RIGHT")}  // Right knob increment
            };

            //Toggle Light ON
            if (PMDG777Strobe == 0)
            {
                // Assigning through the indexer adds the key or replaces an initializer entry.
                // That is why keys 5 and 8 above never reach the simulator: the Nav and RwyL
                // checks below overwrite them before the lookup.
                commands[3] = ("12200 1 + (>K:ROTOR_BRAKE)", "STROBE ON");
            }
            else
            {
                commands[3] = ("", "");
            }

            if (PMDG777Beacon == 0)
            {
                // Calculator code evaluates in reverse Polish order, so "11400 1 +" pushes both
                // numbers and writes their sum, 11401, to K:ROTOR_BRAKE. The knob entries above
                // work the same way, for example "18500 2 +" writes 18502.
                commands[4] = ("11400 1 + (>K:ROTOR_BRAKE)", "BEACON ON");
            }
            else
            {
                // Any nonzero Beacon value lands here, including values other than 100. Because
                // the OFF method acts only at 100, a value such as 50 gives button 4 an empty
                // command in both methods.
                commands[4] = ("", "");
            }

            if (PMDG777Nav == 0)
            {
                commands[5] = ("11500 1 + (>K:ROTOR_BRAKE)", "NAV ON");
            }
            else
            {
                commands[5] = ("", "");
            }

            if (PMDG777Wing == 0)
            {
                commands[6] = ("11700 1 + (>K:ROTOR_BRAKE)", "WING ON");
            }
            else
            {
                commands[6] = ("", "");
            }

            if (PMDG777Logo == 0)
            {
                commands[7] = ("11600 1 + (>K:ROTOR_BRAKE)", "LOGO ON");
            }
            else
            {
                commands[7] = ("", "");
            }

            if (PMDG777RwyL == 0)
            {
                // The two sums are written one after another, left to right: 11901 and then 12001.
                commands[8] = ("11900 1 + (>K:ROTOR_BRAKE) 12000 1 + (>K:ROTOR_BRAKE)", "RWY ON");
            }
            else
            {
                commands[8] = ("", "");
            }

            if (PMDG777Land == 0)
            {
                // This writes three values in sequence, 2301, 2201 and 2401, all to the same
                // event, in the order they appear.
                commands[9] = ("2300 1 + (>K:ROTOR_BRAKE) 2200 1 + (>K:ROTOR_BRAKE) 2400 1 + (>K:ROTOR_BRAKE)", "Land ON");
            }
            else
            {
                commands[9] = ("", "");
            }

            if (PMDG777Taxi == 0)
            {
                commands[10] = ("12100 1 + (>K:ROTOR_BRAKE)", "TAXI ON");
            }
            else
            {
                commands[10] = ("", "");
            }

            if (PMDG777AIWindow == 0)
            {
                // These four values are written as they stand, with no "+" step. Each literal is
                // pushed and written directly.
                commands[15] = ("4502 (>K:ROTOR_BRAKE) 4602 (>K:ROTOR_BRAKE) 4702 (>K:ROTOR_BRAKE) 4802 (>K:ROTOR_BRAKE)", "Anti ice WINDOW ON");
            }
            else
            {
                commands[15] = ("", "");
            }

            // The dictionary is rebuilt on every call, so the lookup always reflects the state
            // fields as they are at this press.
            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                // The string can be empty, both for "Not Assigned" keys and for entries cleared by
                // a state check. It is passed on without any test.
                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"PMDG777, {commandDescription}");
            }
            else
            {
                // The message does not include the index, so the log cannot tell which button took
                // this branch.
                inputlog("Invalid button index or no command associated.");
            }
        }



        /// <summary>
        /// Mirrors the ON method, but the state checks compare against 100 instead of 0. After the
        /// checks the keys run from 3 to 16. Buttons 1, 2 and 17 to 22, including all four knob
        /// buttons, have no entry here and are logged as invalid.
        /// </summary>
        public void APADDOFFPMDG777(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {5, ("11501 (>K:ROTOR_BRAKE)", "NAV OFF")}, 

                {11, ("3001 (>K:ROTOR_BRAKE) 3001 (>K:ROTOR_BRAKE)", "SEAT BELTS OFF")},   
                {12, ("2901 (>K:ROTOR_BRAKE) 2901 (>K:ROTOR_BRAKE)", "NO SMOKING OFF")},
                {13, ("11101 + (>K:ROTOR_BRAKE) 11101 + (>K:ROTOR_BRAKE)", "Anti ice WING OFF")},
                {14, ("11201 + (>K:ROTOR_BRAKE) 11301 + (>K:ROTOR_BRAKE) 11201 + (>K:ROTOR_BRAKE) 11301 + (>K:ROTOR_BRAKE)", "Anti ice ENGINE OFF")},

                {16, ("", "Not Assigned")},

            };

            // Only the exact value 100 selects the OFF command. Every other value, 0 included,
            // leaves button 3 with an empty command.
            if (PMDG777Strobe == 100)
            {
                // "12200 2 +" evaluates to 12202, while the ON method's "12200 1 +" gives 12201.
                // The second operand is the only part that differs.
                commands[3] = ("12200 2 + (>K:ROTOR_BRAKE)", "STROBE OFF");
            }
            else
            {
                commands[3] = ("", "");
            }

            if (PMDG777Beacon == 100)
            {
                commands[4] = ("11400 2 + (>K:ROTOR_BRAKE)", "BEACON OFF");
            }
            else
            {
                commands[4] = ("", "");
            }

            if (PMDG777Nav == 100)
            {
                // Replaces the key-5 entry from the initializer, so the initializer's "11501"
                // string is never used by a lookup.
                commands[5] = ("11500 2 + (>K:ROTOR_BRAKE)", "NAV OFF");
            }
            else
            {
                commands[5] = ("", "");
            }

            if (PMDG777Wing == 100)
            {
                commands[6] = ("11700 2 + (>K:ROTOR_BRAKE)", "WING OFF");
            }
            else
            {
                commands[6] = ("", "");
            }

            if (PMDG777Logo == 100)
            {
                // This is the same string the ON method sends at key 7, "11600 1 +" giving 11601.
                // Only the gating value and the description differ.
                commands[7] = ("11600 1 + (>K:ROTOR_BRAKE)", "LOGO OFF");
            }
            else
            {
                commands[7] = ("", "");
            }

            if (PMDG777RwyL == 100)
            {
                // Identical to the ON method's key-8 command. The runway, landing (key 9) and taxi
                // (key 10) OFF entries all repeat their ON strings, so the same writes go out from
                // either method.
                commands[8] = ("11900 1 + (>K:ROTOR_BRAKE) 12000 1 + (>K:ROTOR_BRAKE)", "RWY OFF");
            }
            else
            {
                commands[8] = ("", "");
            }

            if (PMDG777Land == 100)
            {
                commands[9] = ("2300 1 + (>K:ROTOR_BRAKE) 2200 1 + (>K:ROTOR_BRAKE) 2400 1 + (>K:ROTOR_BRAKE)", "Land OFF");
            }
            else
            {
                commands[9] = ("", "");
            }

            if (PMDG777Taxi == 100)
            {
                commands[10] = ("12100 1 + (>K:ROTOR_BRAKE)", "TAXI OFF");
            }
            else
            {
                commands[10] = ("", "");
            }

            if (PMDG777AIWindow == 100)
            {
                // The same four direct writes as the ON method's window entry.
                commands[15] = ("4502 (>K:ROTOR_BRAKE) 4602 (>K:ROTOR_BRAKE) 4702 (>K:ROTOR_BRAKE) 4802 (>K:ROTOR_BRAKE)", "Anti ice WINDOW OFF");
            }
            else
            {
                commands[15] = ("", "");
            }

            // Keys 3 to 16 always exist at this point, so every other index logs the invalid
            // message.
            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"PMDG777, {commandDescription}");
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Lights 3 to 10, engine anti-ice (14) and window anti-ice (15) are fixed: they write A:
        /// variables or fire K: events with no state check. Wing anti-ice (13) sends a toggle
        /// event, so the ON method offers it only while SALTY747AIWing is 0. The four knob keys
        /// exist only while their value is away from a limit. Otherwise the press reaches the
        /// invalid branch and nothing is written.
        /// </summary>
        public void APADDONSALTY747(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {1, ("", "Not Assigned")},
                {2, ("", "Not Assigned")},

                {3, ("1 (>A:LIGHT STROBE:0, Bool)", "STROBE ON")},
                {4, ("(>K:BEACON_LIGHTS_ON)", "BEACON ON")}, // Beacon On 
                {5, ("(>K:NAV_LIGHTS_ON)", "NAV ON")}, // Nav On
                {6, ("(>K:WING_LIGHTS_ON)", "WING ON")}, // Wing On
                {7, ("1 (>A:LIGHT LOGO:0, Bool)", "LOGO ON")}, // Logo On
                {8, ("1 (>A:LIGHT TAXI:1, Bool) 2 (>A:LIGHT TAXI:2, Bool)", "RWY ON")}, // Runway On
                {9, ("(>K:LANDING_LIGHTS_ON)", "LANDING ON")},
                {10, ("3 (>A:LIGHT TAXI:3, Bool)", "TAXI ON")},

                {11, ("", "Not Assigned")},
                {12, ("", "Not Assigned")},

                {14, ("1 (>K:ANTI_ICE_SET_ENG1) 1 (>K:ANTI_ICE_SET_ENG2) 1 (>K:ANTI_ICE_SET_ENG3) 1 (>K:ANTI_ICE_SET_ENG4)", "Anti ice ENGINE ON")},
                {15, ("1 (>K:WINDSHIELD_DEICE_SET)", "Anti ice WINDOW ON")},

                {16, ("", "Not Assigned")},
                {17, ("", "Not Assigned")},

                {20, ("", "Not Assigned")}

            };

            if (SALTY747AIWing == 0)
            {
                // A toggle event reverses the current state rather than setting it. Gating it on
                // SALTY747AIWing keeps the ON button from switching the anti-ice off, provided
                // that field tracks the real state.
                commands[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING ON");
            }
            else
            {
                commands[13] = ("", "");
            }

            // Worked example: with SALTY747NDMode at 2, the command is "2 1 -
            // (>L:B747_8_MFD_NAV_MODE, Number)", which writes 1. At 0, key 18 is never added, so a
            // left turn logs the invalid message instead of writing -1.
            if (SALTY747NDMode != 0)
            {
                commands[18] = (SALTY747NDMode.ToString() + " 1 - (>L:B747_8_MFD_NAV_MODE, Number)", "LEFT KNOB LEFT"); // Left knob decrement
            }

            // At mode 3, key 19 is omitted, so a value inside 0..3 cannot be stepped past 3. A
            // value already above 3 is not stopped, because the check is != rather than <.
            if (SALTY747NDMode != 3)
            {
                commands[19] = (SALTY747NDMode.ToString() + " 1 + (>L:B747_8_MFD_NAV_MODE, Number)", "LEFT KNOB RIGHT"); // Left knob increment
            }

            if (SALTY747NDRange != 0)
            {
                // The new value is built from SALTY747NDRange at the moment of the press. If the
                // field has not caught up with a previous write, two quick turns both write the
                // same target value.
                commands[21] = (SALTY747NDRange.ToString() + " 1 - (>L:B747_8_MFD_Range, Number)", "RIGHT KNOB LEFT"); // Right knob decrement
            }

            // The range steps within 0..11. For example, 10 produces "10 1 +", which writes 11,
            // and at 11 key 22 is absent.
            if (SALTY747NDRange != 11)
            {
                commands[22] = (SALTY747NDRange.ToString() + " 1 + (>L:B747_8_MFD_Range, Number)", "RIGHT KNOB RIGHT"); // Right knob increment
            }

            // Unlike the PMDG777 methods, a knob press at a limit has no entry. It therefore takes
            // the else branch just like an out-of-range index.
            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"SALTY747, {commandDescription}");
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// The OFF table holds keys 3 to 16. Buttons 1, 2 and 17 to 22 (the knobs included) always
        /// log the invalid message.
        /// </summary>
        public void APADDOFFSALTY747(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {3, ("0 (>A:LIGHT STROBE:0, Bool)", "STROBE OFF")},
                {4, ("(>K:BEACON_LIGHTS_OFF)", "BEACON OFF")}, // Beacon OFF 
                {5, ("(>K:NAV_LIGHTS_OFF)", "NAV OFF")}, // Nav OFF
                {6, ("(>K:WING_LIGHTS_OFF)", "WING OFF")}, // Wing OFF
                {7, ("0 (>A:LIGHT LOGO:0, Bool)", "LOGO OFF")}, // Logo OFF
                {8, ("0 (>A:LIGHT TAXI:1, Bool) 0 (>A:LIGHT TAXI:2, Bool)", "RWY OFF")}, // Runway OFF
                {9, ("(>K:LANDING_LIGHTS_OFF)", "LANDING OFF")},
                {10, ("0 (>A:LIGHT TAXI:3, Bool)", "TAXI OFF")},

                {11, ("", "Not Assigned")},
                {12, ("", "Not Assigned")},

                {14, ("0 (>K:ANTI_ICE_SET_ENG1) 0 (>K:ANTI_ICE_SET_ENG2) 0 (>K:ANTI_ICE_SET_ENG3) 0 (>K:ANTI_ICE_SET_ENG4)", "Anti ice ENGINE OFF")},
                {15, ("0 (>K:WINDSHIELD_DEICE_SET)", "Anti ice WINDOW OFF")},

                {16, ("", "Not Assigned")},
            };

            // This check is the inverse of the ON method's "== 0". The same toggle event therefore
            // goes out from whichever of the two methods matches the current value of
            // SALTY747AIWing.
            if (SALTY747AIWing != 0)
            {
                commands[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING OFF");
            }
            else
            {
                commands[13] = ("", "");
            }

            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"SALTY747, {commandDescription}");
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// The table, the state checks and the fields read (SALTY747AIWing, SALTY747NDMode,
        /// SALTY747NDRange) are the same as in APADDONSALTY747. Only the log prefix "INI310"
        /// differs. A change to one of these two methods is not picked up by the other.
        /// </summary>
        public void APADDONINI310(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {1, ("", "Not Assigned")},
                {2, ("", "Not Assigned")},

                {3, ("1 (>A:LIGHT STROBE:0, Bool)", "STROBE ON")},
                {4, ("(>K:BEACON_LIGHTS_ON)", "BEACON ON")}, // Beacon On 
                {5, ("(>K:NAV_LIGHTS_ON)", "NAV ON")}, // Nav On
                {6, ("(>K:WING_LIGHTS_ON)", "WING ON")}, // Wing On
                {7, ("1 (>A:LIGHT LOGO:0, Bool)", "LOGO ON")}, // Logo On
                {8, ("1 (>A:LIGHT TAXI:1, Bool) 2 (>A:LIGHT TAXI:2, Bool)", "RWY ON")}, // Runway On
                {9, ("(>K:LANDING_LIGHTS_ON)", "LANDING ON")},
                {10, ("3 (>A:LIGHT TAXI:3, Bool)", "TAXI ON")},

                {11, ("", "Not Assigned")},
                {12, ("", "Not Assigned")},

                {14, ("1 (>K:ANTI_ICE_SET_ENG1) 1 (>K:ANTI_ICE_SET_ENG2) 1 (>K:ANTI_ICE_SET_ENG3) 1 (>K:ANTI_ICE_SET_ENG4)", "Anti ice ENGINE ON")},
                {15, ("1 (>K:WINDSHIELD_DEICE_SET)", "Anti ice WINDOW ON")},

                {16, ("", "Not Assigned")},
                {17, ("", "Not Assigned")},

                {20, ("", "Not Assigned")}

            };

            if (SALTY747AIWing == 0)
            {
                commands[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING ON");
            }
            else
            {
                commands[13] = ("", "");
            }

            // Reads the SALTY747 ND fields and writes the B747_8 L: variables, the same pair
            // APADDONSALTY747 uses.
            if (SALTY747NDMode != 0)
            {
                commands[18] = (SALTY747NDMode.ToString() + " 1 - (>L:B747_8_MFD_NAV_MODE, Number)", "LEFT KNOB LEFT"); // Left knob decrement
            }

            if (SALTY747NDMode != 3)
            {
                commands[19] = (SALTY747NDMode.ToString() + " 1 + (>L:B747_8_MFD_NAV_MODE, Number)", "LEFT KNOB RIGHT"); // Left knob increment
            }

            if (SALTY747NDRange != 0)
            {
                commands[21] = (SALTY747NDRange.ToString() + " 1 - (>L:B747_8_MFD_Range, Number)", "RIGHT KNOB LEFT"); // Right knob decrement
            }

            if (SALTY747NDRange != 11)
            {
                commands[22] = (SALTY747NDRange.ToString() + " 1 + (>L:B747_8_MFD_Range, Number)", "RIGHT KNOB RIGHT"); // Right knob increment
            }

            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"INI310, {commandDescription}");
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Matches APADDOFFSALTY747 entry for entry, except for the "INI310" log prefix.
        /// </summary>
        public void APADDOFFINI310(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {3, ("0 (>A:LIGHT STROBE:0, Bool)", "STROBE OFF")},
                {4, ("(>K:BEACON_LIGHTS_OFF)", "BEACON OFF")}, // Beacon OFF 
                {5, ("(>K:NAV_LIGHTS_OFF)", "NAV OFF")}, // Nav OFF
                {6, ("(>K:WING_LIGHTS_OFF)", "WING OFF")}, // Wing OFF
                {7, ("0 (>A:LIGHT LOGO:0, Bool)", "LOGO OFF")}, // Logo OFF
                {8, ("0 (>A:LIGHT TAXI:1, Bool) 0 (>A:LIGHT TAXI:2, Bool)", "RWY OFF")}, // Runway OFF
                {9, ("(>K:LANDING_LIGHTS_OFF)", "LANDING OFF")},
                {10, ("0 (>A:LIGHT TAXI:3, Bool)", "TAXI OFF")},

                {11, ("", "Not Assigned")},
                {12, ("", "Not Assigned")},

                {14, ("0 (>K:ANTI_ICE_SET_ENG1) 0 (>K:ANTI_ICE_SET_ENG2) 0 (>K:ANTI_ICE_SET_ENG3) 0 (>K:ANTI_ICE_SET_ENG4)", "Anti ice ENGINE OFF")},
                {15, ("0 (>K:WINDSHIELD_DEICE_SET)", "Anti ice WINDOW OFF")},

                {16, ("", "Not Assigned")},
            };

            if (SALTY747AIWing != 0)
            {
                commands[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING OFF");
            }
            else
            {
                commands[13] = ("", "");
            }

            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"INI310, {commandDescription}");
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Every entry writes an absolute value to an L: variable, with no toggle events, so
        /// pressing the same button again rewrites the same value. The only state checks are the
        /// knob limits. Keys 5 and 7 both write INI_LOGO_LIGHT_SWITCH, with 1 and 0 respectively,
        /// so whichever of the two is pressed last decides that variable.
        /// </summary>
        public void APADDONINI320(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {1, ("", "Not Assigned")},
                {2, ("", "Not Assigned")},

                {3, ("1 (>L:INI_STROBE_LIGHT_SWITCH, Number)", "STROBE ON")},
                {4, ("1 (>L:INI_BEACON_LIGHT_SWITCH, Number)", "BEACON ON")}, // Beacon On 
                {5, ("1 (>L:INI_LOGO_LIGHT_SWITCH, Number)", "NAV ON")}, // Nav On
                {6, ("1 (>L:INI_WING_LIGHT_SWITCH, Number)", "WING ON")}, // Wing On
                {7, ("0 (>L:INI_LOGO_LIGHT_SWITCH, Number)", "LOGO ON")}, // Logo On
                {8, ("1 (>L:INI_TURNOFF_LIGHT_SWITCH, Number)", "RWY ON")}, // Runway On
                {9, ("0 (>L:A320_LANDING_LIGHT_SWITCH_LEFT, Number) 0 (>L:A320_LANDING_LIGHT_SWITCH_RIGHT, Number) 0 (>L:INI_TAXI_LIGHT_SWITCH, Number)", "LANDING ON")},
                {10, ("1 (>L:INI_TAXI_LIGHT_SWITCH, Number)", "TAXI ON")},

                {11, ("0 (>L:INI_SEATBELTS_SWITCH, Number)", "SEAT BELTS ON")},
                {12, ("0 (>L:INI_NO_SMOKING_SWITCH, Number)", "NO SMOKING ON")},

                {13, ("1 (>L:INI_WING_ANTI_ICE, Number)", "Anti ice WING ON")},
                {14, ("1 (>L:INI_ENG1_ANTI_ICE, Number) 1 (>L:INI_ENG2_ANTI_ICE, Number)", "Anti ice ENGINE ON")},

                {15, ("", "Not assigned")},
                {16, ("1 (>L:INI_PROBE_HEAT, Number)", "Anti ice PROBE ON")},

                {17, ("", "Not Assigned")},


                {20, ("", "Not Assigned")}

            };


            // The map mode steps within 0..4. For example, INI320NDMode at 1 gives "1 1 -
            // (>L:INI_MAP_MODE_CAPT_SWITCH, Number)", which writes 0, and at 0 key 18 is left out.
            if (INI320NDMode != 0)
            {
                commands[18] = (INI320NDMode.ToString() + " 1 - (>L:INI_MAP_MODE_CAPT_SWITCH, Number)", "LEFT KNOB LEFT"); // Left knob decrement
            }

            if (INI320NDMode != 4)
            {
                commands[19] = (INI320NDMode.ToString() + " 1 + (>L:INI_MAP_MODE_CAPT_SWITCH, Number)", "LEFT KNOB RIGHT"); // Left knob increment
            }

            if (INI320NDRange != 0)
            {
                // The range steps within 0..5. A value of 3 writes 2 here or 4 at key 22, and at 5
                // key 22 is absent, so a right turn is logged as invalid.
                commands[21] = (INI320NDRange.ToString() + " 1 - (>L:INI_MAP_RANGE_CAPT_SWITCH, Number)", "RIGHT KNOB LEFT"); // Right knob decrement
            }

            if (INI320NDRange != 5)
            {
                commands[22] = (INI320NDRange.ToString() + " 1 + (>L:INI_MAP_RANGE_CAPT_SWITCH, Number)", "RIGHT KNOB RIGHT"); // Right knob increment
            }

            // Keys 1 to 17 and 20 always exist. Keys 18, 19, 21 and 22 exist only away from their
            // limits.
            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"INI320, {commandDescription}");
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }
        /// <summary>
        /// OFF values are 0 or 2 depending on the switch, against the 1 or 0 used by the ON method.
        /// Key 9 is always added after the initializer, so the table holds keys 3 to 16. Buttons 1,
        /// 2 and 17 and above are logged as invalid.
        /// </summary>
        public void APADDOFFINI320(int buttonIndex)
        {
            // Define base commands for each button index
            Dictionary<int, (string command, string description)> commands = new Dictionary<int, (string command, string description)>
            {
                {3, ("2 (>L:INI_STROBE_LIGHT_SWITCH, Number)", "STROBE OFF")},
                {4, ("0 (>L:INI_BEACON_LIGHT_SWITCH, Number)", "BEACON OFF")}, // Beacon OFF 
                {5, ("2 (>L:INI_LOGO_LIGHT_SWITCH, Number)", "NAV OFF")}, // Nav OFF
                {6, ("0 (>L:INI_WING_LIGHT_SWITCH, Number)", "WING OFF")}, // Wing OFF
                {7, ("1 (>L:INI_LOGO_LIGHT_SWITCH, Number)", "LOGO OFF")}, // Logo OFF
                {8, ("0 (>L:INI_TURNOFF_LIGHT_SWITCH, Number)", "RWY OFF")}, // Runway OFF

                {10, ("2 (>L:INI_TAXI_LIGHT_SWITCH, Number)", "TAXI OFF")},

                {11, ("2 (>L:INI_SEATBELTS_SWITCH, Number)", "SEAT BELTS OFF")},
                {12, ("2 (>L:INI_NO_SMOKING_SWITCH, Number)", "NO SMOKING OFF")},

                {13, ("0 (>L:INI_WING_ANTI_ICE, Number)", "Anti ice WING OFF")},
                {14, ("0 (>L:INI_ENG1_ANTI_ICE, Number) 0 (>L:INI_ENG2_ANTI_ICE, Number)", "Anti ice ENGINE OFF")},

                {15, ("", "Not Assigned")},
                {16, ("0 (>L:INI_PROBE_HEAT, Number)", "Anti ice PROBE OFF")},
            };

            // ContainsKey is checked first so that a missing key 10 falls to the else branch
            // instead of throwing KeyNotFoundException from the indexer. When button 10's stored
            // state is true, the landing-off command writes 1 to INI_TAXI_LIGHT_SWITCH, the same
            // value the ON method's key 10 writes, so the taxi light stays on.
            if (buttonStates.ContainsKey(10) && buttonStates[10])
            {
                commands[9] = ("2 (>L:A320_LANDING_LIGHT_SWITCH_LEFT, Number) 2 (>L:A320_LANDING_LIGHT_SWITCH_RIGHT, Number) 1 (>L:INI_TAXI_LIGHT_SWITCH, Number)", "LANDING OFF - Taxi Light ON");
            }
            else
            {
                // When key 10 is absent or false, all three switches are written with 2, the same
                // OFF value used by key 10 in this table.
                commands[9] = ("2 (>L:A320_LANDING_LIGHT_SWITCH_LEFT, Number) 2 (>L:A320_LANDING_LIGHT_SWITCH_RIGHT, Number) 2 (>L:INI_TAXI_LIGHT_SWITCH, Number)", "LANDING OFF - Taxi Light OFF");
            }

            // This is the same execute-and-log step as the other methods. The description logged
            // here is one of the two key-9 variants, so the log shows which taxi-light branch was
            // taken.
            if (commands.TryGetValue(buttonIndex, out var commandInfo))
            {
                // Execute the command
                string commandToSend = commandInfo.command;
                string commandDescription = commandInfo.description;

                ExecuteCalculatorCode(commandToSend);

                // Log the button press and command
                inputlog($"INI320, {commandDescription}");
            }
            else
            {
                // This is reached only for indexes outside 3..16.
                inputlog("Invalid button index or no command associated.");
            }
        }
    }

}
