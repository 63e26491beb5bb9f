namespace TALVALIX {
    // Image holder of the 326 ACPI class icons _0 ... _325 over the embedded resources "TALVALIX.ACPI_Controls_Symbols"
    // (TALVALIX.ACPI_Controls_Symbols.resx; missing art is one blank placeholder).
    internal class ACPI_Controls_Symbols {

        internal const int Count = 326;

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        private static readonly System.Drawing.Bitmap[] symbols = new System.Drawing.Bitmap[Count];

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TALVALIX.ACPI_Controls_Symbols", typeof(ACPI_Controls_Symbols).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static System.Drawing.Bitmap GetSymbol(int index) {
            if (symbols[index] == null) {
                symbols[index] = (System.Drawing.Bitmap)ResourceManager.GetObject("_" + index, resourceCulture);
            }
            return symbols[index];
        }

        internal static void Dispose() {
            for (int i = 0; i < Count; i++) {
                if (symbols[i] != null) {
                    symbols[i].Dispose();
                    symbols[i] = null;
                }
            }
        }

        internal static System.Drawing.Bitmap _0 { get { return GetSymbol(0); } }
        internal static System.Drawing.Bitmap _1 { get { return GetSymbol(1); } }
        internal static System.Drawing.Bitmap _2 { get { return GetSymbol(2); } }
        internal static System.Drawing.Bitmap _3 { get { return GetSymbol(3); } }
        internal static System.Drawing.Bitmap _4 { get { return GetSymbol(4); } }
        internal static System.Drawing.Bitmap _5 { get { return GetSymbol(5); } }
        internal static System.Drawing.Bitmap _6 { get { return GetSymbol(6); } }
        internal static System.Drawing.Bitmap _7 { get { return GetSymbol(7); } }
        internal static System.Drawing.Bitmap _8 { get { return GetSymbol(8); } }
        internal static System.Drawing.Bitmap _9 { get { return GetSymbol(9); } }
        internal static System.Drawing.Bitmap _10 { get { return GetSymbol(10); } }
        internal static System.Drawing.Bitmap _11 { get { return GetSymbol(11); } }
        internal static System.Drawing.Bitmap _12 { get { return GetSymbol(12); } }
        internal static System.Drawing.Bitmap _13 { get { return GetSymbol(13); } }
        internal static System.Drawing.Bitmap _14 { get { return GetSymbol(14); } }
        internal static System.Drawing.Bitmap _15 { get { return GetSymbol(15); } }
        internal static System.Drawing.Bitmap _16 { get { return GetSymbol(16); } }
        internal static System.Drawing.Bitmap _17 { get { return GetSymbol(17); } }
        internal static System.Drawing.Bitmap _18 { get { return GetSymbol(18); } }
        internal static System.Drawing.Bitmap _19 { get { return GetSymbol(19); } }
        internal static System.Drawing.Bitmap _20 { get { return GetSymbol(20); } }
        internal static System.Drawing.Bitmap _21 { get { return GetSymbol(21); } }
        internal static System.Drawing.Bitmap _22 { get { return GetSymbol(22); } }
        internal static System.Drawing.Bitmap _23 { get { return GetSymbol(23); } }
        internal static System.Drawing.Bitmap _24 { get { return GetSymbol(24); } }
        internal static System.Drawing.Bitmap _25 { get { return GetSymbol(25); } }
        internal static System.Drawing.Bitmap _26 { get { return GetSymbol(26); } }
        internal static System.Drawing.Bitmap _27 { get { return GetSymbol(27); } }
        internal static System.Drawing.Bitmap _28 { get { return GetSymbol(28); } }
        internal static System.Drawing.Bitmap _29 { get { return GetSymbol(29); } }
        internal static System.Drawing.Bitmap _30 { get { return GetSymbol(30); } }
        internal static System.Drawing.Bitmap _31 { get { return GetSymbol(31); } }
        internal static System.Drawing.Bitmap _32 { get { return GetSymbol(32); } }
        internal static System.Drawing.Bitmap _33 { get { return GetSymbol(33); } }
        internal static System.Drawing.Bitmap _34 { get { return GetSymbol(34); } }
        internal static System.Drawing.Bitmap _35 { get { return GetSymbol(35); } }
        internal static System.Drawing.Bitmap _36 { get { return GetSymbol(36); } }
        internal static System.Drawing.Bitmap _37 { get { return GetSymbol(37); } }
        internal static System.Drawing.Bitmap _38 { get { return GetSymbol(38); } }
        internal static System.Drawing.Bitmap _39 { get { return GetSymbol(39); } }
        internal static System.Drawing.Bitmap _40 { get { return GetSymbol(40); } }
        internal static System.Drawing.Bitmap _41 { get { return GetSymbol(41); } }
        internal static System.Drawing.Bitmap _42 { get { return GetSymbol(42); } }
        internal static System.Drawing.Bitmap _43 { get { return GetSymbol(43); } }
        internal static System.Drawing.Bitmap _44 { get { return GetSymbol(44); } }
        internal static System.Drawing.Bitmap _45 { get { return GetSymbol(45); } }
        internal static System.Drawing.Bitmap _46 { get { return GetSymbol(46); } }
        internal static System.Drawing.Bitmap _47 { get { return GetSymbol(47); } }
        internal static System.Drawing.Bitmap _48 { get { return GetSymbol(48); } }
        internal static System.Drawing.Bitmap _49 { get { return GetSymbol(49); } }
        internal static System.Drawing.Bitmap _50 { get { return GetSymbol(50); } }
        internal static System.Drawing.Bitmap _51 { get { return GetSymbol(51); } }
        internal static System.Drawing.Bitmap _52 { get { return GetSymbol(52); } }
        internal static System.Drawing.Bitmap _53 { get { return GetSymbol(53); } }
        internal static System.Drawing.Bitmap _54 { get { return GetSymbol(54); } }
        internal static System.Drawing.Bitmap _55 { get { return GetSymbol(55); } }
        internal static System.Drawing.Bitmap _56 { get { return GetSymbol(56); } }
        internal static System.Drawing.Bitmap _57 { get { return GetSymbol(57); } }
        internal static System.Drawing.Bitmap _58 { get { return GetSymbol(58); } }
        internal static System.Drawing.Bitmap _59 { get { return GetSymbol(59); } }
        internal static System.Drawing.Bitmap _60 { get { return GetSymbol(60); } }
        internal static System.Drawing.Bitmap _61 { get { return GetSymbol(61); } }
        internal static System.Drawing.Bitmap _62 { get { return GetSymbol(62); } }
        internal static System.Drawing.Bitmap _63 { get { return GetSymbol(63); } }
        internal static System.Drawing.Bitmap _64 { get { return GetSymbol(64); } }
        internal static System.Drawing.Bitmap _65 { get { return GetSymbol(65); } }
        internal static System.Drawing.Bitmap _66 { get { return GetSymbol(66); } }
        internal static System.Drawing.Bitmap _67 { get { return GetSymbol(67); } }
        internal static System.Drawing.Bitmap _68 { get { return GetSymbol(68); } }
        internal static System.Drawing.Bitmap _69 { get { return GetSymbol(69); } }
        internal static System.Drawing.Bitmap _70 { get { return GetSymbol(70); } }
        internal static System.Drawing.Bitmap _71 { get { return GetSymbol(71); } }
        internal static System.Drawing.Bitmap _72 { get { return GetSymbol(72); } }
        internal static System.Drawing.Bitmap _73 { get { return GetSymbol(73); } }
        internal static System.Drawing.Bitmap _74 { get { return GetSymbol(74); } }
        internal static System.Drawing.Bitmap _75 { get { return GetSymbol(75); } }
        internal static System.Drawing.Bitmap _76 { get { return GetSymbol(76); } }
        internal static System.Drawing.Bitmap _77 { get { return GetSymbol(77); } }
        internal static System.Drawing.Bitmap _78 { get { return GetSymbol(78); } }
        internal static System.Drawing.Bitmap _79 { get { return GetSymbol(79); } }
        internal static System.Drawing.Bitmap _80 { get { return GetSymbol(80); } }
        internal static System.Drawing.Bitmap _81 { get { return GetSymbol(81); } }
        internal static System.Drawing.Bitmap _82 { get { return GetSymbol(82); } }
        internal static System.Drawing.Bitmap _83 { get { return GetSymbol(83); } }
        internal static System.Drawing.Bitmap _84 { get { return GetSymbol(84); } }
        internal static System.Drawing.Bitmap _85 { get { return GetSymbol(85); } }
        internal static System.Drawing.Bitmap _86 { get { return GetSymbol(86); } }
        internal static System.Drawing.Bitmap _87 { get { return GetSymbol(87); } }
        internal static System.Drawing.Bitmap _88 { get { return GetSymbol(88); } }
        internal static System.Drawing.Bitmap _89 { get { return GetSymbol(89); } }
        internal static System.Drawing.Bitmap _90 { get { return GetSymbol(90); } }
        internal static System.Drawing.Bitmap _91 { get { return GetSymbol(91); } }
        internal static System.Drawing.Bitmap _92 { get { return GetSymbol(92); } }
        internal static System.Drawing.Bitmap _93 { get { return GetSymbol(93); } }
        internal static System.Drawing.Bitmap _94 { get { return GetSymbol(94); } }
        internal static System.Drawing.Bitmap _95 { get { return GetSymbol(95); } }
        internal static System.Drawing.Bitmap _96 { get { return GetSymbol(96); } }
        internal static System.Drawing.Bitmap _97 { get { return GetSymbol(97); } }
        internal static System.Drawing.Bitmap _98 { get { return GetSymbol(98); } }
        internal static System.Drawing.Bitmap _99 { get { return GetSymbol(99); } }
        internal static System.Drawing.Bitmap _100 { get { return GetSymbol(100); } }
        internal static System.Drawing.Bitmap _101 { get { return GetSymbol(101); } }
        internal static System.Drawing.Bitmap _102 { get { return GetSymbol(102); } }
        internal static System.Drawing.Bitmap _103 { get { return GetSymbol(103); } }
        internal static System.Drawing.Bitmap _104 { get { return GetSymbol(104); } }
        internal static System.Drawing.Bitmap _105 { get { return GetSymbol(105); } }
        internal static System.Drawing.Bitmap _106 { get { return GetSymbol(106); } }
        internal static System.Drawing.Bitmap _107 { get { return GetSymbol(107); } }
        internal static System.Drawing.Bitmap _108 { get { return GetSymbol(108); } }
        internal static System.Drawing.Bitmap _109 { get { return GetSymbol(109); } }
        internal static System.Drawing.Bitmap _110 { get { return GetSymbol(110); } }
        internal static System.Drawing.Bitmap _111 { get { return GetSymbol(111); } }
        internal static System.Drawing.Bitmap _112 { get { return GetSymbol(112); } }
        internal static System.Drawing.Bitmap _113 { get { return GetSymbol(113); } }
        internal static System.Drawing.Bitmap _114 { get { return GetSymbol(114); } }
        internal static System.Drawing.Bitmap _115 { get { return GetSymbol(115); } }
        internal static System.Drawing.Bitmap _116 { get { return GetSymbol(116); } }
        internal static System.Drawing.Bitmap _117 { get { return GetSymbol(117); } }
        internal static System.Drawing.Bitmap _118 { get { return GetSymbol(118); } }
        internal static System.Drawing.Bitmap _119 { get { return GetSymbol(119); } }
        internal static System.Drawing.Bitmap _120 { get { return GetSymbol(120); } }
        internal static System.Drawing.Bitmap _121 { get { return GetSymbol(121); } }
        internal static System.Drawing.Bitmap _122 { get { return GetSymbol(122); } }
        internal static System.Drawing.Bitmap _123 { get { return GetSymbol(123); } }
        internal static System.Drawing.Bitmap _124 { get { return GetSymbol(124); } }
        internal static System.Drawing.Bitmap _125 { get { return GetSymbol(125); } }
        internal static System.Drawing.Bitmap _126 { get { return GetSymbol(126); } }
        internal static System.Drawing.Bitmap _127 { get { return GetSymbol(127); } }
        internal static System.Drawing.Bitmap _128 { get { return GetSymbol(128); } }
        internal static System.Drawing.Bitmap _129 { get { return GetSymbol(129); } }
        internal static System.Drawing.Bitmap _130 { get { return GetSymbol(130); } }
        internal static System.Drawing.Bitmap _131 { get { return GetSymbol(131); } }
        internal static System.Drawing.Bitmap _132 { get { return GetSymbol(132); } }
        internal static System.Drawing.Bitmap _133 { get { return GetSymbol(133); } }
        internal static System.Drawing.Bitmap _134 { get { return GetSymbol(134); } }
        internal static System.Drawing.Bitmap _135 { get { return GetSymbol(135); } }
        internal static System.Drawing.Bitmap _136 { get { return GetSymbol(136); } }
        internal static System.Drawing.Bitmap _137 { get { return GetSymbol(137); } }
        internal static System.Drawing.Bitmap _138 { get { return GetSymbol(138); } }
        internal static System.Drawing.Bitmap _139 { get { return GetSymbol(139); } }
        internal static System.Drawing.Bitmap _140 { get { return GetSymbol(140); } }
        internal static System.Drawing.Bitmap _141 { get { return GetSymbol(141); } }
        internal static System.Drawing.Bitmap _142 { get { return GetSymbol(142); } }
        internal static System.Drawing.Bitmap _143 { get { return GetSymbol(143); } }
        internal static System.Drawing.Bitmap _144 { get { return GetSymbol(144); } }
        internal static System.Drawing.Bitmap _145 { get { return GetSymbol(145); } }
        internal static System.Drawing.Bitmap _146 { get { return GetSymbol(146); } }
        internal static System.Drawing.Bitmap _147 { get { return GetSymbol(147); } }
        internal static System.Drawing.Bitmap _148 { get { return GetSymbol(148); } }
        internal static System.Drawing.Bitmap _149 { get { return GetSymbol(149); } }
        internal static System.Drawing.Bitmap _150 { get { return GetSymbol(150); } }
        internal static System.Drawing.Bitmap _151 { get { return GetSymbol(151); } }
        internal static System.Drawing.Bitmap _152 { get { return GetSymbol(152); } }
        internal static System.Drawing.Bitmap _153 { get { return GetSymbol(153); } }
        internal static System.Drawing.Bitmap _154 { get { return GetSymbol(154); } }
        internal static System.Drawing.Bitmap _155 { get { return GetSymbol(155); } }
        internal static System.Drawing.Bitmap _156 { get { return GetSymbol(156); } }
        internal static System.Drawing.Bitmap _157 { get { return GetSymbol(157); } }
        internal static System.Drawing.Bitmap _158 { get { return GetSymbol(158); } }
        internal static System.Drawing.Bitmap _159 { get { return GetSymbol(159); } }
        internal static System.Drawing.Bitmap _160 { get { return GetSymbol(160); } }
        internal static System.Drawing.Bitmap _161 { get { return GetSymbol(161); } }
        internal static System.Drawing.Bitmap _162 { get { return GetSymbol(162); } }
        internal static System.Drawing.Bitmap _163 { get { return GetSymbol(163); } }
        internal static System.Drawing.Bitmap _164 { get { return GetSymbol(164); } }
        internal static System.Drawing.Bitmap _165 { get { return GetSymbol(165); } }
        internal static System.Drawing.Bitmap _166 { get { return GetSymbol(166); } }
        internal static System.Drawing.Bitmap _167 { get { return GetSymbol(167); } }
        internal static System.Drawing.Bitmap _168 { get { return GetSymbol(168); } }
        internal static System.Drawing.Bitmap _169 { get { return GetSymbol(169); } }
        internal static System.Drawing.Bitmap _170 { get { return GetSymbol(170); } }
        internal static System.Drawing.Bitmap _171 { get { return GetSymbol(171); } }
        internal static System.Drawing.Bitmap _172 { get { return GetSymbol(172); } }
        internal static System.Drawing.Bitmap _173 { get { return GetSymbol(173); } }
        internal static System.Drawing.Bitmap _174 { get { return GetSymbol(174); } }
        internal static System.Drawing.Bitmap _175 { get { return GetSymbol(175); } }
        internal static System.Drawing.Bitmap _176 { get { return GetSymbol(176); } }
        internal static System.Drawing.Bitmap _177 { get { return GetSymbol(177); } }
        internal static System.Drawing.Bitmap _178 { get { return GetSymbol(178); } }
        internal static System.Drawing.Bitmap _179 { get { return GetSymbol(179); } }
        internal static System.Drawing.Bitmap _180 { get { return GetSymbol(180); } }
        internal static System.Drawing.Bitmap _181 { get { return GetSymbol(181); } }
        internal static System.Drawing.Bitmap _182 { get { return GetSymbol(182); } }
        internal static System.Drawing.Bitmap _183 { get { return GetSymbol(183); } }
        internal static System.Drawing.Bitmap _184 { get { return GetSymbol(184); } }
        internal static System.Drawing.Bitmap _185 { get { return GetSymbol(185); } }
        internal static System.Drawing.Bitmap _186 { get { return GetSymbol(186); } }
        internal static System.Drawing.Bitmap _187 { get { return GetSymbol(187); } }
        internal static System.Drawing.Bitmap _188 { get { return GetSymbol(188); } }
        internal static System.Drawing.Bitmap _189 { get { return GetSymbol(189); } }
        internal static System.Drawing.Bitmap _190 { get { return GetSymbol(190); } }
        internal static System.Drawing.Bitmap _191 { get { return GetSymbol(191); } }
        internal static System.Drawing.Bitmap _192 { get { return GetSymbol(192); } }
        internal static System.Drawing.Bitmap _193 { get { return GetSymbol(193); } }
        internal static System.Drawing.Bitmap _194 { get { return GetSymbol(194); } }
        internal static System.Drawing.Bitmap _195 { get { return GetSymbol(195); } }
        internal static System.Drawing.Bitmap _196 { get { return GetSymbol(196); } }
        internal static System.Drawing.Bitmap _197 { get { return GetSymbol(197); } }
        internal static System.Drawing.Bitmap _198 { get { return GetSymbol(198); } }
        internal static System.Drawing.Bitmap _199 { get { return GetSymbol(199); } }
        internal static System.Drawing.Bitmap _200 { get { return GetSymbol(200); } }
        internal static System.Drawing.Bitmap _201 { get { return GetSymbol(201); } }
        internal static System.Drawing.Bitmap _202 { get { return GetSymbol(202); } }
        internal static System.Drawing.Bitmap _203 { get { return GetSymbol(203); } }
        internal static System.Drawing.Bitmap _204 { get { return GetSymbol(204); } }
        internal static System.Drawing.Bitmap _205 { get { return GetSymbol(205); } }
        internal static System.Drawing.Bitmap _206 { get { return GetSymbol(206); } }
        internal static System.Drawing.Bitmap _207 { get { return GetSymbol(207); } }
        internal static System.Drawing.Bitmap _208 { get { return GetSymbol(208); } }
        internal static System.Drawing.Bitmap _209 { get { return GetSymbol(209); } }
        internal static System.Drawing.Bitmap _210 { get { return GetSymbol(210); } }
        internal static System.Drawing.Bitmap _211 { get { return GetSymbol(211); } }
        internal static System.Drawing.Bitmap _212 { get { return GetSymbol(212); } }
        internal static System.Drawing.Bitmap _213 { get { return GetSymbol(213); } }
        internal static System.Drawing.Bitmap _214 { get { return GetSymbol(214); } }
        internal static System.Drawing.Bitmap _215 { get { return GetSymbol(215); } }
        internal static System.Drawing.Bitmap _216 { get { return GetSymbol(216); } }
        internal static System.Drawing.Bitmap _217 { get { return GetSymbol(217); } }
        internal static System.Drawing.Bitmap _218 { get { return GetSymbol(218); } }
        internal static System.Drawing.Bitmap _219 { get { return GetSymbol(219); } }
        internal static System.Drawing.Bitmap _220 { get { return GetSymbol(220); } }
        internal static System.Drawing.Bitmap _221 { get { return GetSymbol(221); } }
        internal static System.Drawing.Bitmap _222 { get { return GetSymbol(222); } }
        internal static System.Drawing.Bitmap _223 { get { return GetSymbol(223); } }
        internal static System.Drawing.Bitmap _224 { get { return GetSymbol(224); } }
        internal static System.Drawing.Bitmap _225 { get { return GetSymbol(225); } }
        internal static System.Drawing.Bitmap _226 { get { return GetSymbol(226); } }
        internal static System.Drawing.Bitmap _227 { get { return GetSymbol(227); } }
        internal static System.Drawing.Bitmap _228 { get { return GetSymbol(228); } }
        internal static System.Drawing.Bitmap _229 { get { return GetSymbol(229); } }
        internal static System.Drawing.Bitmap _230 { get { return GetSymbol(230); } }
        internal static System.Drawing.Bitmap _231 { get { return GetSymbol(231); } }
        internal static System.Drawing.Bitmap _232 { get { return GetSymbol(232); } }
        internal static System.Drawing.Bitmap _233 { get { return GetSymbol(233); } }
        internal static System.Drawing.Bitmap _234 { get { return GetSymbol(234); } }
        internal static System.Drawing.Bitmap _235 { get { return GetSymbol(235); } }
        internal static System.Drawing.Bitmap _236 { get { return GetSymbol(236); } }
        internal static System.Drawing.Bitmap _237 { get { return GetSymbol(237); } }
        internal static System.Drawing.Bitmap _238 { get { return GetSymbol(238); } }
        internal static System.Drawing.Bitmap _239 { get { return GetSymbol(239); } }
        internal static System.Drawing.Bitmap _240 { get { return GetSymbol(240); } }
        internal static System.Drawing.Bitmap _241 { get { return GetSymbol(241); } }
        internal static System.Drawing.Bitmap _242 { get { return GetSymbol(242); } }
        internal static System.Drawing.Bitmap _243 { get { return GetSymbol(243); } }
        internal static System.Drawing.Bitmap _244 { get { return GetSymbol(244); } }
        internal static System.Drawing.Bitmap _245 { get { return GetSymbol(245); } }
        internal static System.Drawing.Bitmap _246 { get { return GetSymbol(246); } }
        internal static System.Drawing.Bitmap _247 { get { return GetSymbol(247); } }
        internal static System.Drawing.Bitmap _248 { get { return GetSymbol(248); } }
        internal static System.Drawing.Bitmap _249 { get { return GetSymbol(249); } }
        internal static System.Drawing.Bitmap _250 { get { return GetSymbol(250); } }
        internal static System.Drawing.Bitmap _251 { get { return GetSymbol(251); } }
        internal static System.Drawing.Bitmap _252 { get { return GetSymbol(252); } }
        internal static System.Drawing.Bitmap _253 { get { return GetSymbol(253); } }
        internal static System.Drawing.Bitmap _254 { get { return GetSymbol(254); } }
        internal static System.Drawing.Bitmap _255 { get { return GetSymbol(255); } }
        internal static System.Drawing.Bitmap _256 { get { return GetSymbol(256); } }
        internal static System.Drawing.Bitmap _257 { get { return GetSymbol(257); } }
        internal static System.Drawing.Bitmap _258 { get { return GetSymbol(258); } }
        internal static System.Drawing.Bitmap _259 { get { return GetSymbol(259); } }
        internal static System.Drawing.Bitmap _260 { get { return GetSymbol(260); } }
        internal static System.Drawing.Bitmap _261 { get { return GetSymbol(261); } }
        internal static System.Drawing.Bitmap _262 { get { return GetSymbol(262); } }
        internal static System.Drawing.Bitmap _263 { get { return GetSymbol(263); } }
        internal static System.Drawing.Bitmap _264 { get { return GetSymbol(264); } }
        internal static System.Drawing.Bitmap _265 { get { return GetSymbol(265); } }
        internal static System.Drawing.Bitmap _266 { get { return GetSymbol(266); } }
        internal static System.Drawing.Bitmap _267 { get { return GetSymbol(267); } }
        internal static System.Drawing.Bitmap _268 { get { return GetSymbol(268); } }
        internal static System.Drawing.Bitmap _269 { get { return GetSymbol(269); } }
        internal static System.Drawing.Bitmap _270 { get { return GetSymbol(270); } }
        internal static System.Drawing.Bitmap _271 { get { return GetSymbol(271); } }
        internal static System.Drawing.Bitmap _272 { get { return GetSymbol(272); } }
        internal static System.Drawing.Bitmap _273 { get { return GetSymbol(273); } }
        internal static System.Drawing.Bitmap _274 { get { return GetSymbol(274); } }
        internal static System.Drawing.Bitmap _275 { get { return GetSymbol(275); } }
        internal static System.Drawing.Bitmap _276 { get { return GetSymbol(276); } }
        internal static System.Drawing.Bitmap _277 { get { return GetSymbol(277); } }
        internal static System.Drawing.Bitmap _278 { get { return GetSymbol(278); } }
        internal static System.Drawing.Bitmap _279 { get { return GetSymbol(279); } }
        internal static System.Drawing.Bitmap _280 { get { return GetSymbol(280); } }
        internal static System.Drawing.Bitmap _281 { get { return GetSymbol(281); } }
        internal static System.Drawing.Bitmap _282 { get { return GetSymbol(282); } }
        internal static System.Drawing.Bitmap _283 { get { return GetSymbol(283); } }
        internal static System.Drawing.Bitmap _284 { get { return GetSymbol(284); } }
        internal static System.Drawing.Bitmap _285 { get { return GetSymbol(285); } }
        internal static System.Drawing.Bitmap _286 { get { return GetSymbol(286); } }
        internal static System.Drawing.Bitmap _287 { get { return GetSymbol(287); } }
        internal static System.Drawing.Bitmap _288 { get { return GetSymbol(288); } }
        internal static System.Drawing.Bitmap _289 { get { return GetSymbol(289); } }
        internal static System.Drawing.Bitmap _290 { get { return GetSymbol(290); } }
        internal static System.Drawing.Bitmap _291 { get { return GetSymbol(291); } }
        internal static System.Drawing.Bitmap _292 { get { return GetSymbol(292); } }
        internal static System.Drawing.Bitmap _293 { get { return GetSymbol(293); } }
        internal static System.Drawing.Bitmap _294 { get { return GetSymbol(294); } }
        internal static System.Drawing.Bitmap _295 { get { return GetSymbol(295); } }
        internal static System.Drawing.Bitmap _296 { get { return GetSymbol(296); } }
        internal static System.Drawing.Bitmap _297 { get { return GetSymbol(297); } }
        internal static System.Drawing.Bitmap _298 { get { return GetSymbol(298); } }
        internal static System.Drawing.Bitmap _299 { get { return GetSymbol(299); } }
        internal static System.Drawing.Bitmap _300 { get { return GetSymbol(300); } }
        internal static System.Drawing.Bitmap _301 { get { return GetSymbol(301); } }
        internal static System.Drawing.Bitmap _302 { get { return GetSymbol(302); } }
        internal static System.Drawing.Bitmap _303 { get { return GetSymbol(303); } }
        internal static System.Drawing.Bitmap _304 { get { return GetSymbol(304); } }
        internal static System.Drawing.Bitmap _305 { get { return GetSymbol(305); } }
        internal static System.Drawing.Bitmap _306 { get { return GetSymbol(306); } }
        internal static System.Drawing.Bitmap _307 { get { return GetSymbol(307); } }
        internal static System.Drawing.Bitmap _308 { get { return GetSymbol(308); } }
        internal static System.Drawing.Bitmap _309 { get { return GetSymbol(309); } }
        internal static System.Drawing.Bitmap _310 { get { return GetSymbol(310); } }
        internal static System.Drawing.Bitmap _311 { get { return GetSymbol(311); } }
        internal static System.Drawing.Bitmap _312 { get { return GetSymbol(312); } }
        internal static System.Drawing.Bitmap _313 { get { return GetSymbol(313); } }
        internal static System.Drawing.Bitmap _314 { get { return GetSymbol(314); } }
        internal static System.Drawing.Bitmap _315 { get { return GetSymbol(315); } }
        internal static System.Drawing.Bitmap _316 { get { return GetSymbol(316); } }
        internal static System.Drawing.Bitmap _317 { get { return GetSymbol(317); } }
        internal static System.Drawing.Bitmap _318 { get { return GetSymbol(318); } }
        internal static System.Drawing.Bitmap _319 { get { return GetSymbol(319); } }
        internal static System.Drawing.Bitmap _320 { get { return GetSymbol(320); } }
        internal static System.Drawing.Bitmap _321 { get { return GetSymbol(321); } }
        internal static System.Drawing.Bitmap _322 { get { return GetSymbol(322); } }
        internal static System.Drawing.Bitmap _323 { get { return GetSymbol(323); } }
        internal static System.Drawing.Bitmap _324 { get { return GetSymbol(324); } }
        internal static System.Drawing.Bitmap _325 { get { return GetSymbol(325); } }
    }
}
