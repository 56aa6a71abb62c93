/*
 * Supplies fixed strings. Most methods pass a constant to String_Decoder.decode and return what it
 * gives back. get_text_07 and the get_encoded_text_* methods return their constant unchanged, and
 * get_ellipsis returns "...", the same token that Messages.Add_MESSAGE replaces with a parameter.
 * Every method carries DebuggerHidden, so the debugger neither steps into nor stops inside them.
 */
using System.Diagnostics;

namespace JavaCPlusConsole
{
    public static partial class Resources
    {
        [DebuggerHidden]
        public static string get_text_01()
        {
            return String_Decoder.decode("ibsesrearwotgfeobsa ostichpte leesauc nootp ndrepzcihraoahrteumac redniot Methrtl ktwoanp fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid");
        }

        [DebuggerHidden]
        internal static string get_text_02()
        {
            return String_Decoder.decode("yHClVmotMhk.ocPrnLtN");
        }

        [DebuggerHidden]
        public static string get_text_03()
        {
            return String_Decoder.decode("pOr.jcmnbId x,psunFojirtTuflDoiSo reWr2aowytufgo4Sa AenlbbFidgSnlaDTe c©xtUhygrirrRyopkopCgVon");
        }

        [DebuggerHidden]
        internal static string get_text_04()
        {
            return String_Decoder.decode("UmneSdOoHcl_EgzeqrN_JdwrNa_dRndaKtGsQjCs");
        }

        [DebuggerHidden]
        internal static string get_text_05()
        {
            return String_Decoder.decode("uyhrsenbPmGugnn_GrkegdQrWownSH");
        }

        [DebuggerHidden]
        internal static string get_text_06()
        {
            return String_Decoder.decode("XppstkociiEtxDfB");
        }

        /// <summary>
        /// Returned as is, without the decode step its neighbours apply, so callers receive the
        /// literal.
        /// </summary>
        [DebuggerHidden]
        internal static string get_text_07()
        {
            return "klaesdkoqcf_egbebri_ndaeptuardmiblgatvznxisxds";
        }

        /// <summary>
        /// Decodes the constant from get_encoded_text_08, so the encoded and decoded forms come
        /// from one literal, and editing that literal changes both.
        /// </summary>
        [DebuggerHidden]
        public static string get_text_08()
        {
            return String_Decoder.decode(get_encoded_text_08());
        }

        /// <summary>
        /// Public, so callers can get the undecoded form as well as the get_text_08 result.
        /// </summary>
        [DebuggerHidden]
        public static string get_encoded_text_08()
        {
            return "sochmcmtdiawpsp_sltloihkehop";
        }

        /// <summary>
        /// Works like get_text_08: the decoded result always follows the constant in
        /// get_encoded_text_09.
        /// </summary>
        [DebuggerHidden]
        public static string get_text_09()
        {
            return String_Decoder.decode(get_encoded_text_09());
        }

        [DebuggerHidden]
        public static string get_encoded_text_09()
        {
            return "iso?!riestjruebvpneoacq lswiphftz cetdiawmp soghkWehoP";
        }

        [DebuggerHidden]
        public static string get_text_10()
        {
            return String_Decoder.decode("pOrsunFojirtTuflDoiSo reWr2aowytufgo4Sa AenlbbFidgSnlaDTe UtycrartRnoopCgVon");
        }

        [DebuggerHidden]
        public static string get_text_11()
        {
            return String_Decoder.decode("XNRnAoYidsFrpeevunwoHcz qeenjiUlz qdknkaImJmQoLcX ztOrco pcpluxs  ptloTnI KsBeboHdj JndoIiqtqiSdGET weGerrlFj xeqhKTYBYg");
        }

        [DebuggerHidden]
        public static string get_text_12()
        {
            return String_Decoder.decode("LbLebtCijsYbxeDwL CrzuuoJ RtViVssiPvp C,lnsoQiEtcixdFEO vmvuSiGmoemrePo WezhptA peOshaIhDcCrMuppo aozTIUwz");
        }

        [DebuggerHidden]
        internal static string get_text_13()
        {
            return String_Decoder.decode("CXlnMoAiltriudDEK XePeYrWFd veKhbtu wrOotfm  tvuYpzttuEor hdVeowVoAlBlCaF deXhHtE pfzoR GdBnPEaptS");
        }

        [DebuggerHidden]
        public static string get_text_14()
        {
            return String_Decoder.decode("LBHnooHiTtaipdCEn weLeKrgFrvUk");
        }

        [DebuggerHidden]
        internal static string get_text_15()
        {
            return String_Decoder.decode("BQ tmuUpMtRuMoW rnBoAiqsprAeavcnHoocn SsUtKiomiiblRJLe");
        }

        [DebuggerHidden]
        internal static string get_text_16()
        {
            return String_Decoder.decode("AS tkedpapPianCsS prreYpc jsPeHnKiKlAODj");
        }

        [DebuggerHidden]
        internal static string get_text_17()
        {
            return String_Decoder.decode("W LeTlBiKfT OrjeWpD lsUeRnPiPlVTIY");
        }

        /// <summary>
        /// Gives callers the placeholder token as a value; Messages uses the same three characters
        /// as a literal in its substitution checks.
        /// </summary>
        [DebuggerHidden]
        internal static string get_ellipsis()
        {
            return "...";
        }
    }
}
