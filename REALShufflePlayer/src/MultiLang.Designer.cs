namespace REAL_Shuffle_Player {
    using System.Resources;
    using System.Globalization;
    using System.Reflection;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MultiLang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MultiLang() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("REAL_Shuffle_Player.MultiLang", typeof(MultiLang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string _120 {
            get {
                return ResourceManager.GetString("_120", resourceCulture);
            }
        }
        
        internal static string _121 {
            get {
                return ResourceManager.GetString("_121", resourceCulture);
            }
        }
        
        internal static string _123 {
            get {
                return ResourceManager.GetString("_123", resourceCulture);
            }
        }
        
        internal static string _126 {
            get {
                return ResourceManager.GetString("_126", resourceCulture);
            }
        }
        
        internal static string _127 {
            get {
                return ResourceManager.GetString("_127", resourceCulture);
            }
        }
        
        internal static string _128 {
            get {
                return ResourceManager.GetString("_128", resourceCulture);
            }
        }
        
        internal static string _129 {
            get {
                return ResourceManager.GetString("_129", resourceCulture);
            }
        }
        
        internal static string _130 {
            get {
                return ResourceManager.GetString("_130", resourceCulture);
            }
        }
        
        internal static string _131 {
            get {
                return ResourceManager.GetString("_131", resourceCulture);
            }
        }
        
        internal static string _132 {
            get {
                return ResourceManager.GetString("_132", resourceCulture);
            }
        }
        
        internal static string _133 {
            get {
                return ResourceManager.GetString("_133", resourceCulture);
            }
        }
        
        internal static string _136 {
            get {
                return ResourceManager.GetString("_136", resourceCulture);
            }
        }
        
        internal static string _137 {
            get {
                return ResourceManager.GetString("_137", resourceCulture);
            }
        }
        
        internal static string _138 {
            get {
                return ResourceManager.GetString("_138", resourceCulture);
            }
        }
        
        internal static string _145 {
            get {
                return ResourceManager.GetString("_145", resourceCulture);
            }
        }
        
        internal static string _146 {
            get {
                return ResourceManager.GetString("_146", resourceCulture);
            }
        }
        
        internal static string _148 {
            get {
                return ResourceManager.GetString("_148", resourceCulture);
            }
        }
        
        internal static string _149 {
            get {
                return ResourceManager.GetString("_149", resourceCulture);
            }
        }
        
        internal static string _150 {
            get {
                return ResourceManager.GetString("_150", resourceCulture);
            }
        }
        
        internal static string _151 {
            get {
                return ResourceManager.GetString("_151", resourceCulture);
            }
        }
        
        internal static string _152 {
            get {
                return ResourceManager.GetString("_152", resourceCulture);
            }
        }
        
        internal static string _153 {
            get {
                return ResourceManager.GetString("_153", resourceCulture);
            }
        }
        
        internal static string _154 {
            get {
                return ResourceManager.GetString("_154", resourceCulture);
            }
        }
        
        internal static string _156 {
            get {
                return ResourceManager.GetString("_156", resourceCulture);
            }
        }
        
        internal static string _157 {
            get {
                return ResourceManager.GetString("_157", resourceCulture);
            }
        }
        
        internal static string _159 {
            get {
                return ResourceManager.GetString("_159", resourceCulture);
            }
        }
        
        internal static string _160 {
            get {
                return ResourceManager.GetString("_160", resourceCulture);
            }
        }
        
        internal static string _161 {
            get {
                return ResourceManager.GetString("_161", resourceCulture);
            }
        }
        
        internal static string _163 {
            get {
                return ResourceManager.GetString("_163", resourceCulture);
            }
        }
        
        internal static string _164 {
            get {
                return ResourceManager.GetString("_164", resourceCulture);
            }
        }
        
        internal static string _165 {
            get {
                return ResourceManager.GetString("_165", resourceCulture);
            }
        }
        
        internal static string _167 {
            get {
                return ResourceManager.GetString("_167", resourceCulture);
            }
        }
        
        internal static string _169 {
            get {
                return ResourceManager.GetString("_169", resourceCulture);
            }
        }
        
        internal static string _170 {
            get {
                return ResourceManager.GetString("_170", resourceCulture);
            }
        }
        
        internal static string _171 {
            get {
                return ResourceManager.GetString("_171", resourceCulture);
            }
        }
        
        internal static string _172 {
            get {
                return ResourceManager.GetString("_172", resourceCulture);
            }
        }
        
        internal static string _173 {
            get {
                return ResourceManager.GetString("_173", resourceCulture);
            }
        }
        
        internal static string _174 {
            get {
                return ResourceManager.GetString("_174", resourceCulture);
            }
        }
        
        internal static string _175 {
            get {
                return ResourceManager.GetString("_175", resourceCulture);
            }
        }
        
        internal static string _176 {
            get {
                return ResourceManager.GetString("_176", resourceCulture);
            }
        }
        
        internal static string _177 {
            get {
                return ResourceManager.GetString("_177", resourceCulture);
            }
        }
        
        internal static string _178 {
            get {
                return ResourceManager.GetString("_178", resourceCulture);
            }
        }
        
        internal static string _179 {
            get {
                return ResourceManager.GetString("_179", resourceCulture);
            }
        }
        
        internal static string _180 {
            get {
                return ResourceManager.GetString("_180", resourceCulture);
            }
        }
        
        internal static string _181 {
            get {
                return ResourceManager.GetString("_181", resourceCulture);
            }
        }
        
        internal static string _182 {
            get {
                return ResourceManager.GetString("_182", resourceCulture);
            }
        }
        
        internal static string _183 {
            get {
                return ResourceManager.GetString("_183", resourceCulture);
            }
        }
        
        internal static string _184 {
            get {
                return ResourceManager.GetString("_184", resourceCulture);
            }
        }
        
        internal static string _185 {
            get {
                return ResourceManager.GetString("_185", resourceCulture);
            }
        }
        
        internal static string _186 {
            get {
                return ResourceManager.GetString("_186", resourceCulture);
            }
        }
        
        internal static string _187 {
            get {
                return ResourceManager.GetString("_187", resourceCulture);
            }
        }
        
        internal static string _188 {
            get {
                return ResourceManager.GetString("_188", resourceCulture);
            }
        }
        
        internal static string _189 {
            get {
                return ResourceManager.GetString("_189", resourceCulture);
            }
        }
        
        internal static string _190 {
            get {
                return ResourceManager.GetString("_190", resourceCulture);
            }
        }
        
        internal static string _191 {
            get {
                return ResourceManager.GetString("_191", resourceCulture);
            }
        }
        
        internal static string _192 {
            get {
                return ResourceManager.GetString("_192", resourceCulture);
            }
        }
        
        internal static string _193 {
            get {
                return ResourceManager.GetString("_193", resourceCulture);
            }
        }
        
        internal static string _194 {
            get {
                return ResourceManager.GetString("_194", resourceCulture);
            }
        }
        
        internal static string _195 {
            get {
                return ResourceManager.GetString("_195", resourceCulture);
            }
        }
        
        internal static string _196 {
            get {
                return ResourceManager.GetString("_196", resourceCulture);
            }
        }
        
        internal static string _197 {
            get {
                return ResourceManager.GetString("_197", resourceCulture);
            }
        }
        
        internal static string _198 {
            get {
                return ResourceManager.GetString("_198", resourceCulture);
            }
        }
        
        internal static string _199 {
            get {
                return ResourceManager.GetString("_199", resourceCulture);
            }
        }
        
        internal static string _200 {
            get {
                return ResourceManager.GetString("_200", resourceCulture);
            }
        }
        
        internal static string _201 {
            get {
                return ResourceManager.GetString("_201", resourceCulture);
            }
        }
        
        internal static string _202 {
            get {
                return ResourceManager.GetString("_202", resourceCulture);
            }
        }
        
        internal static string _203 {
            get {
                return ResourceManager.GetString("_203", resourceCulture);
            }
        }
        
        internal static string _204 {
            get {
                return ResourceManager.GetString("_204", resourceCulture);
            }
        }
        
        internal static string _205 {
            get {
                return ResourceManager.GetString("_205", resourceCulture);
            }
        }
        
        internal static string _206 {
            get {
                return ResourceManager.GetString("_206", resourceCulture);
            }
        }
        
        internal static string _207 {
            get {
                return ResourceManager.GetString("_207", resourceCulture);
            }
        }
        
        internal static string _209 {
            get {
                return ResourceManager.GetString("_209", resourceCulture);
            }
        }
        
        internal static string _210 {
            get {
                return ResourceManager.GetString("_210", resourceCulture);
            }
        }
        
        internal static string _211 {
            get {
                return ResourceManager.GetString("_211", resourceCulture);
            }
        }
        
        internal static string _212 {
            get {
                return ResourceManager.GetString("_212", resourceCulture);
            }
        }
        
        internal static string _213 {
            get {
                return ResourceManager.GetString("_213", resourceCulture);
            }
        }
        
        internal static string _214 {
            get {
                return ResourceManager.GetString("_214", resourceCulture);
            }
        }
        
        internal static string _215 {
            get {
                return ResourceManager.GetString("_215", resourceCulture);
            }
        }
        
        internal static string _216 {
            get {
                return ResourceManager.GetString("_216", resourceCulture);
            }
        }
        
        internal static string _217 {
            get {
                return ResourceManager.GetString("_217", resourceCulture);
            }
        }
        
        internal static string _218 {
            get {
                return ResourceManager.GetString("_218", resourceCulture);
            }
        }
        
        internal static string _219 {
            get {
                return ResourceManager.GetString("_219", resourceCulture);
            }
        }
        
        internal static string _220 {
            get {
                return ResourceManager.GetString("_220", resourceCulture);
            }
        }
        
        internal static string _221 {
            get {
                return ResourceManager.GetString("_221", resourceCulture);
            }
        }
        
        internal static string _222 {
            get {
                return ResourceManager.GetString("_222", resourceCulture);
            }
        }
        
        internal static string _223 {
            get {
                return ResourceManager.GetString("_223", resourceCulture);
            }
        }
        
        internal static string _224 {
            get {
                return ResourceManager.GetString("_224", resourceCulture);
            }
        }
        
        internal static string _225 {
            get {
                return ResourceManager.GetString("_225", resourceCulture);
            }
        }
        
        internal static string _226 {
            get {
                return ResourceManager.GetString("_226", resourceCulture);
            }
        }
        
        internal static string _227 {
            get {
                return ResourceManager.GetString("_227", resourceCulture);
            }
        }
        
        internal static string _228 {
            get {
                return ResourceManager.GetString("_228", resourceCulture);
            }
        }
        
        internal static string _229 {
            get {
                return ResourceManager.GetString("_229", resourceCulture);
            }
        }
        
        internal static string _230 {
            get {
                return ResourceManager.GetString("_230", resourceCulture);
            }
        }
        
        internal static string _231 {
            get {
                return ResourceManager.GetString("_231", resourceCulture);
            }
        }
        
        internal static string _232 {
            get {
                return ResourceManager.GetString("_232", resourceCulture);
            }
        }
        
        internal static string _234 {
            get {
                return ResourceManager.GetString("_234", resourceCulture);
            }
        }
        
        internal static string _235 {
            get {
                return ResourceManager.GetString("_235", resourceCulture);
            }
        }
        
        internal static string _236 {
            get {
                return ResourceManager.GetString("_236", resourceCulture);
            }
        }
        
        internal static string _237 {
            get {
                return ResourceManager.GetString("_237", resourceCulture);
            }
        }
        
        internal static string _238 {
            get {
                return ResourceManager.GetString("_238", resourceCulture);
            }
        }
        
        internal static string _239 {
            get {
                return ResourceManager.GetString("_239", resourceCulture);
            }
        }
        
        internal static string _240 {
            get {
                return ResourceManager.GetString("_240", resourceCulture);
            }
        }
        
        internal static string _241 {
            get {
                return ResourceManager.GetString("_241", resourceCulture);
            }
        }
        
        internal static string _242 {
            get {
                return ResourceManager.GetString("_242", resourceCulture);
            }
        }
        
        internal static string _243 {
            get {
                return ResourceManager.GetString("_243", resourceCulture);
            }
        }
        
        internal static string _244 {
            get {
                return ResourceManager.GetString("_244", resourceCulture);
            }
        }
        
        internal static string _245 {
            get {
                return ResourceManager.GetString("_245", resourceCulture);
            }
        }
        
        internal static string _246 {
            get {
                return ResourceManager.GetString("_246", resourceCulture);
            }
        }
        
        internal static string _249 {
            get {
                return ResourceManager.GetString("_249", resourceCulture);
            }
        }
        
        internal static string _250 {
            get {
                return ResourceManager.GetString("_250", resourceCulture);
            }
        }
        
        internal static string _251 {
            get {
                return ResourceManager.GetString("_251", resourceCulture);
            }
        }
        
        internal static string _252 {
            get {
                return ResourceManager.GetString("_252", resourceCulture);
            }
        }
        
        internal static string _253 {
            get {
                return ResourceManager.GetString("_253", resourceCulture);
            }
        }
        
        internal static string _254 {
            get {
                return ResourceManager.GetString("_254", resourceCulture);
            }
        }
        
        internal static string _255 {
            get {
                return ResourceManager.GetString("_255", resourceCulture);
            }
        }
        
        internal static string _256 {
            get {
                return ResourceManager.GetString("_256", resourceCulture);
            }
        }
        
        internal static string _257 {
            get {
                return ResourceManager.GetString("_257", resourceCulture);
            }
        }
        
        internal static string _258 {
            get {
                return ResourceManager.GetString("_258", resourceCulture);
            }
        }
        
        internal static string _259 {
            get {
                return ResourceManager.GetString("_259", resourceCulture);
            }
        }
        
        internal static string _260 {
            get {
                return ResourceManager.GetString("_260", resourceCulture);
            }
        }
        
        internal static string _261 {
            get {
                return ResourceManager.GetString("_261", resourceCulture);
            }
        }
        
        internal static string _262 {
            get {
                return ResourceManager.GetString("_262", resourceCulture);
            }
        }
        
        internal static string _263 {
            get {
                return ResourceManager.GetString("_263", resourceCulture);
            }
        }
        
        internal static string _264 {
            get {
                return ResourceManager.GetString("_264", resourceCulture);
            }
        }
        
        internal static string _265 {
            get {
                return ResourceManager.GetString("_265", resourceCulture);
            }
        }
        
        internal static string _266 {
            get {
                return ResourceManager.GetString("_266", resourceCulture);
            }
        }
        
        internal static string _267 {
            get {
                return ResourceManager.GetString("_267", resourceCulture);
            }
        }
        
        internal static string _268 {
            get {
                return ResourceManager.GetString("_268", resourceCulture);
            }
        }
        
        internal static string _269 {
            get {
                return ResourceManager.GetString("_269", resourceCulture);
            }
        }
        
        internal static string _270 {
            get {
                return ResourceManager.GetString("_270", resourceCulture);
            }
        }
        
        internal static string _271 {
            get {
                return ResourceManager.GetString("_271", resourceCulture);
            }
        }
        
        internal static string _272 {
            get {
                return ResourceManager.GetString("_272", resourceCulture);
            }
        }
        
        internal static string _273 {
            get {
                return ResourceManager.GetString("_273", resourceCulture);
            }
        }
        
        internal static string _274 {
            get {
                return ResourceManager.GetString("_274", resourceCulture);
            }
        }
        
        internal static string _275 {
            get {
                return ResourceManager.GetString("_275", resourceCulture);
            }
        }
        
        internal static string _276 {
            get {
                return ResourceManager.GetString("_276", resourceCulture);
            }
        }
        
        internal static string _277 {
            get {
                return ResourceManager.GetString("_277", resourceCulture);
            }
        }
        
        internal static string _278 {
            get {
                return ResourceManager.GetString("_278", resourceCulture);
            }
        }
        
        internal static string _279 {
            get {
                return ResourceManager.GetString("_279", resourceCulture);
            }
        }
        
        internal static string _280 {
            get {
                return ResourceManager.GetString("_280", resourceCulture);
            }
        }
        
        internal static string _281 {
            get {
                return ResourceManager.GetString("_281", resourceCulture);
            }
        }
        
        internal static string _282 {
            get {
                return ResourceManager.GetString("_282", resourceCulture);
            }
        }
        
        internal static string _283 {
            get {
                return ResourceManager.GetString("_283", resourceCulture);
            }
        }
        
        internal static string _301 {
            get {
                return ResourceManager.GetString("_301", resourceCulture);
            }
        }
        
        internal static string _302 {
            get {
                return ResourceManager.GetString("_302", resourceCulture);
            }
        }
        
        internal static string _303 {
            get {
                return ResourceManager.GetString("_303", resourceCulture);
            }
        }
        
        internal static string _304 {
            get {
                return ResourceManager.GetString("_304", resourceCulture);
            }
        }
        
        internal static string _305 {
            get {
                return ResourceManager.GetString("_305", resourceCulture);
            }
        }
        
        internal static string _306 {
            get {
                return ResourceManager.GetString("_306", resourceCulture);
            }
        }
        
        internal static string _307 {
            get {
                return ResourceManager.GetString("_307", resourceCulture);
            }
        }
        
        internal static string _308 {
            get {
                return ResourceManager.GetString("_308", resourceCulture);
            }
        }
        
        internal static string _309 {
            get {
                return ResourceManager.GetString("_309", resourceCulture);
            }
        }
        
        internal static string _310 {
            get {
                return ResourceManager.GetString("_310", resourceCulture);
            }
        }
        
        internal static string _311 {
            get {
                return ResourceManager.GetString("_311", resourceCulture);
            }
        }
        
        internal static string _312 {
            get {
                return ResourceManager.GetString("_312", resourceCulture);
            }
        }
        
        internal static string _313 {
            get {
                return ResourceManager.GetString("_313", resourceCulture);
            }
        }
        
        internal static string _314 {
            get {
                return ResourceManager.GetString("_314", resourceCulture);
            }
        }
        
        internal static string _315 {
            get {
                return ResourceManager.GetString("_315", resourceCulture);
            }
        }
        
        internal static string _316 {
            get {
                return ResourceManager.GetString("_316", resourceCulture);
            }
        }
        
        internal static string _317 {
            get {
                return ResourceManager.GetString("_317", resourceCulture);
            }
        }
        
        internal static string _318 {
            get {
                return ResourceManager.GetString("_318", resourceCulture);
            }
        }
        
        internal static string _319 {
            get {
                return ResourceManager.GetString("_319", resourceCulture);
            }
        }
    }
}
