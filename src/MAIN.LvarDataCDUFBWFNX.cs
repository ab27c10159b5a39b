using System.Collections.Generic;

namespace TALVAZA
{
    public partial class MAIN : System.Windows.Forms.Form
    {
        /// <summary>
        /// Registers the FNX CDU key variables and the ND knobs; the names are those that
        /// removeFNXLvarData removes, each written to the field of the same name.
        /// </summary>
        private void addFNXLvarData()
        {
            // Each AddVariable pairs a variable name with a callback that overwrites the matching
            // S_CDU1_KEY_* field with the value it receives. The field therefore holds the last
            // value delivered for that key. CDUFNX320 reads these fields later to build the value
            // it writes back, so a key with no callback here would be pressed using whatever value
            // its field already holds.
            AddVariable("L:S_CDU1_KEY_LSK1L, number", v => S_CDU1_KEY_LSK1L = v);
            AddVariable("L:S_CDU1_KEY_LSK2L, number", v => S_CDU1_KEY_LSK2L = v);
            AddVariable("L:S_CDU1_KEY_LSK3L, number", v => S_CDU1_KEY_LSK3L = v);
            AddVariable("L:S_CDU1_KEY_LSK4L, number", v => S_CDU1_KEY_LSK4L = v);
            AddVariable("L:S_CDU1_KEY_LSK5L, number", v => S_CDU1_KEY_LSK5L = v);
            AddVariable("L:S_CDU1_KEY_LSK6L, number", v => S_CDU1_KEY_LSK6L = v);
            // The right line-select fields back indices 7 to 12 in CDUFNX320, after the left ones
            // at 1 to 6.
            AddVariable("L:S_CDU1_KEY_LSK1R, number", v => S_CDU1_KEY_LSK1R = v);
            AddVariable("L:S_CDU1_KEY_LSK2R, number", v => S_CDU1_KEY_LSK2R = v);
            AddVariable("L:S_CDU1_KEY_LSK3R, number", v => S_CDU1_KEY_LSK3R = v);
            AddVariable("L:S_CDU1_KEY_LSK4R, number", v => S_CDU1_KEY_LSK4R = v);
            AddVariable("L:S_CDU1_KEY_LSK5R, number", v => S_CDU1_KEY_LSK5R = v);
            AddVariable("L:S_CDU1_KEY_LSK6R, number", v => S_CDU1_KEY_LSK6R = v);
            // The fields from AIRPORT down to ARROW_UP back indices 13 to 30 of CDUFNX320. That
            // range skips 18 and 26, so this run has sixteen entries.
            AddVariable("L:S_CDU1_KEY_AIRPORT, number", v => S_CDU1_KEY_AIRPORT = v);
            AddVariable("L:S_CDU1_KEY_ATC_COM, number", v => S_CDU1_KEY_ATC_COM = v);
            AddVariable("L:S_CDU1_KEY_DATA, number", v => S_CDU1_KEY_DATA = v);
            AddVariable("L:S_CDU1_KEY_DIR, number", v => S_CDU1_KEY_DIR = v);
            AddVariable("L:S_CDU1_KEY_ARROW_DOWN, number", v => S_CDU1_KEY_ARROW_DOWN = v);
            AddVariable("L:S_CDU1_KEY_FPLN, number", v => S_CDU1_KEY_FPLN = v);
            AddVariable("L:S_CDU1_KEY_FUEL_PRED, number", v => S_CDU1_KEY_FUEL_PRED = v);
            AddVariable("L:S_CDU1_KEY_INIT, number", v => S_CDU1_KEY_INIT = v);
            AddVariable("L:S_CDU1_KEY_ARROW_LEFT, number", v => S_CDU1_KEY_ARROW_LEFT = v);
            AddVariable("L:S_CDU1_KEY_MENU, number", v => S_CDU1_KEY_MENU = v);
            AddVariable("L:S_CDU1_KEY_PERF, number", v => S_CDU1_KEY_PERF = v);
            AddVariable("L:S_CDU1_KEY_PROG, number", v => S_CDU1_KEY_PROG = v);
            AddVariable("L:S_CDU1_KEY_RAD_NAV, number", v => S_CDU1_KEY_RAD_NAV = v);
            AddVariable("L:S_CDU1_KEY_ARROW_RIGHT, number", v => S_CDU1_KEY_ARROW_RIGHT = v);
            AddVariable("L:S_CDU1_KEY_SEC_FPLN, number", v => S_CDU1_KEY_SEC_FPLN = v);
            AddVariable("L:S_CDU1_KEY_ARROW_UP, number", v => S_CDU1_KEY_ARROW_UP = v);
            // The digit, DOT and MINUS fields back indices 31 to 42. MINUS is the field behind the
            // index that both CDU tables label PLUS MINUS.
            AddVariable("L:S_CDU1_KEY_1, number", v => S_CDU1_KEY_1 = v);
            AddVariable("L:S_CDU1_KEY_2, number", v => S_CDU1_KEY_2 = v);
            AddVariable("L:S_CDU1_KEY_3, number", v => S_CDU1_KEY_3 = v);
            AddVariable("L:S_CDU1_KEY_4, number", v => S_CDU1_KEY_4 = v);
            AddVariable("L:S_CDU1_KEY_5, number", v => S_CDU1_KEY_5 = v);
            AddVariable("L:S_CDU1_KEY_6, number", v => S_CDU1_KEY_6 = v);
            AddVariable("L:S_CDU1_KEY_7, number", v => S_CDU1_KEY_7 = v);
            AddVariable("L:S_CDU1_KEY_8, number", v => S_CDU1_KEY_8 = v);
            AddVariable("L:S_CDU1_KEY_9, number", v => S_CDU1_KEY_9 = v);
            AddVariable("L:S_CDU1_KEY_0, number", v => S_CDU1_KEY_0 = v);
            AddVariable("L:S_CDU1_KEY_DOT, number", v => S_CDU1_KEY_DOT = v);
            AddVariable("L:S_CDU1_KEY_MINUS, number", v => S_CDU1_KEY_MINUS = v);
            // Letters A to Z back indices 43 to 68, one field per letter.
            AddVariable("L:S_CDU1_KEY_A, number", v => S_CDU1_KEY_A = v);
            AddVariable("L:S_CDU1_KEY_B, number", v => S_CDU1_KEY_B = v);
            AddVariable("L:S_CDU1_KEY_C, number", v => S_CDU1_KEY_C = v);
            AddVariable("L:S_CDU1_KEY_D, number", v => S_CDU1_KEY_D = v);
            AddVariable("L:S_CDU1_KEY_E, number", v => S_CDU1_KEY_E = v);
            AddVariable("L:S_CDU1_KEY_F, number", v => S_CDU1_KEY_F = v);
            AddVariable("L:S_CDU1_KEY_G, number", v => S_CDU1_KEY_G = v);
            AddVariable("L:S_CDU1_KEY_H, number", v => S_CDU1_KEY_H = v);
            AddVariable("L:S_CDU1_KEY_I, number", v => S_CDU1_KEY_I = v);
            AddVariable("L:S_CDU1_KEY_J, number", v => S_CDU1_KEY_J = v);
            AddVariable("L:S_CDU1_KEY_K, number", v => S_CDU1_KEY_K = v);
            AddVariable("L:S_CDU1_KEY_L, number", v => S_CDU1_KEY_L = v);
            AddVariable("L:S_CDU1_KEY_M, number", v => S_CDU1_KEY_M = v);
            AddVariable("L:S_CDU1_KEY_N, number", v => S_CDU1_KEY_N = v);
            AddVariable("L:S_CDU1_KEY_O, number", v => S_CDU1_KEY_O = v);
            AddVariable("L:S_CDU1_KEY_P, number", v => S_CDU1_KEY_P = v);
            AddVariable("L:S_CDU1_KEY_Q, number", v => S_CDU1_KEY_Q = v);
            AddVariable("L:S_CDU1_KEY_R, number", v => S_CDU1_KEY_R = v);
            AddVariable("L:S_CDU1_KEY_S, number", v => S_CDU1_KEY_S = v);
            AddVariable("L:S_CDU1_KEY_T, number", v => S_CDU1_KEY_T = v);
            AddVariable("L:S_CDU1_KEY_U, number", v => S_CDU1_KEY_U = v);
            AddVariable("L:S_CDU1_KEY_V, number", v => S_CDU1_KEY_V = v);
            AddVariable("L:S_CDU1_KEY_W, number", v => S_CDU1_KEY_W = v);
            AddVariable("L:S_CDU1_KEY_X, number", v => S_CDU1_KEY_X = v);
            AddVariable("L:S_CDU1_KEY_Y, number", v => S_CDU1_KEY_Y = v);
            AddVariable("L:S_CDU1_KEY_Z, number", v => S_CDU1_KEY_Z = v);
            // SLASH, SPACE, OVFY and CLEAR back the last four indices, 69 to 72. SLASH is the key
            // that the log reports as DIV.
            AddVariable("L:S_CDU1_KEY_SLASH, number", v => S_CDU1_KEY_SLASH = v);
            AddVariable("L:S_CDU1_KEY_SPACE, number", v => S_CDU1_KEY_SPACE = v);
            AddVariable("L:S_CDU1_KEY_OVFY, number", v => S_CDU1_KEY_OVFY = v);
            AddVariable("L:S_CDU1_KEY_CLEAR, number", v => S_CDU1_KEY_CLEAR = v);
            // The two ND knob values go to FNX320NDmode and FNX320NDRange rather than to
            // S_CDU1_KEY_* fields, so CDUFNX320 never reads them. They are added and removed in
            // the same calls as the CDU keys.
            AddVariable("L:S_FCU_EFIS1_ND_MODE, number", v => FNX320NDmode = v);
            AddVariable("L:S_FCU_EFIS1_ND_ZOOM, number", v => FNX320NDRange = v);
            // CDUFNX320 reads each S_CDU1_KEY_* field written above back as an int in its
            // buttonOffsets table. A new key's field needs that type, a line above this one, and
            // an index in both CDUFNX320 tables.
            systemlog("FNX3XX Lvars added");
        }
        /// <summary>
        /// This method unregisters every FNX CDU key variable and the two ND knob variables when
        /// that aircraft is unloaded. The list must match addFNXLvarData, the S_CDU1_KEY_* fields
        /// and the entries in the CDUFNX320 tables. A key left off here stays tracked after the
        /// aircraft changes.
        /// </summary>
        private void removeFNXLvarData()
        {
            // Each string repeats, character for character, one passed to AddVariable in
            // addFNXLvarData, including the ", number" suffix. The removals run in the same order
            // as the registrations.
            RemoveVariable("L:S_CDU1_KEY_LSK1L, number");
            RemoveVariable("L:S_CDU1_KEY_LSK2L, number");
            RemoveVariable("L:S_CDU1_KEY_LSK3L, number");
            RemoveVariable("L:S_CDU1_KEY_LSK4L, number");
            RemoveVariable("L:S_CDU1_KEY_LSK5L, number");
            RemoveVariable("L:S_CDU1_KEY_LSK6L, number");
            RemoveVariable("L:S_CDU1_KEY_LSK1R, number");
            RemoveVariable("L:S_CDU1_KEY_LSK2R, number");
            RemoveVariable("L:S_CDU1_KEY_LSK3R, number");
            RemoveVariable("L:S_CDU1_KEY_LSK4R, number");
            RemoveVariable("L:S_CDU1_KEY_LSK5R, number");
            RemoveVariable("L:S_CDU1_KEY_LSK6R, number");
            RemoveVariable("L:S_CDU1_KEY_AIRPORT, number");
            RemoveVariable("L:S_CDU1_KEY_ATC_COM, number");
            RemoveVariable("L:S_CDU1_KEY_DATA, number");
            RemoveVariable("L:S_CDU1_KEY_DIR, number");
            RemoveVariable("L:S_CDU1_KEY_ARROW_DOWN, number");
            RemoveVariable("L:S_CDU1_KEY_FPLN, number");
            RemoveVariable("L:S_CDU1_KEY_FUEL_PRED, number");
            RemoveVariable("L:S_CDU1_KEY_INIT, number");
            RemoveVariable("L:S_CDU1_KEY_ARROW_LEFT, number");
            RemoveVariable("L:S_CDU1_KEY_MENU, number");
            RemoveVariable("L:S_CDU1_KEY_PERF, number");
            RemoveVariable("L:S_CDU1_KEY_PROG, number");
            RemoveVariable("L:S_CDU1_KEY_RAD_NAV, number");
            RemoveVariable("L:S_CDU1_KEY_ARROW_RIGHT, number");
            RemoveVariable("L:S_CDU1_KEY_SEC_FPLN, number");
            RemoveVariable("L:S_CDU1_KEY_ARROW_UP, number");
            RemoveVariable("L:S_CDU1_KEY_1, number");
            RemoveVariable("L:S_CDU1_KEY_2, number");
            RemoveVariable("L:S_CDU1_KEY_3, number");
            RemoveVariable("L:S_CDU1_KEY_4, number");
            RemoveVariable("L:S_CDU1_KEY_5, number");
            RemoveVariable("L:S_CDU1_KEY_6, number");
            RemoveVariable("L:S_CDU1_KEY_7, number");
            RemoveVariable("L:S_CDU1_KEY_8, number");
            RemoveVariable("L:S_CDU1_KEY_9, number");
            RemoveVariable("L:S_CDU1_KEY_0, number");
            RemoveVariable("L:S_CDU1_KEY_DOT, number");
            RemoveVariable("L:S_CDU1_KEY_MINUS, number");
            RemoveVariable("L:S_CDU1_KEY_A, number");
            RemoveVariable("L:S_CDU1_KEY_B, number");
            RemoveVariable("L:S_CDU1_KEY_C, number");
            RemoveVariable("L:S_CDU1_KEY_D, number");
            RemoveVariable("L:S_CDU1_KEY_E, number");
            RemoveVariable("L:S_CDU1_KEY_F, number");
            RemoveVariable("L:S_CDU1_KEY_G, number");
            RemoveVariable("L:S_CDU1_KEY_H, number");
            RemoveVariable("L:S_CDU1_KEY_I, number");
            RemoveVariable("L:S_CDU1_KEY_J, number");
            RemoveVariable("L:S_CDU1_KEY_K, number");
            RemoveVariable("L:S_CDU1_KEY_L, number");
            RemoveVariable("L:S_CDU1_KEY_M, number");
            RemoveVariable("L:S_CDU1_KEY_N, number");
            RemoveVariable("L:S_CDU1_KEY_O, number");
            RemoveVariable("L:S_CDU1_KEY_P, number");
            RemoveVariable("L:S_CDU1_KEY_Q, number");
            RemoveVariable("L:S_CDU1_KEY_R, number");
            RemoveVariable("L:S_CDU1_KEY_S, number");
            RemoveVariable("L:S_CDU1_KEY_T, number");
            RemoveVariable("L:S_CDU1_KEY_U, number");
            RemoveVariable("L:S_CDU1_KEY_V, number");
            RemoveVariable("L:S_CDU1_KEY_W, number");
            RemoveVariable("L:S_CDU1_KEY_X, number");
            RemoveVariable("L:S_CDU1_KEY_Y, number");
            RemoveVariable("L:S_CDU1_KEY_Z, number");
            RemoveVariable("L:S_CDU1_KEY_SLASH, number");
            RemoveVariable("L:S_CDU1_KEY_SPACE, number");
            RemoveVariable("L:S_CDU1_KEY_OVFY, number");
            RemoveVariable("L:S_CDU1_KEY_CLEAR, number");
            // The ND knobs are removed last, as they were added last. Nothing in this method
            // resets FNX320NDmode or FNX320NDRange, so they keep their last values.
            RemoveVariable("L:S_FCU_EFIS1_ND_MODE, number");
            RemoveVariable("L:S_FCU_EFIS1_ND_ZOOM, number");
            // The S_CDU1_KEY_* fields are not cleared either, so a later CDUFNX320 call still
            // builds its numbers from whatever they last held.
            systemlog("FNX3XX Lvars removed");
        }
        /// <summary>
        /// PMDG 737 tracks the EXEC light and the switches that its AP ADDON handlers gate on
        /// (switch number = ROTOR_BRAKE code / 100).
        /// </summary>
        private void addPMDG737LvarData()
        {
            // ExecLight is passed as a method group rather than as a lambda that writes a field.
            // The 777 and SALTY747 sets pass the same handler, so one handler receives values from
            // each of these aircraft's EXEC variables while it is registered.
            AddVariable("L:switch_6042_73X, number", ExecLight);
            // Each of the remaining fourteen entries writes one PMDG737* field. The switch numbers
            // in the names are not in order, so the name, not the position, ties each variable to
            // its field.
            AddVariable("L:switch_122_73X, number", v => PMDG737Logo = v);
            AddVariable("L:switch_124_73X, number", v => PMDG737Beacon = v);
            AddVariable("L:switch_125_73X, number", v => PMDG737Wing = v);
            AddVariable("L:switch_113_73X, number", v => PMDG737LandingL = v);
            AddVariable("L:switch_114_73X, number", v => PMDG737LandingR = v);
            AddVariable("L:switch_115_73X, number", v => PMDG737RwyL = v);
            AddVariable("L:switch_116_73X, number", v => PMDG737RwyR = v);
            AddVariable("L:switch_117_73X, number", v => PMDG737Taxi = v);
            AddVariable("L:switch_156_73X, number", v => PMDG737AIWing = v);
            AddVariable("L:switch_157_73X, number", v => PMDG737AIEngL = v);
            AddVariable("L:switch_158_73X, number", v => PMDG737AIEngR = v);
            AddVariable("L:switch_135_73X, number", v => PMDG737AIWindow = v);
            AddVariable("L:switch_140_73X, number", v => PMDG737AIProbeL = v);
            AddVariable("L:switch_141_73X, number", v => PMDG737AIProbeR = v);
            systemlog("PMDG737 Lvars added");
        }
        /// <summary>
        /// Removes the same fifteen names that addPMDG737LvarData registers, in the same order. The
        /// PMDG737* fields are left holding their last values.
        /// </summary>
        private void removePMDG737LvarData()
        {
            RemoveVariable("L:switch_6042_73X, number");
            RemoveVariable("L:switch_122_73X, number");
            RemoveVariable("L:switch_124_73X, number");
            RemoveVariable("L:switch_125_73X, number");
            RemoveVariable("L:switch_113_73X, number");
            RemoveVariable("L:switch_114_73X, number");
            RemoveVariable("L:switch_115_73X, number");
            RemoveVariable("L:switch_116_73X, number");
            RemoveVariable("L:switch_117_73X, number");
            RemoveVariable("L:switch_156_73X, number");
            RemoveVariable("L:switch_157_73X, number");
            RemoveVariable("L:switch_158_73X, number");
            RemoveVariable("L:switch_135_73X, number");
            RemoveVariable("L:switch_140_73X, number");
            RemoveVariable("L:switch_141_73X, number");
            systemlog("PMDG737 Lvars removed");
        }
        /// <summary>
        /// Registers the 777 EXEC variable with the shared ExecLight handler, plus nine switch
        /// variables, each written to one PMDG777* field. These names use upper-case SWITCH and an
        /// _A suffix, unlike the 737's switch_..._73X names, so the two sets never share a name.
        /// </summary>
        private void addPMDG777LvarData()
        {
            AddVariable("L:SWITCH_3491_A, number", ExecLight);
            AddVariable("L:SWITCH_122_A, number", v => PMDG777Strobe = v);
            AddVariable("L:SWITCH_114_A, number", v => PMDG777Beacon = v);
            AddVariable("L:SWITCH_115_A, number", v => PMDG777Nav = v);
            AddVariable("L:SWITCH_117_A, number", v => PMDG777Wing = v);
            AddVariable("L:SWITCH_116_A, number", v => PMDG777Logo = v);
            AddVariable("L:SWITCH_119_A, number", v => PMDG777RwyL = v);
            // SWITCH_23_A sits among three-digit switch numbers but is an ordinary entry. Its
            // value goes to PMDG777Land.
            AddVariable("L:SWITCH_23_A, number", v => PMDG777Land = v);
            AddVariable("L:SWITCH_121_A, number", v => PMDG777Taxi = v);
            AddVariable("L:SWITCH_45_A, number", v => PMDG777AIWindow = v);
            systemlog("PMDG777 Lvars added");
        }
        /// <summary>
        /// Removes the ten names from addPMDG777LvarData in the same order, each string identical
        /// to its registration.
        /// </summary>
        private void removePMDG777LvarData()
        {
            RemoveVariable("L:SWITCH_3491_A, number");
            RemoveVariable("L:SWITCH_122_A, number");
            RemoveVariable("L:SWITCH_114_A, number");
            RemoveVariable("L:SWITCH_115_A, number");
            RemoveVariable("L:SWITCH_117_A, number");
            RemoveVariable("L:SWITCH_116_A, number");
            RemoveVariable("L:SWITCH_119_A, number");
            RemoveVariable("L:SWITCH_23_A, number");
            RemoveVariable("L:SWITCH_121_A, number");
            RemoveVariable("L:SWITCH_45_A, number");
            systemlog("PMDG777 Lvars removed");
        }
        /// <summary>
        /// Registers four variables, each with its own callback: the EXEC variable with the shared
        /// ExecLight handler, one de-ice variable, and the two ND knob variables written into
        /// SALTY747* fields.
        /// </summary>
        private void addSALTY747LvarData()
        {
            // FMC_EXEC_ACTIVE is routed to the same ExecLight handler as the EXEC switch variables
            // of the PMDG737 and PMDG777 sets.
            AddVariable("L:FMC_EXEC_ACTIVE, number", ExecLight);
            // Only DEICE_Airframe_1 is tracked from the de-ice group. Its value lands in
            // SALTY747AIWing.
            AddVariable("L:DEICE_Airframe_1, number", v => SALTY747AIWing = v);
            AddVariable("L:B747_8_MFD_NAV_MODE, number", v => SALTY747NDMode = v);
            AddVariable("L:B747_8_MFD_Range, number", v => SALTY747NDRange = v);
            systemlog("SALTY747 Lvars added");
        }
        /// <summary>
        /// Removes the four names from addSALTY747LvarData, in the same order.
        /// </summary>
        private void removeSALTY747LvarData()
        {
            RemoveVariable("L:FMC_EXEC_ACTIVE, number");
            RemoveVariable("L:DEICE_Airframe_1, number");
            RemoveVariable("L:B747_8_MFD_NAV_MODE, number");
            RemoveVariable("L:B747_8_MFD_Range, number");
            systemlog("SALTY747 Lvars removed");
        }
        /// <summary>
        /// Only writes the log line. It unregisters no variable and touches no field.
        /// </summary>
        private void removeINI310LvarData()
        {
            systemlog("INI310 Lvars removed");
        }
        /// <summary>
        /// Registers the two captain-side ND switch variables. These names end in ", Number" with a
        /// capital N, unlike most names in this file.
        /// </summary>
        private void addINI320LvarData()
        {
            AddVariable("L:INI_MAP_MODE_CAPT_SWITCH, Number", v => INI320NDMode = v);
            AddVariable("L:INI_MAP_RANGE_CAPT_SWITCH, Number", v => INI320NDRange = v);
            systemlog("INI320 Lvars added");
        }
        private void removeINI320LvarData()
        {
            // The remove strings keep the capital N of the add strings, so each one repeats its
            // registration exactly.
            RemoveVariable("L:INI_MAP_MODE_CAPT_SWITCH, Number");
            RemoveVariable("L:INI_MAP_RANGE_CAPT_SWITCH, Number");
            systemlog("INI320 Lvars removed");
        }
        /// <summary>
        /// Uses the INI_MAP_MODE_CAPT and INI_MAP_RANGE_CAPT names, which lack the _SWITCH suffix
        /// of the INI320 pair. The two INI sets therefore never share a variable name.
        /// </summary>
        private void addINI350LvarData()
        {
            AddVariable("L:INI_MAP_MODE_CAPT, Number", v => INI350NDMode = v);
            AddVariable("L:INI_MAP_RANGE_CAPT, Number", v => INI350NDRange = v);
            systemlog("INI350 Lvars added");
        }
        /// <summary>
        /// Removes the two INI350 names with the same capital-N unit text used when they were
        /// added.
        /// </summary>
        private void removeINI350LvarData()
        {
            RemoveVariable("L:INI_MAP_MODE_CAPT, Number");
            RemoveVariable("L:INI_MAP_RANGE_CAPT, Number");
            systemlog("INI350 Lvars removed");
        }
        /// <summary>
        /// FBW320 and ASOBO320 track the ND knobs that APADDONFBW320 steps.
        /// </summary>
        private void addFBW320LvarData()
        {
            // Both ND values are stored in FBW320NDmode and FBW320NDrange, the same fields that
            // addFBW380LvarData writes.
            AddVariable("L:A32NX_EFIS_L_ND_MODE, number", v => FBW320NDmode = v);
            AddVariable("L:A32NX_EFIS_L_ND_RANGE, number", v => FBW320NDrange = v);
            systemlog("FBW320 Lvars added");
        }
        /// <summary>
        /// Removes the two A32NX ND names. removeFBW380LvarData and removeHEAD330LvarData pass the
        /// same two strings, so all three removals act on identical names.
        /// </summary>
        private void removeFBW320LvarData()
        {
            RemoveVariable("L:A32NX_EFIS_L_ND_MODE, number");
            RemoveVariable("L:A32NX_EFIS_L_ND_RANGE, number");
            systemlog("FBW320 Lvars removed");
        }
        /// <summary>
        /// FBW380 and ASOBO380 share the A320's ND fields and add the overhead seatbelt switch.
        /// </summary>
        private void addFBW380LvarData()
        {
            // These two lines repeat the FBW320 registrations word for word. With this set loaded,
            // the ND values are read into FBW320NDmode and FBW320NDrange; no FBW380 ND fields
            // exist.
            AddVariable("L:A32NX_EFIS_L_ND_MODE, number", v => FBW320NDmode = v);
            AddVariable("L:A32NX_EFIS_L_ND_RANGE, number", v => FBW320NDrange = v);
            // The seatbelt switch is the only variable unique to this set. Its value goes to
            // FBW380Seatbelt.
            AddVariable("L:XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position, number", v => FBW380Seatbelt = v);
            systemlog("FBW380 Lvars added");
        }
        /// <summary>
        /// Removes both shared ND names and the seatbelt name. The ND strings are identical to
        /// those passed by removeFBW320LvarData and removeHEAD330LvarData.
        /// </summary>
        private void removeFBW380LvarData()
        {
            RemoveVariable("L:A32NX_EFIS_L_ND_MODE, number");
            RemoveVariable("L:A32NX_EFIS_L_ND_RANGE, number");
            RemoveVariable("L:XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position, number");
            systemlog("FBW380 Lvars removed");
        }
        /// <summary>
        /// HEADWIND330 reads the same ND variables as the FBW A320 into its own fields.
        /// </summary>
        private void addHEAD330LvarData()
        {
            // Uses the same two names as addFBW320LvarData, but these callbacks write
            // HEAD330NDmode and HEAD330NDrange. While only this set is registered, the FBW320
            // fields receive no updates.
            AddVariable("L:A32NX_EFIS_L_ND_MODE, number", v => HEAD330NDmode = v);
            AddVariable("L:A32NX_EFIS_L_ND_RANGE, number", v => HEAD330NDrange = v);
            systemlog("HEADWIND330 Lvars added");
        }
        /// <summary>
        /// Removes the two A32NX ND names that are shared with the FBW320 and FBW380 sets.
        /// </summary>
        private void removeHEAD330LvarData()
        {
            RemoveVariable("L:A32NX_EFIS_L_ND_MODE, number");
            RemoveVariable("L:A32NX_EFIS_L_ND_RANGE, number");
            systemlog("HEADWIND330 Lvars removed");
        }
        /// <summary>
        /// Like removeINI310LvarData, it only logs and unregisters nothing.
        /// </summary>
        private void removeLVFR340LvarData()
        {
            systemlog("LVFR340 Lvars removed");
        }
        /// <summary>
        /// The button index is a fixed keypad layout shared by every CDU handler. 1 to 6 are the
        /// left line-select keys and 7 to 12 the right ones, followed by the function keys, arrows,
        /// digits, letters and the bottom row, up to 72, with no gaps or duplicates.
        /// </summary>
        public void CDUFBW320(int buttonIndex)
        {
            // This dictionary maps button indices to their associated commands and labels
            var commandMap = new Dictionary<int, (string command, string label)>
            {
                {1,("(>H:A320_Neo_CDU_1_BTN_L1)", "L1")},
                {2,("(>H:A320_Neo_CDU_1_BTN_L2)", "L2")},
                {3,("(>H:A320_Neo_CDU_1_BTN_L3)", "L3")},
                {4,("(>H:A320_Neo_CDU_1_BTN_L4)", "L4")},
                {5,("(>H:A320_Neo_CDU_1_BTN_L5)", "L5")},
                {6,("(>H:A320_Neo_CDU_1_BTN_L6)", "L6")},
                {7,("(>H:A320_Neo_CDU_1_BTN_R1)", "R1")},
                {8,("(>H:A320_Neo_CDU_1_BTN_R2)", "R2") },
                {9,("(>H:A320_Neo_CDU_1_BTN_R3)", "R3")},
                {10,("(>H:A320_Neo_CDU_1_BTN_R4)", "R4")},
                {11,("(>H:A320_Neo_CDU_1_BTN_R5)", "R5")},
                {12,("(>H:A320_Neo_CDU_1_BTN_R6)", "R6")},
                {13,("(>H:A320_Neo_CDU_1_BTN_DIR)", "DIR")},
                {14,("(>H:A320_Neo_CDU_1_BTN_PROG)", "PROG")},
                {15,("(>H:A320_Neo_CDU_1_BTN_PERF)", "PERF") },
                {16,("(>H:A320_Neo_CDU_1_BTN_INIT)", "INIT")},
                {17,("(>H:A320_Neo_CDU_1_BTN_DATA)", "DATA")},
                {18,("", "null")},
                {19,("(>H:A320_Neo_CDU_1_BTN_FPLN)", "FPLN")},
                {20,("(>H:A320_Neo_CDU_1_BTN_RAD)", "RAD")},
                {21,("(>H:A320_Neo_CDU_1_BTN_FUEL)", "FUEL")},
                {22,("(>H:A320_Neo_CDU_1_BTN_SEC)", "SEC")},
                {23,("(>H:A320_Neo_CDU_1_BTN_ATC)", "ATC")},
                {24,("(>H:A320_Neo_CDU_1_BTN_MENU)", "MENU")},
                {25,("(>H:A320_Neo_CDU_1_BTN_AIRPORT)", "AIRPORT")},
                {26,("", "null")},
                {27,("(>H:A320_Neo_CDU_1_BTN_PREVPAGE)", "PREVPAGE")},
                {28,("(>H:A320_Neo_CDU_1_BTN_UP)", "UP")},
                {29,("(>H:A320_Neo_CDU_1_BTN_NEXTPAGE)", "NEXTPAGE")},
                {30,("(>H:A320_Neo_CDU_1_BTN_DOWN)", "DOWN")},
                {31,("(>H:A320_Neo_CDU_1_BTN_1)", "1")},
                {32,("(>H:A320_Neo_CDU_1_BTN_2)", "2")},
                {33,("(>H:A320_Neo_CDU_1_BTN_3)", "3")},
                {34,("(>H:A320_Neo_CDU_1_BTN_4)", "4")},
                {35,("(>H:A320_Neo_CDU_1_BTN_5)", "5")},
                {36,("(>H:A320_Neo_CDU_1_BTN_6)", "6")},
                {37,("(>H:A320_Neo_CDU_1_BTN_7)", "7")},
                {38,("(>H:A320_Neo_CDU_1_BTN_8)", "8")},
                {39,("(>H:A320_Neo_CDU_1_BTN_9)", "9")},
                {40,("(>H:A320_Neo_CDU_1_BTN_DOT)", "DOT")},
                {41,("(>H:A320_Neo_CDU_1_BTN_0)", "0")},
                {42,("(>H:A320_Neo_CDU_1_BTN_PLUSMINUS)", "PLUS MINUS")},
                {43,("(>H:A320_Neo_CDU_1_BTN_A)", "A")},
                {44,("(>H:A320_Neo_CDU_1_BTN_B)", "B")},
                {45,("(>H:A320_Neo_CDU_1_BTN_C)", "C")},
                {46,("(>H:A320_Neo_CDU_1_BTN_D)", "D")},
                {47,("(>H:A320_Neo_CDU_1_BTN_E)", "E")},
                {48,("(>H:A320_Neo_CDU_1_BTN_F)", "F")},
                {49,("(>H:A320_Neo_CDU_1_BTN_G)", "G")},
                {50,("(>H:A320_Neo_CDU_1_BTN_H)", "H")},
                {51,("(>H:A320_Neo_CDU_1_BTN_I)", "I")},
                {52,("(>H:A320_Neo_CDU_1_BTN_J)", "J")},
                {53,("(>H:A320_Neo_CDU_1_BTN_K)", "K")},
                {54,("(>H:A320_Neo_CDU_1_BTN_L)", "L")},
                {55,("(>H:A320_Neo_CDU_1_BTN_M)", "M")},
                {56,("(>H:A320_Neo_CDU_1_BTN_N)", "N")},
                {57,("(>H:A320_Neo_CDU_1_BTN_O)", "O")},
                {58,("(>H:A320_Neo_CDU_1_BTN_P)", "P")},
                {59,("(>H:A320_Neo_CDU_1_BTN_Q)", "Q")},
                {60,("(>H:A320_Neo_CDU_1_BTN_R)", "R")},
                {61,("(>H:A320_Neo_CDU_1_BTN_S)", "S")},
                {62,("(>H:A320_Neo_CDU_1_BTN_T)", "T")},
                {63,("(>H:A320_Neo_CDU_1_BTN_U)", "U")},
                {64,("(>H:A320_Neo_CDU_1_BTN_V)", "V")},
                {65,("(>H:A320_Neo_CDU_1_BTN_W)", "W")},
                {66,("(>H:A320_Neo_CDU_1_BTN_X)", "X")},
                {67,("(>H:A320_Neo_CDU_1_BTN_Y)", "Y")},
                {68,("(>H:A320_Neo_CDU_1_BTN_Z)", "Z")},
                {69,("(>H:A320_Neo_CDU_1_BTN_DIV)", "DIV")},
                {70,("(>H:A320_Neo_CDU_1_BTN_SP)", "SPACE")},
                {71,("(>H:A320_Neo_CDU_1_BTN_OVFY)", "OVFY")},
                {72,("(>H:A320_Neo_CDU_1_BTN_CLR)", "CLR")}
            };

            // Extract the command and label for the given button index
            if (commandMap.TryGetValue(buttonIndex, out var commandInfo))
            {
                // The table is rebuilt on every call, so an edit to it takes effect on the next
                // press. For the placeholder indices 18 and 26, a successful lookup gives the
                // empty string as the command and the text "null" as the label, not a null
                // reference.
                string command = commandInfo.command;
                string label = commandInfo.label;

                // Execute the command and log the event
                ExecuteCalculatorCode(command);
                // For indices 18 and 26, the empty command is still passed to
                // ExecuteCalculatorCode above, and the log then reads " FBW320, null". The label
                // is used only for this log line, and the leading space is part of the logged
                // text.
                inputlog($" FBW320, {label}");
            }
            else
            {
                // Reached for any index outside 1 to 72, such as 0 or 73. Nothing is executed in
                // that case.
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// Chooses the long-press clear action by the exact, case-sensitive text of
        /// loadedplanelabel. FBW320 and HEADWIND330 write 1 to A32NX_MCDU_CLR_Pressed, and ASOBO320
        /// fires the CLR_Long H event. Any other text, including an empty label, sends nothing.
        /// </summary>
        public void FBWclrlongpress()
        {
            if (loadedplanelabel.Text == "FBW320" || loadedplanelabel.Text == "HEADWIND330") { ExecuteCalculatorCode("1 (>L:A32NX_MCDU_CLR_Pressed)"); }
            else if (loadedplanelabel.Text == "ASOBO320") { ExecuteCalculatorCode("(>H:A320_Neo_CDU_1_BTN_CLR_Long)"); }
            // This log line is written for every label, including those for which no calculator
            // code was sent.
            inputlog("Clear scratchpad");
        }
        /// <summary>
        /// Uses the same 1-to-72 layout as CDUFBW320, but each command is only the store half of an
        /// RPN expression. The value to store is prepended at press time from buttonOffsets, which
        /// copies the current S_CDU1_KEY_* field values each time the method runs.
        /// </summary>
        public void CDUFNX320(int buttonIndex)
        {
            // This dictionary maps button indices to their associated commands and labels
            var commandMap = new Dictionary<int, (string command, string label)>
            {
                {1,("(>L:S_CDU1_KEY_LSK1L)", "L1")},
                {2,("(>L:S_CDU1_KEY_LSK2L)", "L2")},
                {3,("(>L:S_CDU1_KEY_LSK3L)", "L3")},
                {4,("(>L:S_CDU1_KEY_LSK4L)", "L4")},
                {5,("(>L:S_CDU1_KEY_LSK5L)", "L5")},
                {6,("(>L:S_CDU1_KEY_LSK6L)", "L6")},
                {7,("(>L:S_CDU1_KEY_LSK1R)", "R1")},
                {8,("(>L:S_CDU1_KEY_LSK2R)", "R2") },
                {9,("(>L:S_CDU1_KEY_LSK3R)", "R3")},
                {10,("(>L:S_CDU1_KEY_LSK4R)", "R4")},
                {11,("(>L:S_CDU1_KEY_LSK5R)", "R5")},
                {12,("(>L:S_CDU1_KEY_LSK6R)", "R6")},
                {13,("(>L:S_CDU1_KEY_DIR)", "DIR")},
                {14,("(>L:S_CDU1_KEY_PROG)", "PROG")},
                {15,("(>L:S_CDU1_KEY_PERF)", "PERF") },
                {16,("(>L:S_CDU1_KEY_INIT)", "INIT")},
                {17,("(>L:S_CDU1_KEY_DATA)", "DATA")},
                {18,("", "")},
                {19,("(>L:S_CDU1_KEY_FPLN)", "FPLN")},
                {20,("(>L:S_CDU1_KEY_RAD_NAV)", "RAD_NAV")},
                {21,("(>L:S_CDU1_KEY_FUEL_PRED)", "FUEL_PRED")},
                {22,("(>L:S_CDU1_KEY_SEC_FPLN)", "SEC_FPLN")},
                {23,("(>L:S_CDU1_KEY_ATC_COM)", "ATC")},
                {24,("(>L:S_CDU1_KEY_MENU)", "MENU")},
                {25,("(>L:S_CDU1_KEY_AIRPORT)", "AIRPORT")},
                {26,("", "")},
                {27,("(>L:S_CDU1_KEY_ARROW_LEFT)", "PREVPAGE")},
                {28,("(>L:S_CDU1_KEY_ARROW_UP)", "UP")},
                {29,("(>L:S_CDU1_KEY_ARROW_RIGHT)", "NEXTPAGE")},
                {30,("(>L:S_CDU1_KEY_ARROW_DOWN)", "DOWN")},
                {31,("(>L:S_CDU1_KEY_1)", "1")},
                {32,("(>L:S_CDU1_KEY_2)", "2")},
                {33,("(>L:S_CDU1_KEY_3)", "3")},
                {34,("(>L:S_CDU1_KEY_4)", "4")},
                {35,("(>L:S_CDU1_KEY_5)", "5")},
                {36,("(>L:S_CDU1_KEY_6)", "6")},
                {37,("(>L:S_CDU1_KEY_7)", "7")},
                {38,("(>L:S_CDU1_KEY_8)", "8")},
                {39,("(>L:S_CDU1_KEY_9)", "9")},
                {40,("(>L:S_CDU1_KEY_DOT)", "DOT")},
                {41,("(>L:S_CDU1_KEY_0)", "0")},
                {42,("(>L:S_CDU1_KEY_MINUS)", "PLUS MINUS")},
                {43,("(>L:S_CDU1_KEY_A)", "A")},
                {44,("(>L:S_CDU1_KEY_B)", "B")},
                {45,("(>L:S_CDU1_KEY_C)", "C")},
                {46,("(>L:S_CDU1_KEY_D)", "D")},
                {47,("(>L:S_CDU1_KEY_E)", "E")},
                {48,("(>L:S_CDU1_KEY_F)", "F")},
                {49,("(>L:S_CDU1_KEY_G)", "G")},
                {50,("(>L:S_CDU1_KEY_H)", "H")},
                {51,("(>L:S_CDU1_KEY_I)", "I")},
                {52,("(>L:S_CDU1_KEY_J)", "J")},
                {53,("(>L:S_CDU1_KEY_K)", "K")},
                {54,("(>L:S_CDU1_KEY_L)", "L")},
                {55,("(>L:S_CDU1_KEY_M)", "M")},
                {56,("(>L:S_CDU1_KEY_N)", "N")},
                {57,("(>L:S_CDU1_KEY_O)", "O")},
                {58,("(>L:S_CDU1_KEY_P)", "P")},
                {59,("(>L:S_CDU1_KEY_Q)", "Q")},
                {60,("(>L:S_CDU1_KEY_R)", "R")},
                {61,("(>L:S_CDU1_KEY_S)", "S")},
                {62,("(>L:S_CDU1_KEY_T)", "T")},
                {63,("(>L:S_CDU1_KEY_U)", "U")},
                {64,("(>L:S_CDU1_KEY_V)", "V")},
                {65,("(>L:S_CDU1_KEY_W)", "W")},
                {66,("(>L:S_CDU1_KEY_X)", "X")},
                {67,("(>L:S_CDU1_KEY_Y)", "Y")},
                {68,("(>L:S_CDU1_KEY_Z)", "Z")},
                {69,("(>L:S_CDU1_KEY_SLASH)", "DIV")},
                {70,("(>L:S_CDU1_KEY_SPACE)", "SPACE")},
                {71,("(>L:S_CDU1_KEY_OVFY)", "OVFY")},
                {72,("(>L:S_CDU1_KEY_CLEAR)", "CLEAR")}
            };

            // Mapping button indices to Sim variable offsets
            var buttonOffsets = new Dictionary<int, int>
            {
                { 1, S_CDU1_KEY_LSK1L },
                { 2, S_CDU1_KEY_LSK2L },
                { 3, S_CDU1_KEY_LSK3L },
                { 4, S_CDU1_KEY_LSK4L },
                { 5, S_CDU1_KEY_LSK5L },
                { 6, S_CDU1_KEY_LSK6L },
                { 7, S_CDU1_KEY_LSK1R },
                { 8, S_CDU1_KEY_LSK2R },
                { 9, S_CDU1_KEY_LSK3R },
                { 10, S_CDU1_KEY_LSK4R },
                { 11, S_CDU1_KEY_LSK5R },
                { 12, S_CDU1_KEY_LSK6R },
                { 13, S_CDU1_KEY_DIR },
                { 14, S_CDU1_KEY_PROG },
                { 15, S_CDU1_KEY_PERF },
                { 16, S_CDU1_KEY_INIT },
                { 17, S_CDU1_KEY_DATA },
                { 19, S_CDU1_KEY_FPLN },
                { 20, S_CDU1_KEY_RAD_NAV },
                { 21, S_CDU1_KEY_FUEL_PRED },
                { 22, S_CDU1_KEY_SEC_FPLN },
                { 23, S_CDU1_KEY_ATC_COM },
                { 24, S_CDU1_KEY_MENU },
                { 25, S_CDU1_KEY_AIRPORT },
                { 27, S_CDU1_KEY_ARROW_LEFT },
                { 28, S_CDU1_KEY_ARROW_UP },
                { 29, S_CDU1_KEY_ARROW_RIGHT },
                { 30, S_CDU1_KEY_ARROW_DOWN },
                { 31, S_CDU1_KEY_1 },
                { 32, S_CDU1_KEY_2 },
                { 33, S_CDU1_KEY_3 },
                { 34, S_CDU1_KEY_4 },
                { 35, S_CDU1_KEY_5 },
                { 36, S_CDU1_KEY_6 },
                { 37, S_CDU1_KEY_7 },
                { 38, S_CDU1_KEY_8 },
                { 39, S_CDU1_KEY_9 },
                { 40, S_CDU1_KEY_DOT },
                { 41, S_CDU1_KEY_0 },
                { 42, S_CDU1_KEY_MINUS },
                { 43, S_CDU1_KEY_A },
                { 44, S_CDU1_KEY_B },
                { 45, S_CDU1_KEY_C },
                { 46, S_CDU1_KEY_D },
                { 47, S_CDU1_KEY_E },
                { 48, S_CDU1_KEY_F },
                { 49, S_CDU1_KEY_G },
                { 50, S_CDU1_KEY_H },
                { 51, S_CDU1_KEY_I },
                { 52, S_CDU1_KEY_J },
                { 53, S_CDU1_KEY_K },
                { 54, S_CDU1_KEY_L },
                { 55, S_CDU1_KEY_M },
                { 56, S_CDU1_KEY_N },
                { 57, S_CDU1_KEY_O },
                { 58, S_CDU1_KEY_P },
                { 59, S_CDU1_KEY_Q },
                { 60, S_CDU1_KEY_R },
                { 61, S_CDU1_KEY_S },
                { 62, S_CDU1_KEY_T },
                { 63, S_CDU1_KEY_U },
                { 64, S_CDU1_KEY_V },
                { 65, S_CDU1_KEY_W },
                { 66, S_CDU1_KEY_X },
                { 67, S_CDU1_KEY_Y },
                { 68, S_CDU1_KEY_Z },
                { 69, S_CDU1_KEY_SLASH },
                { 70, S_CDU1_KEY_SPACE },
                { 71, S_CDU1_KEY_OVFY },
                { 72, S_CDU1_KEY_CLEAR }
            };

            // Extract the command and label for the given button index
            if (commandMap.TryGetValue(buttonIndex, out var commandInfo))
            {
                // The label feeds only the log line below and never affects what is sent.
                string label = commandInfo.label;


                // Indices 18 and 26 have entries in commandMap but none in
                // buttonOffsets. For them, number stays empty and the command is a single space,
                // since both the number and the command text are empty, so nothing is sent.
                string number = "";
                // Get the offset for the command
                if (buttonOffsets.TryGetValue(buttonIndex, out var offset))
                {
                    // The value written is the key's last-read value plus 2, so it always differs
                    // from what was last reported. Example: if S_CDU1_KEY_A last held 4, index 43
                    // builds "6 (>L:S_CDU1_KEY_A)", storing 6. If the callback never ran, whatever
                    // the field currently holds is used.
                    number = (offset + 2).ToString();
                }

                // Execute the command and log the event
                var command = $"{number} {commandInfo.command}";
                // The calculator string is the number, a space, then the store command. The number
                // is pushed first, and (>L:...) then pops it into the variable.
                ExecuteCalculatorCode(command);
                // Unlike the FBW320 log, this line includes the numeric index. For 18 and 26 it
                // ends with an empty label after the comma.
                inputlog($"CDU : {buttonIndex} pressed, FNX3XX, {label}");
            }
            else
            {
                // Indices outside 1 to 72 end up here without executing anything, and
                // buttonOffsets is never consulted for them.
                inputlog("Invalid button index or no command associated.");
            }
        }
    }
}
