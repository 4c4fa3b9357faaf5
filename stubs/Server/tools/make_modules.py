#!/usr/bin/env python3
"""Writes src/Config/Modules.xml, the module list, from the module screens of src.

The module screens are the rows of kind "module-screen" in ../shared/analysis/jobs.tsv (class, base, key, name);
the kind of frame follows the base class chain in src up to a module, bill or query frame base. Code = "MODULE." + key without the leading "TGEPS"/"T" and the trailing "Frame";
main table = the TableName of tblBillList/tblData (or GetMainTableName's return, else see below); detail tables =
the other tables of the module's model that the screen, its src bases and its detail frames name (srcmodel.py). Run from the worktree root: python3 stubs/Server/tools/make_modules.py
"""
import os, re, glob, sys
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import srcmodel

JOBS = sys.argv[1] if len(sys.argv) > 1 else '/work/shared/analysis/jobs.tsv'
from xml.sax.saxutils import quoteattr

BASES = {'GEPSBillFrame': 'Bill', 'GEPSZDYWDDJFrame': 'Bill', 'GEPSZDYFLWDDJFrame': 'Bill', 'GEPSModuleFrame': 'Module', 'GEPSModuleGridFrame': 'Grid', 'GEPSQueryFrame': 'Query',
         'GEPSModuleTreeGridFrame': 'TreeGrid', 'GEPSWebModuleFrame': 'Web', 'GEPSYSTJFrame': 'Bill'}
# Dictionaries whose table is named neither in their code nor like their code.
MAIN_BY_CODE = {'GYSLBZD': 'ZY_HZDWLBZD', 'SPHNTFJFZD': 'CL_SHFJFZD', 'GYSWITHLB': 'HZDW', 'HZDWWITHXYHZF': 'HZDW',
                # custom document bills (GEPSZDYWDDJFrame) that name no table: the documents table of their siblings
                # (GEPSJXDAGLFrame, GEPSFBWDGLFrame set tblBillList.TableName = "ZDYDJ")
                'JXZHJC': 'ZDYDJ', 'JXZHJCZG': 'ZDYDJ', 'JXZXJC': 'ZDYDJ', 'JXZXJCZG': 'ZDYDJ',
                # the receipt bill template: the master of the receipt detail table src names (CL_RKD_MX)
                'CLRK': 'CL_RKD',
                # the contract screen keeps its contract (HT) in tblHT; the bill is the material purchase contract
                'CLCGHT': 'CL_CGHT', 'SHGYHT': 'CL_SHHT',
                # the other contracts of the contract screen: the other-expense contract (DJLX QTZCHT, the contract kind
                # FKSQD and the QTZCHT settlement codes name) and the labour / specialist subcontracts (FB_HT)
                'HT': 'QT_ZCHT', 'LWFBHT': 'FB_HT', 'ZYFBHT': 'FB_HT', 'JXZLHT': 'JX_ZLHT',
                # the machine purchase contract (DJ_JXGZHT): the machine contracts' bill, whose lines JXYSD picks (GZHTID)
                'JXGZHT': 'JX_ZLHT',
                # the subcontract statistics bills (GetBillListTablename of GEPSFBCZTJFrame, GEPSFBJSFrame, GEPSFBYJSFrame)
                'LWFBCZTJ': 'FB_CZTJ', 'ZYFBCZTJ': 'FB_CZTJ', 'LWFBJS': 'FB_JS', 'ZYFBJS': 'FB_JS', 'LWFBYJS': 'FB_YJS', 'ZYFBYJS': 'FB_YJS',
                'CZZZCLJSD': 'CL_CZJSD'}  # the lease settlement's bill table (TBL_CL_CZJSD.__Name)
MAIN_BY_CODE.update({'JXZLJSD': 'ZL_JXJSD', 'JXZLYTD': 'ZL_JXYTD', 'JXACJS': 'JX_CZJS'})  # the machine lease settlement's, accrual's and dismantling settlement's (SRC_CODE; named like their keys)
MAIN_BY_CODE['YJJL'] = 'ZY_KZB'  # the emergency record: the bill is the ZY_KZB record GEPSYJJLFrame stamps (I1) on insertion
# Tables a module's model needs that its code names only through other modules' or dictionaries' records.
MORE_DETAILS = {'GEPSSGHTPS': 'ZY_GCLB',  # the category dictionary the new review locates 房建 in
                'FKSQD': 'HT HZDW',  # the contract whose payment plan 查看合同支付计划 opens; the payees its header names (BillInfo.LEF)
                'FBBGD': 'FB_HT HT',  # the subcontract 查看合同 opens (~FBHTID.~HTID.~DJID)
                'SGHT': 'HT_FY GEPSSGHTPS',  # the fee items HTJE sums; the review 参考施工合同评审 links
                # the statistics bills' pages (Module.xml DetailPages): bill rows, material accounting, other fees
                'LWFBCZTJ': 'FB_CZTJ_DJMX FB_CZTJ_CLHSDJMX FB_CZTJ_CLHSMX', 'ZYFBCZTJ': 'FB_CZTJ_DJMX FB_CZTJ_CLHSDJMX FB_CZTJ_CLHSMX',
                'LWFBJS': 'FB_JS_DJMX FB_JS_CLHSDJMX FB_JS_CLHSMX', 'ZYFBJS': 'FB_JS_DJMX FB_JS_CLHSDJMX FB_JS_CLHSMX',
                'LWFBYJS': 'FB_YJS_DJMX FB_YJS_CLHSDJMX FB_YJS_CLHSMX FB_YJS_QTFY', 'ZYFBYJS': 'FB_YJS_DJMX FB_YJS_CLHSDJMX FB_YJS_CLHSMX FB_YJS_QTFY',
                'CLZD': 'CL_CLLBZD CL_CLKMGJ CL_LBKMGJ',  # the material categories the dictionary's tree shows, the org's links (GEPSCLZDCBKMGJExtension)
                'XMSWSGTJ': 'HZDW',  # the subcontractor a casualty line names (选择分包单位, ~FBDWID.MC)
                'DBJC': 'AQ_ZRHF AQ_JCGF_JCX AQ_JCGF_JCXM AQ_JCGF',  # the assigned standards a new check copies its items from (GEPSDBJCFrame), their names and scores; the standard its header names
                'AQZRHF': 'AQ_JCGF',  # the standards the divisions name
                'ZLDJPD': 'ZL_DJPD_WBPDMX',  # the external rating page (GEPSZLDJPD_WBPDDetailFrame)
                'ZYJXZJD': 'ZY_JXZJD_MX JX_JXZD CB_CBKMZD',  # the depreciation rows (Detail.GSF) and what they show
                # the tables the lease settlements' summary page sums (FHZSQL) and what it reads through them
                # JXZLJSD: and the entry bills its rental page's import brings in (TGEPSJXZLJSDExcelImportHelper)
                'JXZLJSD': 'JX_ZLJSD_TZMX JX_ZLJSD_JBMX JX_ZLJSD_PCMX JX_ZLJSD_QTFYMX JX_ZLHT JX_JXZD JX_JCD CB_CBKMZD',  # and the subjects its rows name
                'CZJXJSD': 'JX_CZJSD_TZMX JX_CZJSD_JBMX JX_CZJSD_PCMX JX_CZJSD_QTFYMX JX_ZLHT JX_JXZD',
                'JXSBZLJSDTB': 'JX_ZLJSDTB_ZLMX JX_ZLJSDTB_JBMX JX_ZLJSDTB_PCMX JX_ZLJSDTB_JCCFMX JX_ZLJSD_QTFYMX JX_ZLHT JX_JXZD',
                'JXACJS': 'HT', 'JXYSD': 'JX_ZLHT HT',  # the contracts their contract fields point at (DoAfterHTIDUpdate, GEPSLinkHT_GYSTrigger)
                'JXZLYTD': 'ZL_JXYTD_ZLMX ZL_JXYTD_TZMX JX_JXZD JX_JCD_MX CB_CBKMZD',  # its rental and stop pages (DetailFrameOfPage) and the machines, entry rows and subjects they name (ZLMX.GSF, TZMX.GSF: ~JXID.MC, ~JCDMXID.GLBH, ~CBKMID.MC)
                'JXZYCBKMGJ': 'JX_JXKMGJ JX_LBKMGJ CB_CBKMZD',  # the per-org cost-subject links (GEPSJXZDCBKMGJExtension)
                'CLKFPDD': 'CL_CLLBZD CL_CLZD',  # the categories the rows are kept in (TGEPSCLLBClearDataTrigger)
                'SHJSD': 'CL_SHHT_MX CL_SHDZD CL_CLZD CL_SHFJFZD', 'SHXP': 'CL_SHHT_MX ZY_YTZD CL_CLZD CB_CBKMZD CL_SHHT_FJF CL_SHFJFZD',  # the tickets' contract lines, their materials and surcharges (names); SHXP: uses and subjects (GEPSAssignDefaultCBKMTrigger), the surcharge lines and surcharges
                'CLDBJSD': 'CL_DWHSZD',
                'CZZZCLJSD': 'CL_CZJSD_FCMX CL_CZJSD_TZMX',
                'CLXYJH': 'CL_CLZD CL_CLLBZD CL_DYD_XYMX CL_DYD',  # the materials and categories the summary groups by; the substitutions 查看代用单 lists
                'CLJGCJD': 'CL_CLZD',  # the materials the price rows' Excel import matches (GEPSCLExcelImportHelper.CheckSql)
                'CLJDJH': 'CL_JDJH_MX CL_CLZD JD_RW'}  # the part plan's material rows (Module.xml), their materials and tasks  # the lease and stop rows the settlement copies in (TBL_CL_CZJSD)  # the unit conversions a row's unit points to (GEPSCLDBJSDFrame, ~DWHSID)
MORE_DETAILS['JGZLZJ'] = 'XM_DWGC'  # the unit works of the archive (GEPSJGZLZJDetailFrame.GetHintMessage: ~DWGCID.MC)
MORE_DETAILS['GCZLJL'] = 'XM_DWGC JG_DBGF_ZJML JG_DBGF_FLZL DBGFML'  # the standards its header picks (BillInfo.LEF: DBGFID, whose forms 资料分类 offers); the unit works a refused delete names (GEPSGCZLJLFrame.CanDeleteGCZL: ~DWGCID.MC); the form styles (JMPZ) of its catalogue rows' ZJMLID (GEPSGCZLJLDetailFrame.ChangeZLDetailFrame) and their standard forms (Detail.GSF: ~DBGFFLZLID.MC)
MORE_DETAILS['ZLDJPD'] += ' XM_DWGC'  # the unit works its external ratings name (Detail.GSF: ~DWGCID.MC)
MORE_DETAILS['JXZLHT'] = 'JX_ZLHT_MX JX_ZLHT_GCLMX JX_JXZD'  # the lease contract's rows (GEPSJXZLHT_MXDetailFrame, Module.xml) and the machines they name (Detail.GSF: ~JXID.MC)
MORE_DETAILS['JXGZHT'] = MORE_DETAILS['JXZLHT']  # the purchase contract's machine rows, on the lease contract's page
for _m in ('LWFBCZTJ', 'ZYFBCZTJ', 'LWFBJS', 'ZYFBJS', 'LWFBYJS', 'ZYFBYJS'):  # what the pages' grids name (CLHSMX.GSF, QTFY.GSF)
    MORE_DETAILS[_m] += ' CL_CLZD CB_HSDX HT CB_CBKMZD'
MORE_DETAILS['CLRK'] = 'CL_RKD_MX CL_CLZD CL_DWHSZD CB_CBKMZD'  # the receipt's material page (Module.xml)
MORE_DETAILS['CLKFPDD'] += ' CL_DWHSZD'  # the units its rows' unit cell lists (Detail.GSF: DWHSID)
MORE_DETAILS['SHGYHT'] = 'CL_SHHT_MX CL_SHHT_FJF CL_CLZD CL_SHFJFZD'  # its material and surcharge pages (Module.xml)
MORE_DETAILS['CLCGHT'] = MORE_DETAILS.get('CLCGHT', '') + ' CL_CLZD CL_DWHSZD'  # the materials its 材料明细 names (Module.xml)
MORE_DETAILS['ZLZZCLYTD'] = 'ZL_ZZCLYTD_ZLMX ZL_ZZCLYTD_TZMX CL_CLZD CB_CBKMZD'  # its rental and stop pages (DetailFrameOfPage), their subjects
MORE_DETAILS['CLZLJSD'] = MORE_DETAILS['ZLZZCLJSDTB'] = 'CL_CLZD'  # the materials the lease settlements' rows name (CCMX.GSF, TZMX.GSF, ZLMX.GSF: ~CLID.MC)
MORE_DETAILS['CLZLJSD'] += ' CL_ZLCCD CL_ZLCCD_MX CL_ZLCCD_WXXMX CL_ZLHT_WXXMX CB_CBKMZD'  # the exit bills' repairs and the contract's items its repair rows name (WXMX.GSF); its rows' subjects
MORE_DETAILS['ZLZZCLJSDTB'] += ' CL_ZLHT_WXXMX'  # the contract's repair items its repair rows name (WXMX.GSF)
MORE_DETAILS['CZZZCLJSD'] += ' CL_CLZD CL_CZFCD CL_CZFCD_MX CL_CZFCD_WXXMX CL_ZLHT_WXXMX'  # what its pages name: materials, the return bills' repairs (WXMX.GSF)
MORE_DETAILS['GKCS_SKCL'] = 'CL_CLLBZD'  # the materials' categories its list names (Detail.GSF: ~CLLBID.MC)
MORE_DETAILS['NDJYJH'] = 'NDJYJH_MX'  # the plan's organisation rows (TGEPSJYJHDetailFrame, Module.xml)
for _m, _t in {'CLRK': 'CL_CGHT HT', 'CLCKDCBKMGJ': 'HZDW', 'CLJGDCD': 'CL_CGJSD', 'CLKFPDD': 'CL_KFZD', 'SHJSD': 'CL_SHHT HT', 'SHXP': 'CL_SHHT HT',
               'CLZLJSD': 'CL_ZLHT', 'CZZZCLJSD': 'CL_ZLHT', 'CLZLCCD': 'CL_ZLHT', 'ZLZZCLTZD': 'CL_ZLHT', 'ZLZZCLYTD': 'CL_ZLHT', 'JXZLYTD': 'JX_ZLHT HT',
               'JXZLJSD': 'HT', 'JXSBZLJSDTB': 'HT', 'JXJCD': 'HZDW JX_ZLHT HT', 'JXCCD': 'HZDW JX_ZLHT HT JX_JXZD', 'JXYSD': 'HZDW JX_JXZD',
               'JXSGBG': 'JX_JXZD', 'CLCZFCD': 'CL_ZLHT_WXXMX', 'JXZCTZ': 'JX_JXZD',
               'JXDXSQ': 'JX_TZ JX_JXZD', 'JXWXD': 'JX_TZ JX_JXZD', 'JXZLSPB': 'JX_JXZD', 'JXSZD': 'JX_JXZD', 'JXAZJCB': 'JX_JXZD'}.items():
    MORE_DETAILS[_m] = (MORE_DETAILS.get(_m, '') + ' ' + _t).strip()  # what their bill info names (BillInfo.LEF: contract, supplier, machine)
MORE_DETAILS['JXJCD'] += ' JX_JXZD CB_CBKMZD JX_JCD_FYMX'  # the machines and cost subjects its rows name (JXMX.GSF); its fees (FYMX.GSF)
MORE_DETAILS['SHXP'] += ' CL_SHDZD_DJMX CL_SHDBJSD_DJMX CL_SHJSD_SHXPMX'  # the bills that took a ticket (CL_SHXP.Referred)
for _x in ('GYSCP', 'GYSCPWITHLB', 'GYSCPWITHGCXX', 'HZDWWITHXYHZF',  # the qualification files' file records (资质文件, 加入名录's copies)
           'HZDW', 'GYSWITHLB'):  # and the directories' (资质: their 文件 column; GYSWithLB's frame is deployed as the other directories too)
    MORE_DETAILS[_x] = 'FileInfo'
for _x in ('HZDWWITHXYHZF', 'HZDW', 'GYSWITHLB'):  # the directories' list rows (Module.xml ListTable), which SyncGYS brings too
    MORE_DETAILS[_x] += ' HZDW_ML'
MORE_DETAILS['XMXXGZ'] = 'ZY_GCLB XM_XXGZ_GZJZ ZY_SXZD'  # the category whose name decides the fields kept (GEPSXMXXGZFrame.DoAfterUpdateField); the progress entries (跟踪进展) and their statuses
MORE_DETAILS['JXRTJB'] = 'JX_TZ JX_JXZD'  # the picked ledger machine the bill info shows (~TZID.ZCBH, ~TZID.~JXID.MC)
MORE_DETAILS['CLZYCBKMGJ'] = 'CL_CLKMGJ CL_LBKMGJ'  # the organisation's material and category links (GEPSCLZDCBKMGJBaseFrame)
MORE_DETAILS['CLJGDCD'] = 'CL_RKD_MX CL_ZRZCD_MX CL_CLZD CL_CGJSD'  # the receipt and direct in/out rows, materials and settlement its lines and date read
MORE_DETAILS['FBRYMC'] = 'HT HZDW'  # the subcontracts' contract names and units its contract grid shows (HT.GSF)
MORE_DETAILS['ZYGRGL'] = 'RY ZY_SXZD'  # the workers' persons and trades its roster grid shows (ZYGR.GSF: ~RYID.XM, ~RYID.~GZID.MC)
MORE_DETAILS['FBWDGL'] = 'HZDW'  # the contracts' party B its contract list names (ggData.GSF: ~YFID.MC)
MORE_DETAILS['GYSPJ'] = 'HZDW'  # the unit its header names (BillInfo.LEF: ~HZDWPJID.~HZDWID.MC)
MORE_DETAILS['GEPSFBGYSPJ'] = 'HZDW'  # the subcontractor its header names (BillInfo.LEF)
for _x in ('YDSCJH', 'JDSCJH', 'NDSCJH', 'YDSCTJ'):  # a plan's unit works, organisation rows and output rows (GEPSSCTJZQStrategy)
    MORE_DETAILS[_x] = 'SC_%s_MX SC_%s_JGMX SC_%s_CZMX ZY_SXZD' % (_x, _x, _x)
for _m, _t in {'CZJXJSD': 'HT', 'GEPSFBGYSPJ': 'HZDW', 'ZYFBJFD': 'CB_CBKMZD FB_HT HT', 'LWFBJFD': 'CB_CBKMZD FB_HT HT', 'LWFFFD': 'FB_HT HT', 'LWFBCZTJ': 'FB_HT',
               'ZYFBCZTJ': 'FB_HT', 'LWFBJS': 'FB_HT', 'ZYFBJS': 'FB_HT', 'LWFBYJS': 'FB_HT', 'ZYFBYJS': 'FB_HT', 'GCJS': 'SR_SGHT HT',
               'GCKSQ': 'SR_SGHT HT', 'BGD': 'HT', 'GEPSSGHTPS': 'XM ZY_DYZD', 'ZBWJPS': 'ZY_GCLB', 'GDZCZZD': 'JX_TZ JX_JXZD',
               'JXDAGL': 'JX_TZ JX_JXZD', 'JXZHJC': 'JX_TZ JX_JXZD', 'JXZXJC': 'JX_TZ JX_JXZD',
               'JXZXJCZG': 'JX_TZ JX_JXZD', 'JXZHJCZG': 'JX_TZ JX_JXZD',
               'HTPJ': 'HT', 'DXJXZLGL': 'JX_TZ JX_JXZD', 'YTCBKMGJ': 'CB_CBKMZD', 'CLLBZD': 'CB_CBKMZD', 'JXLBZD': 'CB_CBKMZD',
               'JXZD': 'CB_CBKMZD JX_JXKMGJ JX_LBKMGJ', 'CLWXD': 'CB_CBKMZD'}.items():
    MORE_DETAILS[_m] = (MORE_DETAILS.get(_m, '') + ' ' + _t).strip()  # what their bill info names by name (BillInfo.LEF: contract, unit, subject, machine; Kind.GSF: the inspected machines; Data.GSF, Detail.GSF: the rows' cost subject)
# Frames the code only runs under other module codes (it branches on ModuleCode): one deploy record per code.
DEPLOYED_AS = {
    'TGEPSFBJFDFrame': [('MODULE.LWFBJFD', '劳务分包奖罚单'), ('MODULE.ZYFBJFD', '专业分包奖罚单'), ('MODULE.AQJFJL', '安全奖罚记录'),
                        ('MODULE.ZLJFJL', '质量奖罚记录')],
    'TGEPSJSTZDFrame': [('MODULE.JSTZD', '结算调整单'), ('MODULE.LWFBJSTZD', '劳务分包结算调整单'), ('MODULE.ZYFBJSTZD', '专业分包结算调整单'),
                        ('MODULE.LWFBYJSTZD', '劳务分包预结算调整单'), ('MODULE.ZYFBYJSTZD', '专业分包预结算调整单')],
    'TGEPSHTFrame': [('MODULE.CLCGHT', '材料采购合同'), ('MODULE.HT', '其他支出合同'), ('MODULE.LWFBHT', '劳务分包合同'),
                     ('MODULE.ZYFBHT', '专业分包合同'), ('MODULE.SHGYHT', '商品混凝土供应合同'), ('MODULE.JXZLHT', '机械租赁合同'),
                     ('MODULE.JXGZHT', '机械购置合同')],
    'TGEPSGYSWithLBFrame': [('MODULE.GYSWithLB', '客户字典'), ('MODULE.CLGYSML', '材料供应商名录'), ('MODULE.JXGYSML', '机械供应商名录'),
                            ('MODULE.LWFBSML', '劳务分包商名录'), ('MODULE.ZYFBSML', '专业分包商名录'), ('MODULE.JZFBSML', '甲指分包商名录')],
    # the supplier categories, one screen per kind as the directories (its GYSLX, in <code>.xml of MODULE.GYSLBZD's folder)
    'TGEPSGYSLBZDFrame': [('MODULE.GYSLBZD', '材料供应商类别字典'), ('MODULE.JXGYSLBZD', '机械供应商类别字典'),
                          ('MODULE.LWFBSLBZD', '劳务分包商类别字典'), ('MODULE.ZYFBSLBZD', '专业分包商类别字典'), ('MODULE.KHLBZD', '客户类别字典')],
    'TGEPSCLJGTCDFrame': [('MODULE.CLJGDCD', '材料结算价格调整单')],  # the code src opens it by (GEPSCLCGJSDFrame.OnSave)
    # the budget ledger under the codes its frame and pages branch on (cost type CBLX 1 and 2), named as JGCSSZ's boxes
    'TGEPSYSHSTZFrame': [('MODULE.JHCBHS', '计划成本核算台帐'), ('MODULE.MBZRCBHS', '目标责任成本核算台帐')],
}
# Bill screens with no module screen row in jobs.tsv: (code, name, key, main, details, kind, area, folder).
# The budget bill (预算编制) with the categories, materials and cost items its lines pick (GEPSCSMXDetailFrameEx).
MORE_MODULES = [('MODULE.SRYS', '收入预算', 'TGEPSYSBZFrame', 'YS', 'YSFYX;CL_CLLBZD;CL_CLZD;CB_CBKMZD', 'Bill', 'YS', 'Modules/YS')]
# the subcontract budgets (GEPSFBYSCBKMGJModuleHandler acts on these codes after their budget frame saves)
MORE_MODULES += [(c, n, 'TGEPSYSBZFrame', 'YS', 'YSFYX;CL_CLLBZD;CL_CLZD;CB_CBKMZD', 'Bill', 'YS', 'Modules/YS') for c, n in (('MODULE.ZYFBYS', '专业分包预算'),
                 ('MODULE.LWFBYS', '劳务分包预算'), ('MODULE.ZYFBYSCBKMGJ', '专业分包预算成本科目归集'), ('MODULE.LWFBYSCBKMGJ', '劳务分包预算成本科目归集'))]
# Screens src's code names by another code than their key gives (the cost-subject rules, GEPSJSDCBKMGJReadOnlyRuleHandler and
# GEPSCBKMGJReadOnlyRuleHandler; the rental import's Module.JXZLJSD.EXCELIMPORT)
SRC_CODE = {'TGEPSZLJXJSDFrame': 'MODULE.JXZLJSD', 'TGEPSZLJXYTDFrame': 'MODULE.JXZLYTD', 'TGEPSZLZZCLJSDFrame': 'MODULE.CLZLJSD',
            'TGEPSJXCZJSFrame': 'MODULE.JXACJS', 'TGEPSZLZZCLCCDFrame': 'MODULE.CLZLCCD'}
# Screens src names only 单据 or not at all: the name of their grid (AQJCGF's ggJCGF.GridName), page
# (GEPSAQZRHFDetailFrame, GEPSGYSPJHZDetailFrame), the code's own word for a partner unit (合作单位) or code; GCZLJL's
# class keeps its template's comment (模板类…), so it gets a plain name for what it records (过程资料)
NAMES = {'MODULE.GCZLJL': '过程资料', 'MODULE.AQJCGF': '安全检查规范', 'MODULE.AQZRHF': '安全责任划分', 'MODULE.AQMBSD': '安全目标设定',
         'MODULE.GYSPJ': '供应商评价', 'MODULE.GEPSFBGYSPJ': '分包商评价', 'MODULE.HZDW': '合作单位'}
# Screens whose src name is their code or a class word: the name src gives without it (its DisplayName, summary, page
# caption, JGCSSZ's ledger box, a message), else one chosen after its neighbours (README)
NAMES['MODULE.BGD'] = '变更单'  # DisplayName " 变更单Frame"
NAMES['MODULE.FBBGD'] = '分包变更单'  # DisplayName "分包变更单Frame"
NAMES['MODULE.GCJS'] = '工程结算单'  # summary
NAMES['MODULE.DJCBKMGJBill'] = '单据成本科目挂接'  # summary 单据CBKMGJ, as CLCKDCBKMGJ and DJCBKMGJ spell CBKMGJ
NAMES['MODULE.GDZCZZD'] = '固定资产增值单'  # its rows name an own machine's asset (固定资产编号)
NAMES['MODULE.GSCBZBFX'] = '公司成本指标分析'  # as XMCBZBFX 项目成本指标分析
NAMES['MODULE.SRYSHSTZ'] = '收入预算核算台帐'  # JGCSSZ's cbSRHSCBZ
NAMES['MODULE.JGCSSZ'] = '机构参数设置'  # its first page
NAMES['MODULE.JXRTJB'] = '机械日统计表'  # XTCSSZ's 机械日统计设置 gives its period
NAMES['MODULE.JXSZD'] = '机械上账单'  # 固定资产上账 (XTCSSZ), 加入固定资产台帐
NAMES['MODULE.JXWXD'] = '机械维修单'  # as CLWXD 自有周转材料维修单
NAMES['MODULE.JXYSD'] = '机械验收单'  # JXSZD's 选择验收单机械设备
NAMES['MODULE.NDJYJH'] = '年度经营计划'  # its message 已存在同期年度经营计划
NAMES['MODULE.SRFTD'] = '收入分摊单'  # its page 分摊明细
NAMES['MODULE.XQHTETBFX'] = '新增合同额同比分析'  # its filter and detail frames' summaries
NAMES['MODULE.ZYZZCLTZ'] = '自有周转材料台帐'  # its base GEPSWZTZFrame's 新建台帐, as ZYZZCLCBZ 自有周转材料成本账
NAMES['MODULE.JXZCTZ'] = '资产台账'  # summary 资产台账变动基类 without its class word
NAMES['MODULE.CLRK'] = '材料入库单'  # summary (its register name is 材料入库类单据模板)
NAMES['MODULE.CLCZFCD'] = '出租返场单'  # its page 出租返场单明细 (register name 单据)
NAMES['MODULE.JXZLYTD'] = '机械设备租赁预提单'  # its register name is ZLZZCLYTD's (自有周转材料预提单); as JXZLJSD 机械设备租赁结算单
# The cost ledger of each cost-sheet type (DJLX, GEPSModelTypes.DJ_*CBZ) whose sheets SJHSTZ and TXCBZ require of a month
# (GEPSCBBizUtils.CheckCanCreateTZ): the cost ledger screen under the type's code, with the settings of MODULE.CBZ.
CBZ_TYPES = [('XHCLCBZ', '消耗材料成本账'), ('ZYZZCLCBZ', '自有周转材料成本账'), ('ZLZZCLCBZ', '租赁周转材料成本账'),
             ('ZYJXCBZ', '自有机械成本账'), ('ZLJXCBZ', '租赁机械成本账'), ('LWFBCBZ', '劳务分包成本账'), ('ZYFBCBZ', '专业分包成本账'),
             ('LSSSCBZ', '临时设施成本账'), ('AQWSCBZ', '安全卫生成本账'), ('FYCBZ', '费用成本账')]
MORE_MODULES += [('MODULE.' + c, n, 'TGEPSCBZFrame', 'CB_CBZ', 'CB_CBKMZD;CB_CBZ_MX;CB_CBZ_DTMX;CB_CBZ_JZMX;DJJZMX', 'Bill', 'CBZ', 'Modules/CBZ')
                 for c, n in CBZ_TYPES]
CONFIG_PATH = {'MODULE.' + c: 'MODULE.CBZ' for c, n in CBZ_TYPES}
CONFIG_PATH['MODULE.MBZRCBHS'] = 'MODULE.JHCBHS'  # the target cost ledger takes the plan ledger's settings and queries
CONFIG_FILE = {'MODULE.' + c: c + '.xml' for c, n in CBZ_TYPES}  # each with its ManualMode (the JGCSSZ box SGBZ<type>)
CONFIG_FILE['MODULE.MBZRCBHS'] = 'MBZRCBHS.xml'  # its ManualMode SGBZMBZRCBHSTZ (the plan ledger's Module.xml names SGBZJHCBHSTZ)
# 设置受控材料 of 部位计划 and 总量计划 (GKLX 1 and 2 in GEPSGKCS_SKCLFrame.OnInitialize), the popups JGCSSZ's 管控参数设置 opens from
# its cells (GEPSJGCSSZ_GKCSSZDetailFrame.DoSelectSKCL), with MODULE.GKCS_SKCL's settings (Detail.GSF, 选择字典材料).
MORE_MODULES += [(c, '设置受控材料', 'TGEPSGKCS_SKCLFrame', '', 'CL_CLZD;DesSZJG;OrgOption_SKCLMX;OrgOption;CL_CLLBZD', 'Module', 'GKCS', 'Modules/GKCS')
                 for c in ('MODULE.GKCSSKCL_BWJH', 'MODULE.GKCSSKCL_ZJH')]
CONFIG_PATH.update({'MODULE.GKCSSKCL_BWJH': 'MODULE.GKCS_SKCL', 'MODULE.GKCSSKCL_ZJH': 'MODULE.GKCS_SKCL'})
for _c in ('JXGYSLBZD', 'LWFBSLBZD', 'ZYFBSLBZD', 'KHLBZD'):
    CONFIG_PATH['MODULE.' + _c], CONFIG_FILE['MODULE.' + _c] = 'MODULE.GYSLBZD', _c + '.xml'
# The issue bills' cost subject links bill by bill (GEPSDJCBKMGJBillFrame under the code GEPSCLCKCBKMGJReadOnlyRuleHandler
# names): the issue bills (DJLX CLCKD) with their item page.
MORE_MODULES += [('MODULE.CLCKDCBKMGJ', '出库单成本科目挂接', 'TGEPSDJCBKMGJBillFrame', 'CL_CKD', 'CL_CKD_MX;CL_CLZD;CL_CLLBZD;CB_CBKMZD',
                  'Bill', 'CBKMGJ', 'Modules/CBKMGJ')]
# the other-expense contract's bills are of type QTZCHT (GEPSModelTypes.DJ_QTZCHT, its HT.DJLX), which 查看合同支付计划 opens
BIZ_TYPE = {'MODULE.CLCKDCBKMGJ': 'CLCKD', 'MODULE.HT': 'QTZCHT'}
AREAS = {'CL', 'JX', 'CB', 'FB', 'ZJ', 'SC', 'AQ', 'ZL', 'HT', 'SR', 'ZY', 'JG', 'RY', 'XM'}
text, base_of, files_of = srcmodel.text, srcmodel.base_of, srcmodel.files_of

def summary(cls):
    """Chinese text of the class's XML summary, when it has one."""
    for cf in sorted(files_of.get(cls, ())):
        m = re.search(r'<summary>((?:(?!</summary>).)*)</summary>\s*(?:\[[^\]]*\]\s*)*public\s+(?:partial\s+)?class\s+' + cls + r'\b', text[cf], re.S)
        if m:
            t = ' '.join(l.strip().lstrip('/').strip() for l in m.group(1).splitlines()).strip()
            if re.search(r'[\u4e00-\u9fff]', t):
                return t[:30]
    return None

def kind(cls):
    seen = set()
    while cls in base_of and cls not in seen:
        seen.add(cls)
        cls = base_of[cls]
        if cls in BASES:
            return BASES[cls]
    return None

# Main table not set in the code: the schema table named like the code (HT -> HT, JXJCD -> JX_JCD), else the table
# whose name the module's tables extend (CL_CGJSD_CLMX -> CL_CGJSD), else a new one named after the code (CLRK -> CL_RK).
norm = {t.replace('_', '').upper(): t for t in re.findall(r'<Table Name="([^"]+)"', open('src/Config/Schema.xml', encoding='utf-8').read())}
details_of = srcmodel.detail_frames()
rows, codes = [], set()
for line in open(JOBS, encoding='utf-8').read().splitlines()[1:]:
    c = line.split('\t')
    if len(c) < 6 or c[5] != 'module-screen':
        continue
    folder, cls, key, name = c[0], c[1], c[3], c[4].split(',')[0].strip()
    if key in ('', '-') or name.endswith('基类'):  # base frames of other screens are no modules
        continue
    k = kind(cls) or 'Module'
    if name in ('-', '', '单据'):
        name = summary(cls) or name
    code = re.sub(r'^(TGEPS|T)', '', key)
    code = 'MODULE.' + re.sub(r'Fram(e)?$', '', code)
    code = SRC_CODE.get(key, code)
    if code.upper() in codes:
        continue
    codes.add(code.upper())
    if name in ('-', ''):
        name = code[7:]
    name = NAMES.get(code, name)
    main, tables, subs, temps, _ = srcmodel.module_tables(cls, details_of)
    c = code[7:].upper()
    main = main or MAIN_BY_CODE.get(c)
    if main is None:
        main = norm.get(c) or next((norm[n] for n in sorted(norm) if n.endswith(c) and len(n) - len(c) <= 3), None)
    if main is None:
        parents = [t.rsplit('_', 1)[0] for t in tables if t.count('_') >= 2]
        parents = [p for p in parents if p.replace('_', '').upper().endswith(c[-4:])]
        main = max(set(parents), key=parents.count) if parents else None
    if main is None and k == 'Bill':
        main = c[:2] + '_' + code[9:] if c[:2] in AREAS else code[7:]
    details = [t for t in tables if t.upper() != (main or '').upper() and t.upper() not in ('DJ', 'ORG')]
    details += [t for t in MORE_DETAILS.get(c, '').split() if t not in details]
    parts = folder.split('/')
    area = parts[1] if parts[0] == 'Modules' and len(parts) > 1 else parts[0]
    row = (code, name, key, main or '', ';'.join(details), k, area, folder)
    if key in DEPLOYED_AS:
        rows += [(c, n, key, MAIN_BY_CODE.get(c[7:].upper(), row[3]), ';'.join([row[4]] + [t for t in MORE_DETAILS.get(c[7:].upper(), '').split() if t not in details]))
                 + row[5:] for c, n in DEPLOYED_AS[key]]
    else:
        rows.append(row)

rows += [r for r in MORE_MODULES if r[0].upper() not in codes]
# Bills whose screen is the plain bill frame (TGEPSBillFrame): their pages are src detail frames that no module screen
# hosts, listed in src/Config/Module/<code>/Module.xml; main and detail tables are the tables those pages bind.
HOSTED = [('MODULE.JDJH', '进度计划', 'JD_JH', 'JD_RW;OrgOption', 'Modules/JD'),
          ('MODULE.CLTXD', '材料摊销调整单', 'CB_CLTXD', 'CB_CLTXD_MX;CB_CLTXD_PCMX;CL_CLZD', 'Modules/CLTXD'),
          ('MODULE.CLJCTZD', '材料价差调整单', 'CL_JCTZD', 'CL_JCTZD_DJMX;CL_JCTZD_CLMX;CL_CLZD;CL_DWHSZD;CB_CBKMZD;CL_THD;CL_KFBSD;CL_KFDBD', 'Modules/CLJCTZD'),
          ('MODULE.CLCKD', '出库单', 'CL_CKD', 'CL_CKD_MX;CL_CLZD;CB_CBKMZD;OrgOption;CL_ZKMX;HZDW;CL_DWHSZD;CL_JGTCD_MX;CL_RKD_MX;CL_RKD', 'Modules'),  # CL_ZKMX: DoAfterDeleteRecord; CL_RKD_MX, CL_RKD: the batches' receipts (CLPCMX.GSF); the rest: DoUpdatePC
          ('MODULE.AQPXJL', '安全培训记录', 'AQ_PXJL', 'AQ_PXJL_RYMX;RY', 'Modules/AQPXJL'),
          ('MODULE.AQSGGL', '安全事故管理', 'AQ_SGGL', 'AQ_SGGL_RYMX;RY', 'Modules/AQSGGL'),
          ('MODULE.QTSRJZD', '其他收入记账单', 'SR_QTSRJZD', 'SR_QTSRJZD_FYMX;CB_CBKMZD', 'Modules'),
          ('MODULE.JXGZSQ', '机械购置申请', 'JX_GZSQ', 'JX_GZSQ_MX;JX_JXZD', 'Modules/JSGZSQ'),
          ('MODULE.CLTHD', '材料退货单', 'CL_THD', 'CL_THD_MX;CL_CLZD;CL_DWHSZD;CB_CBKMZD', 'Modules/CL'),
          ('MODULE.CLKFBSD', '库房报损单', 'CL_KFBSD', 'CL_KFBSD_MX;CL_CLZD;CL_DWHSZD;CB_CBKMZD', 'Modules/CL'),
          ('MODULE.CLKFDBD', '库房调拨单', 'CL_KFDBD', 'CL_KFDBD_MX;CL_CLZD;CL_DWHSZD;CB_CBKMZD', 'Modules/CL'),
          ('MODULE.SHDZD', '商混对账单', 'CL_SHDZD', 'CL_SHDZD_DJMX;CL_SHDZD_CLMX;CL_SHDZD_SHFJF;CL_SHXP;CL_SHXP_SHFJF;CL_SHHT_MX;CL_CLZD;CL_SHFJFZD', 'Modules/SHDZD'),
          ('MODULE.CLWXJSD', '维修结算单', 'CL_WXJSD', 'CL_WXJSD_DJMX;CL_WXJSD_WXMX;CL_WXJSD_WXXMX;CL_WXD;CL_WXD_MX;CL_WXD_MX_WXMX', 'Modules/CLWXJSD'),
          # the freight records (src names MODULE.CLYZFJLD and its Detail.GSF, but has no page: the plain bill grid page) and their settlement
          ('MODULE.CLYZFJLD', '运杂费记录单', 'CL_YZFJLD', 'CL_YZFJLD_MX;CB_CBKMZD', 'Modules/CLYZFJSD'),
          ('MODULE.CLYZFJSD', '运杂费结算单', 'CL_YZFJSD', 'CL_YZFJSD_DJMX;CL_YZFJSD_FYMX;CL_YZFJLD;CL_YZFJLD_MX;CB_CBKMZD', 'Modules/CLYZFJSD'),
          # the temporary machine use bill (src names MODULE.LSJXSYD and its Detail.GSF, FYXMX.GSF, but has no page: the plain bill
          # grid pages) and its settlement
          ('MODULE.LSJXSYD', '临时机械设备使用单', 'JX_LSSYD', 'JX_LSSYD_MX;JX_LSSYD_FYMX;JX_JXZD;CB_CBKMZD', 'Modules/LSJXJSD'),
          ('MODULE.LSJXJSD', '临时机械设备结算单', 'JX_LSJSD', 'JX_LSJSD_DJMX;JX_LSJSD_JXMX;JX_LSJSD_QTFYMX;JX_LSSYD;JX_LSSYD_MX;JX_LSSYD_FYMX;JX_JXZD;CB_CBKMZD',
           'Modules/LSJXJSD'),
          ('MODULE.SHDBJSD', '审核定标结算单', 'CL_SHDBJSD', 'CL_SHDBJSD_DJMX;CL_SHDBJSD_CLMX;CL_SHDBJSD_SHFJF;CL_SHXP;CL_SHHT_MX;CL_CLZD;CL_SHFJFZD;CB_CBKMZD',
           'Modules/JSD/SHDB'),
          ('MODULE.XMFXFX', '项目风险分析', 'XM_FXFX', 'XM_FXFX_MX', 'Modules/XMFXFX'),
          ('MODULE.XMBJQKDC', '项目背景情况调查', 'XM_BJQKDC', 'ZY_HZDWLBZD', 'Modules/XMBJQKDC'),
          ('MODULE.JXZLSQ', '租赁申请单', 'JX_ZLSQ', 'JX_ZLSQ_MX;JX_JXZD;HZDW', 'Modules/JXZLSQ'),
          ('MODULE.JYSYSBGL', '检验试验设备管理', 'ZL_JYSYSBGL', 'ZL_JYSYSBGLDBMX;ZL_JYSYSBGLFCQFMX;ZL_JYSYSBGLJJMX', 'Modules/JYSYSBGL'),
          ('MODULE.FBTBZGYS', '投标资格预审', 'FB_TBZGYS', 'FB_TBZGYS_MX;HZDW;HZDW_PJ', 'Modules/FBTBZGYS'),
          # the substitution bill (src's page 代用明细; its restricted need-plan lines, which src makes nowhere, on a plain grid page)
          ('MODULE.CLDYD', '材料代用单', 'CL_DYD', 'CL_DYD_MX;CL_DYD_XYMX;CL_XYJH_MX;CL_CLZD;CL_DWHSZD;CB_CBKMZD', 'Modules/CLDYD'),
          ('MODULE.CLTKD', '材料退库单', 'CL_TKD', 'CL_TKD_MX;CL_CLZD;CL_DWHSZD;CB_CBKMZD;HZDW', 'Modules/CL'),
          ('MODULE.CLZLJH', '周转材料租赁计划', 'CL_ZLJH', 'CL_ZLJH_MX;CL_CLZD;CL_DWHSZD', 'Modules/CLZLJH'),
          ('MODULE.CLZLHT', '周转材料租赁合同', 'CL_ZLHT', 'CL_ZLHT_CLMX;CL_ZLHT_WXXMX;CL_CLZD;CL_CLLBZD;CL_DWHSZD', 'Modules/CLZLHT'),
          ('MODULE.CLCGJH', '材料采购计划', 'CL_CGJH', 'CL_CGJH_MX;CLLB_LBHZ;CL_LBHZ;tmpCL_LBHZ;CL_CLZD;CL_CLLBZD;OrgOption', 'Modules/CLCG')]
for code, name, main, details, folder in HOSTED:
    if code.upper() not in codes:
        codes.add(code.upper())
        rows.append((code, name, 'TGEPSBillFrame', main, details, 'Bill', folder.split('/')[-1], folder))

# Editor codes the code asks the registry for (GEPSEditor.CreateEditor with Code="EDITOR.X"): code, name, editor key,
# the table it offers; kind Editor (not listed in the main window).
EDITORS = [('EDITOR.ZYGR.MULTI', '选择自有工人', 'TGEPSAQZYRYSelectPopupEditor', 'RY')]  # GEPSZYGRGLFrame.acSelectExecute
# the inspections a rectification picks its items from (MechanicalEquipmentInspectionDetailFrame: AQJCID)
EDITORS += [('EDITOR.JXZHJC', '选择检查项', 'TGEPSAppendRecordsEditor', 'ZDYDJ'), ('EDITOR.JXZXJC', '选择检查项', 'TGEPSAppendRecordsEditor', 'ZDYDJ')]
# the category a material moves to (GEPSCLZDFrame.DoMoveLB: a modify-field editor, the first checked category)
EDITORS += [('EDITOR.CLLB.SINGLECHECK', '移动到新类别', 'TGEPSModuleGridMultiCheckBoxModifyEditor', 'CL_CLLBZD')]
# the unit a material converts to (GEPSCLZDFrame.acSelectHSDW: its MC stored as CL_DWHSZD.HSDW)
EDITORS += [('EDITOR.JLDWZD.SINGLE', '选择换算单位', 'TGEPSAppendRecordsEditor', 'JLDWZD')]
# Query pages the ledgers open (GEPSModuleUtils.CreatePopupModule): code, name; the plain query page frame.
WEB = [('MODULE.CKCBZHSDJ', '成本账核算单据'),  # GEPSCBZFrame.acCKHSDJ, the ledger pages' 查看当前科目核算单据
       ('MODULE.CKSJHSDJ', '实际成本核算单据')]  # GEPSSJCBHSTZFrame / GEPSYSHSTZFrame 查看全部核算单据
for code, name in WEB:
    rows.append((code, name, 'TGEPSWebModuleFrame', '', '', 'Web', 'HSTZ', 'Modules/HSTZ'))
# The price platforms the material and machine pages open first (CLCGJH/CLZLJH 查看物资价格平台: MODULE.CLJGPT; JXGZSQ/JXZLSQ
# 查看机械设备价格平台: MODULE.JXJGPT), query pages over the prices (queries of the same names).
for code, name in (('MODULE.CLJGPT', '物资价格平台'), ('MODULE.JXJGPT', '机械设备价格平台')):
    rows.append((code, name, 'TGEPSWebModuleFrame', '', '', 'Web', 'JGPT', 'Modules'))
for code, name, key, main in EDITORS:
    rows.append((code, name, key, main, '', 'Editor', 'Editors', 'Editors'))

# Settings screens made of src pages that no module screen hosts (the pages listed in their Module.xml).
PAGES = [('MODULE.XTCSSZ', '系统参数设置', 'SystemOption;CBLXCSFSOption;CB_CBKMLXZD;System_ZJZFLXOption;Module', 'Modules/XTCSSZ')]
for code, name, details, folder in PAGES:
    rows.append((code, name, 'TGEPSModulePagesFrame', '', details, 'Module', folder.split('/')[-1], folder))
# the direct in/out bill (src's page TGEPSCLZRZCDDetailFrame 直入直出单-材料明细; its handler names MODULE.CLZRZCD)
rows.append(('MODULE.CLZRZCD', '直入直出单', 'TGEPSBillFrame', 'CL_ZRZCD', 'CL_ZRZCD_MX;CL_CLZD;CL_DWHSZD;CB_CBKMZD;HZDW', 'Bill', 'CL', 'Modules/CL'))
# FBJGZD 历史价格分析 (its Module.xml's ZDJFXModuleCode): a query page over the price guide's prices in every version.
rows.append(('MODULE.FBZDJFX', '分包指导价分析', 'TGEPSWebModuleFrame', '', '', 'Web', 'FBJGZD', 'Modules/FBJGZD'))

with open('src/Config/Modules.xml', 'w', encoding='utf-8', newline='\n') as out:
    out.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Module list (deploy table); written by stubs/Server/tools/make_modules.py -->\n<Modules>\n')
    for i, (code, name, key, main, details, k, area, folder) in enumerate(rows, 1):
        bill = k == 'Bill'
        out.write('  <Module ID="%d" Code=%s Name=%s FrameKey=%s MainTable=%s DetailTables=%s Kind="%s" BizTypeCode=%s ConfigFile=%s ConfigPath=%s CanAudit="%d" BrowseMode="0" Area=%s Folder=%s />\n' % (
            i, quoteattr(code), quoteattr(name), quoteattr(key), quoteattr(main), quoteattr(details), k,
            quoteattr(BIZ_TYPE.get(code, code[7:]) if bill else ""), quoteattr(CONFIG_FILE.get(code, "")), quoteattr(CONFIG_PATH.get(code, code)), 1 if bill else 0, quoteattr(area), quoteattr(folder)))
    out.write('</Modules>\n')
print(len(rows), 'modules')
