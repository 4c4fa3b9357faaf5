#!/usr/bin/env python3
"""Writes src/Config/Schema.xml from ../shared/analysis/tables.tsv and the typed field access in src.

Per table: the fields tied to it (and the fields read through ~FK paths on it); the primary key named after the table
(HT -> HTID, HZDW_LS -> LSID, CB_CBZ_DTMX -> CBZDTMXID, CL_CLZD -> CLID); field types from the accessors src calls
on each name (GetAsInteger -> int, GetAsFloat -> float or date for *RQ, GetAsBoolean -> bool, GetAsString -> string;
*ID -> int); foreign keys by the name of another table's key, role names by a fixed map; DJID -> DJ; tree parent
<key without ID>PID or PID. Tables whose rows only exist on the client (results, options of a screen) are kept too:
the server accepts any table. Run from the worktree root: python3 stubs/Server/tools/make_schema.py
"""
import os, re, glob, sys
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import srcmodel
from collections import Counter, defaultdict
from xml.sax.saxutils import quoteattr

TABLES = sys.argv[1] if len(sys.argv) > 1 else '/work/shared/analysis/tables.tsv'
ROLES = {'BZJGID': 'Org', 'JGID': 'Org', 'SSJGID': 'Org', 'OrgPID': 'Org', 'OrgID': 'Org', 'FBJGID': 'Org',
         'DJID': 'DJ', 'BZRID': 'Users', 'LYDWID': 'HZDW', 'SKDWID': 'HZDW', 'GYSID': 'HZDW', 'HZDWID': 'HZDW',
         'HZDWPJID': 'HZDW_PJ', 'FileID': 'FileInfo'}  # GEPSGYSPJFrame sets HZDWPJID to the ID of its new HZDW_PJ record
# Tables the session and the bill machinery need, with their fields (name:type).
FIXED = {
    'Org': ('OrgID', 'OrgPID', 'OrgID:int OrgPID:int Code:string Name:string Type:int XMID:int DeployID:int Visible:bool IsChildProject:bool _LevelCode:string _SeqNo:int Level:int'),
    'ModuleDeploy': ('ID', None, 'ID:int Code:string Name:string FrameKey:string MainTable:string DetailTables:string Kind:string '
                     'BizTypeCode:string BizTypeID:int ConfigFile:string ConfigPath:string CanAudit:bool BrowseMode:int Area:string Folder:string'),
    'Workspace': ('WorkspaceID', None, 'WorkspaceID:int Code:string Name:string'),
    'Users': ('UserID', None, 'UserID:int Code:string Name:string OrgID:int'),
    'DJ': ('DJID', None, 'DJID:int DJLX:string DJBH:string BZJGID:int BZRID:int BZRQ:date SSJGID:int BizTypeID:int ModuleCode:string '
           'SXBZ:bool JSBZ:bool JZBZ:bool SHBZ:int CBZJZBZ:bool JSDJZBZ:bool XFRQ:date DJReported:bool DJDistributed:bool LastAuditDate:date'),
    'SystemOption': ('SystemOptionID', None, 'SystemOptionID:int'),
    'OrgOption': ('OrgOptionID', None, 'OrgOptionID:int OrgID:int'),
    'XM': ('XMID', 'XMPID', 'XMID:int XMPID:int OrgID:int XMBM:string XMMC:string HTJE:float YSJE:float YSBL:float'),
}
JMPZ_FIELDS = 'WJBH:string WJMC:string ' + ' '.join('S%d:string' % i for i in range(1, 21))
# Keys, tables and fields the jobs need that the rules here miss (found by trying the modules): table -> fields
# (name, name:type or name:type:ref; the type defaults to the rule's; a listed type wins over the rule's; -name drops it).
EXTRA = {
    # the fund plan's summary flag (GEPSZJSZJHFrame.OnBeforeInsertBill)
    'ZJ_SZJH': 'HZBZ:bool',
    # the material purchase contract (MODULE.CLCGHT's bill over HT): its amount is JE (with a BGJE field the payment terms
    # would follow the changed amount, GEPSHT_ZFFSDetailFrame)
    'CL_CGHT': 'HTID:int:HT PID:int JE:float -BGJE',
    'HT': 'BGJE:float YFID:int:HZDW JFID:int HTBH:string',
    # the contract screen's other bills (MODULE.HT, MODULE.LWFBHT/ZYFBHT): HJJE follows JE (GEPSHTFrame.SyncJE)
    'QT_ZCHT': 'DJID:int:DJ HTID:int:HT PID:int:QT_ZCHT JE:float HJJE:float -BGJE',
    'FB_HT': 'DJID:int:DJ HTID:int:HT PID:int:FB_HT JE:float HJJE:float -BGJE',
    # with the project's fields that entering 施工项目 copies (SyncHTFields <- SyncXMFields, named as the review's psFields);
    # 施工项目 (SGXMID) is the project's organisation (GEPSSGHTFrame sets ModuleContext.OrgID, reads ~SGXMID.Name)
    'SR_SGHT': 'HJJE:float SGHTPSID:int:GEPSSGHTPS SGXMID:int:Org JZMJ:float CS:string YG:string CKD:string BDQC:string',
    'FB_JGZD': 'LB:int FBJGZDBBID:int:FB_JGZDBB NeedCopy:bool',
    # a price-guide version (GEPSJGZD_VersionManagerFrame.DoSaveVersion) copies the entries, their item tree, prices and
    # item prices that NeedCopy marks: the current ones (no version), for a version of the picked entries (Type 1) those
    # in FBJGList
    'FBJGList': 'FBJGID:int:FB_JGZD',
    'FB_JGZD_XMMX': 'FBJGID:int:FB_JGZD XMMXPID:int:FB_JGZD_XMMX NeedCopy:bool',
    'FB_JGZD_JGMX': 'FBJGID:int:FB_JGZD NeedCopy:bool',
    'FB_JGZD_XMJGMX': 'XMMXID:int:FB_JGZD_XMMX JGMXID:int:FB_JGZD_JGMX NeedCopy:bool',
    'ZY_KZB': 'DJID:int:DJ I1:int:Org I2:string I3:string',  # 应急记录's unit (the organisation GEPSYJJLFrame stamps), 预案编号, 预案名称 (its prompt's names)
    'CB_JSTZD': 'JSDJID:int:DJ',  # the settlement bill a notice adjusts (查看结算单)
    # a notice's lines (GEPSJSTZDFrame.InitDetailData): per cost subject and accounting object, booked (FS), settled (JS), adjustment (TZ)
    'CB_JSTZD_MX': 'CBKMID:int:CB_CBKMZD JLDW FSSL:float FSJE:float JSSL:float JSJE:float TZSL:float TZJE:float NeedBH:bool',
    # the subcontractor rating's pages: its items and the summary of the partner's earlier ratings (GEPSFBGYSPJFrame)
    'HZDW_PJ': 'BZJGID:int:Org ZZZHPD:string DWMC:string',
    'HZDW_PJNR': 'HZDWPJID:int:HZDW_PJ BillID:int:GEPSFBGYSPJ PJNR:string DF:float',
    'HZDW_PJHZ': 'DJBH:string BZ:string BZJGID:int:Org XJHZDWPJID:int:HZDW_PJ XJHZDWPJDJID:int:DJ PJRQ:date ZZPDZT:int ZZPDDJ:string '
                 'ZZZHPD:string DWMC:string BillID:int:GEPSFBGYSPJ',
    'DJ': 'BZ:string',  # the subcontract price category of an entry (setting FBLB)
    'FB_LWFFFD': 'FFRQ:date',
    'FB_YJS': 'FBHTID:int:FB_HT JSRQ:date JE:float',
    'FB_CZTJ': 'FBHTID:int:FB_HT NF:int YF:int',
    'HT_ZFFS': 'ZFBL:float JE:float ZFTJ:string',
    'HT_ZY': 'TKMC:string TKZY:string',  # a contract's clause and its summary (合同条款摘要, TKZY.GSF; src names no field of HT_ZY)
    'HT_FJ': 'HasFullEditAttachRight:bool _SeqNo:int SJC:date', 'DJ_FJ': '_SeqNo:int',  # the attachment page's 上移/下移 order (GEPSDJFJDetailFrame)
    'FileInfo': 'OriginalFileName',  # the name of the file as it was added (src names rows after it: GEPSHTFBFrame.OnImportFJ ...)
    'QT_FKSQD': 'ZJZFLXID:int:System_ZJZFLXOption YZF:bool OldSQJE:float',
    # what the computed queries sum (make_queries.py): a subcontract settlement's amount, a fund plan's payment to a payee
    'FB_JS': 'FBHTID:int:FB_HT JSRQ:date JE:float',
    'ZJ_SZJH_FGFZFMX': 'JHJE:float BTID:int:FGFZFMXBT',
    'ZJSZJHZFHZ': 'MC LJFSJE:float LJJSJE:float LJZFJE:float QKJE:float JHFK:float',  # the plan's payment summary (GEPSZJSZJHFrame.SumZFHZ)
    'FGFZFMXBT': 'ZFLX:string LJGJJE:float LJJSJE:float LJZFJE:float AHTQKJE:float JHFK:float',  # a payment type's header row of the plan's payment page (seeded per type, retargeted to the plan shown)
    'ZJ_SZJH_BMZC': 'Week1:float Week2:float Week3:float Week4:float HJ:float MC:string SZJHBMID:int:ZJ_SZJH_BM',  # a department's fee item: its weeks' amounts and their total (the plan's 收支汇总 sums HJ)
    # 部门支出's names (chosen here: src names no field of a department or its fee items); SZJHBMID: the department a fee
    # item was added under (新增费用项 inserts it as the current department's child, the reference takes that row)
    'ZJ_SZJH_BM': 'MC:string',
    'ZJ_SZJH_QTFYZFMX': 'BillID:int:ZJ_SZJH FYXMID:int:CB_FYXM JHJE:float',  # a fee item the plan's other-cost tab picked (edtrSelectFYXMZD)
    # the business plan's organisation rows (GEPSJYJHDetailFrame: a row per organisation, PID the parent organisation's row)
    'NDJYJH_MX': 'BillID:int:NDJYJH OrgID:int:Org PID:int:NDJYJH_MX XQHTE:float JHCZ:float _XQHTE:float _JHCZ:float',
    'ZJ_SZJH_FGFZFMX_HTMX': 'HTID:int:HT HTJE:float LJGJJE:float LJJSJE:float LJZFJE:float',  # a payee's contract line (MODULE.ZJJH.FGFXX)
    'SR_GCJS': 'SGHTID:int:SR_SGHT',  # the settled contract (GEPSGCJSYSSDetailFrame's smSumData: @dsBillList.SGHTID)
    'SR_GCKSQ': 'LJSQJE:float LJYFJE:float',  # the running totals a new application copies (MODULE.GCKSQ.SumData)
    'HT_PJ': 'JSJE:float ZFJE:float',  # the contract's settled and paid amounts (MODULE.HTPJ.JSZF)
    # the plan and statistics amounts by organisation (MODULE.GEPSCZJHSJDBFX)
    'SC_YDSCJH_MX': 'BillID:int:SC_YDSCJH OrgID:int:Org JE:float', 'SC_YDSCTJ_MX': 'BillID:int:SC_YDSCTJ OrgID:int:Org JE:float', 'SC_YDSCTJ': 'YF:int',
    'CB_HSTZ_MX': 'BillID:int:CB_HSTZ CBHSTZID:int JLDW:string BZSL:float', 'CB_HSDX': 'HTID:int:HT', 'CB_KFTHSDX': 'JGID:int:Org', 'RY_JCCJL': 'JCRQ:date Validate:bool',  # a ledger line's ledger, an accounting object's contract (XMDB/HTDBData.sml),
    # the project an allocatable object is of (chosen here; none: of every project that has none of its own)
    # the review copies the project's fields (GEPSSGHTPSFrame psFields <- xmFields)
    'GEPSSGHTPS': 'XMJBXXID:int:XM XMID:int:XM GCLBID:int:ZY_GCLB JGLXID GCYTID JZMJ CS YG CKD BDQC DYID',
    'XM': 'HTJGRQ:date GCXZID JGLXID XMYTID JZMJ CS YG KD BDQC DYID AQMB:string',  # AQMB: the project's safety target (安全目标设定, AQMBSD.RGF)
    'ZY_GCLB': 'MC',
    'CB_CBZ_DTMX': 'BillID:int:CB_CBZ CBKMID JE:float BZSL:float JLDW:string',
    'CB_CBZ_JZMX': 'BillID:int:CB_CBZ CBKMID JE:float BZSL:float JLDW:string',  # the carry-forward rows (GEPSCBZFrame.InitMXData: JZMX)
    'CB_CBZ_MX': 'BillID:int:CB_CBZ CBZID:int:CB_CBZ CBKMID HSDXID JE:float BL:float BZSL:float JLDW:string',
    'CBKMZD_IsNotZero': 'CBKMID IsNotZero:bool',
    'CL_CLLBZD': 'CurOrgVisible:bool ChildOrgVisible:bool',
    'JX_JXLBZD': 'CurOrgVisible:bool ChildOrgVisible:bool CBKMID IsSelf:bool CBKMMC:string',
    'JX_JXZD': 'CBKMID IsSelf:bool CBKMMC:string DataOrgSrcType:int',
    # a fee category's code is BCBM (GEPSFYXMZDExcelImporter, FYXMZDExcelOpConsts); CBKMMC: GEPSFYXMZDFrame's cost-item cascade;
    # BZ: the 备注 column its export writes and its import reads; _SeqNo: the order the import gives a new row
    'CB_FYFL': 'FYFLPID -BM BCBM MC BZJGID CBKMID CBKMMC IsSelf:bool HasFYXM:bool _SeqNo:int BZ',
    'CB_FYXM': 'BM MC BZ _SeqNo:int',
    'CB_FYFLKMGJ': 'FYFLID:int:CB_FYFL BZJGID:int:Org CBKMID:int:CB_CBKMZD IsFromParentOrg:bool',
    'CB_FYXMKMGJ': 'FYXMID:int:CB_FYXM BZJGID:int:Org CBKMID:int:CB_CBKMZD IsFromParentOrg:bool',
    # the first evaluation's fields copied to the partner (GEPSGYSCPFrame.sAddGYSMapFileds: target=source)
    'HZDW_CP': 'BM MC HZDWLBID FSRQ:date PJDJ PJZT:int FZR FZRDH ZCH ZCZJ ZCDID GM CLRQ:date JYFW BABH QYXZ QYRZ ZZDJ KHYH '
               'YHZH YYZZH YYZZNJ WTDL WTDLLXDH LXR LXDH LXRZW YB DZ CZ WZ EMail',
    'HZDW': 'HZDWCPID:int:HZDW_CP FZR FZRDH ZCH ZCZJ ZCDID GM CLRQ:date JYFW BABH QYXZ QYRZ ZZDJ KHYH YHZH YYZZH YYZZNJ WTDL '
            'WTDLLXDH LXR LXDH LXRZW PDDJ PDZT:int YB DZ CZ WZ EMail BZ',
    # the first evaluation's list rows: in force (set on audit) and already added to the directory (加入名录)
    'GYSCP': 'SXBZ:bool YJRML:bool', 'GYSCPWithGCXX': 'SXBZ:bool YJRML:bool', 'GYSCPWithLB': 'SXBZ:bool YJRML:bool',
    # the inspections' 导出整改项 flags (GEPSGCAQJCFrame, GEPSZLJCFrame)
    'GCAQJC': 'DCBZ:bool', 'ZL_JC': 'YDC:bool', 'AQ_DBJC_JCXM': 'DCBZ:bool BZF:float',
    # the safety inspection standards (AQJCGF): a standard, its check tables/items and check points by name, a point's
    # standard score, which a joint check's point (DBJC) scores against (GEPSAQDBJCDetailFrame: PDFZ = DFL * BZF)
    'AQ_JCGF': 'BM MC', 'AQ_JCGF_JCX': 'MC', 'AQ_JCGF_JCXM': 'MC BZF:float',
    # the safety investment bills (GEPSAQTRFrame): income (SZLX 1) or expense (2) of a project, their lines in _SeqNo order
    'AQ_SZJL': 'SZLX:int', 'AQ_SZJL_MX': 'BillID:int:AQ_SZJL MC JE:float',
    # the casualty statistics lines: a subcontractor's (选择分包单位) and the counts 汇总 sums (GEPSXMSWSGTJMXFrame)
    'AQ_XMSWSGTJ_MX': 'FBDWID:int:HZDW SGQS:int SWRS:int ZSRS:int QSRS:int JJSS:float',
    # the safety fund statistics: measure items (ZY_SXZD) of the bill and the organisations' amounts under them
    # (GEPSAQZXZJTRTJDetailFrame: duplicate check over AQCSXMID and the bill, 汇总's HZBS)
    'AQ_ZXZJTRTJ_AQCSXMX': 'ZXZJTRTJID:int:AQ_ZXZJTRTJ AQCSXMID:int:ZY_SXZD HZBS:bool BillID:int:AQ_ZXZJTRTJ',
    'AQ_ZXZJTRTJ_JGMX': 'AQCSXMID:int:ZY_SXZD AQZXZJTRTJAQCSXMXID:int:AQ_ZXZJTRTJ_AQCSXMX', 'AQCSXMQueryResult': 'AQCSXMID:int:ZY_SXZD',
    # the external rating page's rows (GEPSZLDJPD_WBPDDetailFrame.DoHandleSelectedWBPD copies a unit work's targets)
    'ZL_DJPD_WBPDMX': 'BillID:int:ZL_DJPD DWGCID:int:XM_DWGC MBFWID:int ZCZLMBID:int:ZY_DWGC_HTZLMB ZCMBID:int',
    'ZY_DWGC_ZCZLMB': 'MBFWID:int ZCZLMBID:int:ZY_DWGC_HTZLMB ZLMBID:int',
    # the project's workers: the roster's fields (GEPSXMZYGRMCFrame sets tblZYGR.TableName = "XM_GLRY")
    # the wage bill's entry/exit rows: the person picked (GEPSZYGRGZJJMXDetailFrame's 选择人员 copies the fields both have)
    'RY_GZD_JJMX': 'RYID:int:RY',
    'AQ_JZFBRY': 'RYID:int:RY',  # a direct subcontractor's worker is a person (GEPSXMZYRYMCDetailFrame sets the row's RYID)
    # the standard's category page is an attachment page (rows by DJID, GEPSDBGFML_ZLFLDetailFrame); the archive's
    # catalogue rows are categories (LX 0) or forms (LX 1) (GEPSGCZLJLDetailFrame); 导入Excel (GEPSDBGFMLGridFromExcel)
    # numbers categories (_SeqNo) under PID or the bill, forms under their category, a form's style (ZJMLID) and the
    # copies it goes to (its ZLFL.GSF columns 施工单位, 监理单位, 建设单位, 城建档案馆)
    'JG_DBGF_FLZL': 'DJID:int:DJ MC FileID:int:FileInfo LX:int _SeqNo:int ZJMLID:int:JG_DBGF_ZJML SGDW JLDW JSDW CJDAG',
    # the standard's catalogue as a tree (新增子目录); 选择资料分类 offers it (Editor.XZDBGFZLFL: directories LX 0, forms LX 1
    # under PID) and copies it into the suggested categories (GEPSDBGFML_GCZLFLJYDetailFrame.DoHandleFLMXSelectedRecord)
    'JG_DBGF_FLMX': 'PID:int:JG_DBGF_FLMX LX:int _SeqNo:int BillID:int:DBGFML', 'QueryResult': 'MC LX:int PID:int:QueryResult',
    'JG_DBGF_ZJMB': 'MC DBGFFLZLID:int:JG_DBGF_FLZL DBGFFLMXID:int:JG_DBGF_FLMX', 
    # a process-documents catalogue row's standard form (~DBGFFLZLID.~FileID: GEPSGCZLJL_GCZLDetailFrame, GEPSJGZLZJZLDetailFrame)
    # and bill; its documents (attachments: MC, FileID) and their copies in a volume, which keep the document copied
    # (GEPSXZZJGCZLEditor locates the picker's key in the volume's rows) and their source (LY, YWJMC); a document's columns
    # of its form style (JMPZ: 文件编号 WJBH, 文件名称 WJMC and the titles S1..S20, GEPSDBGFML_BDMLYSDetailFrame.FillFieldName),
    # which a volume's copy keeps ("*", GEPSJGZLZJMLDetailFrame)
    'JG_ZLDJ_MX': 'LX:int DBGFFLZLID:int:JG_DBGF_FLZL BillID:int:GCZLJL', 'JG_ZLDJ_ZL': 'MC FileID:int:FileInfo ' + JMPZ_FIELDS,
    'JG_ZLZJ_ZL': '-CurMLRecord.ID MC FileID:int:FileInfo ZLDJZLID:int:JG_ZLDJ_ZL LY YWJMC ' + JMPZ_FIELDS,  # (no field CurMLRecord.ID: the code's interpolation)
    # a worker's wage items copied from the organisation's template (GEPSZYGRHelper.CopyTemplate): item, tree parent, org;
    # PID: the parent row an item added to the template later gets (GEPSZYGRHelper.InsertRecord)
    'RY_GZ': 'GZMBID:int:ZY_GZMB GZPID:int JGID:int:Org JE:float PID:int', 'RYGZ': 'BDS:float',
    # a person's trade (工种): the attribute dictionary the rosters' import looks it up in (SyncSXZD, ~RYID.~GZID.MC)
    'RY': 'GZID:int:ZY_SXZD',
    'XM_GLRY': 'JGID:int:Org RYID:int:RY DataFromCurrentMC',
    'YS': 'DJID:int:DJ BillID:int',
    'YSFYX': 'BillID:int:YS CBKMLXID:int:CB_CBKMLXZD PID:int _SeqNo:int MC JE:float FYXFLID CLID CLLBID CBKMID',
    'CB_CBKMLXZD': 'MC',
    # a cost kind's estimate method per module (MKMC: GEPSModelTypes.CBLXCSFSOption_MKMC_MBZRCB 1, _JHCB 2), as XTCSSZ's
    # 成本测算方式设置 picks it (its radio group grgCSFS has no items of its own: Items below)
    'CBLXCSFSOption': 'CSFS:int MKMC:int',
    'ZQ': 'NF:int YF:int',
    'JX_ZLSPB': 'JXID', 'JX_YSD': 'JXID GZHTID:int:JX_ZLHT DZDMXID:int:JX_ZLHT_MX', 'JX_SGBG': 'JXID',
    # the machine ledger row the server posts from the entry bill (ServerPosting.cs), and the entry bill's owner org
    'JX_TZ': 'JXID SZDID:int:JX_SZD YSDID:int:JX_YSD BZJGID:int:Org SSJGID:int:Org CQDWID:int:Org GLBH XYBZ:bool',
    # the bill a ledger machine is installed by (its site org, owner, management number; DoHandleNewFromXCTZ)
    'JX_AZJCB': 'GLBH ZLSPBID:int:JX_ZLSPB CQDWID:int:Org',
    'JX_SZD': 'CQJGID:int:Org GZJGID:int:Org YSDID:int:JX_YSD',
    # the machines picked off the ledger (ActivateModifyFieldEditor(.., "TZID")) by the archive, large-machine and
    # transfer bills; the depreciation bill's date (its new-bill editor maps ZJRQ)
    # and the inspection a rectification picks its item from (AQJCID, its DJ_FJ row read through ~AQJCID.DJID)
    'ZDYDJ': 'TZID:int:JX_TZ AQJCJXID:int:JX_AQJCJX AQJCID:int:ZDYDJ',
    # the machines a special inspection (JXZXJC) is kept under: picked off the ledger (edtrSelectXCTZJX)
    'JX_AQJCJX': 'TZID:int:JX_TZ JXID JCJXBZJGID:int:Org',
    'DXJXZLGL': 'TZID:int:JX_TZ', 'GDZCZZD': 'TZID:int:JX_TZ', 'ZY_JXZJD': 'ZJRQ:date',
    # the machine cost-subject links (GEPSJXZDCBKMGJExtension): own rows (IsSelf), per-org link rows, claiming (acSetSJLY)
    # the lease settlements' summary (GEPSZLJXJSD_ZLHZMXFrame / GEPSCZJXJSD_ZLHZMXFrame FHZSQL): the rows it sums by machine
    'ZL_JXJSD': 'ZLHTID:int:JX_ZLHT', 'CZJXJSD': 'ZLHTID:int:JX_ZLHT', 'JX_ZLHT': 'ZLHTID:int HTID:int:HT JSJB:bool '
               'DJID:int:DJ RZJF:bool YZJF:bool YZTJFS:int GCLJF:bool Type:int ZLHTPID:int:JX_ZLHT PID:int:JX_ZLHT -BGJE',  # as the contract screen's bill (GEPSHTFrame)
    'JX_JCD_MX': 'JXID TZID:int:JX_TZ GLBH QZRQ:date JCCF:float', 'JX_CZCCD_MX': 'JXID GLBH', 'JX_JCD': 'JCRQ:date GZHTID:int:JX_ZLHT',  # the entry date (JXZLJSD 单据明细's 日期); the purchase contract (MODULE.JXGZHT) a 购置机械 entry names
    # the rental, stop and overtime lines the rental page takes from its picker (GEPSZLJXJSD_ZLMXFrame.DoHandleSelectJXs);
    # the rental and overtime rows' cost subject (GEPSJSDCBKMGJReadOnlyRuleHandler: ZLMX.GSF, JBMX.GSF)
    'JX_ZLJSD_ZLMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float KSRQ:date JSRQ:date TJGZL:float '
                     'ZLDJ:float JFDW XZ:int JSGZL:float JSDJ:float CBKMID:int:CB_CBKMZD',
    'JX_ZLJSD_TZMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float KSRQ:date JSRQ:date TZDJ:float '
                     'JSTS:float JSDJ:float TJTS:float',
    'JX_ZLJSD_DJMX': 'JCDMXID:int:JX_JCD_MX ZLJSDID:int:ZL_JXJSD CCDMXID:int ZLTZDMXID:int ZLSYDMXID:int',
    # the overtime page (加班明细, GEPSZLJXJSDFrame's FJBMXSheet) is a plain grid page of the bill's rows
    'JX_ZLJSD_JBMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float BillID:int:ZL_JXJSD KSRQ:date JSRQ:date TJGZL:float JSGZL:float JSDJ:float CBKMID:int:CB_CBKMZD',
    'JX_ZLJSD_PCMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float',
    'JX_ZLJSD_JCCFMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float',
    'JX_ZLJSD_JCCQTFMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float',
    'JX_ZLJSD_QTFYMX': 'JCDMXID:int:JX_JCD_MX JXID ZLJSDID:int:ZL_JXJSD JE:float PCFY:float JSJE:float',
    'JX_CZJSD_ZLMX': 'CZCCDMXID:int:JX_CZCCD_MX JXID CZJSDID:int:CZJXJSD JE:float PCFY:float',
    'JX_CZJSD_TZMX': 'CZCCDMXID:int:JX_CZCCD_MX JXID CZJSDID:int:CZJXJSD JE:float PCFY:float',
    'JX_CZJSD_JBMX': 'CZCCDMXID:int:JX_CZCCD_MX JXID CZJSDID:int:CZJXJSD JE:float PCFY:float BillID:int:CZJXJSD KSRQ:date JSRQ:date TJGZL:float JSGZL:float JSDJ:float',
    'JX_CZJSD_PCMX': 'CZCCDMXID:int:JX_CZCCD_MX JXID CZJSDID:int:CZJXJSD JE:float PCFY:float',
    'JX_CZJSD_QTFYMX': 'CZCCDMXID:int:JX_CZCCD_MX JXID CZJSDID:int:CZJXJSD JE:float PCFY:float',
    'JX_SBZLJSDTB': 'ZLHTID:int:JX_ZLHT',
    'JX_ZLJSDTB_ZLMX': 'GLBH JXID ZLJSDID:int:JX_SBZLJSDTB JE:float PCFY:float JSJE:float',
    'JX_ZLJSDTB_JBMX': 'GLBH JXID ZLJSDID:int:JX_SBZLJSDTB JE:float PCFY:float JSJE:float',
    'JX_ZLJSDTB_PCMX': 'GLBH JXID ZLJSDID:int:JX_SBZLJSDTB JE:float PCFY:float JSJE:float',
    'JX_ZLJSDTB_JCCFMX': 'GLBH JXID ZLJSDID:int:JX_SBZLJSDTB JE:float PCFY:float JSJE:float',
    # the dismantling settlement (GEPSJXCZJSFrame.DoAfterHTIDUpdate): its contract, the contract's fee items, one line each
    # (under the bill's key, CZJSID, which a new contract's lines replace)
    # (HT_FY also: the fee items whose JE the construction contract's HTJE sums, by SSDJID, GEPSSGHTFrame)
    'JX_CZJS': 'ACHTID:int:HT', 'HT_FY': 'HTFYID:int HTID:int:HT MC BM JE:float CBKMID SSDJID:int:DJ', 'JX_ACJSD_MX': 'HTFYID:int:HT_FY CZJSID:int:JX_CZJS',
    # the accrual's rental and stop rows (GEPSZLJXYTDFrame.SyncToDetails copies them in) and their cost subject
    # (GEPSCBKMGJReadOnlyRuleHandler: ZLMX.GSF, TZMX.GSF)
    'ZL_JXYTD_ZLMX': 'BillID:int:ZL_JXYTD JCDMXID:int:JX_JCD_MX JXID KSRQ:date JSRQ:date TJGZL:float ZLDJ:float JFDW XZ CBKMID:int:CB_CBKMZD JE:float',
    'ZL_JXYTD_TZMX': 'BillID:int:ZL_JXYTD JCDMXID:int:JX_JCD_MX JXID KSRQ:date JSRQ:date TZDJ:float ZLTS:float CBKMID:int:CB_CBKMZD',
    'JX_JXKMGJ': 'JXID:int:JX_JXZD CBKMID BZJGID IsFromParentOrg:bool',
    'JX_LBKMGJ': 'JXLBID:int:JX_JXLBZD CBKMID BZJGID IsFromParentOrg:bool',
    # a ticket's contract line (the concrete supply contract's material line: material and price) and the settlement's
    # ticket rows, whose quantity is the ticket's (GEPSSHJSD_SHXPMXFrame sums it into the material rows); its times as
    # text (GEPSSHXPFrame's mask !90:00:00 and check: 发车, 到场, 开始浇筑, 完成浇筑)
    'CL_SHXP': 'JE:float CBKMID SHHTMXID:int:CL_SHHT_MX JCRQ:date SHJE:float FJFJE:float FCSJ:string DCSJ:string KSJZSJ:string WCJZSJ:string',
    'CL_SHHT_MX': 'SHHTMXID:int HTID:int:HT CLID:int:CL_CLZD HTDJ:float BillID:int:CL_SHHT',
    # the concrete supply contract (MODULE.SHGYHT on the contract screen): its contract (HTID), its material and
    # surcharge pages' rows (their prices HTDJ: SyncDJ.sml gives a ticket its line's price)
    'CL_SHHT': 'SHHTID:int DJID:int:DJ HTID:int:HT PID:int JE:float -BGJE',
    'CL_SHHT_FJF': 'SHHTFJFID:int BillID:int:CL_SHHT SHFJFID:int:CL_SHFJFZD HTDJ:float',
    'CL_SHDZD_CLMX': 'SHHTMXID:int', 'CL_SHDZD_DJMX': 'SHHTMXID:int',
    # the lease settlement (TBL_CL_CZJSD), the lease stop bill's header, the price collection's supplier per row, the
    # ledgers' period mode (GEPSWZTZFrame: 0 monthly, 1 quarterly)
    'CL_CZJSD': 'JSRQ:date ZLHTID:int:CL_ZLHT', 'ZL_ZZCLTZD': 'FSRQ:date JSRQ:date ZLHTID:int:CL_ZLHT GYSMC:string',
    # the revolving-material exit bill (GEPSZLZZCLCCDFrame: contract, exit date, supplier) and its rows' exit and loss
    # quantities, which its summary pages (出场汇总, 报损汇总) sum
    'CL_ZLCCD': 'ZLHTID:int:CL_ZLHT CCRQ:date GYSMC:string',
    'CL_ZLCCD_MX': 'CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX CCSL:float BSSL:float PCDJ:float _WXJE:float',
    # an exit row's repair items: the contract's item picked and its price (GEPSZLZZCLCCD_WXXMXDetailFrame.SelectWXXMX,
    # which also clears the row's _WXJE)
    'CL_ZLCCD_WXXMX': 'ZLHTWXXMXID:int:CL_ZLHT_WXXMX DJ:float',
    # the revolving-material accrual (GEPSZLZZCLYTDFrame): its lease contract and its rental and stop pages' rows
    'ZL_ZZCLYTD': 'YTRQ:date ZLHTID:int:CL_ZLHT',
    'ZL_ZZCLYTD_ZLMX': 'ZZCLYTDZLMXID:int BillID:int:ZL_ZZCLYTD CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX ZLJCDMXID:int KSRQ:date '
                       'JSRQ:date JFDW:string JFSJ:float ZLDJ:float ZLSL:float XZ:string JLDW:string CBKMID:int:CB_CBKMZD JE:float',
    'ZL_ZZCLYTD_TZMX': 'ZZCLYTDTZMXID:int BillID:int:ZL_ZZCLYTD CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX ZLJCDMXID:int KSRQ:date '
                       'JSRQ:date TZDJ:float TZSL:float JLDW:string CBKMID:int:CB_CBKMZD JE:float',
    'CL_JGCJD_MX': 'GYSID:int:HZDW CLID:int:CL_CLZD', 'SystemOption': 'WZTZZQMS:int CLZZQ:int CLZLW:bool',
    # the material ledgers (GEPSWZTZFrame): a ledger per period with its bill, the rows 新建台帐 copies in (MODULE.CLSJZ.JZMX)
    # and the tree's nodes (year, period, category: Name)
    'CL_SJZ': 'SJZID:int DJID:int:DJ NF:int ZQ:int ZQMS:int', 'CL_ZYZZCLTZ': 'ZYZZCLTZID:int DJID:int:DJ NF:int ZQ:int ZQMS:int',
    'CL_SJZ_CLMX': 'SJZID:int:CL_SJZ CLID:int:CL_CLZD DJID:int:DJ ModuleCode:string RQ:date DJ:float ZJSL:float ZJJE:float JSSL:float JSJE:float',
    'CLMX': 'ModuleCode:string RQ:date DJ:float ZJSL:float ZJJE:float JSSL:float JSJE:float',
    'CL_SJZ_SHFJFMX': 'SJZID:int:CL_SJZ SJZCLMXID:int:CL_SJZ_CLMX SHFJFID:int:CL_SHFJFZD DJ:float SL:float JE:float',
    'SHFJFMX': 'DJ:float JE:float', 'CL_SHXP_SHFJF': 'SHXPID:int:CL_SHXP SHHTFJFID:int:CL_SHHT_FJF SHFJFID:int:CL_SHFJFZD DJ:float CBKMID:int:CB_CBKMZD', 'DJJZMX': 'JZDJID:int:DJ',
    'CL_ZYZZCLTZ_KFMX': 'ZYZZCLTZID:int:CL_ZYZZCLTZ DJID:int:DJ', 'CL_ZYZZCLTZ_XCMX': 'ZYZZCLTZID:int:CL_ZYZZCLTZ DJID:int:DJ',
    'TZML_Result': 'NF:int ZQMS:int CLLBMC:string Name:string',
    'CLLBs': 'BM:string MC:string LevelCLLBID:int', 'LBMXZ': 'CLLBID:int:CLLBTree', 'CLLBTree': 'CLLBID:int CLLBPID:int Level:int IsShow:bool Type:int', 'DJMXZ': 'RQ:date DJ:float',
    # the concrete surcharge dictionary's rows (GEPSSPHNTFJFZDFrame: name, cost subject, own mapping flag)
    'CL_SHFJFZD': 'BM MC CBKMID:int:CB_CBKMZD IsSelf:bool BZJGID:int',
    'CL_CGJSD': 'JSRQ:date BZRID:int',  # BZRID: the bill's maker, as the adjustment bill made of it reads it (InitBillRecord)
    # the usage plan's material rows and their summaries (GEPSCLXYJH_CLHZDetailFrame)
    'CL_XYJH_MX': 'CLID:int:CL_CLZD BZSL:float RWID:int:JD_RW BWMC:string',
    'CL_JDJH_MX': 'BillID:int:CL_JDJH CLID:int:CL_CLZD BZSL:float RWID:int:JD_RW BWMC:string ZJHMXID:int', 'CLLB_LBHZ': 'BZSL:float BWJHSL:float LJJHSL:float ZJHSL:float',
    # the lease settlements' pages (Module.xml DetailPages): their rows belong to the bill
    'CL_CZJSD_FCMX': 'BillID:int:CL_CZJSD CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX CZCCDMXID:int KSRQ:date JSRQ:date JFDW:string '
                     'JFSJ:float ZLDJ:float ZLSL:float JSSJ:float JSDJ:float XZ:string JLDW:string',
    'CL_CZJSD_TZMX': 'BillID:int:CL_CZJSD CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX CZCCDMXID:int KSRQ:date JSRQ:date TZDJ:float '
                     'TZSL:float JSSJ:float JSDJ:float JLDW:string',
    'CL_CZJSD_BSMX': 'BillID:int:CL_CZJSD CLID:int:CL_CLZD PCDJ:float BSSL:float JSDJ:float JSSL:float JLDW:string', 'CL_CZJSD_NewCL': 'CLCZJSDID:int:CL_CZJSD',
    # its repairs: a return bill's repair row and items (GEPSCZZZCLJSDFrame.CopyDetailData, which locates an item by CZJSDID)
    'CL_CZJSD_WXMX': 'CZFCDMXID:int:CL_CZFCD_MX _JE:float',
    'CL_CZJSD_WXXMX': 'BillID:int:CL_CZJSD CZFCDWXXMXID:int:CL_CZFCD_WXXMX JE:float CZJSDWXMXID:int:CL_CZJSD_WXMX CZJSDID:int',
    # the lease-out return bill's rows and their repair items, picked from the contracts' items at their price
    # (GEPSCLCZFCD_WXMXDetailFrame.SelectWXXMX, which also clears the row's _WXJE)
    'CL_CZFCD_MX': '_WXJE:float', 'CL_CZFCD_WXXMX': 'ZLHTWXXMXID:int:CL_ZLHT_WXXMX DJ:float',
    # the same for the filled-in lease settlement's rows (GEPSZLZZCLJSDTB_WXMXFrame.SelectWXXMX)
    'CL_ZLJSD_WXXMX_TB': 'BillID:int:ZL_ZZCLJSDTB ZLHTWXXMXID:int:CL_ZLHT_WXXMX DJ:float',
    # the lease settlement's stop rows and entry/exit fee rows (GEPSZLZZCLJSDFrame.CopyDetailData: TZKJ, JCCFYMX); MC: the
    # fee's name (chosen here: no table in src holds the entry and exit bills' fee rows ZLJCDFYMXID/ZLCCDFYMXID point to)
    'CL_ZLJSD_TZMX': 'BillID:int:CL_ZLJSD CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX ZLJCDMXID:int KSRQ:date JSRQ:date TZDJ:float '
                     'TZSL:float JSSJ:float JSDJ:float JLDW:string CBKMID:int:CB_CBKMZD',
    'CL_ZLJSD_JCCFYMX': 'BillID:int:CL_ZLJSD ZLJCDFYMXID:int ZLCCDFYMXID:int MC:string JSSL:float JSDJ:float CBKMID:int:CB_CBKMZD',
    # the filled-in settlement's rental rows (src names only LX: 1 the repair row, GEPSZLZZCLJSDTBFrame): typed in as the
    # settlement's ZLMX rows (CopyDetailData)
    'CL_ZLJSD_ZLMX_TB': 'CLID:int:CL_CLZD KSRQ:date JSRQ:date ZLSL:float JFSJ:float ZLDJ:float JLDW:string',
    # the lease settlement's contract (CL_ZLHT) and the rows it copies in (GEPSZLZZCLJSDFrame.CopyDetailData from
    # ZLCLJSDDetail): the contract lines' rental, the exit bills' losses and repairs; the rental, stop, loss and fee rows' cost
    # subject (GEPSJSDCBKMGJReadOnlyRuleHandler: ZLMX.GSF, TZMX.GSF, BSMX.GSF, JCCFY.GSF)
    'CL_ZLJSD': 'JSRQ:date ZLHTID:int:CL_ZLHT',
    'CL_ZLJSD_CCMX': 'BillID:int:CL_ZLJSD CLID:int:CL_CLZD ZLHTCLMXID:int:CL_ZLHT_CLMX ZLJCDMXID:int KSRQ:date JSRQ:date JFDW:string JFSJ:float ZLDJ:float '
                      'ZLSL:float JSSJ:float JSDJ:float XZ:string JLDW:string CBKMID:int:CB_CBKMZD',
    'CL_ZLJSD_BSMX': 'BillID:int:CL_ZLJSD CLID:int:CL_CLZD PCDJ:float BSSL:float JSDJ:float JSSL:float JLDW:string CBKMID:int:CB_CBKMZD',
    'CL_ZLJSD_WXMX': '_JE:float', 'CL_ZLJSD_WXXMX': 'JE:float', 'CL_ZLJSD_NewCL': 'CLZLJSDID:int:CL_ZLJSD CLID:int:CL_CLZD CCSL:float',
    # the cost subject the cost-subject handlers make editable (GEPSCBKMGJReadOnlyRuleHandler and its subclasses)
    'FB_JFD': 'CBKMID JSTZBZ:bool', 'CL_CGJSD_CLMX': 'CBKMID',
    # the machine depreciation bill's rows (its Detail.GSF; net value JZ follows YTZJ: TGEPSJXZJDefaultValueTrigger)
    'ZY_JXZJD_MX': 'JXZJDMXID:int BillID:int:ZY_JXZJD JXID:int:JX_JXZD YZ:float YTZJ:float JZ:float CBKMID',
    # the stock count's material rows, cleared outside a new category (TGEPSCLLBClearDataTrigger)
    # and what its 材料汇总 sums (GEPSCLKFPDD_CLHZMXDetailFrame.GetCLHZSQL; formulas in FORMULAS)
    'CL_PDD_MX': 'CLID:int:CL_CLZD FBJGID DWHSID:int:CL_DWHSZD ZMSL:float ZMDJ:float SJSL:float SJDJ:float BZ:string '
                 'PDDID:int:CL_PDD BZZMSL:float ZMJE:float BZSJSL:float SJJE:float BZYKSL:float YKJE:float',
    # the count's 材料汇总 rows (a material's sums, the columns of GetCLHZSQL; the table is the client's only)
    'CLHZ': 'CLLBID:int:CL_CLLBZD CLBM CLMC GGXH CZ JLDW BZZMSL:float BZZMDJ:float ZMJE:float BZSJSL:float BZSJDJ:float SJJE:float '
            'BZYKSL:float YKJE:float',
    # the machine lease contract's rows (MODULE.JXZLHT; its billing kinds RZJF, YZJF with YZTJFS, GCLJF are on JX_ZLHT)
    'JX_ZLHT_MX': 'BillID:int:JX_ZLHT JXID ZLDJ:float',
    # the day sheet (one machine a month): its page shows the bill's row as three lines, 台班 (TB), 备注 (BZ) and 完好
    # (WH), over the period's 31 day columns (Detail.GSF; column n is the n-th day after the JXRTJBZQ cut-off); WH follows TB
    'JX_RTJB': ' '.join('TB%d:float BZ%d:string WH%d:bool' % (i, i, i) for i in range(1, 32)),
    'JX_RTJB_MX': 'WH:bool',
    # the other-income posting bill and its expense rows (Fymx.GSF: GEPSQTSRJZDCBKMGJReadOnlyRuleHandler)
    'SR_QTSRJZD': 'QTSRJZDID:int DJID:int:DJ', 'SR_QTSRJZD_FYMX': 'QTSRJZDFYMXID:int BillID:int:SR_QTSRJZD MC:string JE:float CBKMID',
}
# The production plans and statistics (GEPSSCTJZQStrategy and its subclasses): per bill <X> its period field, the
# detail's own fields, the organisation rows' amounts (GetJGMXJEFields) and the output rows' amounts (GetHZCZMXJEFields).
# A detail row belongs to its bill by BillID (the strategy's master key); project and organisation follow its unit work.
SC = {'YDSCJH': ('YF', 'SYMJHBW SYMGCZT:int SYMBWGCID:int:ZY_SXZD BYMJHBW BYMGCZT:int BYMBWGCID:int:ZY_SXZD SRJE:float', 'JE', 'JE'),
      'JDSCJH': ('JD', 'SJMJHBW SJMGCZT:int SJMBWGCID:int:ZY_SXZD JHBW1 GCZT1:int JHBW2 GCZT2:int BJMJHBW BJMGCZT:int '
                 'BJMBWGCID:int:ZY_SXZD SRJE1:float SRJE2:float SRJE3:float', 'JE1 JE2 JE3', 'JE1 JE2 JE3'),
      'NDSCJH': (None, 'SNMJHBW SNMGCZT:int SNMBWGCID:int:ZY_SXZD JHJGSJ:date JHBW1 GCZT1:int JHBW2 GCZT2:int JHBW3 GCZT3:int '
                 'JHBW4 GCZT4:int BNMBWGCID:int:ZY_SXZD SRJE1:float SRJE2:float SRJE3:float SRJE4:float', 'JE1 JE2 JE3 JE4', 'JE1 JE2 JE3 JE4'),
      'YDSCTJ': ('YF', 'FBWCCZ:float BYSJDD BYMGCZT:int BYMBWGCID:int:ZY_SXZD WCCD GCZTRQ:date SRZXWCCZ:float SRBQTZ:float',
                 'ZXWCCZ BQTZ', 'ZXWCCZ BQTZ')}
# Fields computed from others (Expr, an expression over the row). OrgShow.HasChildren: the plans' tree node has child
# organisations or, for a project, unit works (their rows hang below it).
FORMULA = {'XM_DWGC': {'OrgID': '~XMID.OrgID'}, 'OrgShow': {'HasChildren': 'Org.OrgID[OrgPID = ?OrgID].Exist or XM_DWGC.DWGCID[XMID = ?XMID].Exist'}}
for x, (zq, mx, jg, cz) in SC.items():
    m = 'SC_' + x
    f = lambda t: ' '.join(a + ':float' for a in t.split())
    EXTRA[m] = 'NF:int BZJGID:int:Org FZR BillID:int' + (' %s:int' % zq if zq else '')
    EXTRA[m + '_MX'] = ('BillID:int:%s -%sID DWGCID:int:XM_DWGC XMID:int:XM OrgID:int:Org JZMJ:float JE:float NeedGather:bool %s %s %sID:int:%s'
                        % (m, x, mx, f(cz), x, m))
    EXTRA[m + '_JGMX'] = 'BillID:int:%s JGID:int:Org JZMJ:float NeedGather:bool %s' % (m, f(jg))
    EXTRA[m + '_CZMX'] = '%sMXID:int:%s_MX TJZYID:int XMID:int:XM OrgID:int:Org %s' % (x, m, f(cz))
    FORMULA[m] = {'BZJGID': '~DJID.BZJGID', 'BillID': x + 'ID'}  # BillID: the bill's key as its rows name it (GenerateHZDataFromChild)
    # the bill's key on its rows: the month's plan rows a statistics bill offers (CSQL_DWGCFilter), the save check's rows
    # (GEPSSCTJZQStrategy.GetGCZTRQFilter)
    FORMULA[m + '_MX'] = {'XMID': '~DWGCID.XMID', 'OrgID': '~DWGCID.~XMID.OrgID', x + 'ID': 'BillID'}
EXTRA['SC_NDSCJH_JGMX'] += ' NDSCJHID:int:SC_NDSCJH'  # the group strategy's sum (GEPSJTNDSCJHStrategy)
FORMULA['SC_NDSCJH_JGMX'] = {'NDSCJHID': 'BillID'}
EXTRA['SC_NDSCJH'] += ' ID:int'  # the bill's ID as the group strategy reads it
EXTRA['Module'] = EXTRA.get('Module', '') + ' Name BizTypeID:int'  # the module register's name and business type (GEPSHTFLHandler)
FORMULA['SC_NDSCJH']['ID'] = 'NDSCJHID'
# a price adjustment's lines (GEPSCLJGTCDFrame.InitDetailData copies them from JZDJ, the settled receipt rows; its 单据明细
# page lists them by BillID) and the settlement date its save check compares the adjustment date with
EXTRA['JZDJ'] = 'RKDMXID:int:CL_RKD_MX ZRZCDMXID:int SJDJ:float CLID:int:CL_CLZD BZ'
EXTRA['CL_JGTCD_MX'] = EXTRA['JZDJ'] + ' CLJGTCDID:int BillID:int:CL_JGTCD'
FORMULA['CL_JGTCD'] = {'JSRQ': '~CGJSDID.JSRQ'}
# the lease settlement's picked entry/exit bills (GEPSZLJXJSD_DJMXFrame: ~ZLJCDID.DJID) and the cost subject of their machine
# rows that the settlement's entry fee rows take (OnSynQTFYAfterInsertDJMX)
EXTRA['JX_ZLJSD_JCCDJ'] = EXTRA.get('JX_ZLJSD_JCCDJ', '') + ' ZLJCDID:int:JX_JCD'
EXTRA['JX_JCD_MX'] = EXTRA.get('JX_JCD_MX', '') + ' CBKMID:int:CB_CBKMZD'
# an exit bill's machine (租赁机械, BillInfo.LEF): changing it clears the bill's contract and supplier (GEPSJXCCDFrame.OnAfterUpdateZLJX)
EXTRA['JX_CCD'] = EXTRA.get('JX_CCD', '') + ' ZLJX:int:JX_JXZD'
EXTRA['JX_ZLJSD_JCCFMX'] = EXTRA.get('JX_ZLJSD_JCCFMX', '') + ' CBKMID:int:CB_CBKMZD'
# the machine plans the plan pickers list (TGEPSJHJXSelectPopupFrame: a plan, JXJH, and its ledger machines, JXJH_MX by JXJHID;
# the picked row's TZID goes to the bill): a plan's name (chosen here); no screen writes them
EXTRA['JXJH'] = EXTRA.get('JXJH', '') + ' MC:string'
EXTRA['JXJH_MX'] = EXTRA.get('JXJH_MX', '') + ' JXJHID:int:JXJH TZID:int:JX_TZ'
# the supplier import's problem rows (GEPSHZDWExcelImPort.DoSetErrInf, listed by GYSMLExcelInfo) and its per-row check of
# the units a rule matches (ValidateData)
EXTRA['HZDWErro'] = ('BM:string MC:string YYZZH:string LXR:string IsNeedSelect:bool CLFS:int NeedSWBJG:bool NeedZJSY:bool '
                     'ExcelStation:string ErrorString:string importRecordID:int HZDWID:int HZDWBZJGID:int')
EXTRA['MemorySeverCheck'] = 'FieldName:string OrgName:string LX:int ExcelCol:string HZDWID:int BZJGID:int'
# a stock row's bill line (GEPSCLCKCLMXDetailFrame.DoAfterDeleteRecord removes the rows of a deleted issue line)
EXTRA['CL_ZKMX'] = EXTRA.get('CL_ZKMX', '') + ' MXID:int:CL_CKD_MX'
# an issue bill's batch rows (the server's posting, ServerPosting.PostIssueBatches; 批次明细, GEPSCLCKPCMXDetailFrame): the receipt row
# taken (ZKMXPID, as an issue line's ZKMXID: the stock rows are the receipt rows, no tree of their own), material, quantity and
# price; the bill's pricing (JJFS: 1 by batch, 2 first in, first out), by batch at first
EXTRA['CL_ZKMX'] += ' ZKMXPID:int:CL_RKD_MX CLID:int:CL_CLZD SL:float DJ:float'
EXTRA['CL_CKD'] = 'JJFS:int'
# a material purchase settlement's line: its amount and the purchase contract of the receipts its bill settles (FKSQD's LJJSJE)
EXTRA['CL_CGJSD_DJMX'] = EXTRA.get('CL_CGJSD_DJMX', '') + ' HTID:int:HT DJID:int:DJ'
# what the settlement's sync (PurchaseSettlementBillDetailFrame.SynPCCLMX/SynHZCLMX) writes: a line's price, a batch's open
# quantity, a summary's unit
EXTRA['CL_CGJSD_CLMX'] = EXTRA.get('CL_CGJSD_CLMX', '') + ' JSDJ:float'
EXTRA['CL_CGJSD_PCMX'] = EXTRA.get('CL_CGJSD_PCMX', '') + ' _BZJSSL:float'
EXTRA['CL_CGJSD_CLHZ'] = EXTRA.get('CL_CGJSD_CLHZ', '') + ' DWHSID:int:CL_DWHSZD'
FORMULA['CL_CGJSD'] = {'BZRID': '~DJID.BZRID'}
FORMULA['CL_CGJSD_DJMX'] = {'HTID': '~RKDID.~CGHTID.HTID'}
EXTRA['CL_CGJSD_CLMX'] = EXTRA.get('CL_CGJSD_CLMX', '') + ' JE:float HTID:int:HT'
FORMULA['CL_CGJSD_CLMX'] = {'JE': 'JSSL * BZRKDJ', 'HTID': 'CL_CGJSD_DJMX.HTID[BillID = ?BillID].Max'}
# the transfer settlement (MODULE.CLDBJSD): a picked bill's DJ (GEPSDBJSD_DJMXFrame reads it, DoHandleSelectBills sets the
# transfer bill), what its sync writes (SynHZCLMX/SynPCCLMX) and the on-site rows (CL_ZCMX: the transfer rows) it reads
EXTRA['CL_DBJSD_CLMX'] = EXTRA.get('CL_DBJSD_CLMX', '') + ' BillID:int:CL_DBJSD CBKMID:int:CB_CBKMZD JSDJ:float'
EXTRA['CL_DBJSD_CLHZ'] = EXTRA.get('CL_DBJSD_CLHZ', '') + ' DWHSID:int:CL_DWHSZD'
EXTRA['CL_DBJSD_PCMX'] = EXTRA.get('CL_DBJSD_PCMX', '') + ' _BZJSSL:float'
EXTRA['CL_ZCMX'] = EXTRA.get('CL_ZCMX', '') + ' CLID:int:CL_CLZD DWHSID:int:CL_DWHSZD BZDJ:float SL:float BZSL:float DJLX ZCMXPID:int ZCLX:int'
EXTRA['CL_ZCMX'] += ' CBKMID:int:CB_CBKMZD'  # a return row's default subject (GEPSCLTKD_CLMXDetailFrame: ~ZCMXID)
FORMULA['CL_DBJSD_DJMX'] = {'DJID': 'IsNull(~DBDID.DJID, ~TKDID.DJID)'}
EXTRA['XM_DWGC'] = 'OrgID:int:Org JZMJ:float JGRQ:date IsChildProject:bool Selected:bool'
EXTRA['XM_DWGC'] += ' Name'  # its name as the unit picker's 定位 reads it (GEPSDWGCMultiSelectPopupFrame.FocusFieldName), as XM's
FORMULA['XM_DWGC']['Name'] = 'MC'
EXTRA['JLDWZD'] = 'JLDWID:int MC:string'  # the units of measure CLZD's 选择换算单位 offers (EDITOR.JLDWZD.SINGLE)
EXTRA['OrgShow'] = '-OrgShowID XMID:int:XM DeployID:int Name Type:int _LevelCode _SeqNo:int HasChildren:bool CanSB:bool JE1:float JE2:float JE3:float JE4:float'
# the fund plan's 收支汇总 (GEPSZJSZJHSZHZDetailFrame shows the rows with EXISTHZ: the organisation has a summary row)
EXTRA['OrgShow'] += ' EXISTHZ:bool'
EXTRA['BasicFilter'] = EXTRA.get('BasicFilter', '') + ' IncludeZXM:bool CXWD:int'  # with sub-projects (GEPSXMCBZBFXDetailFrame's IncludeZXM)
EXTRA['XM'] += ' Name'  # a project picked as a unit (GEPSDWSelect: DWXMXM offers XM) is named by its name
EXTRA['R_JG_ZLZJ_AJ'] = 'AJTM'  # a volume's title (GEPSJGZLZJDetailFrame.DoHandleGFLJJYSelectedRecord: AJTM=MC)
# a catalogue entry of a volume taken from a standard's form or a process-document entry (GEPSJGZLZJMLDetailFrame:
# DoHandleGFBDSelectedRecord, DoHandleGCZLFLSelectedRecord); the form's catalogue style among 选择规范表单's rows
EXTRA['JG_ZLZJ_ML'] = 'DBGFFLZLID:int:JG_DBGF_FLZL ZLDJMXID:int:JG_ZLDJ_MX ZLTM LY YZLMC'
EXTRA['QueryResult'] += ' ZJMLID:int:JG_DBGF_ZJML'
EXTRA['XM'] += ' XXGZID:int:XM_XXGZ'  # the project information lead a project was made from (GEPSXMJBXXFrame.AddFromXMXXGZ)
# a first evaluation's qualification files (资质文件, GEPSGYSCP_QYZZDetailFrame) and a unit's, which 加入名录 copies them to (BH;MC;BZ)
EXTRA['HZDW_CPZZ'] = 'FileID:int:FileInfo BH BZ'
# a stored file's name as the pages that add files read it (GEPSGYSCP_QYZZDetailFrame, GEPSDBGFML_ZLFLDetailFrame ...: OriginalFileName)
EXTRA['FileInfo'] = 'OriginalFileName'
FORMULA['FileInfo'] = {'OriginalFileName': 'MC'}
EXTRA['HZDW_ZZ'] = 'FileID:int:FileInfo BH BZ'
# the notice page's accounting objects (HSDX, computed: make_queries.py), one row with no object (HSDXID null)
EXTRA['HSDX'] = 'ID:int HSDXID:int:CB_HSDX MC -BillID'
# a lead's progress entries (跟踪进展, GEPSXMXXGZDetailFrame): the newest by PXZD gives the lead its status JZQKID (an entry of
# the attribute dictionary; src's contract entry is 870, GEPSXMXXGZFrame.InsertHTSS)
EXTRA['XM_XXGZ_GZJZ'] = 'GZJZID:int BillID:int:XM_XXGZ XMXXGZID:int:XM_XXGZ JZQKID:int:ZY_SXZD GZSJ:date PXZD:float'
EXTRA['XM_XXGZ'] = 'JZQKID:int:ZY_SXZD XMMC:string'  # XMMC: the lead's project name, which 合同实施 gives the project it makes (chosen here)
FORMULA['XM'] = {'Name': 'XMMC'}
EXTRA['SelectHTs'] = 'HTID:int:HT MC BM'  # the contracts a filter picked (GEPSHTFilterDetailFrame: !HTID; MC; BM=HTBH)
EXTRA['SelectXMs'] = 'XMID:int:XM MC'  # the projects a filter picked (GEPSXMFilterDetailFrame: !XMID;MC=Name)
EXTRA['CB_SRFTD_MX'] = 'BillID:int:CB_SRFTD CBKMID JLDW NeedBH:bool'  # the lines a new allocation takes (GEPSSRFTDFrame.OnInitNewData)
EXTRA['CB_HSDX'] += ' MC'  # an accounting object's name: its contract's, else its subject's (as the HSDX lists name it)
FORMULA['CB_HSDX'] = {'MC': 'IsNull(~HTID.MC, IsNull(~CBKMID.MC, HSDXKM.MC[CBKMID = ?CBKMID].Max))'}  # HSDXKM: the objects' subjects FTMirror.smi and SRYSHSTZ's MXMirror.smi load
EXTRA['CB_SRFTD_FTMX'] = 'HSDXID:int:CB_HSDX CBKMID:int:CB_CBKMZD'  # a line's part for an accounting object (GEPSSRFTDDetailFrame.SetDefaultHSDXJE)
FORMULA['CB_SRFTD_FTMX'] = {'CBKMID': '~SRFTDMXID.CBKMID'}  # its line's subject: 分摊明细 shows the parts under the subject's row
EXTRA['YHZGJFC'] = 'FSRQ:date'  # the hazard's date, kept apart from the bill date (GEPSHazardRectificationReviewFrame)
EXTRA['CL_SHFJFZD'] += ' KMGJBZ:string'  # the link's remark as the grid shows it (ConcreteSurchargeCostMappingFrame)
EXTRA['SHFJFZDCBKMGJ'] = 'BZ'  # the org's remark of the link (DoAfterUpdateBZ)
# The material cost subject links (GEPSCLZDCBKMGJBaseFrame): a material's and a category's subject with its name, own
# flag, and the organisation's link rows.
EXTRA['CL_CLZD'] = EXTRA.get('CL_CLZD', '') + ' CBKMID:int:CB_CBKMZD CBKMMC IsSelf:bool DataOrgSrcType:int'
EXTRA['CL_CLLBZD'] += ' CBKMID:int:CB_CBKMZD CBKMMC IsSelf:bool'
FORMULA['CL_CLZD'] = FORMULA['CL_CLLBZD'] = {'CBKMMC': '~CBKMID.MC'}
# 设置受控材料's list (GEPSGKCS_SKCLFrame): a material's category to the level typed (CLLBMC), a picked one's own (CLLBCC)
EXTRA['CL_CLZD'] += ' CLLBMC CLLBCC'
FORMULA['CL_CLZD'] = dict(FORMULA['CL_CLZD'], CLLBCC='~CLLBID.MC')
EXTRA['CL_CLKMGJ'] = 'CLID:int:CL_CLZD BZJGID:int:Org CBKMID:int:CB_CBKMZD IsFromParentOrg:bool'
EXTRA['CL_LBKMGJ'] = 'CLLBID:int:CL_CLLBZD BZJGID:int:Org CBKMID:int:CB_CBKMZD IsFromParentOrg:bool'
# The material issue bills' summary cost subject links (MODULE.DJCBKMGJHZ, GEPSDJCBKMGJHZFrame): a row per material and
# subject of the bills' items, with the material's name, spec and unit and the quantity issued.
EXTRA['DJCBKMGJHZ'] = 'DJCBKMGJHZID:int CLID:int:CL_CLZD CLMC GGXH JLDW CBKMID:int:CB_CBKMZD CBKMMC CKSL:float'
FORMULA['DJCBKMGJHZ'] = {'CLMC': '~CLID.MC', 'GGXH': '~CLID.GGXH', 'JLDW': '~CLID.JLDW', 'CBKMMC': '~CBKMID.MC'}
# The subcontract budgets' statistics (GEPSFBYSCBKMGJModuleHandler through GEPSCZTJJJCXCalculator, stored per budget YSID):
# the budget's amounts by cost subject type and subject (Module.FBCBKMGJ.YJS.CZTJData) and by single item
# (Module.FBCBKMGJ.JS.CZTJData), with the subcontract kind (DJLX LWFBYJS / ZYFBYJS).
EXTRA['YS_KMTJ'] = 'YSKMTJID:int YSID:int:YS DJLX CBKMLXID:int:CB_CBKMLXZD CBKMID:int:CB_CBKMZD JE:float'
EXTRA['YS_DXTJ'] = 'YSDXTJID:int YSID:int:YS DJLX YSFYXID:int:YSFYX MC CBKMID:int:CB_CBKMZD CLID:int:CL_CLZD JE:float'
KEYS_MORE = {'OrgShow': 'OrgID', 'HT_FY': 'HTFYID', 'CLLBTree': 'CLLBID'}  # an organisation shown is the organisation (its rows take the Org rows' IDs)
KEYS_MORE['RYGZ'] = 'GZID'  # the wage calculation's scratch rows take the IDs of the worker's wage items (GEPSZYGRHelper.CalcZYGRGZ)
KEYS_MORE.update({'FB_JGZD_XMMX': 'XMMXID', 'FB_JGZD_JGMX': 'JGMXID', 'FB_JGZD_XMJGMX': 'XMJGMXID'})  # as DoSaveVersion names them
KEYS_MORE['HT_FJ'] = 'HTFJID'  # GEPSHTFrame.OnBeforeSave finds a changed attachment by HTFJID to stamp SJC
KEYS_MORE['FileInfo'] = 'FileID'  # a file record's key as the code copies it (GEPSHZDWWithXYHZFFrame.AddGYS: !FileID)
KEYS_MORE['HSDX'] = 'ID'  # the notice page's accounting objects (GEPSJSTZDWithHSDXDetailFrame): a row per object, one without
KEYS_MORE['DBGFML'] = 'DBGFID'  # the standards' catalogue: its rows are the standards (@dsBillList.DBGFID, DBGFID=@dsBillList.ID)
# The pages of the subcontract statistics bills (GEPSFBTJDJDetailFrame and its material accounting pages): the bills
# taken in (DJMX), their material rows (CLHSDJMX, under a DJMX row) and the material summary (CLHSMX).
for _t, _k in (('FB_CZTJ', 'CZTJ'), ('FB_JS', 'JS'), ('FB_YJS', 'YJS')):
    EXTRA[_t + '_DJMX'] = 'BillID:int:%s DJID:int:DJ JE:float DJLX:string DJJE:float JFLBID:int OrgID:int' % _t  # JFLBID: a slip's category (DoAddDJ)
    FORMULA[_t + '_DJMX'] = {'OrgID': '~DJID.BZJGID'}  # 查看单据 opens the bill at its organisation (DoViewBill)
    EXTRA[_t + '_CLHSDJMX'] = 'BillID:int:%s %sDJMXID:int:%s_DJMX CLID:int:CL_CLZD BZDJ:float BZSL:float HSDXID:int' % (_t, _k, _t)
    EXTRA[_t + '_CLHSMX'] = 'BillID:int:%s CLID:int:CL_CLZD CGDJ:float ZZDJ:float HSDXID:int NeedDelete:int' % _t
# the settlements' other fees (GEPSFBJSQTFYDetailFrame, 新增费用项; QTFY.GSF's cost subject GEPSJSDCBKMGJReadOnlyRuleHandler rules on): names chosen here
EXTRA['FB_YJS_QTFY'] = 'BillID:int:FB_YJS MC JE:float CBKMID:int:CB_CBKMZD'
EXTRA['FB_JS_QTFY'] = 'BillID:int:FB_JS MC JE:float CBKMID:int:CB_CBKMZD'
# a partner unit's pages on the directories (GEPSHZDW_PDXXDetailFrame: its evaluations, its own ones (its 新增 sets HZDWIDID) while no evaluation
# module is deployed, whose newest grade the unit takes; either one's 查看评价信息 opens the row's bill DJLX/DJID; 不良记录's date and text: names chosen here)
EXTRA['HZDW_SelfPJ'] = 'PDDJ PDZT:int BZ HZDWIDID:int DJID:int DJLX'
EXTRA['HZDW_PDXX'] = 'HZDWID:int:HZDW PDRQ:date PDDJ PDZT:int DJID:int:DJ DJLX'
EXTRA['HZDW_BLJL'] = 'HZDWID:int:HZDW RQ:date NR BZ'
# the supplier directories' list (Module.xml ListTable): a row per unit, made with it (GEPSHZDWFrame.OnBeforeInsertMaster,
# the import's list rows) and kept by its ID (AddGYS); the organisations' shares (HZDW_LS) are apart from it
EXTRA['HZDW_ML'] = 'HZDWID:int:HZDW'
EXTRA['JX_FQXX'] = 'RQ:date YY'  # a ledger machine's 封存/启封信息 (JXZCTZ, JX_FQXX.GSF): its date and reason, named as JYSYSBGL's
EXTRA['System_ZJZFLXOption'] = 'MC'  # a payment type's name (资金支付类型设置, ZJZFLXSZ.GSF): chosen here
# 资金支付类型设置's 删除 takes a type that may go (NFSC) and is named by no payment request or fund plan fee row (ExistRelation):
# a type the user adds is 其他费用 (ZFLXSX 5) and may go, as its refusal names them; the seeded six may not
EXTRA['System_ZJZFLXOption'] += ' ExistRelation:bool'
EXTRA['ZY_SXZD'] = 'SXLBMC'  # an attribute entry's category by name (src's attribute picker filters by it, SXLBMCs)
# Fields the grids and ~FK paths show on the dictionaries the jobs pick from (code, name, unit, tree parent).
DISPLAY = {'CL_CLLBZD': 'BM MC', 'CL_CLZD': 'BM MC GGXH JLDW CZ', 'JX_JXLBZD': 'BM MC', 'JX_JXZD': 'BM MC GGXH JLDW',
           'CB_CBKMZD': 'CBKMPID:int BM MC', 'HZDW': 'BM MC', 'RY': 'BM XM XB', 'CL_KFZD': 'BM MC', 'ZY_SXZD': 'MC',
           'ZY_HZDWLBZD': 'HZDWLBPID:int BM MC', 'ZY_HTFL': 'BM MC', 'ZY_YTZD': 'BM MC',
           'ZDYDJ': 'HTID:int'}  # ZDYDJ: the contract key MODULE.FBWDGL's config names (HTPKFieldName)
# Fields a saved row must fill (the server refuses the save with the message src gives for a required field).
REQUIRED = {'ZY_YTZD': 'MC', 'ZY_HZDWLBZD': 'MC'}
# Rows that belong to the row their field points to and go when it is deleted (Cascade="1"): a unit's rows in the
# organisations' lists, its categories and qualifications (GEPSHZDWFrame's 删除 deletes the HZDW row only); a ledger
# tree's node's category nodes (删除台帐 removes the period node only)
CASCADE = {'HZDW_ML': 'HZDWID', 'HZDW_LS': 'HZDWID', 'HZDW_LB': 'HZDWID', 'HZDW_ZZ': 'HZDWID', 'TZML_Result': 'PID', 'ZJ_SZJH_BMZC': 'SZJHBMID',
           'CL_SHJSD_SHXPMX': 'SHJSDDZDMXID'}  # and a department's fee items; a settlement's tickets taken by its statement row
# Fields the client computes from the others of their row (Expr): the amount of a material row from quantity and price.
FORMULAS = {'CL_CGJH_MX': {'JE': 'BZSL * BZDJ'}, 'CL_CGHT_MX': {'JE': 'SL * DJ'}, 'CL_SHJSD_SHXPMX': {'SL': '~SHXPID.SL'},
            # the usage plan's rows belong to their bill (its summary reads XYJHID), the plan to its bill's org
            'CL_XYJH_MX': {'XYJHID': 'BillID'}, 'CL_XYJH': {'BZJGID': '~DJID.BZJGID'},
            # a count row's bill, its book and counted quantities in the base unit (HSXS: a unit's base units), amounts and
            # the surplus (counted less book) that the count's 材料汇总 sums by material
            'CL_PDD_MX': {'PDDID': 'BillID', 'BZZMSL': 'ZMSL * IsNull(~DWHSID.HSXS, 1)', 'ZMJE': 'ZMSL * ZMDJ',
                          'BZSJSL': 'SJSL * IsNull(~DWHSID.HSXS, 1)', 'SJJE': 'SJSL * SJDJ',
                          'BZYKSL': '(SJSL - ZMSL) * IsNull(~DWHSID.HSXS, 1)', 'YKJE': 'SJSL * SJDJ - ZMSL * ZMDJ'},
            # a person's stay on site is valid when it overlaps no other of theirs (an open exit runs on; the roster pages'
            # save check "进出场日期不允许重叠" refuses a row that is not)
            'RY_JCCJL': {'Validate': 'not RY_JCCJL.JCCJLID[(RYID = ?RYID) and (JCCJLID <> ?JCCJLID) and (JCRQ <= IsNull(?CCRQ, 2958465)) '
                                     'and (IsNull(CCRQ, 2958465) >= ?JCRQ)].Exist'},
            # a lease settlement's repair items belong to their bill (GEPSZLZZCLJSDFrame.CopyDetailData locates them by ZLJSDID)
            'CL_ZLJSD_WXXMX': {'ZLJSDID': 'BillID'}, 'CL_CZJSD_WXXMX': {'CZJSDID': 'BillID'},
            'ZJ_SZJH_BMZC': {'HJ': 'IsNull(Week1, 0) + IsNull(Week2, 0) + IsNull(Week3, 0) + IsNull(Week4, 0)'},  # src recomputes the sums when a week changes
            'JX_CZJSD_JBMX': {'JE': 'JSGZL * JSDJ'},  # a rental-out overtime line's amount (no src code sets it)
            # a price adjustment's bill row is the bill of the return, loss or transfer bill it took
            'JG_DBGF_FLMX': {'LX': '0'}, 'JG_DBGF_FLZL': {'LX': '1'},  # the standard's categories and forms (LX_FL, LX_BD)
            'CL_JCTZD_DJMX': {'DJID': 'IIF(THDID is not null, ~THDID.DJID, IIF(BSDID is not null, ~BSDID.DJID, ~DBDID.DJID))'},
            'LBMXZ_SUM': {'QMJE': 'QCJE + ZJJE - JSJE', 'QMSL': 'QCSL + ZJSL - JSSL'},
            'TZML_Result': {'Name': "IIF(Type = 1, AsString(NF) + '年', Type = 2, AsString(ZQ) + IIF(ZQMS = 1, '季度', '月'), CLLBMC)"}}
# a payment type's header row (FGFZFMXBT: the payment type FGFZFMXBTID = its lines' BTID) sums the contract rows of its
# payees in the plan SZJHID; arrears: settled less paid; the payment planned: its payees' and (其他费用) its fee items' JHJE
_BT = "IsNull(ZJ_SZJH_FGFZFMX_HTMX.%s[(~SZJHFGFZFMXID.SZJHID = ?SZJHID) and (~SZJHFGFZFMXID.BTID = ?FGFZFMXBTID)].Sum, 0)"
FORMULAS['FGFZFMXBT'] = dict([(f, _BT % f) for f in ('LJGJJE', 'LJJSJE', 'LJZFJE')] + [('AHTQKJE', _BT % 'LJJSJE' + ' - ' + _BT % 'LJZFJE'), (
    'JHFK', 'IsNull(ZJ_SZJH_FGFZFMX.JHJE[(SZJHID = ?SZJHID) and (BTID = ?FGFZFMXBTID)].Sum, 0) + '
    'IsNull(ZJ_SZJH_QTFYZFMX.JHJE[(BillID = ?SZJHID) and (ZJZFLXID = ?ZJZFLXID)].Sum, 0)')])
# a first evaluation is in the directory (加入名录 done) once a unit of the directory was made from its evaluated unit
# (GEPSGYSCPFrame.SyncHZDW appends it with HZDWCPID)
for _t in ('GYSCP', 'GYSCPWithGCXX', 'GYSCPWithLB'):
    FORMULAS[_t] = {'YJRML': 'HZDW.HZDWID[HZDWCPID = ?HZDWCPID].Exist'}
# a safety check entry's parent (PID, as its actions name it), its items (a top-level entry with items takes no
# sub-entries: 新增下级检查表/项) and sub-entries (降级 keeps the tree two levels deep)
EXTRA['AQ_JCGF_JCX'] = 'JCGFJCXID:int JCGFID:int:AQ_JCGF JCGFJCXPID:int PID:int MC JCXMExists:bool DetailExists:bool'
FORMULAS['AQ_JCGF_JCX'] = {'PID': 'JCGFJCXPID', 'JCXMExists': 'AQ_JCGF_JCXM.JCGFJCXMID[JCGFJCXID = ?JCGFJCXID].Exist',
                           'DetailExists': 'AQ_JCGF_JCX.JCGFJCXID[JCGFJCXPID = ?JCGFJCXID].Exist'}
# Captions of the values 0, 1 ... of an integer field (a bound radio group shows them): a price guide version keeps
# every current entry (0) or the entries selected in the list (1: FBJGList, GEPSJGZD_VersionManagerFrame.DoSaveVersion).
# the period settings page's fields (PeriodSettingsDetailFrame: period kind, cut-off day, year-end exception, locks) and the
# cost method page's locks (GEPSXTCSSZ_CBBZCSFSDetailFrame.SetEnable)
EXTRA['SystemOption'] += ' ' + ' '.join('%sZQLX:int %sZQ:int %sLW:bool %sZQReadonly:bool' % (p, p, p, p) for p in ('JFBL', 'JHTJ', 'CLPD', 'SBPD')) \
    + ' CLZQLX:int CBZQLX:int CLZZQReadonly:bool CBZZQReadonly:bool JFBLZQReadOnly:bool JHTJLWReadonly:bool MBZRCBCSFSReadonly:bool JHCBCSFSReadonly:bool'
ITEMS = {'FB_JGZDBB': {'Type': '全部条目;选定的条目'}}
# What a new row's field starts with: a day sheet is the month's (GEPSJXRTJBFrame.OnBeforeInsertBill moves only YF,
# or NF and YF in December, to the next period after the JXRTJBZQ cut-off).
DEFAULTS = {'JX_RTJB': {'NF': 'Year(Today())', 'YF': 'Month(Today())'},
            'CL_CLLBZD': {'LX': '1'}}  # a new top category's type (GEPSCLLBZDFrame: a top row keeps its default; its children take it)
# a new category is shown to the organisation and those under it, as the seeded ones: the dictionaries' category trees
# filter by CurOrgVisible/ChildOrgVisible (GEPSCLJXZDBaseFrame.vpiLB), which no screen sets
DEFAULTS['CL_CLLBZD'].update({'CurOrgVisible': 'True', 'ChildOrgVisible': 'True'})
DEFAULTS['JX_JXLBZD'] = {'CurOrgVisible': 'True', 'ChildOrgVisible': 'True'}
DEFAULTS['System_ZJZFLXOption'] = {'ZFLXSX': '5', 'NFSC': 'True'}  # 资金支付类型设置 (above)
FORMULAS['System_ZJZFLXOption'] = {'ExistRelation': 'QT_FKSQD.FKSQDID[ZJZFLXID = ?ZJZFLXID].Exist or '
                                                    'ZJ_SZJH_QTFYZFMX.SZJHQTFYZFMXID[ZJZFLXID = ?ZJZFLXID].Exist'}
DEFAULTS['CL_CKD'] = {'JJFS': '1'}  # an issue bill is priced by batch until its JJFS says otherwise
# a new unit is compiled by the module's organisation (BZJGID), which the directories list it by: src's imported units
# (GEPSHZDWExcelImPort) set none, GEPSHZDWFrame.NewHZDWRecord sets it
DEFAULTS['HZDW'] = {'BZJGID': '@dsModule.OrgID'}
# a fee category or item is the module organisation's own (BZJGID), as GEPSFYXMZDExcelImporter sets it: FYXMZD deletes only
# its own (CreateBySelf) and lists the items by BZJGID; its 增加 and 增加费用项 set none
DEFAULTS['CB_FYFL'] = DEFAULTS['CB_FYXM'] = {'BZJGID': '@dsModule.OrgID'}
# the cost analysis's query dimension: 1 by project, 2 by contract (GEPSCBGSCXWDFilterDetailFrame's VisibleExpr)
ITEMS['BasicFilter'] = {'CXWD': ';项目;合同'}
# the purchase and transfer settlements' mode (BillInfo.LEF): 0 by batch, 1 summed by material (CL_CGJSD_JSFS_ACLHZJS,
# CL_DBJSD_JSFS_ACLHZJS: PurchaseSettlementBillDetailFrame, GEPSDBJSD_DJMXFrame); a new settlement's is by batch
ITEMS['CL_CGJSD'] = ITEMS['CL_DBJSD'] = {'JSFS': '按批次结算;按材料汇总结算'}
DEFAULTS['CL_CGJSD'] = DEFAULTS['CL_DBJSD'] = {'JSFS': '0'}
# an entry bill's type (进场类型, BillInfo.LEF; a new bill's is 2, GEPSJXJCDFrame.OnAfterInsertRecord): 1 内租 and 2 外租 as its
# OnBeforeSave names them, 3 调剂机械 and 4 字典机械 as GEPSJXJCDDetailFrame.OnChangeJXLX's comments, 5 the purchase pickers'
ITEMS['JX_JCD'] = {'LX': ';内租;外租;调剂机械;字典机械;购置机械'}
# a lease request line's 租赁方式 (JX_ZLSQ_MX.ZLFS): 2 外租 as src's JX_ZLSQ_MX_ZLFS_WZ names it, which JXJCD gives its entry type
# (1 内租, 2 外租 above)
ITEMS['JX_ZLSQ_MX'] = {'ZLFS': ';内租;外租'}
# a production plan's or statistics' unit work and organisation rows go into the summary of the organisation above once
# reported (GenerateHZDataFromChild takes the rows with NeedGather, which no screen sets)
for _x in SC:
    DEFAULTS['SC_%s_MX' % _x] = DEFAULTS['SC_%s_JGMX' % _x] = {'NeedGather': 'True'}
_JGZD_COPY = 'IsNull(FBJGZDBBID, 0) = 0 and ((Options.Type[OptionsID > 0].Max <> 1) or FBJGList.FBJGListID[FBJGID = ?FBJGID].Exist)'
# JGCSSZ's 手工编制 boxes (GEPSJGCSSZDetailFrame: a ledger kind made by hand), which the ledgers' ManualMode setting names
EXTRA['OrgOption'] = EXTRA.get('OrgOption', '') + ' ' + ' '.join('SGBZ%sCBZ:bool' % k for k in 'WZ JXSB QTFY XHCL ZYZZCL ZLZZCL ZYJX ZLJX LWFB ZYFB LSSS AQWS FY'.split())
# 科目挂接方式设置's options, set true/false by its 全部勾选/全部取消 SQL (GEPSJGCSSZ_KMGJFSSZDetailFrame)
EXTRA['OrgOption'] += ' ' + ' '.join('%sZJGJKM_%s:bool' % (k[:-2], k[-2:]) for k in 'WZZY WZDJ JXZY JXDJ LWZY LWDJ ZYDJ QTZY QTDJ SRDJ MBZRCBDJ JHCBDJ'.split())
# as GEPSJGCSSZDetailFrame reads them: Locate("HasJFBL", true), JFBLMode's AsInteger, 收入预算核算台帐's tick box
EXTRA['OrgOption'] += ' HasJFBL:bool JFBLMode:int SGBZSRYSHSTZ:bool'
# 施工部位输入形式: 1 allows picking only (GEPSSGBWSingleSelectPopupEditor's AcceptInput); 进度计划的编辑方式:
# OrgOption_JDJHBZFS_GEPS 0 in the program, _MSProject 1 in an MSProject file (GEPSJDDetailFrame); JFBLMode's are not in src
# the estimate methods: the values of the budget's 测算明细 pages (GEPSCSMXDetailFrame.CurCSFS, CBLXCSFSOption_CSFS_DJSLCLZDFS 3),
# the options in the order of XTCSSZ's pages, which its radio index selects (GEPSXTCSSZ_CBBZCSFSDetailFrame)
ITEMS['CBLXCSFSOption'] = {'CSFS': '单价数量方式=0;单价数量方式（可选材料字典）=3;租费方式=1;费用方式=2'}
ITEMS['OrgOption'] = {'SGBWBZFS': '可手工输入;只能选择', 'JDJHBZFS': '在系统中编辑;在MSProject中编辑'}
# XTCSSZ 其他参数设置's 编制模式 groups: 1 makes the ledger by the 成本测算方式设置 page (GEPSHSTZFrame, SystemOption_CBBZMS_CBCSFS);
# src names neither value, the captions are ours
ITEMS['SystemOption'] = dict.fromkeys(('MBZRCBBZMS', 'JHCBBZMS'), '直接编制;按成本测算方式编制')
FORMULAS['CL_WXJSD_WXMX'] = {'_JE': 'IsNull(CL_WXJSD_WXXMX.JE[WXJSDWXMXID = ?WXJSDWXMXID].Sum, 0)'}  # a repaired row's amount: its items' (维修明细)
# an amortisation line's amount to amortise: its batches' (摊销明细); a batch's share of its line's amortised amount
EXTRA['ZY_HTFB'] = EXTRA.get('ZY_HTFB', '') + ' Enabled:bool'  # a template the contracts' 附件 增加 offers (GEPSHTFJDetailFrame CFBFilter): one with its file
FORMULAS['ZY_HTFB'] = {'Enabled': 'not (FileID is null)'}
EXTRA['ZY_HTFL'] = EXTRA.get('ZY_HTFL', '') + ' PID:int:ZY_HTFL'  # a category's parent as HTFL's and HTSY's triggers name it (LX, 启用水印 follow it)
FORMULAS['ZY_HTFL'] = {'PID': 'HTFLPID'}
FORMULAS['HT'] = {'HTBH': '~DJID.DJBH'}  # a contract's number, its bill's (the contract pickers' mapping BM=HTBH)
FORMULAS['SR_SGHT'] = {'SGHTPID': 'PID'}  # an agreement's contract as SGHT's 下发 check reads it (src's contract frame sets PID)
FORMULAS['CB_CLTXD_MX'] = {'DTJE': 'CB_CLTXD_PCMX.DTJE[CBCLTXDMXID = ?CLTXDMXID].Sum'}
FORMULAS['CB_CLTXD_PCMX'] = {'TXJE': 'IIF(~CBCLTXDMXID.DTJE = 0, 0, ~CBCLTXDMXID.TXJE * DTJE / ~CBCLTXDMXID.DTJE)'}
FORMULAS['CL_WXD_MX'] = {'_JE': 'IsNull(CL_WXD_MX_WXMX.JE[WXDMXID = ?WXDMXID].Sum, 0)'}  # likewise on the repair bill
for _t in ('CL_KFBSD_MX', 'CL_KFDBD_MX', 'CL_THD_MX'):  # (the rows a price adjustment takes: their amount)
    FORMULAS[_t], EXTRA[_t] = {'_JE': 'SL * DJ'}, EXTRA.get(_t, '') + ' _JE:float'
FORMULAS['AQ_DBJC_JCXM'] = {'BZF': '~ZRHFJCXMID.~JCGFJCXMID.BZF'}  # the standard's score of the assigned point
# a joint check's items are the assigned ones (ZRHFJCXID), in the standard's tree (GEPSAQDBJCDetailFrame's vpiJCX)
FORMULAS['AQ_DBJC_JCX'] = {'JCGFJCXID': '~ZRHFJCXID.JCGFJCXID', 'JCGFJCXPID': '~ZRHFJCXID.JCGFJCXPID'}
# the price guide's entries, subcontract items and price rows by name (names chosen here: src reads none; the pages' grids show them)
for _t, _f in (('FB_JGZD', ' BM:string MC:string DW:string'), ('FB_JGZD_XMMX', ' BM:string MC:string DW:string'), ('FB_JGZD_JGMX', ' MC:string DW:string')):
    EXTRA[_t] += _f
EXTRA['FB_JGZD_XMJGMX'] += ' DJ:float SL:float'  # an item's price and quantity of a price row (GEPSFBJGZDSyncStrategy.DoUpdateXMJGMXRecord)
FORMULAS.update({'FB_JGZD': {'NeedCopy': _JGZD_COPY}, 'FB_JGZD_XMMX': {'NeedCopy': '~FBJGID.NeedCopy'},
                 'FB_JGZD_JGMX': {'NeedCopy': '~FBJGID.NeedCopy'}, 'FB_JGZD_XMJGMX': {'NeedCopy': '~XMMXID.NeedCopy'}})
FORMULAS.update(FORMULA)
# Stored fields the client fills from the row while they are empty (Fill): a material's code below its category's code
# (BCBM; the Excel import cuts it the same way, GEPSLBExcelImport.SetCLRecordForeignKey), none without a category.
FILLS = {'CL_CLZD': {'BCBM': 'IIF(~CLLBID.BM is null, NullString, Pos(~CLLBID.BM, BM) = 1, Copy(BM, Length(~CLLBID.BM) + 1, Length(BM)), NullString)'}}
# a machine rental settlement's line amount: its settled quantity (days) times its settled price
# amounts the fund plan's summary adds up (GEPSZJSZJHSZHZFrame.CalcuCurrentOrg sums them with the departments' totals HJ)
EXTRA['ZJ_SZJH_SZHZ'] = EXTRA.get('ZJ_SZJH_SZHZ', '') + ' CLF:float SBF:float FBF:float QTF:float ZZJGID:int:Org'  # ZZJGID: the row's organisation (收支汇总细表 names it)
EXTRA['ZJ_SZJH_BMZC'] = EXTRA.get('ZJ_SZJH_BMZC', '') + ' HJ:float Week1:float Week2:float Week3:float Week4:float'
FILLS['ZJ_SZJH_SZHZ'] = {'SZJHID': 'BillID', 'BillID': 'SZJHID'}  # the plan of a summary row: the page's (BillID) and src's (SZJHID)
FILLS['ZJ_SZJH_FGFZFMX'] = {'ZJZFLXID': '~BTID.ZJZFLXID'}  # a payee line picked under its type's row on 分供方明细 (BTID) names the type 支付汇总 lists it under
FILLS['JG_ZLDJ_MX'] = {'LX': '~DBGFFLZLID.LX'}  # a process record's catalogue row picked as a standard's form is a form (LX 1), which JGZLZJ copies
FILLS['CL_SHXP_SHFJF'] = {'SHFJFID': '~SHHTFJFID.SHFJFID'}  # a ticket's surcharge (src's tblFJF): the surcharge of its contract line
# a ticket's amounts (src's 复制新增 leaves them out as computed): its concrete and its surcharges (FJFDJ: the sum of its
# surcharges' prices, MODULE.SHXP's TGEPSDefSumJETrigger), and the total SHJSD shows (stored; the cost ledgers take the concrete, SL * DJ);
# Referred (GEPSSHXPBill: neither edited nor deleted): a statement (SHDZD), SHDBJSD or SHJSD took it
FORMULAS['CL_SHXP'] = {'SHJE': 'SL * DJ', 'FJFJE': 'SL * FJFDJ', 'Referred': ' or '.join('%s[SHXPID = ?SHXPID].Exist' % t for t in (
    'CL_SHDZD_DJMX.SHDZDDJMXID', 'CL_SHDBJSD_DJMX.SHDBJSDDJMXID', 'CL_SHJSD_SHXPMX.SHJSDSHXPMXID'))}
FILLS['CL_SHXP'] = {'JE': 'IIF((SL is null) or (DJ is null), Null, SL * (DJ + IsNull(FJFDJ, 0)))'}
# a notice's 结算日期: its settlement's date (JSDJID, set by InitBillRecord), which InitDetailData reads as JSRQ
FILLS['CB_JSTZD'] = {'JSRQ': 'IsNull(FB_JS.JSRQ[DJID = ?JSDJID].Max, FB_YJS.JSRQ[DJID = ?JSDJID].Max)'}
# a wage item's tree parent as src names it (PID: CopyGZMB of the bill's and of the page's template) and as the tree
# and the wage page's import name it (GZMBPID, GZPID, GZDGZMBPID), the worker's and the bill's filled from either;
# FullName: "group\item" as the import builds it, a root item its name (a group) or, shown under its own name in both
# title rows, "item\item"
EXTRA['RY_GZD_GZMB'] = EXTRA.get('RY_GZD_GZMB', '') + ' PID:int BillID:int:ZY_GRGZ'
EXTRA['RY_GZD_RYMX'] = EXTRA.get('RY_GZD_RYMX', '') + ' BillID:int:ZY_GRGZ'  # the bill of a person's and an item's row (the page shows the bill's)
FILLS.update({'ZY_GZMB': {'PID': 'GZMBPID'}, 'RY_GZ': {'PID': 'GZPID', 'GZPID': 'PID'}, 'RY_GZD_GZMB': {'GZDGZMBPID': 'PID', 'PID': 'GZDGZMBPID'}})
_FULL = "IIF(%(p)s is null, IIF(%(t)s.%(k)s[%(p)s = ?%(k)s].Exist, MC, MC + '\\' + MC), ~%(p)s.MC + '\\' + MC)"
FORMULAS.update({'RY_GZ': {'FullName': _FULL % {'t': 'RY_GZ', 'k': 'GZID', 'p': 'GZPID'}},
                 'RY_GZD_GZMB': {'FullName': _FULL % {'t': 'RY_GZD_GZMB', 'k': 'GZDGZMBID', 'p': 'GZDGZMBPID'}}, 'RYGZ': {'JE': 'BDS'}})
FILLS.update({'JX_ZLJSD_ZLMX': {'JE': 'JSGZL * JSDJ'}, 'JX_ZLJSD_JBMX': {'JE': 'JSGZL * JSDJ'}, 'JX_CZJSD_JBMX': {'CZJSDID': 'BillID'}, 'JX_ZLJSD_TZMX': {'JE': 'JSTS * JSDJ'}})
FILLS['ZL_JXYTD_ZLMX'] = {'JE': 'TJGZL * ZLDJ'}  # an accrual's rental (the amount a lease settlement of its period books less, make_queries.py CB_SRC)
FILLS['ZL_ZZCLYTD_ZLMX'], FILLS['ZL_ZZCLYTD_TZMX'] = {'JE': 'ZLSL * ZLDJ * JFSJ'}, {'JE': 'TZSL * TZDJ * (JSRQ - KSRQ + 1)'}  # the same of revolving materials
FILLS.update({t: {'JE': 'SL * DJ'} for t in ('JX_LSSYD_FYMX', 'JX_LSJSD_QTFYMX')})  # a temporary machine's fee: quantity times price
# an entry bill's fee rows (JXJCD 费用明细, src's FYMX.GSF), of its bill (JCDID, which the lease settlement's 选择单据 reads)
EXTRA['JX_JCD_FYMX'] = EXTRA.get('JX_JCD_FYMX', '') + ' BillID:int:JX_JCD'
FILLS['JX_JCD_FYMX'] = {'JCDID': 'BillID', 'JE': 'SL * DJ'}
EXTRA['JX_ZLJSD_JCCQTFMX'] = EXTRA.get('JX_ZLJSD_JCCQTFMX', '') + ' DW:string DJ:float SL:float CBKMID:int:CB_CBKMZD'  # what the settlement's builder sums into them (GEPSZLJSDMXBuilder)
# a subcontract's reward and penalty slip (MODULE.LWFBJFD, ZYFBJFD): its contract and amount, which the statistics' and
# settlements' 选择奖罚单 offer and take (GEPSFBCZTJJFDDetailFrame.DoAddDJ maps JE); a material row their 选择单据 takes
# (DoAddHSDJ names only its bill row) is the bill's of that row
EXTRA['FB_JFD'] = EXTRA.get('FB_JFD', '') + ' FBHTID:int:FB_HT JE:float'
FILLS.update({t + '_CLHSDJMX': {'BillID': '~%sDJMXID.BillID' % k} for t, k in (('FB_CZTJ', 'CZTJ'), ('FB_JS', 'JS'), ('FB_YJS', 'YJS'))})
CONSTS = {'Org': {'GROUP': 1, 'CORP': 2, 'DEPARTMENT': 3, 'PROJECT': 4, 'PROJDEPART': 5}, 'HZDW_LS': {'LX_GYJG': 1, 'LX_LSLY': 2}}

src = {f: open(f, encoding='utf-8-sig').read() for f in glob.glob('src/**/*.cs', recursive=True)}
acc = defaultdict(Counter)
for t in src.values():
    for kind, name in re.findall(r'\b[GS]etAs(Integer|Float|Boolean|String)\(\s*"(\w+)"', t):
        acc[name.upper()][kind] += 1

def ftype(name):
    c = acc.get(name.upper())
    if name.upper().endswith('ID') and (not c or c.most_common(1)[0][0] == 'Integer'):
        return 'int'
    if not c:
        return 'date' if name.upper().endswith('RQ') else 'string'
    k = c.most_common(1)[0][0]
    if k == 'Float':
        return 'date' if name.upper().endswith('RQ') else 'float'
    return {'Integer': 'int', 'Boolean': 'bool', 'String': 'string'}[k]

def key_of(table, fields):
    parts = table.split('_')
    rest = parts[1:] if len(parts) > 1 else parts
    cands = [''.join(rest), ''.join(parts), rest[-1]]
    cands = [re.sub(r'ZD$', '', c) + 'ID' for c in cands] + [c + 'ID' for c in cands]
    upper = {f.upper(): f for f in fields}
    for c in cands:
        if c.upper() in upper:
            return upper[c.upper()]
    return cands[0]

tables, paths = {}, []  # paths: (FK field, 'f1,f2' read on the record it points to)
for line in open(TABLES, encoding='utf-8').read().splitlines():
    c = line.split('\t')
    if line.startswith('#') or len(c) < 7 or not re.match(r'^[A-Za-z_]\w*$', c[0]):
        continue
    fields = []
    for f in c[4].split() + c[5].split():
        if f.upper() not in (x.upper() for x in fields):
            fields.append(f)
    tables[c[0]] = fields
    paths += [tuple(p.split('->')) for p in c[6].split() if '->' in p and '.' not in p.split('->')[0]]

# Module tables (Config/Modules.xml, written by make_modules.py): every table a module's screen or detail frames name;
# each bill's main table gets DJID -> DJ and the fields its code reads on the bill record (tables.tsv #bill-main rows
# of the screen and its detail frames); the tables of the bill's grid detail frames get BillID -> the main table.
refs = {}
bill_main = {}
for line in open(TABLES, encoding='utf-8').read().splitlines():
    c = line.split('\t')
    if line.startswith('#bill-main:') and len(c) > 4:
        bill_main[c[0][11:]] = c[4].split()
        paths += [tuple(p.split('->')) for p in c[6].split() if '->' in p and '.' not in p.split('->')[0]]
cls_of = {c[3]: c[1] for c in srcmodel.jobs() if c[5] == 'module-screen'}
details_of = srcmodel.detail_frames()
if os.path.exists('src/Config/Modules.xml'):
    for attrs in re.findall(r'<Module ([^>]*)/>', open('src/Config/Modules.xml', encoding='utf-8').read()):
        m = dict(re.findall(r'(\w+)="([^"]*)"', attrs))
        cls = cls_of.get(m['FrameKey'])
        if not cls:
            continue
        main, names, subs, temps, bill_details = srcmodel.module_tables(cls, details_of)
        main = m['MainTable']
        for n in [main] + names:
            if n and n.upper() not in (t.upper() for t in tables):
                tables[n] = []
        if main and m['Kind'] == 'Bill':
            extra = ['DJID'] + [f for k in [cls] + details_of.get(cls, []) for f in bill_main.get(k, [])] + list(srcmodel.bill_fields(cls))
            tables[main] += [f for f in extra if f.upper() not in (x.upper() for x in tables[main]) and f.upper() != 'ID']
            for d in bill_details:
                d = next((t for t in tables if t.upper() == d.upper()), d)
                if d.upper() != main.upper() and 'BILLID' not in (x.upper() for x in tables[d]):
                    tables[d].append('BillID')
                refs[(d.upper(), 'BILLID')] = main

KEYS = {'HZDW_LB': 'LBID', 'FB_HT': 'FBHTID', 'HZDW_PJ': 'HZDWPJID', 'RY': 'RYID', 'System_ZJZFLXOption': 'ZJZFLXID'}  # link tables whose key the naming rule would take from a referenced table
schema = {}
KEYS.update(KEYS_MORE)
for name, fields in tables.items():
    key = KEYS.get(name) or ('ID' if 'ID' in (f.upper() for f in fields) else key_of(name, fields))  # the code reads the key as "ID"
    schema[name] = [key, None, [(f, ftype(f)) for f in fields]]
for name, (key, parent, spec) in FIXED.items():
    have = schema.get(name, [key, None, []])[2]
    fs = [tuple(x.split(':')) for x in spec.split()]
    names = {f.upper() for f, _ in fs}
    schema[name] = [key, parent, fs + [(f, t) for f, t in have if f.upper() not in names]]
for name, spec in EXTRA.items():
    name = next((n for n in schema if n.upper() == name.upper()), name)
    key, _, have = schema.setdefault(name, [key_of(name, [x.split(':')[0] for x in spec.split()]), None, []])
    for x in spec.split():
        f, t, r = (x.split(':') + [None, None])[:3]
        if f.startswith('-'):
            have[:] = [(n, ty) for n, ty in have if n.upper() != f[1:].upper()]
            continue
        i = next((i for i, (n, _) in enumerate(have) if n.upper() == f.upper()), None)
        if i is None:
            have.append((f, t or ftype(f)))
        elif t:
            have[i] = (have[i][0], t)
        if r:
            refs[(name.upper(), f.upper())] = r
# Tables of the bills the plain bill frame hosts (make_modules.py HOSTED) and of pages that need more than the rules
# give: name -> (key or None to keep, tree parent or None, fields name:type (a type here wins), fields to drop,
# BillID's master). The fields are the ones the pages (src detail frames) bind, read and write.
HOSTED = {
    'JD_JH': ('ID', None, 'ID:int DJID:int FileID:int EditMode:int BZJGID:int', '', None),
    'JD_RW': ('RWID', 'PID', 'PID:int BillID:int MC:string DGH:string XSWBS:string JHKS:date JHJS:date SJKS:date SJJS:date JZKS:date '
              'JZJS:date BSH:int ProjectUniqueID:int GJLJ:bool BZJGID:int _SeqNo:int Deleted:bool Level:int', '', 'JD_JH'),
    'JG_DBGF_ZJML': ('ZJMLID', None, '_BeRefed:bool _SeqNo:int', 'DBGFZJMLID', None),
    'JG_DBGF_ZJML_MX': (None, None, 'BTMC:string BTZDM:string _SeqNo:int', '', None),
    # the organisations HZDW's 查看历史评价信息 ticks (GEPSHZDWLSXXSubForm: a copy of Org, the history of the ticked OrgIDs)
    'PJJG': ('OrgID', 'OrgPID', 'OrgID:int OrgPID:int Code:string Name:string Type:int Selected:bool', '', None),
    'SR_GCKSQ': (None, None, 'SQRQ:date YFJE:float', '', None),
    'CB_CLTXD': ('CLTXDID', None, 'DJID:int TXRQ:date', '', None),
    'CB_CLTXD_MX': (None, None, 'BillID:int PCMXID:int BZ:string', '', 'CB_CLTXD'),
    'CB_CLTXD_PCMX': (None, None, 'CBCLTXDMXID:int ZCMXID:int TXYZ:float DTJE:float TXJE:float', '', None),
    'CL_JCTZD': ('JCTZDID', None, 'DJID:int', '', None),
    'CL_JCTZD_DJMX': (None, None, 'BillID:int DJBZ:string', '', 'CL_JCTZD'),
    'CL_JCTZD_CLMX': (None, None, 'BillID:int JCTZDDJMXID:int ZKMXID:int CLID:int DWHSID:int CBKMID:int BZRKDJ:float SL:float DJ:float', '', 'CL_JCTZD'),
    # the return, loss and transfer bills a price adjustment picks (MODULE.CLJCTZD.TCDJ) and their material rows
    'CL_THD': ('THDID', None, 'DJID:int', '', None), 'CL_KFBSD': ('BSDID', None, 'DJID:int', '', None),
    'CL_KFDBD': ('DBDID', None, 'DJID:int', '', None),
    'CL_THD_MX': ('THDMXID', None, 'BillID:int ZKMXID:int CLID:int DWHSID:int CBKMID:int BZRKDJ:float SL:float DJ:float', '', 'CL_THD'),
    'CL_KFBSD_MX': ('BSDMXID', None, 'BillID:int ZKMXID:int CLID:int DWHSID:int CBKMID:int BZRKDJ:float SL:float DJ:float', '', 'CL_KFBSD'),
    'CL_KFDBD_MX': ('DBDMXID', None, 'BillID:int ZKMXID:int CLID:int DWHSID:int CBKMID:int BZRKDJ:float SL:float DJ:float', '', 'CL_KFDBD'),
    # the concrete statement (MODULE.SHDZD): its picked tickets and their sums by material and by surcharge, each at its price
    'CL_SHDZD': ('SHDZDID', None, 'DJID:int', '', None),
    'CL_SHDZD_DJMX': (None, None, 'BillID:int SHDZDID:int SHXPID:int HTDJ:float', '', 'CL_SHDZD'),
    'CL_SHDZD_CLMX': (None, None, 'BillID:int CLID:int HTDJ:float TJSL:float', '', 'CL_SHDZD'),
    'CL_SHDZD_SHFJF': ('SHDZDSHFJFID', None, 'BillID:int SHFJFID:int HTDJ:float TJSL:float', '', 'CL_SHDZD'),
    # the repair settlement (MODULE.CLWXJSD): its picked repair bills (CLWXD), their material rows and repair items
    'CL_WXJSD': ('WXJSDID', None, 'DJID:int', '', None),
    'CL_WXJSD_DJMX': (None, None, 'BillID:int WXJSDID:int WXDID:int', '', 'CL_WXJSD'),
    'CL_WXJSD_WXMX': (None, None, 'BillID:int WXJSDID:int WXDMXID:int _JE:float', '', 'CL_WXJSD'),
    'CL_WXJSD_WXXMX': (None, None, 'BillID:int WXJSDWXMXID:int WXDMXWXMXID:int JE:float', '', 'CL_WXJSD'),
    # the freight records (MODULE.CLYZFJLD: a fee's name, amount and cost subject) and their settlement (MODULE.CLYZFJSD, its fees' subjects)
    'CL_YZFJLD': ('YZFJLDID', None, 'DJID:int', '', None),
    'CL_YZFJLD_MX': ('YZFJLDMXID', None, 'BillID:int YZFJLDID:int MC:string JE:float CBKMID:int', '', 'CL_YZFJLD'),
    'CL_YZFJSD': ('YZFJSDID', None, 'DJID:int', '', None),
    'CL_YZFJSD_DJMX': (None, None, 'BillID:int YZFJSDID:int YZFJLDID:int', '', 'CL_YZFJSD'),
    'CL_YZFJSD_FYMX': (None, None, 'BillID:int YZFJSDID:int YZFJLDMXID:int JE:float CBKMID:int', '', 'CL_YZFJSD'),
    # the temporary machine use bill (MODULE.LSJXSYD: machine lines and other fees) and its settlement (MODULE.LSJXJSD)
    'JX_LSSYD': ('LSSYDID', None, 'DJID:int', '', None),
    'JX_LSSYD_MX': (None, None, 'BillID:int LSSYDID:int JXID:int GZNR:string JFDW:string GZL:float DJ:float CBKMID:int', 'JSGZL LSJSDID TJGZL', 'JX_LSSYD'),
    'JX_LSSYD_FYMX': (None, None, 'BillID:int LSSYDID:int BM:string MC:string DW:string DJ:float SL:float JE:float CBKMID:int', '', 'JX_LSSYD'),
    'JX_LSJSD': ('LSJSDID', None, 'DJID:int', '', None),
    'JX_LSJSD_DJMX': (None, None, 'BillID:int LSJSDID:int LSSYDID:int', 'DJID DJLX', 'JX_LSJSD'),
    'JX_LSJSD_JXMX': (None, None, 'BillID:int LSJSDID:int JXID:int GZNR:string JFDW:string DJ:float JSDJ:float TJGZL:float JSGZL:float CBKMID:int', '', 'JX_LSJSD'),
    'JX_LSJSD_QTFYMX': (None, None, 'BillID:int LSJSDID:int LSSYDFYMXID:int BM:string MC:string DW:string DJ:float SL:float JE:float CBKMID:int', '', 'JX_LSJSD'),
    # the audited concrete settlement (MODULE.SHDBJSD): its picked tickets, their sums by material and by surcharge at each price
    'CL_SHDBJSD': ('SHDBJSDID', None, 'DJID:int', '', None),
    'CL_SHDBJSD_DJMX': (None, None, 'BillID:int SHDBJSDID:int SHXPID:int', '', 'CL_SHDBJSD'),
    'CL_SHDBJSD_CLMX': (None, None, 'BillID:int SHDBJSDID:int CLID:int HTDJ:float JSDJ:float TJSL:float JSSL:float', '', 'CL_SHDBJSD'),
    'CL_SHDBJSD_SHFJF': ('SHDBJSDSHFJFID', None, 'BillID:int SHDBJSDID:int SHFJFID:int CBKMID:int HTDJ:float JSDJ:float TJSL:float JSSL:float', '', 'CL_SHDBJSD'),
    # the project risk analysis (MODULE.XMFXFX): risk categories (no parent) and their assessment items, numbered (XH)
    # under their parent; PID is the parent as the page's views filter it; MC, FXDJ (risk level) and CS (measures) chosen here
    'XM_FXFX': ('XMFXFXID', None, 'DJID:int', '', None),
    'XM_FXFX_MX': ('XM_FXFX_MXID', 'XM_FXFX_MXPID', 'BillID:int XMFXFXID:int XM_FXFX_MXPID:int XH:int PID:int MC:string FXDJ:string CS:string', 'FXFXMXID', 'XM_FXFX'),
    # the project background survey (MODULE.XMBJQKDC): the owner's particulars its 业主基本情况 page shows and 同步到客户名录
    # copies to a customer (GEPSXMBJQKDCYZQKDetailFrame: DWBM, DWMC, FRDB, LXDH, ZCZJ, GSGM, JSDWQYXZ; the category HZDWLBID)
    'XM_BJQKDC': ('XMBJQKDCID', None, 'DJID:int DWMC:string DWBM:string FRDB:string LXDH:string ZCZJ:string GSGM:string JSDWQYXZ:string '
                  'HZDWLBID:int ZCDID:int', '', None),
    # the lease request (MODULE.JXZLSQ): its machine lines (GEPSJXZLSQDetailFrame: a new lease mode ZLFS clears the lessor ZLDWID);
    # quantity, dates and remark chosen here
    'JX_ZLSQ': ('ZLSQID', None, 'DJID:int', '', None),
    'JX_ZLSQ_MX': ('ZLSQMXID', None, 'BillID:int ZLSQID:int JXID:int SL:float ZLFS:int ZLDWID:int JCRQ:date CCRQ:date BZ:string', '', 'JX_ZLSQ'),
    # the test equipment (MODULE.JYSYSBGL): its transfers (the last one's receiving unit is the user SYDWID), sealings and
    # unsealings, and checks (the latest one's particulars are the equipment's); name, model, kind of seal, date and reason chosen here
    'ZL_JYSYSBGL': ('JYSYSBGLID', None, 'DJID:int MC:string GGXH:string SYDWID:int BCJXRQ:date ZSBH:string JXJG:string JXZQ:int '
                    'XCJXRQ:date JXFSID:int JXDW:string SJXRY:string', '', None),
    'ZL_JYSYSBGLDBMX': ('JYSYSBGLDBMXID', None, 'BillID:int JYSYSBGLID:int JYSYSBGLDBMXPID:int DCDWID:int DRDWID:int DBRQ:date', '', 'ZL_JYSYSBGL'),
    'ZL_JYSYSBGLFCQFMX': ('JYSYSBGLFCQFMXID', None, 'BillID:int JYSYSBGLID:int LX:int RQ:date YY:string', '', 'ZL_JYSYSBGL'),
    'ZL_JYSYSBGLJJMX': (None, None, 'BillID:int JYSYSBGLID:int DJID:int MC:string FileID:int BCJXRQ:date ZSBH:string JXJG:string JXZQ:int '
                        'XCJXRQ:date JXFSID:int JXDW:string SJXRY:string', '', 'ZL_JYSYSBGL'),
    # the pre-qualification (MODULE.FBTBZGYS): its units (GYSID) with their latest evaluation's date and grade (GEPSFBTBZGYSDetailFrame)
    'FB_TBZGYS': ('TBZGYSID', None, 'DJID:int', '', None),
    'FB_TBZGYS_MX': ('TBZGYSMXID', None, 'BillID:int TBZGYSID:int GYSID:int ZHPJRQ:date PDDJ:string BZ:string', '', 'FB_TBZGYS'),
    'HZDW_PJ': (None, None, 'HZDWID:int PJRQ:date ZZPDDJ:string', 'GYSID PDDJ ZHPJRQ', None),
    # the substitution bill (MODULE.CLDYD): the need-plan lines it restricts (XYJHMXID) and the substitutes under each (DYDXYMXID)
    'CL_DYD': ('DYDID', None, 'DJID:int', '', None),
    'CL_DYD_XYMX': (None, None, 'BillID:int DYDID:int XYJHMXID:int', '', 'CL_DYD'),
    'CL_DYD_MX': (None, None, 'BillID:int DYDID:int DYDXYMXID:int CLID:int DWHSID:int CBKMID:int SL:float DJ:float', '', 'CL_DYD'),
    # the return bill (MODULE.CLTKD): its returning unit (TLDWID, a partner unit), its rows of the on-site (issued) rows
    'CL_TKD': ('TKDID', None, 'DJID:int TLDWID:int', '', None),
    'CL_TKD_MX': ('TKDMXID', None, 'BillID:int TKDID:int ZCMXID:int CLID:int DWHSID:int CBKMID:int SL:float DJ:float', '', 'CL_TKD'),
    # the direct in/out bill (MODULE.CLZRZCD): its supplying unit, task and part (the quantity check), its material rows
    'CL_ZRZCD': ('ZRZCDID', None, 'DJID:int LYDWID:int RWID:int BWMC:string', '', None),
    'CL_ZRZCD_MX': ('ZRZCDMXID', None, 'BillID:int ZRZCDID:int CLID:int DWHSID:int CBKMID:int SL:float BZSL:float DJ:float XYJHMXID:int '
                    'WTCGDMXID:int CGJHMXID:int ZCMXID:int DHDYDMXID:int DJBH:string', '', 'CL_ZRZCD'),
    # the revolving-material lease plan and contract (MODULE.CLZLJH, MODULE.CLZLHT): the rows their pages bind
    'CL_ZLJH': ('ZLJHID', None, 'DJID:int', '', None),
    'CL_ZLJH_MX': (None, None, 'BillID:int CLID:int DWHSID:int SL:float DJ:float JE:float JCRQ:date CCRQ:date XYJHMXID:int', '', 'CL_ZLJH'),
    'CL_ZLHT': ('CLZLHTID', None, 'DJID:int', '', None),
    'CL_ZLHT_CLMX': (None, None, 'BillID:int CLID:int CLLBID:int CLBM:string DWHSID:int ZLLX:int JCRQ:date CCRQ:date SL:float TZDJ:float '
                     'RZDJ:float YZDJ:float PCDJ:float JCHKSJFTS:int CCQTZJFTS:int ZLHTCLMXPID:int ZLJHMXID:int JHBH:string', '', 'CL_ZLHT'),
    'CL_ZLHT_WXXMX': (None, None, 'BillID:int DJ:float', '', 'CL_ZLHT'),  # DJ: the repair price an exit bill's item copies
    # the machine purchase application (MODULE.JXGZSQ): its machine rows, which the acceptance bill refers to (JXYSD)
    'JX_GZSQ': ('GZSQID', None, 'DJID:int', '', None),
    'JX_GZSQ_MX': ('GZSQMXID', None, 'BillID:int JXID:int SL:float', '', 'JX_GZSQ'),
    # a concrete settlement's surcharge rows: the surcharge (SHFJFID) is a field of the row, its cost subject follows it
    'CL_SHJSD_SHFJF': ('SHJSDSHFJFID', None, 'SHFJFID:int CBKMID:int', '', None),
    'CL_CKD': ('CKDID', None, 'DJID:int LYDWID:int RWID:int BWMC:string', '', None),
    'CL_CKD_MX': (None, None, 'BillID:int CBKMID:int CKSL:float ZKMXID:int DWHSID:int DJ:float', '', 'CL_CKD'),
    # the receipt's material rows (MODULE.CLRK): the stock the in-stock pickers offer (EDITOR.ZCCL.BATCH.MULTI) is
    # each row less what the issue, return, loss and transfer rows took of it (their ZKMXID)
    'CL_RKD_MX': ('RKDMXID', None, 'BillID:int CLID:int DWHSID:int CBKMID:int SL:float DJ:float XYJHMXID:int WTCGDMXID:int '
                  'CGJHMXID:int ZCMXID:int DHDYDMXID:int DJBH:string', '', 'CL_RKD'),
    # the purchase contract's material lines (MODULE.CLCGHT 材料明细; src's GEPSBillCLDetailFrame clears their plan links)
    'CL_CGHT_MX': (None, None, 'BillID:int CLID:int CLLBID:int DWHSID:int SL:float DJ:float JE:float CGJHMXID:int WTCGDMXID:int', '', 'CL_CGHT'),
    'CL_CGJH': ('CGJHID', None, 'DJID:int', '', None),
    'CL_CGJH_MX': (None, None, 'BillID:int CGJHID:int CLID:int BZSL:float BZDJ:float JE:float DHRQ:date LJCGSL:float XYJHMXID:int', '', 'CL_CGJH'),
    'CLLB_LBHZ': (None, None, 'BM:string MC:string BCBM:string _LevelCode:string BQCGSL:float BWSL:float LJCGSL:float JE:float XYSL:float', '', None),
    'CL_LBHZ': (None, None, 'CLBM:string CLMC:string JLDW:string GGXH:string BQCGSL:float DJ:float JE:float DHRQ:date', '', None),
    'tmpCL_LBHZ': (None, None, 'BWSL:float', '', None),
    'TXMX': (None, None, 'CBCLTXDMXID:int CLID:int LX:int BZ:string', '', None),
    'ZCMX': (None, None, 'CBCLTXDMXID:int CLID:int LX:int TXYZ:float DTJE:float', '', None),
    'XM_XXGZ': (None, None, 'YHTSS:bool', '', None),
    # the lease settlements' keys as their code reads them (TBL_CL_CZJSD.F_ID, GEPSZLZZCLJSDFrame "ID")
    'CL_CZJSD': ('ID', None, 'ID:int', 'CZJSDID', None), 'CL_ZLJSD': ('ID', None, 'ID:int', 'ZLJSDID', None),
    # the safety training and accident bills (MODULE.AQPXJL, MODULE.AQSGGL): their persons
    'AQ_PXJL': ('PXJLID', None, 'DJID:int', '', None),
    'AQ_PXJL_RYMX': (None, None, 'BillID:int PXJLID:int XM:string SFZH:string', '', 'AQ_PXJL'),
    'AQ_SGGL': ('SGGLID', None, 'DJID:int', '', None),
    'AQ_SGGL_RYMX': ('SGGLRYMXID', None, 'BillID:int SGGLID:int XM:string SFZH:string', '', 'AQ_SGGL'),
}
refs[('CL_TKD', 'TLDWID')] = 'HZDW'
refs[('CL_CKD_MX', 'ZKMXID')] = 'CL_RKD_MX'
refs[('FB_TBZGYS_MX', 'GYSID')] = 'HZDW'
for _f in ('SYDWID', 'DCDWID', 'DRDWID'):  # the test equipment's units (GEPSJYSYSBGL_DBDetailFrame: the module's organisation)
    refs[('ZL_JYSYSBGL' if _f == 'SYDWID' else 'ZL_JYSYSBGLDBMX', _f)] = 'Org'
ITEMS['ZL_JYSYSBGLFCQFMX'] = {'LX': '封存;启封'}
ITEMS['HZDW_CP'] = {'PJZT': ';合格;不合格;试用'}  # a first evaluation's state (GEPSModelTypes.HZDW_PDZT_HG 1, _BHG 2, _SY 3), typed by name
# a unit's state and its evaluations' (评定信息), by the names of the directories' 评价状态 box (index + 1: 合格, 不合格, 试用)
for _t in ('HZDW', 'HZDW_PDXX', 'HZDW_SelfPJ'):
    ITEMS[_t] = {'PDZT': ITEMS['HZDW_CP']['PJZT']}
# the names the production plans' checks give a unit work's status, stage and date fields (GEPSSCJHTJUtils: FieldSchema.DisplayName)
CAPTIONS = {'SC_YDSCJH_MX': {'SYMGCZT': '上月状态', 'BYMGCZT': '本月状态', 'SYMBWGCID': '上月部位', 'BYMBWGCID': '本月部位'},
            'SC_YDSCTJ_MX': {'BYMGCZT': '本月状态', 'BYMBWGCID': '本月部位', 'GCZTRQ': '状态日期'},
            'SC_JDSCJH_MX': {'SJMGCZT': '上季末状态', 'GCZT1': '第一月状态', 'GCZT2': '第二月状态', 'BJMGCZT': '本季末状态',
                             'SJMBWGCID': '上季末部位', 'BJMBWGCID': '本季末部位'},
            'SC_NDSCJH_MX': {'SNMGCZT': '上年末状态', 'GCZT1': '一季度状态', 'GCZT2': '二季度状态', 'GCZT3': '三季度状态',
                             'GCZT4': '四季度状态', 'SNMBWGCID': '上年末部位', 'BNMBWGCID': '本年末部位'}}
# a unit work's status, typed and shown by the name the checks give its value (GEPSSCJHTJConsts: 0 空 … 5 竣工)
for _t, _fs in CAPTIONS.items():
    ITEMS[_t] = {_f: '空;新开;复工;在施;停工;竣工' for _f in _fs if 'GCZT' in _f and _f != 'GCZTRQ'}
refs[('JX_ZLSQ_MX', 'ZLDWID')] = 'HZDW'
refs[('CB_CLTXD_PCMX', 'CBCLTXDMXID')] = 'CB_CLTXD_MX'  # an amortisation batch's line (a deleted bill takes them)
# the payment types' SZJHID is the plan shown (src points every row at it), no reference: a deleted plan leaves them
refs[('FGFZFMXBT', 'SZJHID')] = None
FORMULAS['XM_FXFX_MX'] = {'PID': 'XM_FXFX_MXPID'}  # the parent the risk page's views filter on (vwMaster: PID = null)
for name, (key, parent, spec, drop, master) in HOSTED.items():
    old = schema.get(name, [key, None, []])
    fs = [tuple(x.split(':')) for x in spec.split()]
    names = {f.upper() for f, _ in fs} | {d.upper() for d in drop.split()}
    schema[name] = [key or old[0], parent or old[1], fs + [(f, t) for f, t in old[2] if f.upper() not in names]]
    if master:
        refs[(name.upper(), 'BILLID')] = master
schema['ZL_JYSYSBGLDBMX'][1] = False
schema['CL_ZKMX'][1] = False  # the transfers chain by JYSYSBGLDBMXPID but show as a list (no tree)
owner = {}
for n in sorted(schema, key=lambda n: (not n.upper().endswith('ZD'), '_' not in n, len(n))):
    owner.setdefault(schema[n][0].upper(), n)
# Options the code reads on the org's and the system's option records (OrgOption.GetAsBoolean("X"), ...).
for t in src.values():
    for recv, kind, f in re.findall(r'\b(AOrgOption|FOrgOption|OrgOption|dsOrgOption|GetOrgOption\([^)]*\)|SystemOption|dsSystemOption)(?:\.\w+)?\.GetAs(Boolean|Integer|String|Float)\("(\w+)"', t):
        target = 'SystemOption' if 'System' in recv else 'OrgOption'
        if f.upper() not in {x.upper() for x, _ in schema[target][2]}:
            schema[target][2].append((f, {'Boolean': 'bool', 'Integer': 'int', 'String': 'string', 'Float': 'float'}[kind]))
# Fields read through ~FK paths go to the table the FK field points to (also record.GetMasterRecord("~FK").GetAsX("F")).
for t in src.values():
    paths += re.findall(r'GetMasterRecord\("~(\w+)"\)\.(?:[GS]etAs\w+|GetIsNull|FindField)\("(\w+)"', t)
for fk, names in paths:
    target = ROLES.get(fk) or owner.get(fk.upper())
    if target in schema:
        have = {f.upper() for f, _ in schema[target][2]} | {schema[target][0].upper()}
        schema[target][2] += [(f, ftype(f)) for f in names.split(',') if re.match(r'^\w+$', f) and f.upper() not in have and not have.add(f.upper())]

# Fields the screens bind, per class with its src base classes (data sources resolved through their view providers,
# views and tables): data-aware controls (DataSource + FieldName), "@dsX.F" in expressions and FieldValues, dsX.GetAs/
# SetAs("F"), view and view-provider filters and key field names, insert actions' field value items.
def table_of(comp, tab, view, vpi, ds):
    for _ in range(4):
        if comp in tab:
            return tab[comp]
        comp = view.get(comp) or vpi.get(comp) or ds.get(comp)
        if comp is None:
            return None
    return None

# The wiring of the framework's base frames (dsData -> vpiData -> tblData ...), which src frames inherit.
FW = ''.join(open(f, encoding='utf-8-sig').read() for f in glob.glob('framework/**/*.cs', recursive=True))
FW_VPI = dict(re.findall(r'this\.(\w+)\.ViewProvider\s*=\s*this\.(\w+);', FW))
FW_DS = {d: p for d, p in reversed(re.findall(r'this\.(\w+)\.ViewProviders\.(?:Add|Insert)\((?:\d+,\s*)?this\.(\w+)\)', FW))}
WORDS = {'AND', 'OR', 'NOT', 'NULL', 'IS', 'IN', 'LIKE', 'TRUE', 'FALSE', 'ISNULL'}
def bound_fields():
    out = []  # (table, field)
    for cls in srcmodel.files_of:
        t = ''.join(srcmodel.text[f] for c in srcmodel.chain(cls) for f in sorted(srcmodel.files_of[c]))
        tab = {c: n for c, n in re.findall(r'(?:this\.)?(\w+)\.TableName\s*=\s*"(\w+)"', t)}
        view = dict(re.findall(r'this\.(\w+)\.Table\s*=\s*this\.(\w+);', t))
        vpi = dict(FW_VPI, **dict(re.findall(r'this\.(\w+)\.ViewProvider\s*=\s*this\.(\w+);', t)))
        ds = dict(FW_DS)
        for p, d in re.findall(r'this\.(\w+)\.Owner\s*=\s*this\.(\w+)\.ViewProviders;', t):
            ds.setdefault(d, p)
        for d, p in re.findall(r'this\.(\w+)\.ViewProviders\.(?:Add|Insert)\((?:\d+,\s*)?this\.(\w+)\)', t):
            ds.setdefault(d, p)
        src_of = dict(re.findall(r'this\.(\w+)\.DataSource\s*=\s*this\.(\w+);', t))
        def add(comp, f):
            n = table_of(comp, tab, view, vpi, ds)
            if n and re.match(r'^[A-Za-z_]\w*$', f) and f.upper() not in WORDS | {'ID'}:
                out.append((n, f))
        for c, f in re.findall(r'this\.(\w+)\.FieldName\s*=\s*"(\w+)"', t):
            if c in src_of:
                add(src_of[c], f)
        for item, f in re.findall(r'this\.(\w+)\.FieldName\s*=\s*"(\w+)"', t):
            a = re.search(r'this\.(\w+)\.FieldValues\.Add(?:Range)?\([^;]*\bthis\.%s\b' % item, t)
            if a and a.group(1) in src_of:
                add(src_of[a.group(1)], f)
        for d, f in re.findall(r'@(\w+)\.(\w+)\b(?!\s*\()', t):
            add(d, f)
        for d, f in re.findall(r'\b(?:this\.)?(ds\w+)\.(?:[GS]etAs\w+|FieldByName|FindField)\(\s*"(\w+)"', t):
            add(d, f)
        for c, f in re.findall(r'this\.(\w+)\.(?:PrimaryKeyFieldName|ParentKeyFieldName|ForeignKeyFieldName)\s*=\s*"(\w+)"', t):
            add(vpi.get(c, c), f)
        for c, f in re.findall(r'SetInsertRecordOrderNo\((?:this\.)?(\w+)(?:\.View)?\s*,[^,]*,[^,]*,\s*"(\w*)"\)', t):
            add(vpi.get(c, c), f or '_SeqNo')  # the order field ("" = the default order field)
        for a in re.findall(r'this\.(\w+)\s*=\s*new\s+[\w.]*GSPMove(?:Up|Down)Action\(', t):  # 上移/下移 swap the order field of each table of their data source
            d = re.search(r'this\.%s\.DataSource\s*=\s*this\.(\w+);' % a, t)
            f = re.search(r'this\.%s\.OrderFieldName\s*=\s*"(\w+)";' % a, t)
            for p in re.findall(r'this\.%s\.ViewProviders\.(?:Add|Insert)\((?:\d+,\s*)?this\.(\w+)\)' % d.group(1), t) if d else []:
                add(p, f.group(1) if f else '_SeqNo')
            if d and d.group(1) in ds:
                add(d.group(1), f.group(1) if f else '_SeqNo')
        for c, e in re.findall(r'this\.(\w+)\.Filter\s*=\s*"([^"]*)"', t):
            for f in re.findall(r'(?<![@?.~\w])([A-Za-z_]\w*)\s*(?:=|<>|>=|<=|<|>|\b[Ii][Nn]\b|\b[Ll][Ii][Kk][Ee]\b|\b[Ii][Ss]\b)', e):
                add(vpi.get(c, c), f)
    for t in srcmodel.text.values():  # the filter record frame's record: table BasicFilter (GEPSFilterRecordGridDetailFrame)
        out += [('BasicFilter', f) for f in re.findall(r'@FilterFrame\.dsFilter\.(\w+)', t)]
        out += [('BasicFilter', f) for f in re.findall(r'FilterFrame\.(?:FilterRecord|dsFilter)\.(?:[GS]etAs\w+|GetIsNull|FindField)\("(\w+)"', t)]
    for t in srcmodel.text.values():  # model.TableByName("T").GetRecords(0).GetAsInteger("F")
        out += re.findall(r'TableByName\("(\w+)"\)(?:\.\w+\([^()]*\))*\.(?:[GS]etAs\w+|GetIsNull|FindField)\("(\w+)"', t)
    return out

# Excel table infos (src/Modules/ExcelOpUtils_R): the field of each column, by the column ranges the importers and
# exporters give each table; master columns read the person through ~RYID paths.
EXCEL = {'CZYGRMCImportFields': [(0, 12, 'FB_ZYGR'), (13, 19, 'RY_ZS')],
         'CZYGRGLImportFields': [(0, 12, 'FB_ZYGR'), (13, 19, 'RY_ZS'), (20, 22, 'RY_JCCJL')],
         'CGZRYMCImportFields': [(0, 13, 'FB_ZYRY'), (14, 20, 'RY_ZS'), (21, 23, 'RY_JCCJL')],
         'CCLImportFields': [(0, 99, 'CL_CLZD')], 'CCLLBImportFields': [(0, 99, 'CL_CLLBZD')], '_CCLLBImportFields': [(0, 99, 'CL_CLLBZD')],
         'CJXImportFields': [(0, 99, 'JX_JXZD')], 'CJXLBImportFields': [(0, 99, 'JX_JXLBZD')], '_CJXLBImportFields': [(0, 99, 'JX_JXLBZD')]}
def excel_fields():
    out = []
    consts = open('src/Modules/ExcelOpUtils_R/ExcelZDConsts.cs', encoding='utf-8-sig').read()
    for name, ranges in EXCEL.items():
        m = re.search(r'\b%s\s*=\s*\{([^}]*)\}' % name, consts)
        items = re.findall(r'"([^"]*)"', m.group(1)) if m else []
        for lo, hi, table in ranges:
            for path in items[lo:hi + 1]:
                parts, at = [p.lstrip('~') for p in path.split('.')] if path else [], table
                for f in parts:
                    if at is None or not re.match(r'^\w+$', f):
                        break
                    out.append((at, f))
                    at = ROLES.get(f) or owner.get(f.upper())
    return out

for name, f in bound_fields() + excel_fields():
    name = next((n for n in schema if n.upper() == name.upper()), None)
    if name and f.upper() not in {x.upper() for x, _ in schema[name][2]} | {schema[name][0].upper()}:
        schema[name][2].append((f, ftype(f)))
for name, spec in DISPLAY.items():
    have = {f.upper() for f, _ in schema[name][2]}
    schema[name][2] += [tuple((x + ':string').split(':')[:2]) for x in spec.split() if x.split(':')[0].upper() not in have]

with open('src/Config/Schema.xml', 'w', encoding='utf-8', newline='\n') as out:
    out.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Stored tables: key, tree parent, fields (int, float, string, bool, date), references. '
              'Written by stubs/Server/tools/make_schema.py; fields not listed are accepted on save. -->\n<Schema>\n')
    for name in sorted(schema, key=str.upper):
        key, parent, fields = schema[name]
        seen = {key.upper()}
        fields = [(key, 'int')] + [(f, t) for f, t in fields if f.upper() not in seen and not seen.add(f.upper())]
        if parent is None:
            for p in (key[:-2] + 'PID', 'PID'):
                if any(f.upper() == p.upper() for f, _ in fields):
                    parent = next(f for f, _ in fields if f.upper() == p.upper())
                    break
        out.write('  <Table Name=%s Key=%s%s>\n' % (quoteattr(name), quoteattr(key), ' Parent=%s' % quoteattr(parent) if parent else ''))
        for f, t in fields:
            ref = None
            if f == parent:
                ref = name
            elif f.upper() not in (key.upper(), 'ID'):
                ref = refs[(name.upper(), f.upper())] if (name.upper(), f.upper()) in refs else ROLES.get(f) or owner.get(f.upper())
            req = ' Required="1"' if f in REQUIRED.get(name, '').split() else ''
            req += ' Cascade="1"' if f == CASCADE.get(name) else ''
            req += ' Expr=%s' % quoteattr(FORMULAS[name][f]) if f in FORMULAS.get(name, {}) else ''
            req += ' Fill=%s' % quoteattr(FILLS[name][f]) if f in FILLS.get(name, {}) else ''
            req += ' Items=%s' % quoteattr(ITEMS[name][f]) if f in ITEMS.get(name, {}) else ''
            req += ' Caption=%s' % quoteattr(CAPTIONS[name][f]) if f in CAPTIONS.get(name, {}) else ''
            req += ' Default=%s' % quoteattr(DEFAULTS[name][f]) if f in DEFAULTS.get(name, {}) else ''
            out.write('    <Field Name=%s Type="%s"%s%s />\n' % (quoteattr(f), t, ' Ref=%s' % quoteattr(ref) if ref else '', req))
        for cn, cv in CONSTS.get(name, {}).items():
            out.write('    <Const Name="%s" Value="%d" />\n' % (cn, cv))
        out.write('  </Table>\n')
    out.write('</Schema>\n')
print(len(schema), 'tables')
