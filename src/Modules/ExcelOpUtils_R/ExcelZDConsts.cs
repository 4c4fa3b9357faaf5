/*
 * Holds the column definitions for Excel layouts of materials, machinery and personnel rosters as
 * sets of parallel static arrays. Each set has a caption, a field path, a required flag and a
 * width for every column. Within one set, entry i of every array describes the same column, so
 * editing one array without the others at the same index puts captions over the wrong fields.
 * ExcelZDUtils builds the material and machinery layouts by walking these arrays by index. The
 * integer constants mark zero-based column ranges inside the personnel sets, separating the
 * person, certificate and entry/exit groups. The arrays are public, static and not readonly, so a
 * write into any of them changes it for every later user.
 */
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    public class ExcelZDConsts
    {
        public const int CLBMCIndex = 0;

        //C_材料
        public static string[] CCLLBImportFields = { "BM", "MC", "", "", "", "", "", "LX", "", "", "BZ" };
        /// <summary>
        /// Material item paths, aligned by index with CCLSystemFields. Index 7 (类型) is empty here,
        /// while index 9 (材料来源) is the path ~BZJGID.Name, which is the reverse of the category
        /// array above.
        /// </summary>
        public static string[] CCLImportFields = { "BM", "MC", "JLDW", "GG", "XH", "CZ", "XEJB", "", "GLJB", "~BZJGID.Name", "BZ" };
        /// <summary>
        /// Holds the same eleven captions, in the same order, as CCLSystemFields.
        /// </summary>
        public static string[] CCLMatchKeys = { "本层编码", "名称", "单位", "规格", "型号", "材质", "限额级别", "类型", "管理级别", "材料来源", "备注" };
        /// <summary>
        /// Only the first three columns (code, name and unit) are required. The length must stay
        /// eleven to line up with the other material arrays.
        /// </summary>
        public static bool[] CCLRequiredFields = { true, true, true, false, false, false, false, false, false, false, false };

        /// <summary>
        /// A five-column category layout. Unlike the eleven-column one, it has separate 编码 and 本层编码
        /// columns, which _CCLLBImportFields maps to BM and BCBM.
        /// </summary>
        public static string[] CCLLBSystemFields = { "编码", "本层编码", "名称", "类型", "备注" };
        public static string[] _CCLLBImportFields = { "BM", "BCBM", "MC", "LX", "BZ" };
        public static bool[] _CCLRequiredFields = { true, false, true, false, false };//必填字段与CCLLBSystemFields一致

        /// <summary>
        /// Matches CCLLBSystemFields entry for entry.
        /// </summary>
        public static string[] _CCLMatchKeys = { "编码", "本层编码", "名称", "类型", "备注" };
        /// <summary>
        /// Both CreateCLExcelTableInfo and CreateCLLBExcelTableInfo take their column count
        /// (eleven) from this array. The import and width arrays they read alongside it must
        /// therefore be at least this long.
        /// </summary>
        public static string[] CCLSystemFields = { "本层编码", "名称", "单位", "规格", "型号", "材质", "限额级别", "类型", "管理级别", "材料来源", "备注" };

        /// <summary>
        /// Widths are passed straight to AddCol. The name column, at index 1, is the widest at 200.
        /// </summary>
        public static int[] CCLFieldWidths = { 100, 200, 60, 120, 120, 100, 80, 100, 80, 80, 100 };
        //C_机械
        public static string[] CJXLBImportFields = { "BM", "MC", "", "", "BZ" };

        /// <summary>
        /// A four-column machinery category layout. Its captions pair with BM, BCBM, MC and BZ in
        /// _CJXLBImportFields, and _CJXRequiredFields marks only the category code and category
        /// name as required.
        /// </summary>
        public static string[] CJXLBSystemFields = { "类别编码", "本层编码", "类别名称", "备注" };
        public static string[] _CJXLBImportFields = { "BM", "BCBM", "MC", "BZ" };
        public static bool[] _CJXRequiredFields = { true, false, true, false };

        public static string[] _CJXMatchKeys = { "类别编码", "本层编码", "类别名称", "备注" };
        /// <summary>
        /// Machinery item paths, aligned with CJXSystemFields. The 说明 caption at index 4 maps to
        /// BZ.
        /// </summary>
        public static string[] CJXImportFields = { "BM", "MC", "JLDW", "GGXH", "BZ" };

        /// <summary>
        /// Matches CJXSystemFields entry for entry.
        /// </summary>
        public static string[] CJXMatchKeys = { "编码", "名称", "单位", "规格型号", "说明" };

        /// <summary>
        /// Only code and name are required.
        /// </summary>
        public static bool[] CJXRequiredFields = { true, true, false, false, false };
        public static string[] CJXSystemFields = { "编码", "名称", "单位", "规格型号", "说明" };
        public static int[] CJXFieldWidths = { 100, 200, 60, 120, 200 };


        //项目人员
        public static int[] CRYMCFieldWidths = { 100, 150, 100, 100, 100, 100, 
                                                 100, 100, 100, 100, 100, 100,
                                                 100, 200, 120, 120 ,100,200,
                                                 200, 100,200,100,100,200};

        /// <summary>
        /// Captions for the 24-column worker roster. Indexes 0–13 describe the person, 14–20 a
        /// certificate and 21–23 an entry/exit record. These groups match CRYMCEndColNo,
        /// CRYZSStartColNo..CRYZSEndColNo and CRYJCCStartColNo..CRYJCCEndColNo.
        /// </summary>
        public static string[] CGZRYMCSystemFields = {
                                                      "身份证号", 
                                                      "姓名", 
                                                      "性别",
                                                      "年龄", 
                                                      "籍贯", 
                                                      "人员类型",

                                                      "岗位", 
                                                      "工种", 
                                                      "特殊工种",
                                                      "健康状况", 
                                                      "劳动合同号", 
                                                      "是否安全教育", 

                                                      "是否注册", 
                                                      "人员备注", 

                                                      "证书编号",
                                                      "证书名称", 
                                                      "发证机关",
                                                      "主要证书",
                                                      "发证日期", 
                                                      "有效日期", 
                                                      "证书备注",

                                                      "进场日期",
                                                      "出场日期",
                                                      "进出场备注"};

        /// <summary>
        /// Person columns use paths starting with ~RYID., and two of them add a further ~GWID. or
        /// ~GZID. segment before MC. Certificate and entry/exit columns use bare names. BZ appears
        /// at both index 20 and index 23, so the path alone does not tell which group a remark
        /// column belongs to; only its position does.
        /// </summary>
        public static string[] CGZRYMCImportFields = { 
                                                    "~RYID.SFZH", 
                                                    "~RYID.XM", 
                                                    "~RYID.XB",
                                                    "~RYID.NL", 
                                                    "~RYID.JG", 
                                                    "~RYID.RYLX",

                                                    "~RYID.~GWID.MC", 
                                                    "~RYID.~GZID.MC",  
                                                    "~RYID.TSGZ", 
                                                    "~RYID.JKZK",
                                                    "~RYID.LDHTH", 
                                                    "~RYID.AQJY", 

                                                    "~RYID.ZCBZ", 
                                                    "~RYID.BZ",
                                                    
                                                    "BH", 
                                                    "MC", 
                                                    "FZJG", 
                                                    "ZYZS",
                                                    "FZRQ", 
                                                    "YXRQ", 
                                                    "BZ",
                                                    
                                                    "JCRQ",
                                                    "CCRQ",
                                                    "BZ" };


        /// <summary>
        /// Matches CGZRYMCSystemFields entry for entry.
        /// </summary>
        public static string[] CGZRYMCMatchKeys =     {  "身份证号", 
                                                          "姓名", 
                                                          "性别",
                                                          "年龄", 
                                                          "籍贯", 
                                                          "人员类型",

                                                          "岗位", 
                                                          "工种", 
                                                          "特殊工种",
                                                          "健康状况", 
                                                          "劳动合同号", 
                                                          "是否安全教育", 

                                                          "是否注册", 
                                                          "人员备注", 

                                                          "证书编号",
                                                          "证书名称", 
                                                          "发证机关",
                                                          "主要证书",
                                                          "发证日期", 
                                                          "有效日期", 
                                                          "证书备注",

                                                          "进场日期",
                                                          "出场日期",
                                                          "进出场备注"};


        /// <summary>
        /// One flag per column, 24 in all. Only ID number and name (indexes 0 and 1) are required.
        /// </summary>
        public static bool[] CGZRYMCRequiredFields = { true, true, false, false, false, false,
                                                       false, false, false, false, false, false,
                                                       false, false, false, false, false, false,
                                                       false, false, false, false, false, false };



        /// <summary>
        /// Holds 23 widths for the key-staff management roster, one per entry of
        /// CZYGRGLSystemFields.
        /// </summary>
        public static int[] CZYGRGLFieldWidths = { 100, 100, 150, 100, 100, 100, 
                                                           100, 100, 100, 100, 100, 100, 200,
                                                           100, 100, 100, 100, 100, 120, 200,100,
                                                           100,200};

        /// <summary>
        /// Here name comes before ID number. The person group gains department, title, years of
        /// experience and education, but drops personnel type, health, contract, safety-training
        /// and registration. As a result, the person block ends at index 12, certificates run from
        /// 13 to 19 and entry/exit from 20 to 22.
        /// </summary>
        public static string[] CZYGRGLSystemFields = {"姓名", 
                           "性别", 
                           "身份证号", 
                           "年龄", 
                           "籍贯", 
                           "岗位",
                           "工种", 
                           "特殊工种",
                           "部门",
                           "职称",
                           "专业工作年限",
                           "学历", 
                           "人员备注",

                           "证书编号",
                           "证书名称", 
                           "发证机关",
                           "主要证书",
                           "发证日期", 
                           "有效日期", 
                           "证书备注",
                           "进场日期",
                           "出场日期",
                           "进出场备注"};

        /// <summary>
        /// ~RYID.BM at index 8 is the path under the 部门 caption, separate from the bare BM code
        /// paths in the material and machinery arrays. BZ again appears twice, at indexes 19 and
        /// 22.
        /// </summary>
        public static string[] CZYGRGLImportFields = { "~RYID.XM", 
                                                       "~RYID.XB", 
                                                       "~RYID.SFZH", 
                                                       "~RYID.NL", 
                                                       "~RYID.JG", 
                                                       "~RYID.~GWID.MC", 
                                                       "~RYID.~GZID.MC", 
                                                       "~RYID.TSGZ", 
                                                       "~RYID.BM",
                                                       "~RYID.~ZCID.MC",
                                                       "~RYID.ZYGZNX",
                                                       "~RYID.~XLID.MC", 
                                                       "~RYID.BZ" ,
                                                       "BH", 
                                                       "MC", 
                                                       "FZJG", 
                                                       "ZYZS",
                                                       "FZRQ", 
                                                       "YXRQ", 
                                                       "BZ",
                                                       "JCRQ",
                                                       "CCRQ",
                                                       "BZ" };

        /// <summary>
        /// Flags follow this layout's column order, so the required columns are index 0 (name) and
        /// index 2 (ID number).
        /// </summary>
        public static bool[] CZYGRGLRequiredFields = { true, false, true, false, false, false,
                                                       false, false, false, false, false, false,
                                                       false, false, false, false, false, false,
                                                       false, false, false, false, false };

        /// <summary>
        /// These give the first and last zero-based index of each worker-roster group. For example,
        /// index 15 lies within 14..20 and carries the CZSMC caption, while index 21 is the first
        /// entry/exit column and carries CJCRQ.
        /// </summary>
        public const int CRYMCEndColNo = 13;
        public const int CRYJCCStartColNo = 21;
        public const int CRYJCCEndColNo = 23;
        public const int CRYZSStartColNo = 14;
        public const int CRYZSEndColNo = 20;
        public const string CZSMC = "证书名称";
        public const string CJCRQ = "进场日期";

        /// <summary>
        /// The same grouping for the CZYGRGL arrays, shifted down by one because its person block
        /// has 13 columns instead of 14: 0..12, 13..19 and 20..22.
        /// </summary>
        public const int CZYGRGLEndColNo = 12;
        public const int CZYGRGLZSStartColNo = 13;
        public const int CZYGRGLZSEndColNo = 19;
        public const int CZYGRGLJCCStartColNo = 20;
        public const int CZYGRGLJCCEndColNo = 22;
        /// <summary>
        /// These captions sit at index 14 and index 20 of CZYGRGLSystemFields.
        /// </summary>
        public const string CZYGRGLZSMC = "证书名称";
        public const string CZYGRGLJCRQ = "进场日期";

        //主要人员名册
        public static int[] CZYGRMCFieldWidths = { 100, 100, 150, 100, 100, 100, 
                                                           100, 100, 100, 100, 100, 100, 200,
                                                           100, 100, 100, 100, 100, 120, 200 };

        /// <summary>
        /// Equals the first 20 entries of CZYGRGLSystemFields, without the three entry/exit
        /// columns.
        /// </summary>
        public static string[] CZYGRMCSystemFields = {"姓名", 
                           "性别", 
                           "身份证号", 
                           "年龄", 
                           "籍贯", 
                           "岗位",
                           "工种", 
                           "特殊工种",
                           "部门",
                           "职称",
                           "专业工作年限",
                           "学历", 
                           "人员备注",
                           "证书编号",
                           "证书名称", 
                           "发证机关",
                           "主要证书",
                           "发证日期", 
                           "有效日期", 
                           "证书备注"};

        /// <summary>
        /// Equals the first 20 paths of CZYGRGLImportFields, so BZ appears only once, at index 19.
        /// </summary>
        public static string[] CZYGRMCImportFields = { "~RYID.XM", 
                                                       "~RYID.XB", 
                                                       "~RYID.SFZH", 
                                                       "~RYID.NL", 
                                                       "~RYID.JG", 
                                                       "~RYID.~GWID.MC", 
                                                       "~RYID.~GZID.MC", 
                                                       "~RYID.TSGZ", 
                                                       "~RYID.BM",
                                                       "~RYID.~ZCID.MC",
                                                       "~RYID.ZYGZNX",
                                                       "~RYID.~XLID.MC", 
                                                       "~RYID.BZ" ,
                                                       "BH", 
                                                       "MC", 
                                                       "FZJG", 
                                                       "ZYZS",
                                                       "FZRQ", 
                                                       "YXRQ", 
                                                       "BZ"};

        /// <summary>
        /// As in the management roster, only name (index 0) and ID number (index 2) are required.
        /// </summary>
        public static bool[] CZYGRMCRequiredFields = { true, false, true, false, false,
                                                       false, false, false, false, false,
                                                       false, false, false, false, false,
                                                       false, false, false, false, false };

        /// <summary>
        /// The person block is 0..12 and the certificate block is 13..19. The certificate-name
        /// column sits at index 14, which is the value of CZYGRMCZSMCIndex.
        /// </summary>
        public const int CZYGRMCEndColNo = 12;
        public const int CZYGRMCZSStartColNo = 13;
        public const int CZYGRMCZSEndColNo = 19;
        public const int CZYGRMCZSMCIndex = 14;
    }
}
