namespace Braletor.GEPS.Common
{
    /// <summary>
    /// Values stored in the business tables: bill type codes (DJ.DJLX, the module's BizTypeCode: module code
    /// "MODULE." + code) and the integer kinds of type/state fields. A field named Table_CONST is also what an
    /// expression reads as Table.CONST (GSPExprEngine: "Org.PROJECT" reads Org_PROJECT).
    /// </summary>
    public static class GEPSModelTypes
    {
        // Bill type codes
        public const string DJ_SGHT = "SGHT", DJ_CLCGHT = "CLCGHT", DJ_CLZLHT = "CLZLHT", DJ_SHGYHT = "SHGYHT",
            DJ_JXZLHT = "JXZLHT", DJ_JXACHT = "JXACHT", DJ_JXGZHT = "JXGZHT", DJ_LWFBHT = "LWFBHT", DJ_ZYFBHT = "ZYFBHT",
            DJ_QTZCHT = "QTZCHT";
        public const string DJ_XHCLCBZ = "XHCLCBZ", DJ_ZYZZCLCBZ = "ZYZZCLCBZ", DJ_ZLZZCLCBZ = "ZLZZCLCBZ",
            DJ_ZYJXCBZ = "ZYJXCBZ", DJ_ZLJXCBZ = "ZLJXCBZ", DJ_LWFBCBZ = "LWFBCBZ", DJ_ZYFBCBZ = "ZYFBCBZ",
            DJ_FYCBZ = "FYCBZ", DJ_AQWSCBZ = "AQWSCBZ", DJ_LSSSCBZ = "LSSSCBZ";
        public const string DJ_ZYFBJFD = "ZYFBJFD", DJ_LWFBJFD = "LWFBJFD", DJ_AQJFJL = "AQJFJL", DJ_ZLJFJL = "ZLJFJL",
            DJ_LWFBYJS = "LWFBYJS", DJ_ZYFBYJS = "ZYFBYJS";
        public const string DJ_CLTHD = "CLTHD", DJ_CLTKD = "CLTKD", DJ_CLKFDBD = "CLKFDBD", DJ_CLKFBSD = "CLKFBSD",
            DJ_CLDYD = "CLDYD", DJ_SHXP = "SHXP", DJ_SHDZD = "SHDZD";

        // Org.Type
        public const int Org_GROUP = 1, Org_CORP = 2, Org_DEPARTMENT = 3, Org_PROJECT = 4, Org_PROJDEPART = 5;

        // DJ.SHBZ (audit state): a passed bill is read-only, a rejected one can be edited again
        public const int SHBZ_WSP = 0, SHBZ_SPWTG = 1, SHBZ_SPTG = 2;

        // HZDW_LS.LX (how a partner came into an organisation's list)
        public const int HZDW_LX_GYJG = 1, HZDW_LX_LSLY = 2;
        // HZDW.LX (partner kinds)
        public const int HZDW_WZGYS = 1, HZDW_SBGYS = 2, HZDW_LWFBS = 3, HZDW_ZYFBS = 4, HZDW_KH = 5, HZDW_QTDW = 6;
        // ZY_HZDWLBZD.LX (supplier category kinds)
        public const int ZY_HZDWLBZD_LX_WZ = 1, ZY_HZDWLBZD_LX_SB = 2, ZY_HZDWLBZD_LX_LW = 3, ZY_HZDWLBZD_LX_ZY = 4;
        // HZDW.PDZT / HZDW_PJHZ.ZZPDZT (rating): the directories' 评价状态 box passes its item index + 1 (合格, 不合格, 试用)
        public const int HZDW_PDZT_HG = 1, HZDW_PDZT_BHG = 2, HZDW_PDZT_SY = 3;
        // DataOrgSrcType: record kept by this organisation
        public const int DataScope_LX_BJ = 1;

        // CL_CLLBZD.LX: material category kinds, bit flags (a filter adds the kinds it allows)
        public const int CL_CLLBZD_LX_XHCL = 1, CL_CLLBZD_LX_ZZCL = 2, CL_CLLBZD_LX_DZYHP = 4, CL_CLLBZD_LX_JXPJ = 8,
            CL_CLLBZD_LX_SH = 16;
        // CL_CLZD.XEJB (quota level): over the quota asks
        public const int CL_CLZD_XEJB_KYXE = 1;
        // JSFS of purchase/transfer settlements: by material totals
        public const int CL_CGJSD_JSFS_ACLHZJS = 1, CL_DBJSD_JSFS_ACLHZJS = 1;
        // JJFS (issue pricing): by batch, first in first out
        public const int CLJJFS_PC = 1, CLJJFS_XJXC = 2;
        // CL_KFPDD.LX: stock-take by detail lines or by totals
        public const int CL_KFPDD_LX_MX = 1, CL_KFPDD_LX_HZ = 2;
        // CL_SHXP.SYLX: concrete slip used for a transfer
        public const int CL_SHXP_SYLX_DB = 2;
        // CL_ZLCCD_MX.LX / CL_ZLJSD_ZLMX_TB.LX: no sign-off needed
        public const int CL_ZLCCD_MX_LX_WXQT = 1, CL_ZLJSD_ZLMX_TB_LX_WXQT = 1;
        // CB_CLTXD_MX.LX: amortisation line from an issue
        public const int CB_CLTXD_MX_LX_CK = 1;

        // SR_SGHT.LX: main contract, supplementary agreement, framework contract
        public const int SR_SGHT_LX_SGHT = 1, SR_SGHT_LX_FLHT = 2, SR_SGHT_LX_BCXY = 3;
        // YS.LX (budget kinds)
        public const int YS_LX_ZBYS = 1, YS_LX_HLYS = 2, YS_LX_JSYS = 3;
        // JFD.LX (workload bill kinds)
        public const int JFD_LX_ZYFBJFD = 1, JFD_LX_LWFBJFD = 2, JFD_LX_AQJFJL = 3, JFD_LX_ZLJFJL = 4;

        // JX SYZT (machine state): 1-based as the state list of the machine ledger shows them
        public const int JX_TZ_ZY = 1, JX_TZ_XZ = 2, JX_TZ_FC = 3, JX_TZ_BF = 4, JX_TZ_DZ = 5, JX_TZ_YCZ = 6;
        // JX_ZLHT_MX.ZLLX: hire by day; JX_ZLSQ_MX.LX: hire from outside
        public const int JX_ZLHT_ZLLX_RZ = 0, JX_ZLSQ_MX_ZLFS_WZ = 2;

        // OrgOption.JDJHBZFS / JD.EditMode: schedule edited in the program or in MS Project
        public const int OrgOption_JDJHBZFS_GEPS = 0, OrgOption_JDJHBZFS_MSProject = 1;
        // SystemOption.MBZRCBBZMS / JHCBBZMS: cost budget made by measures
        public const int SystemOption_CBBZMS_CBCSFS = 1;
        // CBLXCSFSOption.MKMC (1-based module index) and CSFS (measure method: material named with quantity)
        public const int CBLXCSFSOption_MKMC_MBZRCB = 1, CBLXCSFSOption_MKMC_JHCB = 2;
        public const int CBLXCSFSOption_CSFS_DJSLCLZDFS = 3;
    }
}
