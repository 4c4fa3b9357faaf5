#!/usr/bin/env python3
"""Writes src/Config/Queries.xml: the named queries and sub-models the code loads (../shared/analysis/server_names.txt:
named queries, module-relative names, .sml/.smi/.GSP files), each in its plainest form: the tables the calling code
reads from it (TableByName/FindTable on the sub-model, designer tables in its database), each filtered by the
parameters the callers give that are fields of the table (Field = @Param). Module-relative names get the codes of the
modules whose screen or detail frame builds them (ModuleSubModelID("X") -> MODULE.CODE.X). Hand-written definitions
in HAND win. Run from the worktree root, after make_modules.py and make_schema.py."""
import os, re, sys
from collections import defaultdict, OrderedDict
from xml.sax.saxutils import quoteattr
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import srcmodel

NAMES = '/work/shared/analysis/server_names.txt'
HSTZ_NEW = [('CB_CBZ', None, 'select * from CB_CBZ where (NF = @NF) and (YF = @YF) and (~DJID.BZJGID = @ContextOrgID)', None),  # of the ledger's org
            ('CBMX', 'CB_CBZ_MX', 'BillID in CB_CBZ.CBZID[(NF = @NF) and (YF = @YF)]', None),
            ('RelatedBills', 'DJ', 'DJID in CB_CBZ.DJID[(NF = @NF) and (YF = @YF)]', None)]
# Running totals of a payment request (FKSQD): the other requests up to the request date (SQRQ) on the contract, or to
# the payee in the same query type (CXLX: LX 1..5 -> 0..4, 6 -> 4) of the organisation OrgID and those under it (as
# 结算支付明细 lists them), and the settlements (js_sum) up to it.
FK_UPTO = '(FKSQDID <> @FKSQDJID) and ((@SQRQ is null) or (SQRQ <= @SQRQ))'
def fk_sums(key):
    return ', '.join('QT_FKSQD.%s[(%s) and %s%s].Sum as %s' % (f, key, FK_UPTO, c, a) for f, c, a in (
        ('FKJE', '', 'LJPFJE'), ('FKJE', ' and YZF', 'LJFKJE'), ('DKJE', '', 'LJDKPF'), ('DKJE', ' and YZF', 'LJDKJE'),
        ('FKJE', ' and SYFK', 'LJYFKJE'), ('HKYFKJE', '', 'LJHKYFKJE')))
PARENT_ORG = 'Org.OrgPID[OrgID = @OrgID].Max'
# The unit right above an organisation (p: the path to it) for the summaries of lower units: a 项目部 (Type 5) between a
# project and its branch is passed over, as src flattens it (GEPSHZDWLSXXSubForm lifts projects over it).
def up_org(p):
    return 'IIF(%s~OrgPID.Type = Org.PROJDEPART, %s~OrgPID.OrgPID, %sOrgPID)' % (p, p, p)
JS_UPTO = '((@SQRQ is null) or (JSRQ <= @SQRQ))'
# Settled on a contract (HT reached by the path ~X): subcontract settlements and the machine rental settlements (ZL_JXJSD,
# JX_SBZLJSDTB through the rental contract) as their summary pages add their lines (the JBMX lines where the contract says JSJB),
# and the material purchase settlements' lines (CL_CGJSD_CLMX: the contract of the receipts the settlement settles).
ZLJS = [('JX_ZLJSD_', 'ZLMX.JE TZMX.JE JBMX.JE PCMX.PCFY JCCFMX.JSJE JCCQTFMX.JSJE QTFYMX.JE'),
        ('JX_ZLJSDTB_', 'ZLMX.JE JBMX.JE PCMX.PCFY JCCFMX.JSJE')]
def js_sum(link, upto=JS_UPTO, js='FB_JS'):
    return ' + '.join(['%s.JE[(~FBHTID.~HTID.%s) and %s].Sum' % (js, link, upto)] + ([] if js != 'FB_JS' else [
        '%s%s[(~ZLJSDID.~ZLHTID.~HTID.%s) and %s%s].Sum' % (p, f, link, upto.replace('JSRQ', '~ZLJSDID.JSRQ'),
                                                      ' and ~ZLJSDID.~ZLHTID.JSJB' if f.startswith('JBMX') else '')
        for p, fs in ZLJS for f in fs.split()] + [
        'CL_CGJSD_CLMX.JE[(~HTID.%s) and %s].Sum' % (link, upto.replace('JSRQ', '~BillID.JSRQ'))]))
# The contracts a picker offers, the contract queries list (GEPSHTWeb, GEPSJSZFQKCX) and the changed amounts add (ht_je): not those whose bill (DJID) is deleted. A deleted contract's row stays in HT, for the
# ledgers that took its accounting object (CB_HSDX names it) and load it by that object.
HT_LIVE = '(DJID is null) or DJ.DJID[DJID = ?DJID].Exist'
def ht_je(c):  # the amounts of the contracts of c (a contract's agreements HTPID, a payee's contracts YFID)
    return 'HT.HTJE[%s and (%s)].Sum' % (c, HT_LIVE)
FKSQD_CALC = [('CalcResult', None,
               'select HTID, HTJE, IsNull(HTJE, 0) + %s as BGHHTJE, '
               '%s as LJJSJE, %s from HT '
               'where (@HT_GYSType = 1) and (HTID in [@HTIDs]) union all '
               'select HZDWID as SKDWID, %s as HTJE, %s as BGHHTJE, '
               '%s as LJJSJE, %s from HZDW '
               'where (@HT_GYSType = 0) and (HZDWID in [@GYSIDs])'
               % (ht_je('(HTPID = ?HTID)'), js_sum('HTID = ?HTID'), fk_sums('HTID = ?HTID'), ht_je('(YFID = ?HZDWID) and (HTPID is null)'), ht_je('(YFID = ?HZDWID)'), js_sum('YFID = ?HZDWID'), fk_sums('(SKDWID = ?HZDWID) and (IIF(LX = 6, 4, LX - 1) = @CXLX) and ((~DJID.BZJGID = @OrgID) or IsChildRecord(~DJID.~BZJGID.OrgPID, @OrgID))')), None)]
# The month of the request date: the organisation's fund plans' planned payment to the payee of the type (a payee line
# of the 分供方明细 page names its type by BTID only), and the organisation's other requests' amounts.
def fp_plan(nf, yf, org):
    return ('ZJ_SZJH_FGFZFMX.JHJE[(GYSID = ?HZDWID) and (IsNull(ZJZFLXID, ~BTID.ZJZFLXID) = @ZJZFLXID) and (~SZJHID.NF = %s) '
            'and (~SZJHID.YF = %s) and (~SZJHID.~DJID.BZJGID = %s)].Sum' % (nf, yf, org))
FK_MONTH = ('(SKDWID = ?HZDWID) and (ZJZFLXID = @ZJZFLXID) and (FKSQDID <> @FKSQDID) and (Year(SQRQ) = Year(@SQRQ)) and (Month(SQRQ) = Month(@SQRQ)) '
            'and (~DJID.BZJGID = @ContextOrgID)')
FKSQD_BYJE = [('Result', None,
               'select HZDWID as SKDWID, ' + fp_plan('Year(@SQRQ)', 'Month(@SQRQ)', '@ContextOrgID') + ' as BYJHJE, QT_FKSQD.FKJE[%s].Sum as BYPFJE, QT_FKSQD.DKJE[%s].Sum as BYDKJE '
               'from HZDW where HZDWID = @SKDWID' % (FK_MONTH, FK_MONTH), None)]
# 结算支付明细 (GEPSJSZFMXForm): the contract (HT_GYSType 1: HTIDs) or the payee's contracts (0: GYSIDs; its requests of the
# query type CXLX) from KSRQ to JSRQ: the summary (HTMX), each settlement with its amount (JSMX), each request (ZFMX, all
# of MODULE.FKSQD's table: FKDLX 5 opens that module).
def jszf_ht(p):
    return '(((@HT_GYSType = 1) and (%sHTID in [@HTIDs])) or ((@HT_GYSType = 0) and (%sYFID in [@GYSIDs])))' % (p, p)
JSZF_RNG = '(JSRQ >= @KSRQ) and (JSRQ <= @TO)'
def jszf_sum(link):
    return js_sum(link, JSZF_RNG)
def jszf_rental(t, key):  # a rental settlement's amount, as its summary page adds its lines
    return ('select %s as JSMXID, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, ~DJID.BZJGID as BZJGID, JSRQ, %s as JE from %s where %s and %s'
            % (key, ' + '.join('IsNull(%s%s[(ZLJSDID = ?%s)%s].Sum, 0)' % (p, f, key, ' and ~ZLJSDID.~ZLHTID.JSJB' if f.startswith('JBMX') else '')
                               for p, fs in ZLJS if p == ('JX_ZLJSD_' if t == 'ZL_JXJSD' else 'JX_ZLJSDTB_') for f in fs.split()),
               t, jszf_ht('~ZLHTID.~HTID.'), JSZF_RNG + ' and ' + JSZF_ORG))
JSZF_FK = '(((@HT_GYSType = 1) and (HTID in [@HTIDs])) or ((@HT_GYSType = 0) and (SKDWID in [@GYSIDs]) and (IIF(LX = 6, 4, LX - 1) = @CXLX)))'
# the bills of the request's organisation OrgID or under it
JSZF_ORG = '((~DJID.BZJGID = @OrgID) or IsChildRecord(~DJID.~BZJGID.OrgPID, @OrgID))'
JSZF_SQ = '(SQRQ >= @KSRQ) and (SQRQ <= @JSRQ) and ' + JSZF_ORG
JSZFMX = [(t, None, sql.replace('@TO', '@JSRQ'), None) for t, sql in (
    ('HTMX', 'select HTID as HTMXID, MC, ~YFID.MC as YFMC, HTJE, IsNull(HTJE, 0) + %s as BGHHTJE, %s as JSJE, '
             'QT_FKSQD.FKJE[(HTID = ?HTID) and %s].Sum as PFJE, QT_FKSQD.FKJE[(HTID = ?HTID) and YZF and %s].Sum as ZFJE '
             'from HT where (@HT_GYSType = 1) and (HTID in [@HTIDs]) union all '
             'select HZDWID as HTMXID, NullString as MC, MC as YFMC, %s as HTJE, '
             '%s as BGHHTJE, %s as JSJE, QT_FKSQD.FKJE[(SKDWID = ?HZDWID) and (IIF(LX = 6, 4, LX - 1) = @CXLX) '
             'and %s].Sum as PFJE, QT_FKSQD.FKJE[(SKDWID = ?HZDWID) and (IIF(LX = 6, 4, LX - 1) = @CXLX) and YZF and %s].Sum as ZFJE '
             'from HZDW where (@HT_GYSType = 0) and (HZDWID in [@GYSIDs])'
             % (ht_je('(HTPID = ?HTID)'), jszf_sum('HTID = ?HTID'), JSZF_SQ, JSZF_SQ, ht_je('(YFID = ?HZDWID) and (HTPID is null)'), ht_je('(YFID = ?HZDWID)'),
                jszf_sum('YFID = ?HZDWID'), JSZF_SQ, JSZF_SQ)),
    ('JSMX', ' union all '.join([
        'select JSID as JSMXID, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, ~DJID.BZJGID as BZJGID, JSRQ, JE from FB_JS where %s and %s'
        % (jszf_ht('~FBHTID.~HTID.'), JSZF_RNG + ' and ' + JSZF_ORG),
        'select CGJSDID as JSMXID, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, ~DJID.BZJGID as BZJGID, JSRQ, CL_CGJSD_CLMX.JE[(BillID = '
        '?CGJSDID) and %s].Sum as JE from CL_CGJSD where CL_CGJSD_CLMX.CGJSDCLMXID[(BillID = ?CGJSDID) and %s].Exist and %s'
        % (jszf_ht('~HTID.'), jszf_ht('~HTID.'), JSZF_RNG + ' and ' + JSZF_ORG),
        jszf_rental('ZL_JXJSD', 'JXJSDID'), jszf_rental('JX_SBZLJSDTB', 'SBZLJSDTBID')])),
    ('ZFMX', 'select FKSQDID as ZFMXID, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, ~DJID.BZJGID as BZJGID, 5 as FKDLX, SQRQ, SQJE, '
             'FKJE, YZF, FKRQ from QT_FKSQD where %s and %s' % (JSZF_FK, JSZF_SQ)))]
# 查看资金计划 (GEPSCKZJJHForm): the payee HZDWID's fund plan for Year/Month and payment type ZJZFLXID (as the request's
# BYJHJE reads it), the requests of the month to it of that type, and what is left of the plan.
CKZJJH_FK = '(SKDWID = ?HZDWID) and (ZJZFLXID = @ZJZFLXID) and (Year(SQRQ) = @Year) and (Month(SQRQ) = @Month) and (~DJID.BZJGID = @OrgID)'
CKZJJH_JH = fp_plan('@Year', '@Month', '@OrgID')
CKZJJH = [('CKZJJH', None, 'select HZDWID as CKZJJHID, MC, @Year as NF, @Month as YF, %s as JHJE, QT_FKSQD.SQJE[%s].Sum as SQJE, '
           'QT_FKSQD.FKJE[%s].Sum as PFJE, %s - QT_FKSQD.FKJE[%s].Sum as SYJE from HZDW where HZDWID = @HZDWID'
           % (CKZJJH_JH, CKZJJH_FK, CKZJJH_FK, CKZJJH_JH, CKZJJH_FK), None)]
CB_KINDS = (("'SRYSHSTZ'", 'SRYS'), ("'MBZRCBHS'", 'MBZRCB'), ("'JHCBHS'", 'JHCB'), ("'SJHSTZ'", 'SJCB'))
CB_ORG = '((@OrgID is null) or (~BillID.~DJID.BZJGID = @OrgID) or IsChildRecord(~BillID.~DJID.~BZJGID.OrgPID, @OrgID))'
# The analyses' amounts are per square metre (src's captions 元/平米): of the building area of the line's project, its unit
# works' areas (XM_DWGC.JZMJ, as src's production plans sum a project's 建安面积); none where the project has no area.
CB_MJ = 'XM_DWGC.JZMJ[XMID = ?~BillID.~DJID.~BZJGID.XMID].Sum'
def cbmx(name, flt, org=CB_ORG, mj=CB_MJ):  # a ledger line: its subject's names by level (KM1 its root), its amount per m2 (of mj) as the cost of its ledger's kind
    return ('select %s, %s, %s from CB_HSTZ_MX where (~BillID.NF * 100 + ~BillID.YF >= @KSNF * 100 + @KSYF) and '
            '(~BillID.NF * 100 + ~BillID.YF <= @JSNF * 100 + @JSYF) and %s and %s' % (
                name, ', '.join('CB_CBKMZD.MC[((CBKMID = ?CBKMID) or IsParentRecord(CBKMPID, ?CBKMID)) and (Level - CB_CBKMZD.Level[CBKMPID is null].Min = %d)].Max as KM%d' % (i - 1, i) for i in range(1, 6)),
                ', '.join("IIF(~BillID.~DJID.DJLX in [%s], JE / %s, 0) as %s" % (k, mj, a) for k, a in CB_KINDS), org, flt))
# The project cost analysis (XMCBZBFX): the lines of the filter's organisation (else the module's), with those under it
# when IncludeZXM, of the picked contracts (SelectHTIDs, all when none); each kind's share of the kind's total (..BL, %);
# the amounts per m2 of the area of the projects of those organisations.
XM_ORG = ('((~BillID.~DJID.BZJGID = IsNull(@SelectOrgID, @ContextOrgID)) or (IsNull(@IncludeZXM, False) and '
          'IsChildRecord(~BillID.~DJID.~BZJGID.OrgPID, IsNull(@SelectOrgID, @ContextOrgID))))')
XM_MJ = ('XM_DWGC.JZMJ[(~XMID.OrgID = IsNull(@SelectOrgID, @ContextOrgID)) or (IsNull(@IncludeZXM, False) and '
         'IsChildRecord(~XMID.~OrgID.OrgPID, IsNull(@SelectOrgID, @ContextOrgID)))].Sum')
XM_HT = '(not HT.HTID[HTID in [@SelectHTIDs]].Exist or (~HSDXID.HTID in [@SelectHTIDs]))'
XM_ALL = cbmx('CBKMID', XM_HT, XM_ORG).split(' where ', 1)[1]
XMCBZBFX = cbmx(', '.join(["IIF(~BillID.~DJID.DJLX in [%s], JE * 100 / CB_HSTZ_MX.JE[(%s) and (~BillID.~DJID.DJLX in [%s])].Sum, 0) as %sBL"
                           % (k, XM_ALL, k, a) for k, a in CB_KINDS] + ['CBKMID']), XM_HT, XM_ORG, XM_MJ)
HT_JS, HT_ZF = js_sum('HTID = ?HTID', 'True'), 'QT_FKSQD.FKJE[(HTID = ?HTID) and YZF].Sum'  # settled: as FKSQD's LJJSJE, at any date
HT_SUMS = 'IsNull(HTJE, 0) + %s as BGHHTJE, %s as JSJE, %s as ZFJE' % (ht_je('(HTPID = ?HTID)'), HT_JS, HT_ZF)
MIRROR_KM = '(BillID = @CurrentBillID) and (JE <> 0) and ((CBKMID = ?CBKMID) or IsChildRecord(~CBKMID.CBKMPID, ?CBKMID))'
def cb_month(p):  # the bill (DJ reached by the path p) is of the month NF/YF and in no cost bill yet
    return '(Year(%sBZRQ) = @NF) and (Month(%sBZRQ) = @YF) and not IsNull(%sCBZJZBZ, False)' % (p, p, p)
def cb_org(p):  # the same, of the ledger's organisation
    return '%s and (%sBZJGID = @ContextOrgID)' % (cb_month(p), p)
# The bills' cost lines a cost ledger takes: table, key, path to the bill (DJ), quantity, amount, the ledger kind (BizType)
# that takes them besides the plain and amortised ledgers. A concrete ticket gives its concrete (SHJE) under its subject;
# its surcharges reach the ledger through the settlements' surcharge rows (SHJSD, SHDBJSD) under the subjects they take.
ZL_YT = 'IsNull(ZL_JXYTD_ZLMX.%s[(JCDMXID = ?JCDMXID) and (KSRQ >= ?KSRQ) and (JSRQ <= ?JSRQ) and IsNull(~BillID.~DJID.CBZJZBZ, False)].Sum, 0)'
ZZ_YT = 'IsNull(ZL_ZZCLYTD_%s.JE[(ZLHTCLMXID = ?ZLHTCLMXID) and (KSRQ >= ?KSRQ) and (JSRQ <= ?JSRQ) and IsNull(~BillID.~DJID.CBZJZBZ, False)].Sum, 0)'
# a temporary machine settlement's row's use rows (of its machine, content, unit and price, in the use bills it took last), with or without a subject
LS_SY = ("JX_LSSYD_MX.%s[(JXID = ?JXID) and (IsNull(GZNR, '') = IsNull(?GZNR, '')) and (IsNull(JFDW, '') = IsNull(?JFDW, '')) and (DJ = ?DJ) and "
         "(CBKMID is %s) and (JX_LSJSD_DJMX.LSJSDID[LSSYDID = ?BillID].Max = ?BillID)]")
# a purchase or transfer settlement's row's batches (PCMX: the quantity _BZJSSL each brought, GEPSDBJSD_DJMXFrame.SynHZCLMX,
# PurchaseSettlementBillDetailFrame.SynHZCLMX) from a direct in/out, transfer or return row with a subject (booked by that bill), or not
JS_PC = {'CL_CGJSD_CLMX': ('CGJSD', 'ZKMXID', ('CL_ZRZCD_MX', 'ZRZCDMXID'), ('CL_THD_MX', 'THDMXID')),
         'CL_DBJSD_CLMX': ('DBJSD', 'ZCMXID', ('CL_KFDBD_MX', 'DBDMXID'), ('CL_TKD_MX', 'TKDMXID'))}
def js_pc(t, f, n=''):
    s, z, a, b = JS_PC[t]
    return 'CL_%s_PCMX.%s[(%sCLMXID = ?%sCLMXID) and %s(%s)]' % (s, f, s, s, n, ' or '.join(
        '%s.%s[(%s = ?%s) and (CBKMID is not null)].Exist' % (m, k, k, z) for m, k in (a, b)))
# a price adjustment's row (CLJCTZD: copied from a return, loss or transfer row, SyncCLMXOnSelectBills) its change of price
# from the rows of its material and batch in that bill (at their mean price, _JE = SL * DJ: src keeps no link to the row),
# with the sign that bill is booked with
JCTZ_MX = '%s.%s[(BillID = ?~JCTZDDJMXID.%s) and (CLID = ?CLID) and (IsNull(ZKMXID, 0) = IsNull(?ZKMXID, 0))].Sum'
JCTZ = '%s + %s - %s' % tuple('IIF(~JCTZDDJMXID.%s is not null, SL * (DJ - %s / %s), 0)' % (k, JCTZ_MX % (t, '_JE', k), JCTZ_MX % (t, 'SL', k))
                              for k, t in (('BSDID', 'CL_KFBSD_MX'), ('DBDID', 'CL_KFDBD_MX'), ('THDID', 'CL_THD_MX')))
CB_SRC = [('CL_SHXP', 'SHXPID', '', 'SL', 'SL * DJ', 'XHCLCBZ'), ('CL_CKD_MX', 'CKDMXID', '~BillID.', 'CKSL', 'CKSL * DJ', 'XHCLCBZ'),
          # the material bills whose rows' subject src keeps open until booked (GEPSCBKMGJReadOnlyRuleHandler, GEPSCLCKCBKMGJReadOnlyRuleHandler):
          # direct in/out, loss, price adjustment and freight bills; the returns to stock (CLTKD) and to the supplier (CLTHD) taken off
          ('CL_ZRZCD_MX', 'ZRZCDMXID', '~BillID.', 'BZSL', 'BZSL * DJ', 'XHCLCBZ'), ('CL_KFBSD_MX', 'BSDMXID', '~BillID.', 'SL', 'SL * DJ', 'XHCLCBZ'),
          ('CL_JCTZD_CLMX', 'JCTZDCLMXID', '~BillID.', '0', JCTZ, 'XHCLCBZ'), ('CL_YZFJLD_MX', 'YZFJLDMXID', '~BillID.', '1', 'JE', 'XHCLCBZ'),
          ('CL_YZFJSD_FYMX', 'YZFJSDFYMXID', '~YZFJSDID.', '1', 'JE', 'XHCLCBZ'),  # (the freight settlement's fees: GEPSJSDCBKMGJReadOnlyRuleHandler)
          ('CL_TKD_MX', 'TKDMXID', '~BillID.', '0 - SL', '0 - SL * DJ', 'XHCLCBZ'), ('CL_THD_MX', 'THDMXID', '~BillID.', '0 - SL', '0 - SL * DJ', 'XHCLCBZ'),
          ('JX_JCD_FYMX', 'JCDFYMXID', '~JCDID.', 'SL', 'JE', 'ZLJXCBZ'),
          # the entry bill's machine rows their entry fee (JCCF) and the depreciation bill's rows what they provide (YTZJ)
          ('JX_JCD_MX', 'JCDMXID', '~JCDID.', '1', 'JCCF', 'ZLJXCBZ'), ('ZY_JXZJD_MX', 'JXZJDMXID', '~BillID.', '1', 'YTZJ', 'ZYJXCBZ'),
          # an own revolving-material repair bill's rows (CLWXD) the sum of their items, in the own revolving-material ledger
          ('CL_WXD_MX', 'WXDMXID', '~WXDID.', '1', 'IsNull(CL_WXD_MX_WXMX.JE[WXDMXID = ?WXDMXID].Sum, 0)', 'ZYZZCLCBZ'),
          # a leased revolving-material accrual's rental and stop rows (ZLZZCLYTD: quantity, day price, days) in the leased one's
          ('ZL_ZZCLYTD_ZLMX', 'ZZCLYTDZLMXID', '~BillID.', 'ZLSL', 'JE', 'ZLZZCLCBZ'), ('ZL_ZZCLYTD_TZMX', 'ZZCLYTDTZMXID', '~BillID.', 'TZSL', 'JE', 'ZLZZCLCBZ'),
          # the revolving-material lease settlement's rental, stop, loss and fee rows (CLZLJSD's ZLMX.GSF, TZMX.GSF, BSMX.GSF,
          # JCCFY.GSF), the rental and stop rows less what the booked accruals of their contract line in their period took
          ('CL_ZLJSD_CCMX', 'ZLJSDCCMXID', '~BillID.', 'ZLSL', 'ZLSL * JSDJ * JSSJ - ' + ZZ_YT % 'ZLMX', 'ZLZZCLCBZ'),
          ('CL_ZLJSD_TZMX', 'ZLJSDTZMXID', '~BillID.', 'TZSL', 'TZSL * JSDJ * JSSJ - ' + ZZ_YT % 'TZMX', 'ZLZZCLCBZ'),
          ('CL_ZLJSD_BSMX', 'ZLJSDBSMXID', '~BillID.', 'JSSL', 'JSSL * JSDJ', 'ZLZZCLCBZ'), ('CL_ZLJSD_JCCFYMX', 'ZLJSDJCCFYMXID', '~BillID.', 'JSSL', 'JSSL * JSDJ', 'ZLZZCLCBZ'),
          # a leased-machine accrual's rental and stop rows (JXZLYTD: workload or stop days at the day price) in the leased machines' ledger
          ('ZL_JXYTD_ZLMX', 'JXYTDZLMXID', '~BillID.', 'TJGZL', 'JE', 'ZLJXCBZ'), ('ZL_JXYTD_TZMX', 'JXYTDTZMXID', '~BillID.', 'ZLTS', 'ZLTS * TZDJ', 'ZLJXCBZ'),
          # the settlements' items src keeps editable until booked (GEPSJSDCBKMGJReadOnlyRuleHandler), of the ledger kind of
          # their bill: material purchase and concrete fee settlements the materials' ledger, temporary machines the machines'
          ('CL_CGJSD_CLMX', 'CGJSDCLMXID', '~BillID.', 'JSSL - IsNull(%s.Sum, 0)' % js_pc('CL_CGJSD_CLMX', '_BZJSSL'),
           'JE - BZRKDJ * IsNull(%s.Sum, 0)' % js_pc('CL_CGJSD_CLMX', '_BZJSSL'), 'XHCLCBZ'),
          ('CL_SHJSD_SHFJF', 'SHJSDSHFJFID', '~SHJSDID.', 'JSSL', 'JSSL * JSDJ', 'XHCLCBZ'),
          ('CL_SHDBJSD_SHFJF', 'SHDBJSDSHFJFID', '~BillID.', 'JSSL', 'JSSL * JSDJ', 'XHCLCBZ'),
          # (a machine row less its use rows with a subject, booked through the use bills)
          ('JX_LSJSD_JXMX', 'LSJSDJXMXID', '~BillID.', 'JSGZL - IsNull(%s.Sum, 0)' % (LS_SY % ('GZL', 'not null')),
           'JSGZL * JSDJ - DJ * IsNull(%s.Sum, 0)' % (LS_SY % ('GZL', 'not null')), 'ZLJXCBZ'),
          ('JX_LSJSD_QTFYMX', 'LSJSDQTFYMXID', '~BillID.', 'SL', 'JE', 'ZLJXCBZ'),
          # the temporary machine use bills' machine and fee rows (LSJXSYD's Detail.GSF, FYXMX.GSF) the settlement takes in
          ('JX_LSSYD_MX', 'LSSYDMXID', '~BillID.', 'GZL', 'GZL * DJ', 'ZLJXCBZ'), ('JX_LSSYD_FYMX', 'LSSYDFYMXID', '~BillID.', 'SL', 'JE', 'ZLJXCBZ'),
          # the machine lease settlement's rental and overtime rows (JXZLJSD's ZLMX.GSF, JBMX.GSF); a rental row less what the
          # booked accruals of its entry row in its period took (the settlement rents from the line's last settlement, so over
          # the days accrued since)
          ('JX_ZLJSD_ZLMX', 'ZLJSDZLMXID', '~ZLJSDID.', 'JSGZL - ' + ZL_YT % 'TJGZL', 'JE - ' + ZL_YT % 'JE', 'ZLJXCBZ'), ('JX_ZLJSD_JBMX', 'ZLJSDJBMXID', '~BillID.', 'JSGZL', 'JE', 'ZLJXCBZ'),
          # the transfer bills (CLKFDBD) and the transfer settlement's rows (CLDBJSD: its quantity and price)
          ('CL_KFDBD_MX', 'DBDMXID', '~BillID.', 'SL', 'SL * DJ', 'XHCLCBZ'), ('CL_DBJSD_CLMX', 'DBJSDCLMXID', '~BillID.', 'JSSL - IsNull(%s.Sum, 0)' % js_pc('CL_DBJSD_CLMX', '_BZJSSL'),
           '(JSSL - IsNull(%s.Sum, 0)) * JSDJ' % js_pc('CL_DBJSD_CLMX', '_BZJSSL'), 'XHCLCBZ'),
          # the subcontract reward/penalty bills src keeps editable until booked (GEPSFBCBKMGJReadOnlyRuleHandler) and the
          # settlements' other fees: the labour ones the labour subcontract ledger, the specialist ones the specialist's (kind:bill type)
          ('FB_JFD', 'JFDID', '', '1', 'JE', 'LWFBCBZ:LWFBJFD'), ('FB_JFD', 'JFDID', '', '1', 'JE', 'ZYFBCBZ:ZYFBJFD'),
          ('FB_JS_QTFY', 'JSQTFYID', '~BillID.', '1', 'JE', 'LWFBCBZ:LWFBJS'), ('FB_JS_QTFY', 'JSQTFYID', '~BillID.', '1', 'JE', 'ZYFBCBZ:ZYFBJS')]
# A cost is booked once: a settlement's row taken from a bill's row that carries a subject is booked through that bill
# (a purchase settlement's batch rows, ZKMXID, of direct in/out and return bills; a freight settlement's fees of the records;
# a purchase or transfer settlement's rows whose batches, PCMX, are direct in/out, transfer or return rows: GEPSDBJSD_DJMXFrame
# copies their subjects; a row summing batches with and without a subject is booked less the former;
# a temporary machine settlement's fees of the use bills, and its machine rows, each the sum of its use bills' rows of its
# machine, content, unit and price (GEPSLSJXJSDMXBuilder) of which all carry a subject; one summing rows with and without is
# booked less the former)
CB_ONCE = {'CL_CGJSD_CLMX': ' and not CL_ZRZCD_MX.ZRZCDMXID[(ZRZCDMXID = ?ZKMXID) and (CBKMID is not null)].Exist'
                            ' and not CL_THD_MX.THDMXID[(THDMXID = ?ZKMXID) and (CBKMID is not null)].Exist',
           'CL_YZFJSD_FYMX': ' and (~YZFJLDMXID.CBKMID is null)',
           'JX_LSJSD_QTFYMX': ' and (~LSSYDFYMXID.CBKMID is null)',
           'JX_LSJSD_JXMX': ' and (not %s.Exist or %s.Exist)' % (LS_SY % ('LSSYDMXID', 'not null'), LS_SY % ('LSSYDMXID', 'null')),
           # an accrual's rental row that a lease settlement row of its entry row covers is booked through that settlement
           'ZL_JXYTD_ZLMX': ' and not JX_ZLJSD_ZLMX.ZLJSDZLMXID[(JCDMXID = ?JCDMXID) and (KSRQ <= ?KSRQ) and (JSRQ >= ?JSRQ)].Exist'}
CB_ONCE.update({t: CB_ONCE.get(t, '') + ' and (not %s.Exist or %s.Exist)' % (js_pc(t, 'BillID'), js_pc(t, 'BillID', 'not '))
                for t in JS_PC})  # (a row summing batches with and without a subject booked less the former)
CB_ONCE.update({'ZL_ZZCLYTD_%s' % t: ' and not CL_ZLJSD_%s.ZLJSD%sID[(ZLHTCLMXID = ?ZLHTCLMXID) and (KSRQ <= ?KSRQ) and (JSRQ >= ?JSRQ)].Exist' % (s, s)
                for t, s in (('ZLMX', 'CCMX'), ('TZMX', 'TZMX'))})  # as a revolving-material accrual's rental and stop rows a lease settlement covers
# (查看当前科目核算单据, the popup's property CBKMID: the bills with a cost line of the subject or one under it)
CB_KM_BILL = '((@CBKMID is null) or %s)' % ' or '.join('%s.%s[(%sDJID = ?DJID) and ((CBKMID = AsFloat(@CBKMID)) or IsChildRecord(~CBKMID.CBKMPID, AsFloat(@CBKMID)))].Exist'
                                                        % (t, key, p) for t, key, p, q, je, k in CB_SRC)
def cb_kind(k, p=''):  # (k 'KIND:DJLX': the bills of that type only, p the path to the bill)
    k, _, lx = k.partition(':')
    return "(@BizType in ['CBZ', 'TXCBZ', '%s'])%s" % (k, " and (%sDJLX = '%s')" % (p, lx) if lx else '')
# ModuleCodeMask: the bill opens in its own module (GEPSCheckCBKMGJForm's "CBKMGJ" without it names no module); the bills a
# new ledger of the kind biz would take (those of the budget ledgers and of the ledger by category: every kind) with a row without a subject
def check_kmgj(biz='@BizType'):
    return [('QueryResult', 'DJ', 'select DJID, DJLX, DJBH, \'MODULE*\' as ModuleCodeMask from DJ where %s and ((@OrgID is null) or (BZJGID = @OrgID)) and (%s)' % (
        cb_month(''), ' or '.join('(%s and %s.%s[(%sDJID = ?DJID) and (CBKMID is null)%s].Exist)' % (cb_kind(k).replace('@BizType', biz), t, key, p, CB_ONCE.get(t, ''))
                                  for t, key, p, q, je, k in CB_SRC)), None), ('CB_CBKMZD', None, None, None)]
JZTZDS = [('Result', 'DJ', 'select DJID from DJ where (DJID in [@NewTZDIDs]) or ((Pos(\'JSTZD\', UpperCase(ModuleCode)) > 0) and '
           'DJJZMX.DJJZMXID[(DJID = ?DJID) and (JZDJID = @DJID)].Exist)', None)]
# A fund plan's supplier lines (GEPSZJSZJHFGFDetailFrame, ZFMX): per supplier of HZDWIDs (its type as BTID) each of its
# contracts (not changes, not deleted: HT_LIVE) under BZJGID with the amount after changes, provisional settlements (LJGJJE), settlements
# and payments up to the month NF/YF; a supplier without a contract once without one.
FGF_UPTO = '(Year(JSRQ) * 100 + Month(JSRQ) <= @NF * 100 + @YF)'
FGF_HT = '(HTPID is null) and (%s) and ((@BZJGID is null) or (BZJGID = @BZJGID) or IsChildRecord(~BZJGID.OrgPID, @BZJGID))' % HT_LIVE
# (no unit names: src's SyncHT copies the row's fields into the contract's record, SyncHZDW into the unit's; the model holds both)
FGFXX = [('FGFZFXX', None, 'select YFID as HZDWID, ~YFID.LX as BTID, HTID, IsNull(HTJE, 0) + '
          '%s as HTJE, %s as LJGJJE, %s as LJJSJE, QT_FKSQD.FKJE[(HTID = ?HTID) and YZF and %s].Sum as LJZFJE '
          'from HT where (YFID in [@HZDWIDs]) and %s union all select HZDWID, LX as BTID, NullInteger as HTID, 0.0 as HTJE, '
          '0.0 as LJGJJE, 0.0 as LJJSJE, 0.0 as LJZFJE from HZDW where (HZDWID in [@HZDWIDs]) and not HT.HTID[(YFID = ?HZDWID) and %s].Exist'
          % (ht_je('(HTPID = ?HTID)'), js_sum('HTID = ?HTID', FGF_UPTO, 'FB_YJS'), js_sum('HTID = ?HTID', FGF_UPTO), FGF_UPTO.replace('JSRQ', 'IsNull(FKRQ, SQRQ)'),
             FGF_HT, FGF_HT), None)]
# A works settlement's summary (汇总本/下级数据): the budget book rows of the contract SGHTID's settlements of OrgID's own
# (not summary) and of the units right under it, as rows of the new bill NewGCJSID, with their original-book lines (the
# books themselves stay those of the settlements).
GCJS_OWN = '(~GCJSID.SGHTID = @SGHTID) and ((%s = @OrgID) or ((~GCJSID.BZJGID = @OrgID) and (IsNull(~GCJSID.HZBZ, False) = False)))' % up_org('~GCJSID.~BZJGID.')
GCJS_SUM = [('SR_GCJS_YSMX', None, 'select GCJSYSMXID, @NewGCJSID as GCJSID, @NewGCJSID as BillID, YSID from SR_GCJS_YSMX where %s' % GCJS_OWN, None),
            ('SR_GCJS_YYSMX', None, 'select * from SR_GCJS_YYSMX where %s' % GCJS_OWN.replace('~GCJSID.', '~GCJSYSMXID.~GCJSID.'), None)]
# A project's allocatable accounting objects (CB_KFTHSDX): those of its organisation (OrgID, else the module's), made
# with its construction contracts (LocalServer.PostContractObjects); while it has none, those of no organisation (the seed's).
KFT_ORG = 'IsNull(@OrgID, @ContextOrgID)'
KFT_COND = 'IsNull(JGID, 0) = IIF(CB_KFTHSDX.KFTHSDXID[JGID = %s].Exist, %s, 0)' % (KFT_ORG, KFT_ORG)
KFT, KFT_HSDX = ('CB_KFTHSDX', None, KFT_COND, None), 'CB_KFTHSDX.HSDXID[(HSDXID = ?HSDXID) and (%s)].Exist' % KFT_COND
CZ_MONTH = 'FB_CZTJ_DJMX.JE[(~BillID.NF = @Year) and (~BillID.YF = @Month) and (~BillID.~DJID.BZJGID = @OrgID)].Sum'
CZ_HSDX = CZ_MONTH.replace(']', ' and (~BillID.~FBHTID.HTID = ?HTID)]')
# name -> [(table, source, filter, fields)]; read by the code as written in its callers.
# the subcontract settlements and pre-settlements of the notice module's type (every one for the plain MODULE.JSTZD)
JSD_SQL = ' union all '.join('select %s as JSDID, DJID, ~DJID.DJBH as DJBH, ~DJID.DJLX as DJLX, JSRQ as FSRQ, JE from %s '
                             'where ((@ModuleBizType = \'JSTZD\') or (Pos(~DJID.DJLX, @ModuleBizType) = 1))%%s' % k
                             for k in (('JSID', 'FB_JS'), ('YJSID', 'FB_YJS')))
# what the issue, return, loss and transfer rows of other bills took of a receipt row (RKDMXID) of stock
ZCCL_OUT = ' + '.join("IsNull(%s.%s[(ZKMXID = ?RKDMXID) and (~BillID.DJID <> IsNull(@DJID, 0))].Sum, 0)" % t
                      for t in (('CL_CKD_MX', 'CKSL'), ('CL_THD_MX', 'SL'), ('CL_KFBSD_MX', 'SL'), ('CL_KFDBD_MX', 'SL'))) + \
    ' - IsNull(CL_TKD_MX.SL[CL_CKD_MX.ZKMXID[CKDMXID = ?ZCMXID].Max = ?RKDMXID].Sum, 0)'  # less what went back to stock (CLTKD)
# the return bill's (MODULE.CLTKD) on-site picker (EDITOR.ZCCL.TKD, the in-stock picker's frame): the issue rows (their CKDMXID the ZCMXID) with what other returns left of them
TKD_OUT = 'IsNull(CL_TKD_MX.SL[(ZCMXID = ?CKDMXID) and (~BillID.DJID <> IsNull(@DJID, 0))].Sum, 0)'
# (both in-stock pickers offer the rows of the bill's organisation, the module's)
ZCCL_ORG = '(~BillID.~DJID.BZJGID = @ContextOrgID) and ((@CLID is null) or (CLID = @CLID))'
TKD_ZC = ('select CKDMXID as ZKMXID, CLID, ~CLID.CLLBID as CLLBID, ~CLID.BM as CLBM, ~CLID.MC as CLMC, ~CLID.GGXH as GGXH, '
          '~CLID.JLDW as JLDW, DWHSID, DJ as BZRKDJ, DJ, ~BillID.~DJID.BZRQ as RKRQ, CKSL - %s as BZSL from CL_CKD_MX where '
          "(CKSL - %s > 0) and %s" % (TKD_OUT, TKD_OUT, ZCCL_ORG))
# the rows of the receipts DJIDs ("[1,2]") a purchase settlement picked, as its batches (a row without a price at 0, the
# price src's summed mode locates its line by: SynHZCLMX, DeleteHZCLMX)
CGJS_DJ = '(%s > 0)' % ' + '.join("Pos('%s' + AsString(~BillID.DJID) + '%s', @DJIDs)" % tuple(e) for e in ('[]', '[,', ',,', ',]'))
# (GetDJMXModuleCode: the receipts, the returns of MODULE.CLTHD, taken off, and the direct in/out bills' rows)
CGJS_MX = (('RKDMXID', 'CL_RKD_MX', 'SL'), ('THDMXID', 'CL_THD_MX', '0 - SL'), ('ZRZCDMXID', 'CL_ZRZCD_MX', 'BZSL'))
CGJS_PC = ' union all '.join('select %s as ID, %s as ZKMXID, CLID, CBKMID, IsNull(DJ, 0) as BZDJ, DWHSID, %s as SL, DJ, IsNull(CL_CGJSD_CLMX.JSSL[(ZKMXID = ?%s) and '
                             '(BillID <> @CGJSDID)].Sum, 0) as BZYJSSL, %s as BZSL, DWHSID as BZDWHSID from %s where %s' % (k, k, q, k, q, t, CGJS_DJ)
                             for k, t, q in CGJS_MX)
# the rows of the transfer bills DJIDs ("[1,2]") a transfer settlement picked, as its batches
DBJS_DJ = CGJS_DJ
DBJS_PC = ' union all '.join('select %s as ZCMXID, CLID, CBKMID, IsNull(DJ, 0) as BZDJ, DWHSID, SL, DJ, IsNull(CL_DBJSD_CLMX.JSSL[(ZCMXID = ?%s) and '
                            '(BillID <> @JSDID)].Sum, 0) as BZYJSSL, SL as BZSL, DWHSID as BZDWHSID from %s where %s' % (k, k, t, DBJS_DJ)
                            for k, t in (('DBDMXID', 'CL_KFDBD_MX'), ('TKDMXID', 'CL_TKD_MX')))  # and the return bills' (MODULE.CLTKD)
# a lease contract's lines from entry (or the start k) to exit or the date d (days JFSJ at the daily rent), its stop notices up to d
ZL_ZLMX = ("select ZLHTCLMXID, CLID, %(k)s as KSRQ, IIF((CCRQ is null) or (CCRQ > %(d)s), %(d)s, CCRQ) as JSRQ, '天' as JFDW, "
           "IIF((CCRQ is null) or (CCRQ > %(d)s), %(d)s, CCRQ) - %(k)s + 1 as JFSJ, RZDJ as ZLDJ, SL as ZLSL, ~CLID.JLDW as JLDW "
           "from CL_ZLHT_CLMX where (BillID = @ZLHTID) and (%(k)s <= IIF((CCRQ is null) or (CCRQ > %(d)s), %(d)s, CCRQ))")
ZL_JSD_LAST = 'IsNull(CL_ZLJSD.JSRQ[(ZLHTID = @ZLHTID) and (ID <> @JSDID) and (JSRQ <= @JSRQ)].Max, 0)'  # the latest other settlement's date
ZL_CCD_NEW = '(%sCCRQ > ' + ZL_JSD_LAST + ')'  # an exit bill no other settlement took
ZL_KS = lambda t, f='JCRQ': 'IIF(%s + 1 > %s, %s + 1, %s)' % ((ZL_JSD_LAST.replace('CL_ZLJSD', t), f) * 2)  # the day after it (of table t), or entry (f)
# the stop notices from their start, or the day after the last settlement or accrual (k), to their end, the line's exit or
# the date d: each line of the contract on site at the notice's start (as the notice's 材料汇总) with its material, quantity
# (HTSL, SL: the settlements' and the accrual's TZSL) and stop price (the stop rows src copies, CopyDetailData), a row a
# notice: the client-side SQL joins no tables, so a union of the n-th notice reaching into the period (by ID), n < ZL_TZ_N.
ZL_TZ_N = 10
ZL_TZ_IN = "(ZLHTID = @ZLHTID) and (%(k)s <= IIF((JSRQ is null) or (JSRQ > %(d)s), %(d)s, JSRQ))"
ZL_TZ_ID = "ZL_ZZCLTZD.ZZCLTID[" + ZL_TZ_IN + " and (ZL_ZZCLTZD.ZZCLTID[(ZZCLTID < ?ZZCLTID) and " + ZL_TZ_IN + "].Count = #)].Max"
ZL_TZ_END = "IIF((TZJSRQ is null) or (TZJSRQ > %(d)s), %(d)s, TZJSRQ)"
ZL_TZKJ = ("select ZLHTCLMXID, CLID, %(k)s as KSRQ, IIF((CCRQ is not null) and (CCRQ < " + ZL_TZ_END + "), CCRQ, " + ZL_TZ_END +
           ") as JSRQ, SL as HTSL, SL, TZDJ, JLDW from (select *, ZL_ZZCLTZD.FSRQ[ZZCLTID = ?ZZCLTID].Max as FSRQ, "
           "ZL_ZZCLTZD.JSRQ[ZZCLTID = ?ZZCLTID].Max as TZJSRQ from (" + " union all ".join(
               "select ZLHTCLMXID, CLID, SL, TZDJ, ~CLID.JLDW as JLDW, JCRQ, CCRQ, " + ZL_TZ_ID.replace("#", str(n)) +
               " as ZZCLTID from CL_ZLHT_CLMX where BillID = @ZLHTID" for n in range(ZL_TZ_N)) +
           ") where ZZCLTID is not null) where (JCRQ <= FSRQ) and ((CCRQ is null) or (CCRQ >= %(k)s))")
ZL_YT_LAST = ('IsNull(ZL_ZZCLYTD.YTRQ[(ZLHTID = @ZLHTID) and (ZZCLYTDID <> @YTDID)].Max, 0)', 'IsNull(CL_ZLJSD.JSRQ[ZLHTID = @ZLHTID].Max, 0)')
ZL_YT_KS = lambda f: 'IIF(%s + 1 > %s, %s + 1, %s)' % (('IIF(%s > %s, %s, %s)' % (ZL_YT_LAST * 2), f) * 2)  # an accrual's: after the later of both
# The amortisation bill's batches (GEPSCLTXDDetailFrame.NewDetailRecords): the organisation's issue rows (LX 1) of turnover
# and low-value materials (category LX 2, 4) dated up to JSRQ, their value (TXYZ) less the shares of it the lines of bills
# other than TXDID amortised, while some is left (DTJE), and the last such line (CBCLTXDMXID); TXMX a line per material and line.
TXD_DONE = '(ZCMXID = ?CKDMXID) and (~CBCLTXDMXID.BillID <> @TXDID)'
TXD_ZCMX = ('select CLID, 1 as LX, CKSL * DJ as TXYZ, CKSL * DJ - CB_CLTXD_PCMX.TXJE[%s].Sum as DTJE, CB_CLTXD_PCMX.CBCLTXDMXID[%s].Max as CBCLTXDMXID '
            'from CL_CKD_MX where (~BillID.~DJID.BZJGID = @ContextOrgID) and (~BillID.~DJID.BZRQ <= @JSRQ) and (~CLID.~CLLBID.LX in [2, 4]) having DTJE > 0'
            % (TXD_DONE, TXD_DONE))
LIVE_HT = 'select * from HT where ' + HT_LIVE
HAND = OrderedDict([
    ('SESSION.OrgOption', [('OrgOption', None, 'OrgID = @OrgID', None)]),
    # the directories' organisation tree (GEPSHZDWFrame.GetFilterOrgDataTable) counts the units of the directory's kind (GYSLX)
    ('MODULE.GYSML.GetFilterOrgTree', [('HZDW', None, 'LX = @GYSLX', None), ('HZDW_LS', None, '(LX = HZDW_LS.LX_GYJG) and (~HZDWID.LX = @GYSLX)', None),
                                       ('Org', None, None, 'OrgID;OrgPID;Code;Name;Type')]),
    ('Module.GetHZDW_LB', [('HZDW_LB', None, None, None)]),
    # the org's warehouses (GEPSCLKFPDDFrame: a new detail count takes the org's only one)
    ('EDITOR.KF.DROPDOWN', [('CL_KFZD', None, '(@OrgID is null) or (BZJGID = @OrgID)', None)]),
    # CLJDJH 材料汇总's part tree (GEPSCLJDJH_HZDetailFrame, its OrgID): the organisation's own schedule tasks
    ('MODULE.CLJDJH.GetHZ', [('JDJHHZ', None, None, None), ('JD_RW', None, 'BZJGID = @OrgID', None)]),
    ('EDITOR.LBJX.REMOTEDATA', [('JX_JXLBZD', None, None, None)]),
    ('EDITOR.LBCL.REMOTEDATA', [('CL_CLLBZD', None, None, None)]),
    ('MODULE.DWHS', [('CL_DWHSZD', None, None, None)]),
    ('MODULE.ZYGRMC.SXZD', [('ZY_SXZD', None, "SXLBMC = '工种'", None)]),
    ('MODULE.ZYGRMC.GZMB', [('ZY_GZMB', None, '(JGID is null) or (JGID = @OrgID)', None)]),  # the system template and the org's own (CopyTemplate)
    ('Module.XMCSSZ.AfterSave', [('OrgOption', None, 'OrgID = @OrgID', None)]),
    # HasLowerJG: the org's own row; its flag: organisations are under it.
    # a new business plan's organisations: the module's (ContextOrgID) and those under it (GEPSJYJHDetailFrame.OnAfterInsertBill
    # drops Type 0 and links each to its parent's row); 同步: the organisations' (OrgIDs) own rows in their own plans of
    # the year NF, reported (ReportSMLID and SMLFilters of MODULE.NDJYJH)
    ('MODULE.JYJH.SyncMXOrgs', [('ZZJGs', 'Org', '(OrgID = @ContextOrgID) or IsChildRecord(OrgPID, @ContextOrgID)', 'OrgID;OrgPID;Code;Name;Type')]),
    ('MODULE.JYJH.XJJG', [('Org', None, 'IsChildRecord(OrgPID, @ContextOrgID)', 'OrgID;OrgPID;Code;Name;Type')]),  # 选择下级机构
    ('MODULE.NDJYJH.SyncReportData', [('NDJYJH_MX', None, 'select OrgID, XQHTE, JHCZ from NDJYJH_MX where (OrgID in [@OrgIDs]) and '
                                       '(~BillID.BZJGID = OrgID) and (~BillID.NF = @NF) and ~BillID.~DJID.DJReported', None)]),
    ('MODULE.HasLowerJG', [('OrgQueryResult', 'Org', 'IsChildRecord(OrgPID, @OrgID)', None),
                           ('HasLowerJG', 'Org', 'select OrgID, Org.OrgID[OrgPID = ?OrgID].Exist as HasLowerJG from Org where OrgID = @OrgID', None)]),
    # 按产值比例自动分摊: each accounting object's share of the month's output (the subcontract statistics of Year/Month
    # of OrgID: their lines' amounts) on the contract it accounts for (CB_HSDX.HTID -> FB_HT -> FB_CZTJ), of the month's
    # output on the contracts that have an accounting object.
    ('COMMON.CBGLBizRules.CostDivideByOutput', [('Ratio', None, 'select HSDXID, %s / %s as Ratio from CB_HSDX where %s > 0' % (
        CZ_HSDX, CZ_MONTH.replace(']', ' and CB_HSDX.HSDXID[HTID = ?~BillID.~FBHTID.HTID].Exist]'), CZ_HSDX), None)]),
    # Adjustment notices to delete: the org's notices of ModuleCode that no ledger carries (DJJZMX); a ledger's (DJID)
    # notices, or those made with it (NewTZDIDs). Duplicates: the caller's condition (parameter CheckUniqueFilter, an
    # expression over HZDW) picks them.
    ('Module.GetNonRefTZDs', [('Result', 'DJ', 'select DJID from DJ where (ModuleCode = @ModuleCode) and (BZJGID = @BZJGID) and '
                               'not DJJZMX.DJJZMXID[DJID = ?DJID].Exist', None)]),
    ('Module.CBZ.GetJZTZDs', JZTZDS), ('Module.SRFTD.GetJZTZDs', JZTZDS), ('Module.SRYSHSTZ.GetJZTZDs', JZTZDS),
    # The rental technical file's import (TGEPSJXZLJSDExcelImportHelper): the entry bills of the contract (ZLHTID) and
    # their machine rows (JCMX: file number and entry/exit fee).
    ('Module.JXZLJSD.EXCELIMPORT', [('JX_JCD', None, 'ZLHTID = @ZLHTID', None),
                                    ('JCMX', 'JX_JCD_MX', '~BillID.ZLHTID = @ZLHTID', 'JCDMXID;BillID;GLBH;JCCF'),
                                    ('JX_JCD_MX', None, None, None), ('JX_JXLBZD', None, None, None), ('JX_JXZD', None, None, None)]),
    # the standard's form styles an imported form names (GEPSDBGFML_ZLFLDetailFrame.GetZJMLModel)
    ('MODULE.GFML.ImportExcel', [('JG_DBGF_ZJML', None, 'DBGFID = @DBGFID', None)]),
    ('MODULE.CheckHZDWUnique', [('HZDW', None, '@CheckUniqueFilter', None), ('HZDW_LS', None, None, None), ('Org', None, None, None)]),
    ('MODULE.CheckHZDWCPUnique', [('HZDW', None, '@CheckUniqueFilter', None), ('HZDW_CP', None, 'False', None)]),
    # the supplier import's check (GEPSHZDWExcelImPort.ValidateData): a unit a row repeats, where it is shared (HZDW_LS) and held (Org)
    ('Module.GYSMLExcelCheckUnique', [('HZDW', None, '@CheckUniqueFilter', None), ('HZDWErro', None, None, None), ('MemorySeverCheck', None, None, None),
                                      ('HZDW_LS', None, None, None), ('Org', None, None, None)]),
    # the unit work picker (GEPSDWGCMultiSelectPopupFrame): the organisations of OrgID down, the unit works of their
    # projects not in the plan (ExistDWGCIDs) and not completed by the period date (TJRQ)
    ('SQLData.sml', [('Org', None, '(OrgID = @OrgID) or IsChildRecord(OrgPID, @OrgID)', None), ('XM_DWGC', None, '(XMID in Org.XMID['
                     '(OrgID = @OrgID) or IsChildRecord(OrgPID, @OrgID)]) and not (DWGCID in [@ExistDWGCIDs]) and ((JGRQ is null) or (JGRQ > @TJRQ))', None)]),
    ('MODULE.HT.WATERMARK', [('Watermark', None, None, None)]),
    ('MODULE.HT.HTFB', [('ZY_HTFB', None, 'HTFLID = @HTFLID', None)]),
    ('Module.XM.Sync', [('XM', None, 'XMID = @XMID', None)]),
    ('MODULE.SGHTPS.SyncXM', [('XM', None, 'XMID = @XMID', None)]),
    ('Module.CLZYCBKMGJ.GetParentData', [('CL_CLLBZD', None, None, None), ('CL_CLZD', None, None, None)]),
    ('MODULE.CLZYCBKMGJ.GetParentData', [('CL_CLLBZD', None, None, None), ('CL_CLZD', None, None, None)]),
    # The parent organisation's machine categories and machines (恢复默认值): its cost subject links (JX_LBKMGJ, JX_JXKMGJ),
    # else its parent's.
    ('Module.JXZYCBKMGJ.GetParentData', [(t, None, 'select %s, %s, IsNull(%s.CBKMID[(%s = ?%s) and (BZJGID = %s)].Max, '
                                          '%s.CBKMID[(%s = ?%s) and (BZJGID = Org.OrgPID[OrgID = %s].Max)].Max) as CBKMID from %s'
                                          % (k, f, gj, k, k, PARENT_ORG, gj, k, k, PARENT_ORG, t), None)
                                         for t, k, f, gj in (('JX_JXLBZD', 'JXLBID', 'JXLBPID', 'JX_LBKMGJ'), ('JX_JXZD', 'JXID', 'JXLBID', 'JX_JXKMGJ'))]),
    ('MODULE.CLLBZD.ExcelExport', [('CL_CLLBZD', None, None, None), ('CL_CLZD', None, None, None)]),
    ('MODULE.CLZD.ExcelExport', [('CL_CLLBZD', None, None, None), ('CL_CLZD', None, None, None)]),
    ('MODULE.CLJXLBZDBase.ExcelExport', [('CL_CLLBZD', None, None, None), ('CL_CLZD', None, None, None)]),
    ('MODULE.JXLBZD.ExcelExport', [('JX_JXLBZD', None, None, None), ('JX_JXZD', None, None, None)]),
    # The contract's (HT_GYSType 1: HTIDs) or payee's (0: GYSIDs) figures for a payment request.
    ('MODULE.FKSQD.JSJE', FKSQD_CALC),
    ('MODULE.FKSQD.LJJE', FKSQD_CALC),
    ('MODULE.FKSQD.BYJE', FKSQD_BYJE),
    ('Editor.JSZFMX', JSZFMX),
    ('Module.CKZJJH', CKZJJH),
    ('MODULE.ZJJH.FGFXX', FGFXX),
    ('Module.GCJS.SumData', GCJS_SUM),
    # A new cost bill of the month NF/YF: the organisation's bills of the month not yet in a cost bill that hold cost lines
    # of the ledger's kind (BizType: the consumed-material ledger takes concrete slips CL_SHXP, issue lines CL_CKD_MX and the other material bills' rows, the
    # leased-machine ledger the machine entry fees JX_JCD_FYMX and JX_JCD_MX and the lease settlements' and accruals' rows, the own-machine ledger the depreciation ZY_JXZJD_MX, the own revolving-material ledger the repairs CL_WXD_MX, the leased one the accruals; the plain and amortised ledgers every one), their lines by
    # cost subject: with an accounting object as MX, without one as DTMX (to apportion); and the cost items.
    ('MODULE.CBZ.InitNewData', [('RelatedBills', 'DJ', 'select * from DJ where %s and (%s)' % (cb_org(''), ' or '.join(
                                     '(%s and %s.%s[(%sDJID = ?DJID) and (CBKMID is not null)%s].Exist)' % (cb_kind(k), t, key, p, CB_ONCE.get(t, '')) for t, key, p, q, je, k in CB_SRC)), None),
                                ('MX', 'CB_CBZ_MX', 'select CBKMID, HSDXID, Sum(SL) as BZSL, Sum(SL * DJ) as JE from CL_SHXP where (CBKMID is not null) and '
                                 '(HSDXID is not null) and %s and %s group by CBKMID, HSDXID' % (cb_org('~DJID.'), cb_kind('XHCLCBZ')), None),
                                ('DTMX', 'CB_CBZ_DTMX', 'select CBKMID, Sum(BZSL) as BZSL, Sum(JE) as JE from (%s) group by CBKMID' % ' union all '.join(
                                 'select CBKMID, %s as BZSL, %s as JE from %s where (CBKMID is not null)%s and %s%s and %s' % (
                                 q, je, t, CB_ONCE.get(t, ''), '(HSDXID is null) and ' if t == 'CL_SHXP' else '', cb_org(p + '~DJID.'), cb_kind(k, p + '~DJID.'))
                                 for t, key, p, q, je, k in CB_SRC), None),
                                ('CB_CBKMZD', None, None, None)]),
    # A new ledger (actual, plan cost, whose settings the target cost ledger MBZRCBHS shares, income budget): the cost rows
    # of the month's cost bills (no bill carries a cost type: YS.CBLX is only read), and those bills.
    ('MODULE.SJHSTZ.InitNewData', HSTZ_NEW),
    ('MODULE.JHCBHS.InitNewData', HSTZ_NEW),
    # (the income budget ledger apportions the lines to apportion (DTMX) itself: its cost rows leave out their parts)
    ('MODULE.SRYSHSTZ.InitNewData', [t if t[0] != 'CBMX' else (t[0], t[1], '(%s) and (CBZDTMXID is null)' % t[2], t[3]) for t in HSTZ_NEW] +
                                    [('DTMX', 'CB_CBZ_DTMX', 'BillID in CB_CBZ.CBZID[(NF = @NF) and (YF = @YF)]', None)]),
    # A new income allocation (GEPSSRFTDFrame.OnInitNewData): the lines of its organisation's income budget ledger (SRYSHSTZ) of the month.
    ('MODULE.SRFTD.InitNewData', [('RelatedBills', 'DJ', 'False', None),
                                  ('DTMX', None, "select CBKMID, JE, BZSL as SL, JLDW, False as NeedBH from R_CB_HSTZ_DTMX where BillID in "
                                                 "CB_HSTZ.CBHSTZID[(NF = @NF) and (YF = @YF) and (~DJID.ModuleCode = 'MODULE.SRYSHSTZ') and (~DJID.BZJGID = @ContextOrgID)]", None)]),
    # The accounting bills of a cost ledger (MODULE.CKCBZHSDJ, property CBZID: the bills carried into it, DJJZMX) and of
    # a period (MODULE.CKSJHSDJ, the properties' years and months: the bills carried into ledgers).
    ('MODULE.CKCBZHSDJ', [('Result', 'DJ', 'select DJID, DJBH, DJLX, BZRQ, ModuleCode from DJ where DJID in '
                                           'DJJZMX.DJID[JZDJID = CB_CBZ.DJID[CBZID = AsFloat(@CBZID)].Max] and ' + CB_KM_BILL, None)]),
    ('MODULE.CKSJHSDJ', [('Result', 'DJ', 'select DJID, DJBH, DJLX, BZRQ, ModuleCode from DJ where IsNull(CBZJZBZ, False) and ((@CXFilterOrgID is null) or (BZJGID = AsFloat(@CXFilterOrgID))) and '
                                          '(Year(BZRQ) >= AsFloat(@CXYDType_KSNF)) and (Year(BZRQ) <= AsFloat(@CXYDType_JSNF)) and '
                                          '(Month(BZRQ) >= AsFloat(@CXKSYF)) and (Month(BZRQ) <= AsFloat(@CXJSYF)) and ' + CB_KM_BILL +
                                          # (SJHSTZ's page of a cost ledger kind, YWCBZ: the bills carried into a ledger of that kind)
                                          ' and ((@YWCBZ is null) or DJJZMX.DJJZMXID[(DJID = ?DJID) and (~JZDJID.DJLX = @YWCBZ)].Exist)', None)]),
    # (the ledger's pages, GEPSSJHSTZ_CBZMXDetailFrame, find the organisation's cost ledger of the month by its bill's DJLX)
    ('MODULE.HSTZ.SJ.CBZData', [('CB_CBZ', None, '(NF = @NF) and (YF = @YF)', None),
                                ('DJ', None, '(BZJGID = @BZJGID) and CB_CBZ.CBZID[DJID = ?DJID].Exist', None)]),
    # The bills of the month whose cost lines are not all linked to a cost subject (GEPSCheckCBKMGJForm).
    ('MODULE.CBZ.CheckCBKMGJ', check_kmgj()), ('MODULE.TXCBZ.CheckCBKMGJ', check_kmgj()), ('MODULE.CBZWithLB.CheckCBKMGJ', check_kmgj("'CBZ'")),
    ('MODULE.JHCBHS.CheckCBKMGJ', check_kmgj("'CBZ'")), ('MODULE.SRYSHSTZ.CheckCBKMGJ', check_kmgj("'CBZ'")),
    # The cost bill's apportioning page: a row per line to apportion (its subject, amount and the line's CBZDTMXID), the
    # lines, their apportioned parts and the accounting objects (those it may apportion to, over which 自动分摊 divides, and
    # those its parts name: a deleted contract's).
    ('FTMirror.smi', [('CB_CBKMZD', None, 'select CBZDTMXID, CBKMID, ~CBKMID.BM as BM, ~CBKMID.MC as MC, JLDW, BZSL, JE from CB_CBZ_DTMX '
                       'where BillID = @CurrentBillID', None), ('CB_CBZ_DTMX', None, None, None), ('CB_CBZ_MX', None, None, None),
                      KFT, ('CB_HSDX', None, '(%s) or CB_CBZ_MX.HSDXID[(HSDXID = ?HSDXID) and (BillID = @CurrentBillID)].Exist' % KFT_HSDX, None),
                      ('HT', None, 'CB_HSDX.HSDXID[HTID = ?HTID].Exist', None),  # an object's contract, which names it (CB_HSDX.MC)
                      ('HSDXKM', 'CB_CBKMZD', 'CB_HSDX.HSDXID[CBKMID = ?CBKMID].Exist', None)]),  # else its subject, off the ledger's
    # The cost ledger's 结转 page (GEPSCBZ_JZDetailFrame): a row per carry-forward row of the ledger (its CBZJZMXID, subject, amount).
    ('JZMirror.smi', [('CB_CBKMZD', None, 'select CBZJZMXID, CBKMID, ~CBKMID.BM as BM, ~CBKMID.MC as MC, JLDW, BZSL, JE from CB_CBZ_JZMX '
                       'where BillID = @CurrentBillID', None), ('CB_CBZ_JZMX', None, None, None)]),
    # The cost analyses (GSCBZBFX): a row per ledger line of the period KSNF/KSYF..JSNF/JSYF under the org OrgID, of the
    # projects SelectXMIDs or contracts (of the line's accounting object) SelectHTIDs; the amounts per m2 of the line's project.
    ('XMDBData.sml', [('CBMX', None, cbmx('~BillID.~DJID.~BZJGID.~XMID.XMMC as XMMC', '~BillID.~DJID.~BZJGID.XMID in [@SelectXMIDs]'), None)]),
    ('HTDBData.sml', [('CBMX', None, cbmx('~HSDXID.~HTID.MC as HTMC', '~HSDXID.HTID in [@SelectHTIDs]'), None)]),
    ('MODULE.XMCBZBFX', [('CB_CBKMZD', None, XMCBZBFX, None)]),
    # Query modules whose result page loads the module's own model (named by the module code): the subcontract workers
    # on site on CXRQ (an entry record without a later exit) by trade, unit and project, under SelectOrgID / SelectXMID
    # (地点, DD: src names no place of a worker or contract, so it stays empty);
    ('MODULE.ZYGRFBQK', [('QueryResult', None, 'select NullString as DD, ~RYID.~GZID.MC as GZ, Count(ZYRYID) as RS, ~FBHTID.~HTID.~YFID.MC as DWMC, '
                          '~FBHTID.~HTID.~BZJGID.Name as XMMC from FB_ZYRY where ((@CXRQ is null) or RY_JCCJL.JCCJLID[(RYID = ?RYID) and '
                          '(JCRQ <= @CXRQ) and ((CCRQ is null) or (CCRQ >= @CXRQ))].Exist) and ((@SelectOrgID is null) or (~FBHTID.~HTID.BZJGID = '
                          '@SelectOrgID) or IsChildRecord(~FBHTID.~HTID.~BZJGID.OrgPID, @SelectOrgID)) and ((@SelectXMID is null) or '
                          '(~FBHTID.~HTID.~BZJGID.XMID = @SelectXMID)) group by GZ, DWMC, XMMC', None)]),
    # the construction contracts signed (their bill date) in NF and the year before, in quarter JD (all when empty), under
    # JGID: amounts in 10,000 by signing unit, category and region (of the contract's review) and quarter;
    ('MODULE.XQHTETBFX', [('QueryResult', None, 'select ~DJID.~BZJGID.Name as QYDW, ~SGHTPSID.~GCLBID.MC as GCLB, ~SGHTPSID.~DYID.MC as DQ, IIF(Year(~DJID.BZRQ) = @NF - 1, JE / 10000, 0) as LastYear, '
                           'IIF(Year(~DJID.BZRQ) = @NF, JE / 10000, 0) as CurrentYear, IIF(Month(~DJID.BZRQ) <= 3, \'第一季度\', Month(~DJID.BZRQ) <= 6, '
                           '\'第二季度\', Month(~DJID.BZRQ) <= 9, \'第三季度\', \'第四季度\') as DisplayJD from SR_SGHT where (Year(~DJID.BZRQ) >= @NF - 1) '
                           'and (Year(~DJID.BZRQ) <= @NF) and ((@JD is null) or (AsInteger((Month(~DJID.BZRQ) + 1) / 3) = @JD)) and ((@JGID is null) '
                           'or (~DJID.BZJGID = @JGID) or IsChildRecord(~DJID.~BZJGID.OrgPID, @JGID))', None)]),
    # the contracts (not their changes) with their amount after changes, settled and paid amounts;
    # the designated-subcontractor roster: its units (AQ_JZFBS) are the units of the designated-subcontractor directory
    # (MODULE.JZFBSML: HZDW rows of its GYSLX), the people and their certificates as stored
    # a rating's summary: the partner's other ratings up to its date (GEPSFBGYSPJFrame.HZGYSPJ)
    # (and their bills: the summary rows take their number, ~DJID.DJBH)
    ('MODULE.GYSPJ.HZ', [('HZDW_PJ', None, '(HZDWID = @HZDWID) and (PJRQ <= @PJRQ) and (HZDWPJID <> @CurrentHZDWPJID)', None),
                         ('DJ', None, 'HZDW_PJ.HZDWPJID[(DJID = ?DJID) and (HZDWID = @HZDWID) and (PJRQ <= @PJRQ) and (HZDWPJID <> @CurrentHZDWPJID)].Exist', None)]),
    # 查看历史评价信息 (GEPSHZDWLSXXSubForm): the unit's ratings (GYSPJ, GEPSFBGYSPJ) by the ticked organisations in the dates
    ('EDITOR.HZDWLSXX', [('Data', None, 'select HZDWPJID, ~DJID.DJBH as DJBH, ~DJID.~BZJGID.Name as PJJG, PJRQ as PJRQ:[DataType=9], ZZPDDJ, ZZZHPD '
                          'from HZDW_PJ where (HZDWID = @HZDWID) and (~DJID.BZJGID in [@JGIDs]) and ((@KSRQ is null) or (PJRQ >= @KSRQ)) '
                          'and ((@JSRQ is null) or (PJRQ <= @JSRQ))', None)]),
    # the settlement bills an adjustment notice can be made for (EditModuleCode of MODULE.JSTZD): the subcontract settlements
    # (of the notice module's type: LWFBJS for LWFBJSTZD ...; every one for the plain MODULE.JSTZD)
    # QueryResult: those of them settled by @JSJSRQ that have no notice yet (统一新增, GEPSJSTZDFrame.AutoNewJSTZD)
    # JSD: the popup's bill number, author and dates (its FilterFrame);
    ('MODULE.JSTZD.JSD', [('JSD', None, JSD_SQL % ((' and ((IsNull(@DJBH, \'\') = \'\') or (Pos(@DJBH, ~DJID.DJBH) > 0)) and ((IsNull(@BZR, \'\') = \'\') '
                          'or (Pos(@BZR, ~DJID.~BZRID.Name) > 0)) and ((@BZKSRQ is null) or (~DJID.BZRQ >= @BZKSRQ)) and ((@BZJSRQ is null) or '
                          '(~DJID.BZRQ <= @BZJSRQ)) and ((@JSKSRQ is null) or (JSRQ >= @JSKSRQ)) and ((@JSJSRQ is null) or (JSRQ <= @JSJSRQ))',) * 2), None),
                          ('QueryResult', None, JSD_SQL % ((' and (JSRQ <= @JSJSRQ) and not CB_JSTZD.JSTID[JSDJID = ?DJID].Exist',) * 2), None)]),
    ('MODULE.JZFBRYMC', [('HZDW', None, None, None), ('AQ_JZFBS', None, 'select HZDWID as JZFBSID, BM, MC from HZDW where LX = 4', None),
                         ('AQ_JZFBRY', None, None, None), ('FB_ZYRY', None, None, None), ('RY', None, None, None),
                         ('RY_ZS', None, None, None), ('RY_JCCJL', None, None, None), ('ZY_SXZD', None, None, None)]),
    ('MODULE.GEPSHTWeb', [('HT', None, 'select HTID, MC, DJLX, ~BZJGID.Name as JGMC, ~YFID.MC as YFMC, HTJE, %s from HT where (HTPID is null) and (%s)' % (HT_SUMS, HT_LIVE), None)]),
    # the same per contract with what is left to pay, of the organisation shown and those under it;
    ('MODULE.GEPSJSZFQKCX', [('JSZF', None, 'select HTID, MC, ~BZJGID.Name as JGMC, ~YFID.MC as YFMC, HTJE, %s, %s - %s as WZFJE from HT '
                              'where (HTPID is null) and ((BZJGID = @ContextOrgID) or IsChildRecord(~BZJGID.OrgPID, @ContextOrgID)) and (%s)'
                              % (HT_SUMS, HT_JS, HT_ZF, HT_LIVE), None)]),
    # the monthly production plans against the monthly statistics, by year, month and organisation: the amounts typed on
    # their unit works (the plan's SRJE, the statistics' own output and adjustment SRZXWCCZ + SRBQTZ), by its project's
    # organisation, of the organisation shown or under it; a unit work once a month: a summary's copy of a lower unit's
    # row (汇总下级上报数据) is left out where the unit's own bill of the month holds that unit work.
    ('MODULE.GEPSCZJHSJDBFX', [('QueryResult', None, 'select NF, YF, OrgID, JGMC, Sum(JHCZ) as JHCZ, Sum(SJCZ) as SJCZ, IIF(Sum(JHCZ) = 0, 0, '
                                'Sum(SJCZ) / Sum(JHCZ) * 100) as WCBL from (select ~BillID.NF as NF, ~BillID.YF as YF, OrgID, ~OrgID.Name as JGMC, '
                                'IsNull(SRJE, 0) as JHCZ, 0 as SJCZ from SC_YDSCJH_MX where %s union all select ~BillID.NF as NF, ~BillID.YF as YF, OrgID, '
                                '~OrgID.Name as JGMC, 0 as JHCZ, IsNull(SRZXWCCZ, 0) + IsNull(SRBQTZ, 0) as SJCZ from SC_YDSCTJ_MX where %s) name a '
                                'group by NF, YF, OrgID, JGMC' % tuple(
                                    '((OrgID = @ContextOrgID) or IsChildRecord(~OrgID.OrgPID, @ContextOrgID)) and ((~BillID.~DJID.BZJGID = OrgID) or '
                                    'not %s.%s[(DWGCID = ?DWGCID) and (~BillID.NF = ?~BillID.NF) and (~BillID.YF = ?~BillID.YF) and '
                                    '(~BillID.~DJID.BZJGID = OrgID)].Exist)' % t for t in (('SC_YDSCJH_MX', 'YDSCJHMXID'), ('SC_YDSCTJ_MX', 'YDSCTJMXID'))), None)]),
    # The cost subjects with amounts on the mirrored ledger, cost bill or income allocation (its lines, of the subject or under it); the
    # income allocation's lines and their parts (copied from the bill, the parts kept in step with it) and the accounting
    # objects to allocate to (GEPSSRFTDDetailFrame).
    ('Mirror.smi', [('CBKMZD_IsNotZero', None, 'select CBKMID, True as IsNotZero from CB_CBKMZD where CB_HSTZ_MX.JE[%s].Exist '
                     'or CB_CBZ_MX.JE[%s].Exist or CB_SRFTD_MX.JE[%s].Exist' % ((MIRROR_KM,) * 3), None),
                    ('CB_SRFTD_MX', None, 'False', None), ('CB_SRFTD_FTMX', None, 'False', None), KFT]),
    # A unit works' default archive category: the one its earlier process records (GCZLJL) of the unit have.
    ('Module.GetDefaultDWGC', [('Result', 'GCZLJL', '(DWGCID = @DWGCID) and (BZJGID = @BZJGID)', None)]),
    ('Module.GetJGZLZJ', [('Result', 'JG_ZLZJ', '(DWGCID = @DWGCID)', None)]),
    # The process records (ZLDJIDs) whose catalogue rows or documents a completion volume has taken: they stay (GCZLJL 删除).
    ('Module.CanDeleteGCZL', [('Result', 'GCZLJL', 'select GCZLJLID, DWGCID from GCZLJL where (GCZLJLID in [@ZLDJIDs]) and '
                               '(JG_ZLZJ_ML.ZLZJMLID[~ZLDJMXID.BillID = ?GCZLJLID].Exist or JG_ZLZJ_ZL.ZLZJZLID[~ZLDJZLID.~ZLDJMXID.BillID = ?GCZLJLID].Exist)', None)]),
    # The fee items dictionary's model: its tables and the organisations it filters by (OrgTree: the seeded user's
    # organisations, the whole tree), the cost-item links, the options and the cost items (成本科目 by name) its importer reads.
    ('MODULE.FYXMZD', [('CB_FYFL', None, None, None), ('CB_FYXM', None, None, None), ('OrgTree', 'Org', None, None),
                       ('Org', None, None, None), ('DJ', None, 'False', None), ('CB_FYFLKMGJ', None, None, None),
                       ('CB_FYXMKMGJ', None, None, None), ('OrgOption', None, None, None), ('CB_CBKMZD', None, None, None)]),
    # GCKSQ copies the first SumJE row onto a new application: the requested and paid amounts of the contract's
    # applications up to SQRQ (one row, from the one system option row, also without a contract).
    ('MODULE.GCKSQ.SumData', [('SumJE', None, 'select SR_GCKSQ.SQJE[(SGHTID = @SGHTID) and %s].Sum as LJSQJE, '
                               'SR_GCKSQ.YFJE[(SGHTID = @SGHTID) and %s].Sum as LJYFJE from SystemOption'
                               % ((FK_UPTO.split(' and ', 1)[1],) * 2), None)]),
    # A contract's evaluation: its settled amount (its settlements, as 结算支付明细 sums them) and paid amount (paid payment
    # requests) up to the evaluation date.
    ('MODULE.HTPJ.JSZF', [('JSZF', None, 'select HTID, %s as JSJE, '
                           'QT_FKSQD.FKJE[(HTID = ?HTID) and YZF and ((@PJRQ is null) or (IsNull(FKRQ, SQRQ) <= @PJRQ))].Sum as ZFJE '
                           'from HT where HTID in [@HTIDs]' % js_sum('HTID = ?HTID', '((@PJRQ is null) or (JSRQ <= @PJRQ))'), None)]),
    # A labour payment slip: the subcontract's labour amount due (its settlements), paid and deducted (its contract's
    # paid payment requests) up to the slip's date.
    ('MODULE.LWFFFD.JEMX', [('FB_HT', None, 'select FBHTID, HTID, FB_JS.JE[(FBHTID = ?FBHTID) and ((@FFRQ is null) or (JSRQ <= @FFRQ))].Sum as YJLWFZE, '
                             'QT_FKSQD.FKJE[(HTID = ?HTID) and YZF and ((@FFRQ is null) or (IsNull(FKRQ, SQRQ) <= @FFRQ))].Sum as YZFLWFZE, '
                             'QT_FKSQD.DKJE[(HTID = ?HTID) and YZF and ((@FFRQ is null) or (IsNull(FKRQ, SQRQ) <= @FFRQ))].Sum as LJKKZE '
                             'from FB_HT where FBHTID = @FBHTID', None)]),
    # Its new-bill form (New.GSP, New.LEF): the organisations and the module organisation's labour subcontracts it names (not
    # their changes, PID the source).
    ('MODULE.LWFFFD.New.GSP', [('Org', None, None, None), ('HT', None, None, None), ('DJ', None, "(DJLX = 'LWFBHT') and (BZJGID = @ContextOrgID)", None),
                               ('FB_HT', None, "(~DJID.DJLX = 'LWFBHT') and (PID is null)", None)]),
    ('MODULE.XMXXGZ.UPDATE', [('XM_XXGZ', None, 'XXGZID = @XMXXGZID', 'XXGZID;YHTSS')]),
    ('MODULE.CLTXD.InitData', [('TXMX', None, 'select CLID, LX, CBCLTXDMXID from (%s) group by CLID, LX, CBCLTXDMXID' % TXD_ZCMX, None), ('ZCMX', None, TXD_ZCMX, None)]),
    # The dictionary material pickers (TGEPSZDCLMultiSelectPopupFrame): the materials and their categories; on the query
    # page the materials whose code, name and model hold what was typed (the kind page filters on the client).
    ('EDITOR.ZDCL.MULTI', [('CL_CLZD', None, '(not IsNull(@IsQueryPage, False)) or (%s)' % ' and '.join(
        "((IsNull(@%s, '') = '') or (Pos(@%s, %s) > 0))" % (p, p, f) for p, f in (('CLBM', 'BM'), ('CLMC', 'MC'), ('GGXH', 'GGXH'), ('GLJB', 'GLJB'))),
        None), ('CL_CLLBZD', None, None, None)]),  # (an empty text is in no text: Pos('', s) = 0)
    # The dictionary machine pickers (TGEPSZDJXSelectPopupFrame): the machines and their categories (its kind page).
    ('EDITOR.ZDJX.MULTI', [('JX_JXZD', None, None, None), ('JX_JXLBZD', None, None, None)]),
    # The budget's category picker (GEPSMultiCLLBPopupSelectEditor from GEPSCSMXDetailFrameEx): the material categories.
    # The material link screen's categories, each with the cost subject of the organisation OrgID's link (CL_LBKMGJ; IsSelf:
    # the org's own, not its parent's), and the cost subjects they show (GEPSCLZDCBKMGJBaseFrame.SyncCBKMZDTable).
    ('MODULE.CLZYCBKMGJ.CLLBData', [('CL_CLLBZD', None, 'select CLLBID, BCBM, BM, CLLBPID, IsLSLB, LX, Level, MC, _LevelCode, FYXFLID, _SeqNo, '
                                     'CurOrgVisible, ChildOrgVisible, CL_LBKMGJ.CBKMID[(CLLBID = ?CLLBID) and (BZJGID = @OrgID)].Max as CBKMID, '
                                     'CL_LBKMGJ.LBKMGJID[(CLLBID = ?CLLBID) and (BZJGID = @OrgID) and not IsNull(IsFromParentOrg, False)].Exist as IsSelf '
                                     'from CL_CLLBZD', None), ('CB_CBKMZD', None, None, None)]),
    ('EDITOR.CLLB.CHECKANDSYNC', [('CL_CLLBZD', None, None, None)]),
    ('EDITOR.CLLB.SINGLECHECK', [('CL_CLLBZD', None, None, None)]),
    ('EDITOR.JLDWZD.SINGLE', [('JLDWZD', None, None, None)]),  # the units of measure (GEPSCLZDFrame.acSelectHSDW)
    # The contract and unit pickers of the filters (GEPSHTMultiSelectPopupFrame, GEPSDWMultiSelectPopupFrame): the contracts
    # (the popup keeps the wanted kinds), the projects and the partners.
    ('EDITOR.HT.MULTI', [('HT', None, LIVE_HT, None), ('DJ', None, 'HT.HTID[DJID = ?DJID].Exist', None)]),  # (the contracts' numbers, HTBH)
    ('EDITOR.DW.MULTI', [('XM', None, None, None), ('HZDW', None, None, None)]),
    # The purchase settlements a price adjustment is made from (EditorModuleCode of MODULE.CLJGDCD), by the popup's
    # bill number and dates.
    ('MODULE.CLJGTCD.CGJSD', [('CL_CGJSD', None, 'select CGJSDID, DJID, JSRQ, ~DJID.DJBH as DJBH, ~DJID.BZRID as BZRID, ~DJID.BZRQ as BZRQ '
                              'from CL_CGJSD where ((IsNull(@DJBH, \'\') = \'\') or (Pos(@DJBH, ~DJID.DJBH) > 0)) and ((@BZKSRQ is null) or (~DJID.BZRQ >= @BZKSRQ)) and '
                              '((@BZJSRQ is null) or (~DJID.BZRQ <= @BZJSRQ)) and ((@JSKSRQ is null) or (JSRQ >= @JSKSRQ)) and '
                              '((@JSJSRQ is null) or (JSRQ <= @JSJSRQ))', None)]),
    # A price adjustment of the settlement CGJSDID (GEPSCLJGTCDFrame.InitDetailData): its batches' receipt rows at the price
    # the settlement settles them; 统一新增 (BatchInsert): the organisation's settlements with no adjustment yet.
    # (a direct in/out bill's row goes to ZRZCDMXID; a return's rows are not adjusted)
    ('MODULE.CLJGDCD.InitNewData', [('JZDJ', None, ' union all '.join('select %s, ~CGJSDCLMXID.CLID as CLID, ~CGJSDCLMXID.BZRKDJ as SJDJ from CL_CGJSD_PCMX '
                                     'where (~CGJSDCLMXID.BillID = @CGJSDID) and %s.%s[%s = ?ZKMXID].Exist' % (c, t, k, k) for c, t, k in (
                                     ('ZKMXID as RKDMXID, NullInteger as ZRZCDMXID', 'CL_RKD_MX', 'RKDMXID'),
                                     ('NullInteger as RKDMXID, ZKMXID as ZRZCDMXID', 'CL_ZRZCD_MX', 'ZRZCDMXID'))), None)]),
    ('MODULE.CLJGDCD.BatchInsert', [('QueryResult', None, 'select CGJSDID, DJID, JSRQ, ~DJID.BZRID as BZRID from CL_CGJSD where '
                                     '(~DJID.BZJGID = @OrgID) and not CL_JGTCD.JGTCDID[CGJSDID = ?CGJSDID].Exist', None)]),
    # The quantities other usage plans of the org hold of the plan's materials (LJJHSL) and its part plans (CLJDJH, BWJHSL;
    # total plan quantities are kept by no plan here).
    ('MODULE.CLXYJH.RelateSL', [('CLRelateSL', 'CL_CLZD', 'select CLID, IsNull(CL_XYJH_MX.BZSL[(CLID = ?CLID) and (BillID <> @BillID) and '
                                '(~BillID.~DJID.BZJGID = @OrgID)].Sum, 0) as LJJHSL, IsNull(CL_JDJH_MX.BZSL[(CLID = ?CLID) and '
                                '(~BillID.~DJID.BZJGID = @OrgID)].Sum, 0) as BWJHSL, 0 as ZJHSL from CL_CLZD where (%s > 0)'  # (CLIDs: the text "[21,22]")
                                % ' + '.join("Pos('%s' + AsString(CLID) + '%s', @CLIDs)" % tuple(e) for e in ('[]', '[,', ',,', ',]')), None)]),
    # its save check (GEPSCLXYJHFrame, the org's option CLLJXYJHLBNCLJBWJHL): the materials the org controls by part plans
    # (OrgOption_SKCLMX GKLX 1, MODULE.GKCSSKCL_BWJH) with the other usage plans' and the part plans' quantities
    ('MODULE.CLXYJH.RelateBWJHGKSL.sml', [('CLRelateSL', 'CL_CLZD', 'select CLID, MC, GGXH, IsNull(CL_XYJH_MX.BZSL[(CLID = ?CLID) and (BillID <> @BillID) and '
                                         '(~BillID.~DJID.BZJGID = @OrgID)].Sum, 0) as LJXYSL, IsNull(CL_JDJH_MX.BZSL[(CLID = ?CLID) and '
                                         '(~BillID.~DJID.BZJGID = @OrgID)].Sum, 0) as BWJHSL from CL_CLZD where (CLID in (@CLIDs)) and '
                                         'OrgOption_SKCLMX.SKCLMXID[(CLID = ?CLID) and (OrgID = @OrgID) and (GKLX = 1)].Exist', None)]),
    # The purchase plan's category summary (GEPSCLCGJH_CLLBHZDetailFrame.UpdateRelateSL): per material, what the org's other
    # purchase plans hold (LJCGSL) and what its usage plans need (XYSL).
    ('MODULE.CLCGJH.RelateSL.sml', [('CLRelateSL', 'CL_CLZD', 'select CLID, IsNull(CL_CGJH_MX.BZSL[(CLID = ?CLID) and (BillID <> @BillID) and '
                                '(~BillID.~DJID.BZJGID = @OrgID)].Sum, 0) as LJCGSL, CL_XYJH_MX.BZSL[(CLID = ?CLID) and '
                                '(~BillID.~DJID.BZJGID = @OrgID)].Sum as XYSL from CL_CLZD where CLID in (@CLIDs)', None)]),
    # its save check (BeforeSave, with the org's option CLLJCGJHLBNCLJXYJHL): the same, the usage plans made up to the plan's date XYRQ
    ('MODULE.CLCGJH.RelateGKSL.sml', [('CLRelateSL', 'CL_CLZD', 'select CLID, MC, GGXH, IsNull(CL_CGJH_MX.BZSL[(CLID = ?CLID) and (BillID <> @BillID) and '
                                     '(~BillID.~DJID.BZJGID = @OrgID)].Sum, 0) as LJCGSL, IsNull(CL_XYJH_MX.BZSL[(CLID = ?CLID) and '
                                     '(~BillID.~DJID.BZJGID = @OrgID) and (~BillID.~DJID.BZRQ <= @XYRQ)].Sum, 0) as XYSL from CL_CLZD where CLID in (@CLIDs)', None)]),
    # The issue quotas of a part (GEPSCLXEChecker): per material of the bill, what the org's part plans (CLJDJH) hold for
    # the task and part less what other issue bills of the part took (SYSL; null where no plan holds the material).
    ('GetXECLMX', [('XECLMX', 'CL_CLZD', "select CLID, MC, GGXH, CZ, XEJB, IIF(CL_JDJH_MX.CLID[(CLID = ?CLID) and (~BillID.~DJID.BZJGID = @OrgID) "
                   "and (IsNull(RWID, 0) = IsNull(@RWID, 0)) and (IsNull(BWMC, '') = IsNull(@BWMC, ''))].Count = 0, Null, "
                   "CL_JDJH_MX.BZSL[(CLID = ?CLID) and (~BillID.~DJID.BZJGID = @OrgID) and (IsNull(RWID, 0) = IsNull(@RWID, 0)) and "
                   "(IsNull(BWMC, '') = IsNull(@BWMC, ''))].Sum - IsNull(CL_CKD_MX.CKSL[(CLID = ?CLID) and (~BillID.DJID <> @DJID) and "
                   "(~BillID.~DJID.BZJGID = @OrgID) and (IsNull(~BillID.RWID, 0) = IsNull(@RWID, 0)) and (IsNull(~BillID.BWMC, '') = "
                   "IsNull(@BWMC, ''))].Sum, 0)) as SYSL from CL_CLZD where CLID in (@CLIDs)", None)]),
    # the concrete statement's picked tickets (GEPSSHDZD_DJMXDetailFrame.DoHandleSelectBills: SHXPIDs), their surcharges and contract lines
    ('MODULE.SHDZD.SHMX', [('CL_SHXP', None, 'SHXPID in [@SHXPIDs]', None), ('CL_SHXP_SHFJF', None, 'SHXPID in [@SHXPIDs]', None),
                           ('CL_SHHT_MX', None, None, None)]),
    # the concrete settlement's 商砼对账单明细 (edtrSelectDZDJ): the organisation's statements not yet settled (their DJ.JSBZ)
    ('EDITOR.SHJSD.DZDJ', [('CL_SHDZD', 'CL_SHDZD', 'select SHDZDID, DJID, ~DJID.DJBH as DJBH, ~DJID.BZRQ as BZRQ from CL_SHDZD '
                            'where not IsNull(~DJID.JSBZ, False) and (~DJID.BZJGID = @ContextOrgID)', None)]),
    # the repair settlement's 选择单据 (edtrSelectWXDJ): the organisation's repair bills not yet settled (their DJ.JSBZ)
    ('EDITOR.CLWXJSD.WXDJ', [('CL_WXD', 'CL_WXD', 'select WXDID, DJID, ~DJID.DJBH as DJBH, WXRQ from CL_WXD where not IsNull(~DJID.JSBZ, False) '
                              'and (~DJID.BZJGID = @ContextOrgID)', None)]),
    # the freight settlement's 选择单据 (edtrSelectYZFDJ): the organisation's freight records not yet settled (their DJ.JSBZ)
    ('EDITOR.CLYZFJSD.YZFDJ', [('CL_YZFJLD', 'CL_YZFJLD', 'select YZFJLDID, DJID, ~DJID.DJBH as DJBH, ~DJID.BZRQ as BZRQ, '
                               'CL_YZFJLD_MX.JE[YZFJLDID = ?YZFJLDID].Sum as JE from CL_YZFJLD where not IsNull(~DJID.JSBZ, False) '
                               'and (~DJID.BZJGID = @ContextOrgID)', None)]),
    # the temporary machine settlement's 选择单据 (edtrSelectBill): the organisation's use bills not yet settled (their DJ.JSBZ)
    ('EDITOR.LSJXJSD.SYD', [('JX_LSSYD', 'JX_LSSYD', 'select LSSYDID, DJID, ~DJID.DJBH as DJBH, ~DJID.BZRQ as BZRQ from JX_LSSYD '
                             'where not IsNull(~DJID.JSBZ, False) and (~DJID.BZJGID = @ContextOrgID)', None)]),
    # the audited concrete settlement (GEPSSHDBJSD_DJMXFrame): 选择单据 (edtrSelectDBDJ) offers the organisation's tickets no such settlement,
    # no statement (SHDZD) has taken and not settled by SHJSD (DJ.JSBZ); a pick sums the tickets DJIDs by material and price (CLHZ) and their surcharges by surcharge and price (FJFHZ,
    # with the organisation's own link as its subject, as SHJSD takes it); a removed ticket's surcharges (DeleteFJF: SHFJFMX of the ticket SHXPDJID)
    ('EDITOR.SHDBJSD.XP', [('CL_SHXP', 'CL_SHXP', 'select SHXPID, DJID, ~DJID.DJBH as DJBH, JCRQ, ~SHHTMXID.~CLID.MC as CLMC, SL, DJ from CL_SHXP '
                            'where not IsNull(~DJID.JSBZ, False) and not CL_SHDZD_DJMX.SHDZDDJMXID[SHXPID = ?SHXPID].Exist '
                            'and not CL_SHDBJSD_DJMX.SHDBJSDDJMXID[SHXPID = ?SHXPID].Exist and (~DJID.BZJGID = @ContextOrgID)', None)]),
    # 选择商混小票 of the statement (SHDZD) and of the settlement (SHJSD): the organisation's tickets no statement and no audited settlement
    # (SHDBJSD) has taken and not yet settled (DJ.JSBZ, which SHJSD sets on the tickets it takes, also through a statement),
    # with their surcharges
    ('EDITOR.SHDZD.XP', [('CL_SHXP', 'CL_SHXP', 'select SHXPID, DJID, ~DJID.DJBH as DJBH, SHHTID, JCRQ, ~SHHTMXID.~CLID.MC as CLMC, SL, DJ, JE from CL_SHXP '
                          'where not IsNull(~DJID.JSBZ, False) and not CL_SHDZD_DJMX.SHDZDDJMXID[SHXPID = ?SHXPID].Exist '
                          'and not CL_SHDBJSD_DJMX.SHDBJSDDJMXID[SHXPID = ?SHXPID].Exist and (~DJID.BZJGID = @ContextOrgID)', None),
                         ('CL_SHXP_SHFJF', None, None, None)]),
    ('MODULE.SHDBJSD.Sum', [('CLHZ', 'CLHZ', 'select CLID, HTDJ, Sum(SL) as SL from (select ~SHHTMXID.CLID as CLID, DJ as HTDJ, SL from CL_SHXP '
                             'where %s) group by CLID, HTDJ' % CGJS_DJ.replace('~BillID.DJID', 'DJID'), None),
                            ('FJFHZ', 'FJFHZ', 'select SHFJFID, CBKMID, HTDJ, Sum(SL) as SL from (select SHFJFID, SHFJFZDCBKMGJ.CBKMID[(SHFJFID = ?SHFJFID) and (BZJGID = @ContextOrgID)].Max as CBKMID, DJ as HTDJ, '
                             '~SHXPID.SL as SL from CL_SHXP_SHFJF where %s) group by SHFJFID, CBKMID, HTDJ' % CGJS_DJ.replace('~BillID.DJID', '~SHXPID.DJID'), None),
                            ('CB_CBKMZD', None, None, None), ('SHFJF', 'CL_SHFJFZD', 'select * from CL_SHFJFZD', None)]),
    ('MODULE.SHDBJSD.DeleteFJF', [('SHFJFMX', 'SHFJFMX', 'select SHFJFID, DJ as HTDJ, ~SHXPID.SL as SL from CL_SHXP_SHFJF where AsString(SHXPID) = @SHXPDJID', None)]),
    # the pre-qualification's 选择单位 (edtrSelect): the subcontractors (劳务分包, 专业分包: LX 3, 4) with their latest evaluation's date
    ('EDITOR.FBTBZGYS.DW', [('HZDW', 'HZDW', 'select HZDWID, BM, MC, HZDW_PJ.PJRQ[HZDWID = ?HZDWID].Max as ZHPJRQ from HZDW where LX in [3, 4]', None)]),
    ('Module.SHJSD.XP', [('CL_SHXP', None, None, None), ('CL_SHHT_MX', None, None, None)]),
    # a surcharge's cost subject for the org (GEPSSHJSD_SHXPMXFrame.DoSyncCBKMID_SyncCBKMID) and that subject's row
    ('Module.SHFJF.SyncFJFCBKM', [('QueryResult', 'SHFJFZDCBKMGJ', 'select SHFJFID, CBKMID from SHFJFZDCBKMGJ where (SHFJFID = @SHFJFID) '
                                  'and (BZJGID = @OrgID)', None),
                                  ('CBKMZD', 'CB_CBKMZD', 'CBKMID in SHFJFZDCBKMGJ.CBKMID[(SHFJFID = @SHFJFID) and (BZJGID = @OrgID)]', None)]),
    # the organisation's return, loss and transfer bills (their keys THDID, BSDID, DBDID) and the material rows of the picked ones (DJIDs: "[1,2]")
    ('MODULE.CLJCTZD.TCDJ', [('TCDJ', 'DJ', ' union all '.join("select %s, ~DJID.DJBH as DJBH, ~DJID.BZRQ as BZRQ, ~DJID.BZ as BZ, DJID from %s "
                                                               "where ~DJID.BZJGID = @ContextOrgID"
                                                               % k for k in (('THDID', 'CL_THD'), ('BSDID', 'CL_KFBSD'), ('DBDID', 'CL_KFDBD'))), None)]),
    # The purchase settlement's 选择单据 (edtrSelectRKDJ): the organisation's receipts no settlement has taken; what a pick brings
    # (PurchaseSettlementBillDetailFrame.SynPCCLMX, SynHZCLMX): the picked receipts' rows as batches (RKDMXID the ZKMXID,
    # BZYJSSL what other settlements took of them) and, settled by material (JSFS 1), summed by material, unit and price.
    ('EDITOR.CGJS.RKDJ', [('RKDJ', None, ' union all '.join("select %s as ID, %s, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, ~DJID.BZRQ as BZRQ "
                          "from %s where (~DJID.BZJGID = @ContextOrgID) and CL_CGJSD_DJMX.CGJSDDJMXID[%s = ?%s].Count = 0" % (k, ', '.join(f if f == k else 'NullInteger as ' + f
                          for f in ('RKDID', 'THDID', 'ZRZCDID')), t, k, k) for k, t in (('RKDID', 'CL_RKD'), ('THDID', 'CL_THD'), ('ZRZCDID', 'CL_ZRZCD'))), None)]),
    ('MODULE.CLCGJSD.Batch.sml', [('QueryResult', 'CL_RKD_MX', CGJS_PC, None)]),
    ('MODULE.CLCGJSD.Sum.sml', [('QueryResult', 'CL_RKD_MX', CGJS_PC, None),
                                ('CLHZ', 'CL_RKD_MX', 'select CLID, CBKMID, DWHSID, IsNull(DJ, 0) as BZDJ, Sum(SL) as SL, DJ from (%s) '
                                 'group by CLID, CBKMID, DWHSID, DJ' % CGJS_PC, None)]),
    # The transfer settlement's 选择单据 (edtrSelectDBDJ): the transfer and return (MODULE.CLTKD) bills no settlement has
    # taken; what a pick brings (GEPSDBJSD_DJMXFrame.SynPCCLMX, SynHZCLMX): the picked bills' rows as batches (DBDMXID
    # the ZCMXID, BZYJSSL what other settlements took of them) and, settled by material (JSFS 1), summed by material, unit and price.
    ('EDITOR.DBJS.DBDJ', [('DBDJ', None, ' union all '.join("select %s as ID, %s, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, "
                          "~DJID.BZRQ as BZRQ from %s where CL_DBJSD_DJMX.DBJSDDJMXID[%s = ?%s].Count = 0" % (k, f, t, k, k) for k, f, t in (
                          ('DBDID', 'DBDID, NullInteger as TKDID', 'CL_KFDBD'), ('TKDID', 'NullInteger as DBDID, TKDID', 'CL_TKD'))), None)]),
    ('MODULE.CLDBJSD.Batch.sml', [('QueryResult', 'CL_KFDBD_MX', DBJS_PC, None)]),
    ('MODULE.CLDBJSD.Sum.sml', [('QueryResult', 'CL_KFDBD_MX', DBJS_PC, None),
                                ('CLHZ', 'CL_KFDBD_MX', 'select CLID, CBKMID, DWHSID, IsNull(DJ, 0) as BZDJ, Sum(SL) as BZSL, Sum(SL) as SL, DJ from (%s) '
                                 'group by CLID, CBKMID, DWHSID, DJ' % DBJS_PC, None)]),
    # after a save (GEPSCLDBJSDFrame.OnAfterSave): the bill's on-site rows with what all settlements took of them
    ('MODULE.CLDBJSD.UpdatePC', [('CL_ZCMX', 'CL_KFDBD_MX', ' union all '.join('select %s as ID, %s as ZCMXID, IsNull(CL_DBJSD_CLMX.JSSL[ZCMXID = ?%s].Sum, 0) '
                                  'as BZYJSSL from %s where CL_DBJSD_PCMX.DBJSDPCMXID[(ZCMXID = ?%s) and (BillID = @DBJSDID)].Exist' % (k, k, k, t, k)
                                  for k, t in (('DBDMXID', 'CL_KFDBD_MX'), ('TKDMXID', 'CL_TKD_MX'))), None)]),
    ('SyncCLMX.sml', [('CLMX', 'CL_THD_MX', ' union all '.join("select ZKMXID, CLID, DWHSID, BZRKDJ, SL, DJ, ~BillID.DJID as DJID from %s "
                      "where %s > 0" % (t, ' + '.join("Pos('%s' + AsString(~BillID.DJID) + '%s', @DJIDs)" % tuple(e) for e in ('[]', '[,', ',,', ',]')))
                      for t in ('CL_THD_MX', 'CL_KFBSD_MX', 'CL_KFDBD_MX')), None)]),
    # The in-stock batch pickers (TGEPSZCCLBatchMutltiSelectPopupFrame of the issue, loss and transfer bills): each stored
    # receipt row of the organisation (its RKDMXID the batch, ZKMXID) with what is left of it (BZSL: less the issue, return,
    # loss and transfer rows of other bills that took of it), and the material categories.
    ('EDITOR.ZCCL.BATCH.MULTI', [('QueryResult', 'CL_RKD_MX', 'select RKDMXID as ZKMXID, CLID, ~CLID.CLLBID as CLLBID, ~CLID.BM as CLBM, '
                                  '~CLID.MC as CLMC, ~CLID.GGXH as GGXH, ~CLID.JLDW as JLDW, DWHSID, DJ as BZRKDJ, DJ, '
                                  '~BillID.~DJID.BZRQ as RKRQ, SL - (%s) as BZSL from CL_RKD_MX where (SL - (%s) > 0) and '
                                  '%s' % (ZCCL_OUT, ZCCL_OUT, ZCCL_ORG), None), ('CL_CLLBZD', None, None, None)]),
    ('EDITOR.ZCCL.TKD', [('QueryResult', 'CL_CKD_MX', TKD_ZC, None), ('CL_CLLBZD', None, None, None)]),
    # A ticket's prices (GEPSSHXPFrame.DoSyncDJ): its concrete supply contract line's and its surcharges' contract prices.
    ('SyncDJ.sml', [('SHDJ', 'CL_SHHT_MX', 'select SHHTMXID as SHHTMXIDGZ, HTDJ from CL_SHHT_MX where SHHTMXID = @SHHTMXID', None),
                    ('SHFJFDJ', 'CL_SHHT_FJF', "select SHHTFJFID, HTDJ from CL_SHHT_FJF where (Pos('[' + AsString(SHHTFJFID) + ',', "
                     "@SHHTFJFIDs) > 0) or (Pos(',' + AsString(SHHTFJFID) + ',', @SHHTFJFIDs) > 0)", None)]),
    # The revolving-material accrual's rows up to its date YTRQ (GEPSZLZZCLYTDFrame.SyncToDetails): each material line of
    # its lease contract from its entry date, or the day after the contract's last other accrual (YTDID: the bill itself) or
    # settlement, whichever is later, to its exit date or YTRQ (JFSJ days at the daily rent RZDJ), and the contract's stop
    # notices in that time.
    ('MODULE.ZLZZCLYTD.InitDetailData', [('ZLMX', 'CL_ZLHT_CLMX', ZL_ZLMX % {'d': '@YTRQ', 'k': ZL_YT_KS('JCRQ')}, None),
                                         ('TZKJ', 'CL_ZLHT_CLMX', ZL_TZKJ % {'d': '@YTRQ', 'k': ZL_YT_KS('FSRQ')}, None)]),
    # A summary stock count's rows (GEPSCLKFPDD_HZCLDetailFrame, 汇总本/下级数据): the rows of the detail counts (MXBZ)
    # of its year and month (and category when it has one) of the module's organisation and those under it, summed per
    # material, unit and counting organisation.
    ('MODULE.CLKFPDD.HZCL', [('CLHZ', 'CL_PDD_MX', 'select CLID, DWHSID, FBJGID as JGID, Sum(ZMSL) as ZMSL, Max(ZMDJ) as ZMDJ, Sum(SJSL) as SJSL, '
                              'Max(SJDJ) as SJDJ from CL_PDD_MX where (~BillID.MXBZ) and (BillID <> @BillID) and (~BillID.NF = @NF) and '
                              '(~BillID.YF = @YF) and ((IsNull(@CLLBID, 0) = 0) or (~BillID.CLLBID = @CLLBID)) and ((~BillID.BZJGID = @ContextOrgID) or '
                              'IsChildRecord(~BillID.~BZJGID.OrgPID, @ContextOrgID)) group by CLID, DWHSID, FBJGID', None)]),
    # The lease-out settlement's rental rows up to its date JSRQ (GEPSCZZZCLJSDFrame.CopyDetailData): its contract's lines
    # as the lease settlement's (from the day after the latest other lease-out settlement of the contract), and the contract's
    # stop notices; the repair rows and items of the return bills (CLCZFCD) made up
    # to JSRQ whose items are the contract's; the return bills hold no material, so no losses or new materials.
    ('MODULE.CZZZCLJSD.CZCLJSDDetail', [('CZMX', 'CL_ZLHT_CLMX', ZL_ZLMX % {'d': '@JSRQ', 'k': ZL_KS('CL_CZJSD')}, None), ('TZKJ', 'CL_ZLHT_CLMX', ZL_TZKJ % {'d': '@JSRQ', 'k': ZL_KS('CL_CZJSD', 'FSRQ')}, None),
                                        ('WXMX', 'CL_CZFCD_MX', 'select CZFCDMXID, CL_CZFCD_WXXMX._WXJE[CZFCDMXID = ?CZFCDMXID].Sum as WXJE from '
                                         'CL_CZFCD_MX where CL_CZFCD_WXXMX.CZFCDWXXMXID[(CZFCDMXID = ?CZFCDMXID) and (~ZLHTWXXMXID.BillID = '
                                         '@ZLHTID)].Count > 0 and (~CZFCDID.~DJID.BZRQ <= @JSRQ)', None),
                                        ('WXXMX', 'CL_CZFCD_WXXMX', 'select CZFCDWXXMXID, CZFCDMXID, _WXJE as JE from CL_CZFCD_WXXMX where '
                                         '(~ZLHTWXXMXID.BillID = @ZLHTID) and (~CZFCDMXID.~CZFCDID.~DJID.BZRQ <= @JSRQ)', None)]
                                       + [(t, None, None, None) for t in ('BSMX', 'NewCL')]),
    # The lease settlement's rows up to its date JSRQ (GEPSZLZZCLJSDFrame.CopyDetailData): the rental as the accrual's from
    # the day after the latest other settlement of the contract up to JSRQ,
    # the losses (at the compensation price) and the repair rows and items of the contract's exit bills up to JSRQ that
    # no other settlement of the contract up to JSRQ took (those dated after the latest one's JSRQ; JSDID the settlement shown).
    ('MODULE.CLZLJSD.ZLCLJSDDetail', [('ZLMX', 'CL_ZLHT_CLMX', ZL_ZLMX % {'d': '@JSRQ', 'k': ZL_KS('CL_ZLJSD')}, None), ('TZKJ', 'CL_ZLHT_CLMX', ZL_TZKJ % {'d': '@JSRQ', 'k': ZL_KS('CL_ZLJSD', 'FSRQ')}, None),
                                        ('BSMX', 'CL_ZLCCD_MX', 'select CLID, PCDJ, BSSL as SL, ~CLID.JLDW as JLDW from CL_ZLCCD_MX where '
                                         '(BSSL > 0) and (~ZLCCDID.ZLHTID = @ZLHTID) and (~ZLCCDID.CCRQ <= @JSRQ) and ' + ZL_CCD_NEW % '~ZLCCDID.', None),
                                        ('WXMX', 'CL_ZLCCD_MX', 'select ZLCCDMXID, CL_ZLCCD_WXXMX._WXJE[ZLCCDMXID = ?ZLCCDMXID].Sum as WXJE from '
                                         'CL_ZLCCD_MX where (CL_ZLCCD_WXXMX.ZLCCDWXXMXID[ZLCCDMXID = ?ZLCCDMXID].Count > 0) and '
                                         '(~ZLCCDID.ZLHTID = @ZLHTID) and (~ZLCCDID.CCRQ <= @JSRQ) and ' + ZL_CCD_NEW % '~ZLCCDID.', None),
                                        ('WXXMX', 'CL_ZLCCD_WXXMX', 'select ZLCCDWXXMXID, ZLCCDMXID, _WXJE as JE from CL_ZLCCD_WXXMX where '
                                         '(~ZLCCDMXID.~ZLCCDID.ZLHTID = @ZLHTID) and (~ZLCCDMXID.~ZLCCDID.CCRQ <= @JSRQ) and ' + ZL_CCD_NEW % '~ZLCCDMXID.~ZLCCDID.', None),
                                        # the materials its exit bills took out that the contract has no line of
                                        ('NewCL', 'CL_ZLCCD_MX', 'select CLID, Sum(CCSL) as CCSL from CL_ZLCCD_MX where (CCSL > 0) and '
                                         '(~ZLCCDID.ZLHTID = @ZLHTID) and (~ZLCCDID.CCRQ <= @JSRQ) and ' + ZL_CCD_NEW % '~ZLCCDID.' + ' and not (CLID in '
                                         'CL_ZLHT_CLMX.CLID[BillID = @ZLHTID]) group by CLID', None), ('JCCFYMX', None, None, None)]),
    # the inspections (ZDYDJ rows of the inspection module) a rectification picks from, each as the AQJCID its pick gives
    # the rectification (DoSelectRecord)
    ('EDITOR.JXZHJC', [('DJ', None, "ModuleCode = 'MODULE.JXZHJC'", None), ('ZDYDJ', None, "select ZDYDJID, DJID, JCXM, MC, TZID, AQJCJXID, "
                       "ZDYDJID as AQJCID from ZDYDJ where DJID in DJ.DJID[ModuleCode = 'MODULE.JXZHJC']", None),
                       ('JX_TZ', None, None, None), ('JX_JXZD', None, None, None)]),  # the machines it names
    ('EDITOR.JXZXJC', [('DJ', None, "ModuleCode = 'MODULE.JXZXJC'", None), ('ZDYDJ', None, "select ZDYDJID, DJID, JCXM, MC, TZID, AQJCJXID, "
                       "ZDYDJID as AQJCID from ZDYDJ where DJID in DJ.DJID[ModuleCode = 'MODULE.JXZXJC']", None),
                       ('JX_AQJCJX', None, None, None), ('JX_TZ', None, None, None), ('JX_JXZD', None, None, None)]),  # the machines it names
    # the fee items of the contract a dismantling settlement picks (GEPSJXCZJSFrame.GetFYMXTable)
    ('MODULE.JXACJS.FYMXData', [('HT_FY', None, 'HTID = @HTID', None)]),
])
# A new adjustment notice's lines (GEPSJSTZDFrame.InitDetailData) for the settlement bill JSDJID dated JSRQ: the material
# accounting rows of the contract's output statistics up to the month of JSRQ are reversed (FS, booked), those of the
# settlement booked (JS); TZ is what the line adds. The statistics bills are carried into the notice (CZTJJZDJ).
JSTZ_HT = 'IsNull(FB_JS.FBHTID[DJID = @JSDJID].Max, FB_YJS.FBHTID[DJID = @JSDJID].Max)'
JSTZ_CZTJ = '(~BillID.FBHTID = %s) and (~BillID.NF * 100 + ~BillID.YF <= Year(@JSRQ) * 100 + Month(@JSRQ))' % JSTZ_HT
JSTZ_NEW = [('CBMX', None, ' union all '.join(
    ['select ~CLID.CBKMID as CBKMID, HSDXID, ~CLID.JLDW as JLDW, 0.0 as FSSL, 0.0 as FSJE, BZSL as JSSL, BZSL * BZDJ as JSJE, '
     'BZSL as TZSL, BZSL * BZDJ as TZJE, False as NeedBH from %s where ~BillID.DJID = @JSDJID' % t for t in ('FB_JS_CLHSDJMX', 'FB_YJS_CLHSDJMX')]
    + ['select ~CLID.CBKMID as CBKMID, HSDXID, ~CLID.JLDW as JLDW, BZSL as FSSL, BZSL * BZDJ as FSJE, 0.0 as JSSL, 0.0 as JSJE, '
       '0 - BZSL as TZSL, 0 - BZSL * BZDJ as TZJE, False as NeedBH from FB_CZTJ_CLHSDJMX where %s' % JSTZ_CZTJ]), None),
            ('CZTJJZDJ', None, 'select DJID from FB_CZTJ where (FBHTID = %s) and (NF * 100 + YF <= Year(@JSRQ) * 100 + Month(@JSRQ))' % JSTZ_HT, None)]
for _m in ('JSTZD', 'LWFBJSTZD', 'ZYFBJSTZD', 'LWFBYJSTZD', 'ZYFBYJSTZD'):
    HAND['MODULE.%s.InitNewData' % _m] = JSTZ_NEW
    # the notice's tables (and the settlements, whose date a notice takes); its page's accounting objects (HSDX: each
    # object, and a row for lines with none), shown, never saved
    HAND['MODULE.' + _m] = [(t, None, None, None) for t in 'CB_JSTZD CB_JSTZD_MX DJJZMX CB_HSDX CB_CBKMZD HT DJ Org FB_JS FB_YJS'.split()] + [
        ('HSDX', None, "select HSDXID as ID, HSDXID, IsNull(~HTID.MC, ~CBKMID.MC) as MC from CB_HSDX union all "
                       "select -1 as ID, NullInteger as HSDXID, '无核算对象' as MC from Org where OrgID = @ContextOrgID", None)]
# The cost ledger's summary page (GEPSCBZFrame's 汇总: Mirror.smi, no table named): the subjects with amounts on the
# ledger, each with the sum of its lines' amounts (of the subject or under it).
# The subcontract statistics' and settlements' pickers (GEPSFBTJDJDetailFrame's 选择: edtrSelect of their Module.xml), of the
# bill's contract (FBHTID) what no bill of the stage has taken: 选择奖罚单 its slips (GEPSFBCZTJJFDDetailFrame.DoAddDJ reads
# FB_JFD), 选择单据 the material bills (CLDJ) of its organisation issued to its unit (party B: CL_CKD and the direct issues CL_ZRZCD to it, the
# returns CL_TKD from it, negative) with their lines (CLMX: price BZDJ, quantity BZSL, the accounting object HSDXID:
# the first allocatable one of the contract's organisation; the materials' names), ticked in the picker as GEPSFBCZTJCLHSDJDetailFrame.DoAddHSDJ takes them.
FB_HSDX = 'CB_KFTHSDX.HSDXID[%s].Min' % KFT_COND.replace(KFT_ORG, 'HT.BZJGID[HTID = FB_HT.HTID[FBHTID = @FBHTID].Max].Max')
FB_LINES = ' union all '.join("select %s as ID, ~BillID.DJID as DJID, ~BillID.~DJID.DJLX as DJLX, ~BillID.~DJID.DJBH as DJBH, ~BillID.~DJID.BZRQ "
                              "as BZRQ, CLID, DJ as BZDJ, %s as BZSL, %s as HSDXID "
                              "from %s where (~BillID.%s = HT.YFID[HTID = FB_HT.HTID[FBHTID = @FBHTID].Max].Max) "
                              "and (~BillID.~DJID.BZJGID = HT.BZJGID[HTID = FB_HT.HTID[FBHTID = @FBHTID].Max].Max)" % r for r in (
                                  ('CKDMXID', 'CKSL', FB_HSDX, 'CL_CKD_MX', 'LYDWID'), ('ZRZCDMXID', 'BZSL', FB_HSDX, 'CL_ZRZCD_MX', 'LYDWID'),
                                  ('TKDMXID', '0 - SL', FB_HSDX, 'CL_TKD_MX', 'TLDWID')))
for _t, _k in (('FB_CZTJ', 'CZTJ'), ('FB_YJS', 'YJS'), ('FB_JS', 'JS')):
    _free = '%s_DJMX.%sDJMXID[DJID = ?DJID].Count = 0' % (_t, _k)
    HAND['EDITOR.%s.JFD' % _t] = [('FB_JFD', None, 'select JFDID as ID, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, ~DJID.BZRQ as BZRQ, JE, JFLBID '
                                   'from FB_JFD where (FBHTID = @FBHTID) and (%s)' % _free, None)]
    HAND['EDITOR.%s.CLDJ' % _t] = [('CLDJ', 'DJ', 'select DJID as ID, DJID, DJLX, DJBH, BZRQ, Sum(BZSL * BZDJ) as JE from (%s) where %s '
                                    'group by DJID, DJLX, DJBH, BZRQ' % (FB_LINES, _free), None),
                                   ('CLMX', 'CL_CKD_MX', 'select * from (%s) where %s' % (FB_LINES, _free), None), ('CL_CLZD', None, None, None)]
HAND['MODULE.CBZ.Mirror.smi'] = HAND['MODULE.TXCBZ.Mirror.smi'] = [('CB_CBKMZD', None, 'select CBKMID, CBKMPID, BM, MC, CB_CBZ_MX.JE[%s].Sum as JE '
                                                                     'from CB_CBKMZD where CB_CBZ_MX.JE[%s].Exist' % ((MIRROR_KM,) * 2), None),
                                                                    ('CB_CBZ_MX', None, 'False', None)]  # summed from the ledger's parts as they stand
# The accounting ledgers' 总账 (GEPSHSTZFrame's GEPSHSTZBillMirrorGridDetailFrame on CB_CBKMZD: Mirror.smi) and the income
# allocation's 分摊明细 (GEPSSRFTDDetailFrame): each subject with the sum of the bill's lines of it or under it, those with
# amounts marked (CBKMZD_IsNotZero, the pages' filter); the allocation's lines and parts as the shared definition gives them.
def km_mirror(t):
    return [('CB_CBKMZD', None, 'select CBKMID, CBKMPID, BM, MC, %s.JE[%s].Sum as JE from CB_CBKMZD' % (t, MIRROR_KM), None),
            ('CBKMZD_IsNotZero', None, 'select CBKMID, True as IsNotZero from CB_CBKMZD where %s.JE[%s].Exist' % (t, MIRROR_KM), None),
            (t, None, 'False', None)]  # summed from the bill's lines as they stand
for _m in ('SJHSTZ', 'JHCBHS', 'SRYSHSTZ'):
    HAND['MODULE.%s.Mirror.smi' % _m] = km_mirror('CB_HSTZ_MX')
HAND['MODULE.SRFTD.Mirror.smi'] = km_mirror('CB_SRFTD_MX') + HAND['Mirror.smi'][2:] + [
    ('CB_HSDX', None, KFT_HSDX, None), ('HT', None, 'CB_HSDX.HSDXID[HTID = ?HTID].Exist', None)]  # the objects its parts pick by name
# SJHSTZ's page of a cost ledger (GEPSSJHSTZ_CBZMXDetailFrame, one per cost-sheet type: HZMirror.smi, its code sets BillID to
# the month's cost ledger of its type): the subjects with amounts on that ledger, each with the sum of its lines, as 汇总 of CBZ.
HAND['MODULE.SJHSTZ.HZMirror.smi'] = [(t, s, q.replace('@CurrentBillID', 'AsFloat(@BillID)'), f) for t, s, q, f in HAND['MODULE.CBZ.Mirror.smi'][:1]]
PARAMS = {'MODULE.SJHSTZ.HZMirror.smi': 'BillID'}  # parameters a definition's callers set in their code (Params)
# The income budget ledger's 本期分摊 page (GEPSYSHS_FTMXDetailFrame: MXMirror.smi): a row per line to apportion (R_DTMXID,
# its subject, quantity and amount), the ledger's lines and lines to apportion, the accounting objects.
HAND['MODULE.SRYSHSTZ.MXMirror.smi'] = [('CB_CBKMZD', None, 'select DTMXID as R_DTMXID, CBKMID, ~CBKMID.BM as BM, ~CBKMID.MC as MC, JLDW, BZSL, JE '
                                         'from R_CB_HSTZ_DTMX where BillID = @CurrentBillID', None),
                                        ('CB_HSTZ_MX', None, None, None), KFT, ('R_CB_HSTZ_DTMX', None, None, None)] + \
                                       HAND['MODULE.SRFTD.Mirror.smi'][-2:] + HAND['FTMirror.smi'][-1:]  # the objects its parts pick by name, their subjects
# The budget ledger's 明细 page (GEPSYSHSTZMXDetailFrame): the subjects, the ledger's lines and lines to apportion, the objects.
HAND['MXMirror.smi'] = [(t, None, None, None) if t != 'CB_KFTHSDX' else KFT for t in 'CB_CBKMZD CB_HSTZ_MX CB_KFTHSDX R_CB_HSTZ_DTMX'.split()] + HAND['MODULE.SRFTD.Mirror.smi'][-2:]
HAND['Module.CBZ.CheckCanAddAll'] = [KFT, ('CZTJ', None, None, None)]  # 统一新增: the objects of OrgID, the month's output statistics
HAND['MODULE.TXCBZ.InitNewData'] = HAND['MODULE.CBZ.InitNewData']  # the amortised ledger (GEPSTXCBZFrame) is a cost ledger
# The ledger by bill category (GEPSCBZWithLBFrame): the ledger modules (the frames that are an ICBZProxy) and the one
# row the period editor fills (ZQ).
HAND['MODULE.CBZWithLB'] = [('ModuleList', None, "select ID as ModuleListID, Code as ModuleCode, Name from ModuleDeploy "
                                                 "where FrameKey in ['TGEPSCBZFrame', 'TGEPSTXCBZFrame']", None),
                            ('ZQ', 'SystemOption', None, 'SystemOptionID;NF;YF;ZQ')]
# The subcontract price dictionary lists the current entries; the copies a version keeps (FBJGZDBBID) stay in the version.
# The bills that name the schedule tasks JDIDs (RWID): the task's outline number and name, the module and the bill number
# (GEPSJDDetailFrame.ProcessDeleteRecord keeps those tasks).
HAND['Module.JDJH.QueryRelationData'] = [('Result', None, ' union all '.join(
    "select RWID, ~RWID.XSWBS as XSWBS, ~RWID.MC as RWMC, '%s' as MKMC, %sDJBH as DJBH from %s where RWID in [@JDIDs]" % a for a in (
        ('出库单', '~DJID.', 'CL_CKD'), ('材料部件计划', '~BillID.~DJID.', 'CL_JDJH_MX'), ('材料需要计划', '~DJID.', 'CL_XYJH_MX'),
        ('商混小票模块', '~DJID.', 'CL_SHXP'))), None)]
# The fund plan's 收支汇总 (GEPSZJSZJHSZHZFrame / GEPSZJSZJHSZHZDetailFrame 自动汇总, OrgID and the month before the plan NF/YF): a
# row for the organisation (its sums are made by the page) and one for each unit right under it with plans of the plan's
# month (a plan and its supplementary plans, 新增增补计划, together), with their planned payments (payee lines by their
# type's ZJZFLXID, other fees) in all and by type: 1 材料费 CLF, 2 机械使用费 SBF, 3 人工费 and 4 专业分包费 FBF, 5 and 6
# QTF, and their departments' fee items (部门费用 BMFY, also in JHZCJE and QTF, as the page adds the organisation's own:
# CalcuCurrentOrg); and those plans' payments by organisation and type.
def _szhz_plan(p):
    return '(%sNF * 12 + %sYF = @NF * 12 + @YF + 1) and (%s = @OrgID)' % (p, p, up_org(p + '~BZJGID.'))
def _szhz_pay(types):
    t = '' if types is None else ' and (%%sZJZFLXID in [%s])' % types
    return ('IsNull(ZJ_SZJH_FGFZFMX.JHJE[(SZJHID = ?SZJHID)%s].Sum, 0) + IsNull(ZJ_SZJH_QTFYZFMX.JHJE[(BillID = ?SZJHID)%s].Sum, 0)'
            % ((t % '~BTID.', t % '') if t else ('', '')))
_BMFY = 'IsNull(ZJ_SZJH_BMZC.HJ[SZJHID = ?SZJHID].Sum, 0)'
HAND['MODULE.ZJJH.SZHZ'] = [('SZHZ', None, 'select OrgID as ZZJGID, 0.0 as JHSRJE, 0.0 as JHZCJE, 0.0 as BMFY, 0.0 as CLF, 0.0 as SBF, '
                             '0.0 as FBF, 0.0 as QTF from Org where OrgID = @OrgID union all select ZZJGID, 0.0 as JHSRJE, Sum(JHZCJE) as JHZCJE, '
                             'Sum(BMFY) as BMFY, Sum(CLF) as CLF, Sum(SBF) as SBF, Sum(FBF) as FBF, Sum(QTF) as QTF from (select BZJGID as ZZJGID, '
                             '%s + %s as JHZCJE, %s as BMFY, %s as CLF, %s as SBF, %s as FBF, %s + %s as QTF from ZJ_SZJH where %s) name a group by ZZJGID'
                             % (_szhz_pay(None), _BMFY, _BMFY, _szhz_pay('1'), _szhz_pay('2'), _szhz_pay('3, 4'), _szhz_pay('5, 6'), _BMFY, _szhz_plan('')), None),
                            ('SZHZMX', None, 'select OrgID, OrgID as ZZJGID, ZJZFLXID, Sum(JHJE) as JHFK from (select ~SZJHID.BZJGID as OrgID, '
                             '~BTID.ZJZFLXID as ZJZFLXID, JHJE from ZJ_SZJH_FGFZFMX where %s union all select ~BillID.BZJGID as OrgID, ZJZFLXID, '
                             'JHJE from ZJ_SZJH_QTFYZFMX where %s) name a group by OrgID, ZJZFLXID' % (_szhz_plan('~SZJHID.'), _szhz_plan('~BillID.')), None),
                            ('ZY_SXZD', None, None, None), ('XM', None, None, None), ('Org', None, None, None)]
# The machine plans and their ledger machines (JXWXD 参考维修保养计划, JXDXSQ 选择年度大修计划机械设备: TGEPSJHJXSelectPopupFrame).
# JXJH_MX: by the popup's machine code, name and model (its FilterFrame).
HAND['EDITOR.JXJH'] = [('JXJH', None, None, None), ('JXJH_MX', None, ' and '.join("((IsNull(@%s, '') = '') or (Pos(@%s, ~TZID.~JXID.%s) > 0))" % (p, p, f)
                       for p, f in (('JXBM', 'BM'), ('JXMC', 'MC'), ('GGXH', 'GGXH'))), None), ('JX_TZ', None, None, None), ('JX_JXZD', None, None, None)]
# The ledger machine pickers (ModuleCode JX_TZ, e.g. JXJCD 选择内租机械设备) and the contract / request line pickers (JXJCD, JXYSD):
# their rows and the machines' names (JX_TZ/Module.xml, JX_ZLHT_MX/Module.xml, the JXYSD editor's setting)
HAND['JX_TZ'] = [('JX_TZ', None, None, None), ('JX_JXZD', None, None, None)]
# JXWXD 选择可用机械, JXDXSQ 选择可用机械设备, JXRTJB 选择在用自有机械设备, JXDAGL 选择自有机械, DXJXZLGL 选择现场机械,
# GDZCZZD 选择可用机械, JXSGBG 选择现场台帐机械: the module organisation's ledger machines (BZJGID, as JXZCTZ lists them);
# JXJCD's 内租/调剂, JXYSD's 外部调入 and JXAZJCB's and JXZXJC's, whose bills take their organisation from the picked
# machine, keep JX_TZ across organisations
HAND['EDITOR.JX_TZ.ORG'] = [('JX_TZ', None, 'BZJGID = @ContextOrgID', None), ('JX_JXZD', None, None, None)]
# GCJS's and GCKSQ's 选择施工合同 (edtrSelectSGHT, edtrSelectSGHTCycle): the construction contracts of the module organisation's
# bills not deleted (DJ first, the filter reads it), with their names (HT)
HAND['EDITOR.SGHT.ORG'] = [('DJ', None, 'BZJGID = @ContextOrgID', None), ('HT', None, None, None), ('SR_SGHT', None, '~DJID.BZJGID = @ContextOrgID', None)]
# JXZCTZ 资产台账: its tables, the ledger machines in the states its status list ticks (the frame's array SYZT) of the
# module's organisation and those under it (BZJGID, the 产权机构 whose ledger 加入台帐 put it on; Org first, the filter reads it)
HAND['MODULE.JXZCTZ'] = [(t, None, 'SYZT in [@SYZT] and ((BZJGID = @ContextOrgID) or IsChildRecord(~BZJGID.OrgPID, @ContextOrgID))'
                          if t == 'JX_TZ' else None, None) for t in 'Org JX_TZ JX_SZD JX_FQXX JX_JXZD DJ'.split()]
# JXSZD 从验收单机械设备新增 and 选择验收单机械设备 (edtrJXNewFromYSD, edtrSelectFromYSD): the organisation's acceptance bills
HAND['EDITOR.JXSZD.YSD'] = [(t, None, None, None) for t in 'DJ JX_JXZD HZDW'.split()] + [('JX_YSD', None, '~DJID.BZJGID = @ContextOrgID', None)]
HAND['JX_ZLHT_MX'] = [('JX_ZLHT_MX', None, None, None), ('JX_JXZD', None, None, None)]
HAND['JX_GZSQ_MX'] = [('JX_GZSQ_MX', None, None, None), ('JX_JXZD', None, None, None)]
# 工资明细 (SelfWorkerWageDetailFrame, a mirror page): the persons of the bill's model besides its rows, for their names (GZMX.GSF)
HAND['MODULE.ZYGRGZ.GZMX'] = [('RY', None, 'false', None)]
# AQPXJL's and AQSGGL's 选择人员 (TGEPSAQZYRYSelectPopupFrame, ModuleCode RY): the persons by the popup's name, ID number and trade
# (the trades first: the filter's ~GZID.MC reads them); ZYGRGZ's 选择人员 also: the persons' wage items (SelfWorkerWageDetailFrame.DoAddRY
# takes the picked persons' RY_GZ from the picker's model)
HAND['RY'] = [('ZY_SXZD', None, "SXLBMC = '工种'", None), ('RY', None, ' and '.join("((IsNull(@%s, '') = '') or (Pos(@%s, %s) > 0))" % (p, p, f) for p, f in (('XM', 'XM'), ('SFZH', 'SFZH'), ('GZ', '~GZID.MC'))), None),
              ('RY_GZ', None, None, None)]
HAND['EDITOR.ZYGR.MULTI'] = HAND['RY'][:2]  # ZYGRGL's 选择人员 (the same popup, its editor code naming its query): its filters too
# The lease settlement's 选择单据 (edtrSelectBill): the entry/exit bills of its contract that no settlement has taken (DJ.JSBZ);
# the picked bills' machine rows and fees (FYMX.sml, IDs: their JCDIDs).
HAND['EDITOR.ZLJS.JCDJ'] = [('JCDJ', None, 'select JCDID as ZLJCDID, DJID, ~DJID.DJLX as DJLX, ~DJID.DJBH as DJBH, JCRQ, LX from JX_JCD '
                             'where (ZLHTID = @ZLHTID) and (IsNull(~DJID.JSBZ, False) = False)', None)]
HAND['MODULE.JXZLJSD.FYMX.sml'] = [('FYMX', 'JX_JCD_FYMX', 'JCDID in [@IDs]', None), ('JCMX', 'JX_JCD_MX', 'JCDID in [@IDs]', None)]
# The price platforms: the materials' prices of the receipts (with the receipt's date and the purchase contract's supplier),
# the machines' rental prices of the lease contracts (with the contract's date and lessor); JGLX the price type (GEPSPriceType).
HAND['MODULE.CLJGPT'] = [('JGPT', None, 'select RKDMXID, ~CLID.BM as BM, ~CLID.MC as MC, ~CLID.GGXH as GGXH, ~CLID.JLDW as JLDW, DJ, '
                          '~BillID.~DJID.BZRQ as RQ, ~BillID.~CGHTID.~HTID.~YFID.MC as GYSMC, 0 as JGLX from CL_RKD_MX where DJ is not null', None)]
HAND['MODULE.JXJGPT'] = [('JGPT', None, 'select ZLHTMXID, ~JXID.BM as BM, ~JXID.MC as MC, ~JXID.GGXH as GGXH, ~JXID.JLDW as JLDW, ZLDJ as DJ, '
                          '~BillID.~DJID.BZRQ as RQ, ~BillID.~HTID.~YFID.MC as GYSMC, 1 as JGLX from JX_ZLHT_MX where ZLDJ is not null', None)]
# The price guide's prices (FBJGZD 历史价格分析): each price row with its entry, kind (LX 1 可调价, 2 固定价) and version (none: the current).
HAND['MODULE.FBZDJFX'] = [('ZDJFX', None, "select JGMXID, ~FBJGID.BM as BM, ~FBJGID.MC as XMMC, MC, DW, SL, DJ, IIF(LX = 2, '固定价', '可调价') as JGLX, "
                          '~FBJGID.~FBJGZDBBID.MC as BBMC, ~FBJGID.~FBJGZDBBID.RQ as RQ:[DataType=9] from FB_JGZD_JGMX', None)]
# The completion volumes of the unit works a caller names (DWGCIDs: GCZLJL's 删除 removes theirs), of the list's archive kind (ZLLX), and
# the standards (DBGFML) whose bill number the header shows.
HAND['MODULE.JGZLZJ'] = [('JG_ZLZJ', None, '((@DWGCIDs is null) or (DWGCID in [@DWGCIDs])) and ((@ZLLX is null) or (ZLLX = @ZLLX))', None)] + [
    (t, None, None, None) for t in 'R_JG_ZLZJ_AJ JG_ZLZJ_ML JG_ZLZJ_ZL JG_DBGF_ZJML JG_ZLDJ_ZL FileInfo XM_DWGC DJ Org DBGFML'.split()]
HAND['MODULE.FBJGZD'] = [('FB_JGZD', None, 'FBJGZDBBID is null', None), ('FB_JGZD_XMMX', None, '~FBJGID.FBJGZDBBID is null', None),
                         ('FB_JGZD_JGMX', None, '~FBJGID.FBJGZDBBID is null', None),
                         ('FB_JGZD_XMJGMX', None, '~XMMXID.~FBJGID.FBJGZDBBID is null', None)]
# The notices by bill category (GEPSJSTZDWithLBFrame): the notice modules of the settlement types.
# The bills' cost subject links (GEPSDJCBKMGJFrame): the issue bills' module it hosts, with its summary module (汇总模式).
HAND['MODULE.DJCBKMGJ'] = [('ModuleList', None, "select ID as ModuleListID, Code as ModuleCode, 'MODULE.DJCBKMGJHZ' as ModuleCode_HZ, Name, "
                                                "True as HZEnable from ModuleDeploy where Code = 'MODULE.CLCKDCBKMGJ'", None)]
# The cost-sheet types (DJLX: the BizTypeCode of the deployed cost ledger modules, named by the module) of RequiredDJLXs that
# have no cost ledger of the month NF/YF at the organisation OrgID (GEPSCBBizUtils.CheckCanCreateTZ).
HAND['MODULE.CB.CheckRequiredCBZ'] = [('Result', None, 'select Name from ModuleDeploy where (BizTypeCode in [@RequiredDJLXs]) and not '
                                       'CB_CBZ.CBZID[(NF = @NF) and (YF = @YF) and (~DJID.DJLX = ?BizTypeCode) and (~DJID.BZJGID = @OrgID)].Exist', None)]
# The summary links (GEPSDJCBKMGJHZFrame, Module.xml GJXItems CLID over CL_CKD / CL_CKD_MX): per material and subject the
# items of the organisation's issue bills dated FSKSRQ..FSJSRQ, entered in a cost ledger or not (RZBZ 1 / 2), all of the
# bill's items linked or not (KMGJBZ 1 / 2); 0 or none: any; the materials and subjects the rows name.
_DJ = '~CKDID.~DJID.'
_CKD_FILTER = ('(%sBZJGID = @ContextOrgID) and ((@FSKSRQ is null) or (%sBZRQ >= @FSKSRQ)) and ((@FSJSRQ is null) or (%sBZRQ <= @FSJSRQ)) and '
               '(not (@RZBZ in [1, 2]) or ((@RZBZ = 1) and IsNull(%sCBZJZBZ, False)) or ((@RZBZ = 2) and not IsNull(%sCBZJZBZ, False))) and '
               '(not (@KMGJBZ in [1, 2]) or ((@KMGJBZ = 1) and not CL_CKD_MX.CKDMXID[(CKDID = ?CKDID) and (CBKMID is null)].Exist) or '
               '((@KMGJBZ = 2) and CL_CKD_MX.CKDMXID[(CKDID = ?CKDID) and (CBKMID is null)].Exist))')
# The same bills one by one (GEPSDJCBKMGJBillFrame, MODULE.CLCKDCBKMGJ) with their items.
HAND['MODULE.CLCKDCBKMGJ'] = [('CL_CKD', None, 'select * from CL_CKD where ' + _CKD_FILTER % (('~DJID.',) * 5), None),
                              ('CL_CKD_MX', None, 'select * from CL_CKD_MX where ' + _CKD_FILTER % ((_DJ,) * 5), None)] + [
                              (t, None, None, None) for t in 'DJ CL_CLZD CL_CLLBZD CB_CBKMZD Org'.split()]
HAND['MODULE.DJCBKMGJHZ'] = [('DJCBKMGJHZ', None, 'select CLID, CBKMID, Sum(CKSL) as CKSL from CL_CKD_MX where %s group by CLID, CBKMID'
                              % (_CKD_FILTER % ((_DJ,) * 5)), None),
                             ('CL_CLZD', None, None, None), ('CB_CBKMZD', None, None, None)]
# The subcontract budget's statistics (GEPSCZTJJJCXCalculator stores the result rows of budget YSID): its items' amounts
# (leaf items: the tree's parents carry no amount of their own) by cost subject type and subject, and by item.
_YSLEAF = '(BillID = @YSID) and not YSFYX.YSFYXID[PID = ?YSFYXID].Exist'
HAND['Module.FBCBKMGJ.YJS.CZTJData'] = [('YS_KMTJ', None, 'select BillID as YSID, @DJLX as DJLX, CBKMLXID, CBKMID, Sum(JE) as JE from YSFYX where %s '
                                         'group by BillID, CBKMLXID, CBKMID' % _YSLEAF, None)]
HAND['Module.FBCBKMGJ.JS.CZTJData'] = [('YS_DXTJ', None, 'select BillID as YSID, @DJLX as DJLX, YSFYXID, MC, CBKMID, CLID, JE from YSFYX where %s'
                                        % _YSLEAF, None)]
# A ledger's month's output statistics (GEPSHSTZFrame.ReCalcCZTJ): the subcontract statistics bills (FB_CZTJ) of NF/YF of the
# organisation BZJGID whose type has DJLX (its setting TJDJLXParamter, default CZTJ) in it.
HAND['Module.HSTZ.CZTJData'] = [('SC_YDCZTJ', None, 'select DJID, NF, YF from FB_CZTJ where (NF = @NF) and (YF = @YF) and '
                                 '(~DJID.BZJGID = @BZJGID) and (Pos(@DJLX, ~DJID.DJLX) > 0)', None)]
HAND['MODULE.JSTZDWithLB'] = [('ModuleList', None, "select ID as ModuleListID, Code as ModuleCode, Name from ModuleDeploy "
                                                   "where FrameKey = 'TGEPSJSTZDFrame' and Code <> 'MODULE.JSTZD'", None)]
# The casualty statistics' summary (GEPSXMSWSGTJMXFrame.DoGenerateData): per organisation under the module's
# (ContextOrgID) that reported its bill of the year and month, the sums of its lines; OnlySelf: only those of JGIDs.
_SW = '~XMSWSGTJID.~DJID.'
HAND['MODULE.XMSWSGTJ.HZData.sml'] = [('HZResult', None, 'select %sBZJGID as JGID, Sum(SGQS) as SGQS, Sum(SWRS) as SWRS, Sum(ZSRS) as ZSRS, '
                                      'Sum(QSRS) as QSRS, Sum(JJSS) as JJSS from AQ_XMSWSGTJ_MX where (~XMSWSGTJID.NF = @NF) and '
                                      '(~XMSWSGTJID.YF = @YF) and %sDJReported and (%s = @ContextOrgID) and ((not @OnlySelf) or '
                                      '(%sBZJGID in [@JGIDs])) group by %sBZJGID' % (_SW, _SW, up_org(_SW + '~BZJGID.'), _SW, _SW), None)]
# The safety fund statistics' 汇总 (GEPSAQZXZJTRTJDetailFrame.DoSummaryData): the amounts per measure item of each
# organisation right under OrgID that reported its bill of the year and month.
_ZJ = ('select ~ZXZJTRTJID.~DJID.BZJGID as JGID, AQCSXMID, Sum(JE) as JE from AQ_ZXZJTRTJ_JGMX where (~ZXZJTRTJID.NF = @NF) and '
       '(~ZXZJTRTJID.YF = @YF) and ~ZXZJTRTJID.~DJID.DJReported and (%s = @OrgID) '
       'group by ~ZXZJTRTJID.~DJID.BZJGID, AQCSXMID' % up_org('~ZXZJTRTJID.~DJID.~BZJGID.'))
HAND['Module.AQZXZJTRTJ.HZData'] = [('AQCSXMQueryResult', None, _ZJ, None), ('AQ_ZXZJTRTJ_JGMX', None, _ZJ, None),
                                    ('Org', None, '(OrgID = @OrgID) or ((%s = @OrgID) and (Type <> Org.PROJDEPART))' % up_org(''), None), ('ZY_SXZD', None, "SXLBMC = '安全措施'", None)]
# The production plans' and statistics' summary (GEPSSCJHTJDetailFrames 汇总, GenerateHZDataFromChild), as their modules
# ask for HZData.sml: the unit-work rows (MX), their amount rows (CZMX) and the organisation rows (JGMX) of the bills of
# year TJNF and period TJZQ that the organisations right under OrgID reported, with the unit works and the stages they name.
for _m, _zq in (('YDSCJH', 'YF'), ('YDSCTJ', 'YF'), ('JDSCJH', 'JD'), ('NDSCJH', None)):
    _b = lambda p: '(%sNF = @TJNF)%s and %s~DJID.DJReported and (%s = @OrgID)' % (
        p, '' if _zq is None else ' and (%s%s = @TJZQ)' % (p, _zq), p, up_org(p + '~DJID.~BZJGID.'))
    HAND['MODULE.%s.HZData.sml' % _m] = [
        ('SC_%s_MX' % _m, None, 'select * from SC_%s_MX where %s' % (_m, _b('~BillID.')), None),
        ('SC_%s_CZMX' % _m, None, 'select * from SC_%s_CZMX where %s' % (_m, _b('~%sMXID.~BillID.' % _m)), None),
        ('SC_%s_JGMX' % _m, None, 'select * from SC_%s_JGMX where %s' % (_m, _b('~BillID.')), None),
        ('XM_DWGC', None, None, None), ('ZY_SXZD', None, None, None)]
# A new plan's 上月状态/上月部位 (GEPSSCJHStrategy.SyncPrevTJDataAfterAddDWGC): the monthly statistics of year TJNF, month TJZQ
# of the plan's organisation BZJGID.
HAND['MODULE.SC.COMMON.PrevTJData'] = [('SC_YDSCTJ_MX', None, 'select * from SC_YDSCTJ_MX where (~BillID.NF = @TJNF) and (~BillID.YF = @TJZQ) '
                                        'and (~BillID.~DJID.BZJGID = @BZJGID)', None)]
# 选择资料分类 of the suggested categories (GEPSXZDBGFGCZLFLPopupFrame): the directories of the standard DBGFID and the
# forms under them (their number BDCount), keyed by their own IDs
HAND['Editor.XZDBGFZLFL'] = [('QueryResult', None, 'select DBGFFLMXID as QueryResultID, MC, 0 as LX, PID, JG_DBGF_FLZL.DBGFFLZLID['
                              'DBGFFLMXID = ?DBGFFLMXID].Count as BDCount from JG_DBGF_FLMX where DBGFID = @DBGFID union all select '
                              'DBGFFLZLID as QueryResultID, MC, 1 as LX, DBGFFLMXID as PID, 1 as BDCount from JG_DBGF_FLZL where '
                              '~DBGFFLMXID.DBGFID = @DBGFID', None)]
# JGZLZJ's pickers: 选择规范表单 (the same rows with a form's catalogue style ZJMLID), 参考规范立卷建议 (GEPSXZZJCKPopupFrame:
# the standard's suggested categories)
HAND['Editor.XZDBGFZLFL'][0] = HAND['Editor.XZDBGFZLFL'][0][:2] + (HAND['Editor.XZDBGFZLFL'][0][2].replace(
    'PID, JG', 'PID, null as ZJMLID, JG').replace('DBGFFLMXID as PID, 1', 'DBGFFLMXID as PID, ZJMLID, 1'), None)
# a volume's new catalogue entry takes the standard's form catalogue style (GEPSJGZLZJMLDetailFrame.DoAfterInsertML): its
# built-in copy (SFNZ), the seeded one for an archive without a standard
HAND['Module.GetDefaultBDMLYS'] = [('Result', None, 'select ZJMLID as ResultID, ZJMLID, MC, JMPZ from JG_DBGF_ZJML where SFNZ = True '
                                    'and IsNull(DBGFID, 0) = IsNull(@DBGFID, 0)', None)]
HAND['Editor.XZZJCKFL'] = [('JG_DBGF_ZJMB', None, 'select * from JG_DBGF_ZJMB where BillID = @DBGFID', None)]
# its pickers: the organisations right under the module's (选择下级单位), the partner units (选择分包单位)
# The accrual bill's rental periods (GEPSZLJXYTDFrame.SyncToDetails): the machine rows of the contract's entry bills, from
# their rental start (QZRQ), or the day after the contract's last other accrual (YTDID: the bill itself) or the line's
# last settlement, whichever is later, to the accrual date, at the contract line's rental price for the machine.
_YTJS = ('IsNull(ZL_JXYTD.YTRQ[(ZLHTID = @ZLHTID) and (JXYTDID <> @YTDID)].Max, 0)', 'IsNull(JX_ZLJSD_ZLMX.JSRQ[JCDMXID = ?JCDMXID].Max, 0)')
_YTKS = 'IIF(%s + 1 > QZRQ, %s + 1, QZRQ)' % (('IIF(%s > %s, %s, %s)' % (_YTJS * 2),) * 2)
HAND['MODULE.JXZLYTD.InitDetailData'] = [('CCMX', None, 'select JCDMXID, JXID, %s as KSRQ, @YTRQ as JSRQ, Round(@YTRQ - %s) + 1 as TJGZL, '
                                          'JX_ZLHT_MX.ZLDJ[(BillID = @ZLHTID) and (JXID = ?JXID)].Max as ZLDJ from JX_JCD_MX '
                                          'where (~BillID.ZLHTID = @ZLHTID) and (%s <= @YTRQ)' % (_YTKS, _YTKS, _YTKS), None), ('TZKJ', None, None, None)]
# The rental settlement's machine picker (选择租赁机械设备, GEPSZLJXJSD_ZLMXFrame.DoHandleSelectJXs): the machine rows of
# the contract's entry bills (ZLHTID, the settlement's), and their rental lines from their rental start (QZRQ), or the day
# after the line's last other settlement, to the settlement date (JSRQ), at the contract line's price for the machine;
# the picked rows are the popup's table Result. No stop, overtime or depreciation rows (no screen stores them).
_JSKS = 'IIF(IsNull(%s, 0) + 1 > QZRQ, IsNull(%s, 0) + 1, QZRQ)' % (('JX_ZLJSD_ZLMX.JSRQ[(JCDMXID = ?JCDMXID) and (ZLJSDID <> @JXJSDID)].Max',) * 2)
HAND['MODULE.JXZLJSD.ZCJX'] = [('JX_JCD_MX', None, 'select * from JX_JCD_MX where ~BillID.ZLHTID = @ZLHTID', None),
                               ('ZLMX', None, 'select JCDMXID, JXID, %s as KSRQ, @JSRQ as JSRQ, Round(@JSRQ - %s) + 1 as TJGZL, '
                                'JX_ZLHT_MX.ZLDJ[(BillID = @ZLHTID) and (JXID = ?JXID)].Max as ZLDJ, NullString as JFDW, NullInteger as XZ '
                                'from JX_JCD_MX where (~BillID.ZLHTID = @ZLHTID) and (%s <= @JSRQ)' % (_JSKS, _JSKS, _JSKS), None)] \
    + [(t, None, None, None) for t in ('JBMX', 'TZKJ', 'TZBC', 'DJMX', 'JX_JXZD')]
# The rental-out settlement's picker (GEPSCZJXJSD_ZLMXFrame.DoHandleSelectJXs): the rental-out exit lines (no screen
# stores them or their rental lines).
HAND['MODULE.CZJXJSD.CZJX'] = [(t, None, None, None) for t in ('JX_CZCCD_MX', 'ZLMX', 'JBMX', 'TZKJ', 'TZBC', 'DJMX', 'JX_JXZD')]
HAND['MODULE.XMSWSGTJ.XJJG'] = [('Org', None, '(%s = @ContextOrgID) and (Type <> Org.PROJDEPART)' % up_org(''), 'OrgID;OrgPID;Code;Name;Type')]
HAND['MODULE.XMSWSGTJ.FBDW'] = [('HZDW', None, 'GLJGID is null', 'HZDWID;BM;MC;LX;GLJGID')]  # (the filter reads the fields returned)
# the process-documents catalogue rows of the unit project DWGCID (of BZJGID when given), named by their standard form,
# with their documents' count (选择过程资料分类, GEPSXZGCZLMLFrame); a row's documents (选择过程资料, GEPSXZGCZLFrame) and
# the documents of the rows picked (GEPSJGZLZJMLDetailFrame.DoHandleGCZLFLSelectedRecord)
HAND['Editor.GCZLZJ.XZGCZLML'] = [('QueryResult', 'JG_ZLDJ_MX', 'select ZLDJMXID, ZJMLID, LX, ~DBGFFLZLID.MC as MC, JG_ZLDJ_ZL.ZLDJZLID['
                                   'ZLDJMXID = ?ZLDJMXID].Count as BDCount, False as HasSelected from JG_ZLDJ_MX where (~BillID.DWGCID = '
                                   '@DWGCID) and ((@BZJGID = 0) or (~BillID.BZJGID = @BZJGID))', None)]
HAND['Editor.GCZLZJ.GCZL'] = [('JG_ZLDJ_ZL', None, 'select ZLDJZLID, ZLDJMXID, MC as WJMC, MC, FileID, False as HasSelected from JG_ZLDJ_ZL '
                               'where ZLDJMXID = @ZLDJMXID', None)]
HAND['Module.GetGCZLMX'] = [('JG_ZLDJ_ZL', None, 'ZLDJMXID in [@ZLDJMXIDs]', None)]
HAND['MODULE.ZJSZJH.FGF'] = HAND['MODULE.XMSWSGTJ.FBDW']  # the fund plan's payees (选择分供商/选择分供方: DoHandleSelectedGYS)
# The transfer settlement: its tables; its on-site rows (CL_ZCMX, the batches' ZCMXID) are the transfer and return rows (no stock
# posting), shown and never saved; a row in the material's own unit has DWHSID 0, as src's DeleteHZCLMX matches a line's GetAsInteger.
HAND['MODULE.CLDBJSD'] = [(t, None, None, None) for t in 'CL_DBJSD CL_DBJSD_DJMX CL_DBJSD_CLMX CL_DBJSD_CLHZ CL_DBJSD_PCMX CL_KFDBD CL_TKD CL_CLZD CL_DWHSZD CB_CBKMZD DJ Org'.split()] \
    + [('CL_ZCMX', 'CL_KFDBD_MX', ' union all '.join("select %s as ID, %s as ZCMXID, ~BillID.DJID as DJID, ~BillID.~DJID.DJLX as DJLX, CLID, IsNull(DWHSID, 0) as DWHSID, IsNull(DJ, 0) as BZDJ, SL, "
        "SL as BZSL, NullInteger as ZCMXPID, 1 as ZCLX from %s" % (k, k, t) for k, t in (('DBDMXID', 'CL_KFDBD_MX'), ('TKDMXID', 'CL_TKD_MX'))), None)]
# The return bill: its tables; its on-site rows (CL_ZCMX) are the issue rows, shown and never saved.
HAND['MODULE.CLTKD'] = [(t, None, None, None) for t in 'CL_TKD CL_TKD_MX CL_CLZD CL_CLLBZD CL_DWHSZD CB_CBKMZD HZDW DJ Org'.split()] \
    + [('CL_ZCMX', 'CL_CKD_MX', "select CKDMXID as ZCMXID, ~BillID.DJID as DJID, 'CLCKD' as DJLX, CLID, DWHSID, CBKMID, DJ as BZDJ, "
        "CKSL as SL, CKSL as BZSL from CL_CKD_MX", None)]
# The revolving-material exit bill: its tables and the lease contracts its header picks (BillInfo.LEF), and the summary its
# pages rebuild (CLHZ: shown, filled by the client).
HAND['MODULE.CLZLCCD'] = [(t, None, None, None) for t in 'CL_ZLCCD CL_ZLCCD_MX CL_ZLCCD_WXXMX CL_ZLHT CL_ZLHT_WXXMX CL_CLZD CL_CLLBZD CL_DWHSZD CB_CBKMZD DJ Org'.split()] \
    + [('CLHZ', 'CLHZ', 'False', None)]
# The stop notice: its contract (BillInfo.LEF) and the contract's lines, whose materials on site its page 材料汇总 sums.
HAND['MODULE.ZLZZCLTZD'] = [(t, None, None, None) for t in 'ZL_ZZCLTZD CL_ZLHT CL_ZLHT_CLMX CL_CLZD DJ Org'.split()] + [('CLHZ', 'CLHZ', 'False', None)]
# The stock count: its tables (those of its module entry) and its 材料汇总 (CLHZ: shown, filled by the client).
HAND['MODULE.CLKFPDD'] = [(t, None, None, None) for t in 'CL_PDD CL_PDD_MX CL_KFZD CB_CBKMZD CL_CLLBZD CL_CLZD CL_DWHSZD DJ Org'.split()] + [('CLHZ', 'CLHZ', 'False', None)]
# An issue bill after its save (GEPSCLCKDDetailFrame.OnAfterSave, NeedUpdateCLPC): its lines and the batch rows the server
# posted for it (CL_ZKMX by the bill's DJID); the dictionaries it copies come with the rows' fields.
HAND['MODULE.CLCKD.UpdatePC.sml'] = [('CL_CKD_MX', None, 'BillID = AsFloat(@BillID)', None), ('CL_ZKMX', None, 'select * from CL_ZKMX where DJID = CL_CKD.DJID[CKDID = AsFloat(@BillID)].Max', None)] \
    + [(t, None, 'False', None) for t in ('HZDW', 'DJ', 'CL_CLZD', 'CL_DWHSZD', 'CL_JGTCD_MX')]
# The material purchase plan: its tables, and the category summary its page 材料类别汇总 rebuilds (shown, never saved).
HAND['MODULE.CLCGJH'] = [(t, None, None, None) for t in 'CL_CGJH CL_CGJH_MX CL_CLZD CL_CLLBZD OrgOption DJ Org'.split()] \
    + [(t, t, 'False', None) for t in ('CLLB_LBHZ', 'CL_LBHZ', 'tmpCL_LBHZ')]
# The material need plan: its tables (those of its module entry), and the summaries its page 材料汇总 rebuilds (shown, never saved).
HAND['MODULE.CLXYJH'] = [(t, None, None, None) for t in 'CL_XYJH CL_XYJH_MX CB_CBKMZD CL_CLZD CL_CLLBZD CL_DYD_XYMX CL_DYD DJ Org'.split()] \
    + [(t, t, 'False', None) for t in ('CL_LBHZ', 'CLLB_LBHZ')]
# The material ledgers (GEPSWZTZFrame): the tree of the organisation's ledgers (T: their year, period and bill; a year
# node per year, ID -NF; a period node per ledger, ID its key), shown and changed, never saved; the tables 新建台帐 saves
# through. JZMX: the rows of the organisation's bills dated up to CXJSRQ that no ledger of T carries yet (DJJZMX).
def wztz_tree(t, k, mx):
    org = '~DJID.BZJGID = @ContextOrgID'
    return [('TZML_Result', None, 'select -NF as ID, 1 as Type, NF, True as Loaded from %s where %s group by NF union all select %s as ID, '
             '-NF as PID, 2 as Type, %s as TZID, NF, ZQ, ZQMS, DJID, False as Loaded from %s where %s' % (t, org, k, k, t, org), None),
            ('DJ', None, 'select * from DJ where (BZJGID = @ContextOrgID) and %s.%s[DJID = ?DJID].Exist' % (t, k), None)] + [
        (x, None, 'False', None) for x in [t, 'DJJZMX'] + mx]
def wztz_new(p, t):
    return ('(%s~DJID.BZJGID = @OrgID) and (%s~DJID.BZRQ <= @CXJSRQ) and not DJJZMX.DJJZMXID[(DJID = ?%sDJID) and %s.DJID[(DJID = ?JZDJID) and '
            '(~DJID.BZJGID = @OrgID)].Exist].Exist' % (p, p, p, t))  # (a deleted ledger, its DJ row gone, books none)
# a material ledger's rows: receipts (增加), issues, returns, losses and transfers (减少) at the row's price, the issues
# returned to stock (CLTKD) taken off the issues; a concrete
# ticket's concrete (its supply contract line's material) and a direct in/out bill's (CLZRZCD) rows are received and used on
# site (both); the tickets' surcharges
_SJZ = [('CL_RKD_MX', 'CLID', 'SL', '0'), ('CL_CKD_MX', 'CLID', '0', 'CKSL'), ('CL_TKD_MX', 'CLID', '0', '0 - SL'), ('CL_THD_MX', 'CLID', '0', 'SL'),
        ('CL_KFBSD_MX', 'CLID', '0', 'SL'), ('CL_KFDBD_MX', 'CLID', '0', 'SL'), ('CL_ZRZCD_MX', 'CLID', 'BZSL', 'BZSL'),
        ('CL_SHXP', '~SHHTMXID.CLID', 'SL', 'SL')]
HAND['MODULE.CLSJZ.Tree'] = wztz_tree('CL_SJZ', 'SJZID', ['CL_SJZ_CLMX', 'CL_SJZ_SHFJFMX'])
HAND['MODULE.CLSJZ.JZMX'] = [
    ('CLMX', None, ' union all '.join('select %sDJID as DJID, %s as CLID, %sModuleCode as ModuleCode, %sBZRQ as RQ, DJ, %s * 1.0 as ZJSL, '
                                      '%s * DJ as ZJJE, %s * 1.0 as JSSL, %s * DJ as JSJE from %s where %s' % (
        p, c, p + '~DJID.', p + '~DJID.', z, z, j, j, m, wztz_new(p, 'CL_SJZ')) for m, c, z, j in _SJZ for p in ['' if m == 'CL_SHXP' else '~BillID.']), None),
    ('SHFJFMX', None, 'select ~SHXPID.DJID as DJID, ~SHXPID.~SHHTMXID.CLID as CLID, SHFJFID, DJ, ~SHXPID.SL as SL, DJ * ~SHXPID.SL as JE '
                      'from CL_SHXP_SHFJF where %s' % wztz_new('~SHXPID.', 'CL_SJZ'), None)]
HAND['MODULE.ZYZZCLTZ.Tree'] = wztz_tree('CL_ZYZZCLTZ', 'ZYZZCLTZID', ['CL_ZYZZCLTZ_KFMX', 'CL_ZYZZCLTZ_XCMX'])
# The ledger screens' pages (their module model, one per tree node): the material categories with their top category
# (LevelCLLBID), the periods of the year NF's ledgers, per period and category the ledgers' amounts with the opening
# (QC: the earlier ledgers' rows); the current ledger's (TZID) materials of the node's category with their opening and
# its rows. The sums (CLLBs, CLLBTree_Sum, LBMXZ_SUM) are filled by the screen.
_TZ = '(~SJZID.~DJID.BZJGID = @ContextOrgID) and (~SJZID.NF * 100 + ~SJZID.ZQ < %s)'
_LB = '((@CLLBID is null) or (~CLID.CLLBID = @CLLBID) or IsChildRecord(~CLID.~CLLBID.CLLBPID, @CLLBID))'
# (a material's opening: the ledgers of earlier periods and those made before it of its own period)
_TZP = 'CL_SJZ.NF[SJZID = @TZID].Max * 100 + CL_SJZ.ZQ[SJZID = @TZID].Max + IIF(SJZID < @TZID, 1, 0)'
def wztz_model(lbmxz, clmxz, djmxz):
    return [('CLLBTree', None, 'select CLLBID, CLLBPID, BM, MC, Level, True as IsShow, 3 as Type, CL_CLLBZD.CLLBID[((CLLBID = ?CLLBID) or '
             'IsParentRecord(CLLBPID, ?CLLBID)) and (CLLBPID is null)].Max as LevelCLLBID from CL_CLLBZD', None),
            ('CLLBLevel', None, 'select CL_CLLBZD.Level[CLLBPID is null].Min as CLLBLevel from SystemOption', None),
            ('ZQ', None, 'select ZQ from CL_SJZ where (NF = @NF) and (~DJID.BZJGID = @ContextOrgID) group by ZQ order by ZQ', None),
            ('LBMXZ', None, lbmxz, None), ('CLMXZ', None, clmxz, None), ('DJMXZ', None, djmxz, None), ('CL_CLZD', None, None, None),
            ('DJ', None, 'select * from DJ where CL_SJZ_CLMX.SJZCLMXID[(SJZID = @TZID) and (DJID = ?DJID)].Exist', None)] + [
        (t, None, 'False', None) for t in ('CLLBs', 'CLLBTree_Sum', 'LBMXZ_SUM')]
HAND['MODULE.CLSJZ'] = wztz_model(
    'select ~SJZID.ZQ as ZQ, ~CLID.CLLBID as CLLBID, Sum(ZJSL) as ZJSL, Sum(ZJJE) as ZJJE, Sum(JSSL) as JSSL, Sum(JSJE) as JSJE, '
    'CL_SJZ_CLMX.ZJJE[(~CLID.CLLBID = ?~CLID.CLLBID) and %s].Sum - CL_SJZ_CLMX.JSJE[(~CLID.CLLBID = ?~CLID.CLLBID) and %s].Sum as QCJE '
    'from CL_SJZ_CLMX where (~SJZID.NF = @NF) and (~SJZID.~DJID.BZJGID = @ContextOrgID) group by ZQ, CLLBID' % ((_TZ % '?~SJZID.NF * 100 + ?~SJZID.ZQ',) * 2),
    'select CLID, %s as QCSL, %s as QCJE from CL_SJZ_CLMX where (SJZID = @TZID) and %s group by CLID' % (
        ' - '.join('CL_SJZ_CLMX.%s[(CLID = ?CLID) and %s].Sum' % (f, _TZ % _TZP) for f in ('ZJSL', 'JSSL')),
        ' - '.join('CL_SJZ_CLMX.%s[(CLID = ?CLID) and %s].Sum' % (f, _TZ % _TZP) for f in ('ZJJE', 'JSJE')), _LB),
    'select CLID, DJID, ModuleCode, RQ, DJ, ZJSL, ZJJE, JSSL, JSJE from CL_SJZ_CLMX where (SJZID = @TZID) and %s order by RQ' % _LB)
# The purchase settlement's model; its stock rows (CL_ZKMX, the batches' ZKMXID) are the receipt rows (no stock posting
# here), whose bill and quantities removing a picked receipt reads (PurchaseSettlementBillDetailFrame.DeleteHZCLMX, DeletePCCLMX).
# The materials, cost subjects and units its pages name (CLMX.GSF: ~CLID.MC, ~CBKMID.MC; GEPSCLCGJSD_CLMXFrame: ~DWHSID.HSXS).
# the wage template editor (WorkerTemplateFrame) keeps each person's wage items (RY_GZ, GetDetailRecords of RY) in step:
# the persons of the organisation's roster (FB_ZYGR) that have wage items (GEPSZYGRHelper.InsertRecord adds to a person's
# existing ones; subcontract staff have none), filtered once RY_GZ is loaded; the system template and the org's own
_ZYGR = 'FB_ZYGR.ZYGRID[(RYID = ?RYID) and (JGID = @ContextOrgID)].Exist'
# ZYGRGZ's 选择人员 (edtrSelectRY of both its pages, ModuleCode MODULE.ZYGRGZ.RY): the organisation's own workers (its roster)
# with their wage items, which DoAddRY reads; not every person, subcontract staff and other organisations' included
HAND['MODULE.ZYGRGZ.RY'] = [('RY', None, 'select * from RY where ' + _ZYGR, None), ('RY_GZ', None, 'select * from RY_GZ where ' + _ZYGR, None)]
HAND['EDITOR.ZYGR.GZMBGL'] = [('RY_GZ', None, 'select * from RY_GZ where ' + _ZYGR, None), ('ZY_GZMB', None, '(JGID is null) or (JGID = @ContextOrgID)', None),
                              ('RY', None, 'select * from RY where RY_GZ.GZID[RYID = ?RYID].Exist and ' + _ZYGR, None)]
HAND['MODULE.CLCGJSD'] = [(t, None, None, None) for t in 'CL_CGJSD CL_CGJSD_DJMX CL_CGJSD_CLMX CL_CGJSD_CLHZ CL_CGJSD_PCMX CL_RKD CL_THD CL_ZRZCD DJ Org CL_CLZD CB_CBKMZD CL_DWHSZD'.split()] \
    + [('CL_ZKMX', 'CL_RKD_MX', ' union all '.join('select %s as ID, %s as ZKMXID, ~BillID.DJID as DJID, CLID, DWHSID, IsNull(DJ, 0) as BZDJ, %s as SL from %s' % (k, k, q, t)
                                                     for k, t, q in CGJS_MX), None)]
HAND['MODULE.ZYZZCLTZ'] = [(t, s_, 'False' if t in ('LBMXZ', 'CLMXZ', 'DJMXZ') else f, x) for t, s_, f, x in HAND['MODULE.CLSJZ']]
TEMP = {('OrgShow', 'Org'), ('HSDX', None), ('ZQ', 'SystemOption'), ('ModuleList', None), ('CLHZ', 'CLHZ'), ('TZML_Result', None), ('CL_ZKMX', 'CL_RKD_MX'), ('CL_ZCMX', 'CL_KFDBD_MX'), ('CL_ZCMX', 'CL_CKD_MX'), ('CLLB_LBHZ', 'CLLB_LBHZ'), ('CL_LBHZ', 'CL_LBHZ'), ('tmpCL_LBHZ', 'tmpCL_LBHZ')}  # shown and changed, never saved
# The surcharges' cost subject links (MODULE.SPHNTFJFZDCBKMGJ, ConcreteSurchargeCostMappingFrame): each surcharge with the
# module's organisation's own link (SHFJFZDCBKMGJ, BZJGID) as its subject and remark, as SHJSD reads it (Module.SHFJF.
# SyncFJFCBKM); shown, never saved: src's HandlKMGJ and DoAfterUpdateBZ write the link rows.
_KMGJ = "SHFJFZDCBKMGJ.%s[(SHFJFID = ?SHFJFID) and (BZJGID = @ContextOrgID)].Max as %s"
HAND['MODULE.SPHNTFJFZDCBKMGJ'] = [('CL_SHFJFZD', 'CL_SHFJFZD', 'select SHFJFID, BM, MC, %s, %s from CL_SHFJFZD' % (_KMGJ % ('CBKMID', 'CBKMID'), _KMGJ % ('BZ', 'KMGJBZ')), None),
                                   ('SHFJFZDCBKMGJ', None, 'BZJGID = @ContextOrgID', None), ('CB_CBKMZD', None, None, None), ('Org', None, None, None)]
TEMP.add(('CL_SHFJFZD', 'CL_SHFJFZD'))
# The uses' cost subject links (MODULE.YTCBKMGJ, GEPSYTCBKMGJFrame): each use with the module's organisation's own link
# (ZY_YTZDKMGJ, BZJGID), else the dictionary's subject; shown, never saved: src's DoAfterUpdateCBKMID writes the link rows.
_YTGJ = 'ZY_YTZDKMGJ.%s[(YTID = ?YTID) and (BZJGID = @ContextOrgID)]'
HAND['MODULE.YTCBKMGJ'] = [('ZY_YTZD', 'ZY_YTZD', 'select YTID, BM, MC, LX, _SeqNo, IsNull(%s.Max, CBKMID) as CBKMID, %s.Exist as IsSelf from ZY_YTZD'
                            % (_YTGJ % 'CBKMID', _YTGJ % 'YTZDKMGJID'), None),
                           ('ZY_YTZDKMGJ', None, 'BZJGID = @ContextOrgID', None), ('CB_CBKMZD', None, None, None)]
TEMP.add(('ZY_YTZD', 'ZY_YTZD'))
# Likewise the materials and machines of their link screens (MODULE.CLZYCBKMGJ, MODULE.JXZYCBKMGJ): each with the
# organisation's own link (CL_CLKMGJ, JX_JXKMGJ; IsSelf: not taken from the parent), else its category's link there (src
# drops the links of the items that follow their category), else the link of the unit above or the one above that (as
# 恢复默认值 reads them, GetParentData), else the dictionary's subject.
_UP_ORG = 'Org.OrgPID[OrgID = @ContextOrgID].Max'
_SUBJECTS = OrderedDict()  # dictionary -> the select of its rows' subjects at the organisation @ContextOrgID, as its link screen shows them
for _c, _t, _k, _gj, _id, _lk, _lgj, _f, _d in (
        ('MODULE.CLZYCBKMGJ', 'CL_CLZD', 'CLID', 'CL_CLKMGJ', 'CLKMGJID', 'CLLBID', 'CL_LBKMGJ',
         'BCBM BM BZJGID CLLBID GGXH MC FYXFLID _SeqNo CBKMMC TXCS JLDW GG XH CZ XEJB GLJB BZ', 'CB_CBKMZD CL_CLLBZD CL_CLKMGJ CL_LBKMGJ'),
        ('MODULE.JXZYCBKMGJ', 'JX_JXZD', 'JXID', 'JX_JXKMGJ', 'JXKMGJID', 'JXLBID', 'JX_LBKMGJ',
         'BCBM BM GGXH JXLBID MC BZJGID CBKMMC DataOrgSrcType JLDW BZ', 'JX_JXLBZD JX_JXKMGJ JX_LBKMGJ CB_CBKMZD')):
    _link = lambda gj, k, org, f='CBKMID', x='': '%s.%s[(%s = ?%s) and (BZJGID = %s)%s]' % (gj, f, k, k, org, x)
    _chain = lambda org: 'IsNull(%s.Max, IsNull(%s.Max, IsNull(%s.Max, IsNull(%s.Max, CBKMID))))' % (
        _link(_gj, _k, org), _link(_lgj, _lk, org), _link(_gj, _k, 'Org.OrgPID[OrgID = %s].Max' % org),
        _link(_gj, _k, 'Org.OrgPID[OrgID = Org.OrgPID[OrgID = %s].Max].Max' % org))
    _km = _chain('@ContextOrgID')
    _SUBJECTS[_t] = 'select %s, %s as CBKMID from %s' % (_k, _km, _t)
    if _c == 'MODULE.CLZYCBKMGJ':  # 恢复默认值 (GetParentData): the subjects the screen of the unit above shows
        _lbp = 'CL_LBKMGJ.CBKMID[(CLLBID = ?CLLBID) and (BZJGID = %s)].Max' % PARENT_ORG
        HAND['Module.CLZYCBKMGJ.GetParentData'] = HAND['MODULE.CLZYCBKMGJ.GetParentData'] = [
            ('CL_CLLBZD', None, 'select CLLBID, CLLBPID, %s as CBKMID from CL_CLLBZD' % _lbp, None),
            ('CL_CLZD', None, 'select CLID, CLLBID, %s as CBKMID from CL_CLZD' % _chain(PARENT_ORG), None)]
    HAND[_c] = [(_t, _t, 'select %s, %s, %s as CBKMID, %s.Exist as IsSelf from %s' % (_k, ', '.join(_f.split()), _km,
                 _link(_gj, _k, '@ContextOrgID', _id, ' and not IsNull(IsFromParentOrg, False)'), _t), None)] + [(t, None, None, None) for t in _d.split()]
    TEMP.add((_t, _t))
# The machine categories of that screen likewise (the material ones come from its MODULE.CLZYCBKMGJ.CLLBData).
_lbkm = lambda org: 'JX_LBKMGJ.CBKMID[(JXLBID = ?JXLBID) and (BZJGID = %s)].Max' % org
HAND['MODULE.JXZYCBKMGJ'][1] = ('JX_JXLBZD', 'JX_JXLBZD', 'select JXLBID, BM, JXLBPID, MC, CurOrgVisible, ChildOrgVisible, CBKMMC, _SeqNo, BZ, BCBM, '
                                'IsNull(%s, IsNull(%s, IsNull(%s, CBKMID))) as CBKMID, JX_LBKMGJ.LBKMGJID[(JXLBID = ?JXLBID) and (BZJGID = @ContextOrgID) '
                                'and not IsNull(IsFromParentOrg, False)].Exist as IsSelf from JX_JXLBZD'
                                % (_lbkm('@ContextOrgID'), _lbkm(_UP_ORG), _lbkm('Org.OrgPID[OrgID = %s].Max' % _UP_ORG)), None)
TEMP.add(('JX_JXLBZD', 'JX_JXLBZD'))
HAND['CLLBData.sml'] = [('CL_CLLBZD', None, None, None), ('CB_CBKMZD', None, None, None)]  # MODULE.CLZD's categories and the subjects its links take (SyncCBKMZDTable)
# The subjects an organisation's bills take (CostSubjectLinks): a dictionary's rows as a model of an organisation under the
# group loads them carry the subject its link screen shows (GEPSServiceAgent), which a bill line reads as ~CLID.CBKMID,
# ~JXID.CBKMID, ~YTID.CBKMID (GEPSAssignDefaultCBKMTrigger); the group's keep the dictionary's.
_SUBJECTS['ZY_YTZD'] = 'select YTID, IsNull(%s.Max, CBKMID) as CBKMID from ZY_YTZD' % (_YTGJ % 'CBKMID')
HAND['CostSubjectLinks'] = [(t, None, sql + ' where Org.OrgID[(OrgID = @ContextOrgID) and (OrgPID is not null)].Exist', None) for t, sql in _SUBJECTS.items()]
# 设置受控材料 (MODULE.GKCS_SKCL, GEPSGKCS_SKCLFrame): its list (CL_CLZD) holds the materials the module's organisation
# controls (its DesSZJG rows, which 选择字典材料 adds and 删除 removes with their OrgOption_SKCLMX rows); shown, never
# saved: 删除 takes a material off the list, not out of the dictionary; its category (CLLBMC) is the one above it at the
# level of 材料类别显示层次 (XSJB; its own when higher), which 查询 applies.
SKCL = ('select CLID, BM, MC, GGXH, CZ, JLDW, CLLBID, CL_CLLBZD.MC[_LevelCode = Copy(?~CLLBID._LevelCode, 1, 3 * @XSJB)].Max as CLLBMC '
        'from CL_CLZD where CLID in %s')
HAND['MODULE.GKCS_SKCL'] = [(t, None, 'OrgID = @ContextOrgID' if t in ('DesSZJG', 'OrgOption_SKCLMX') else None, None)
                            for t in 'DesSZJG OrgOption_SKCLMX OrgOption CL_CLLBZD DJ Org'.split()] + [('CL_CLZD', 'CL_CLZD', SKCL % 'DesSZJG.CLID[OrgID = @ContextOrgID]', None)]
TEMP.add(('CL_CLZD', 'CL_CLZD'))
# 设置受控材料 of 部位计划 and 总量计划 (MODULE.GKCSSKCL_BWJH, MODULE.GKCSSKCL_ZJH: GKLX 1 and 2, GEPSGKCS_SKCLFrame.OnInitialize), the
# popups of JGCSSZ's 管控参数设置: the list and controlled rows of the organisation's materials of that kind.
for _c, _k in (('MODULE.GKCSSKCL_BWJH', 1), ('MODULE.GKCSSKCL_ZJH', 2)):
    _f = '(OrgID = @ContextOrgID) and (GKLX = %d)' % _k
    HAND[_c] = [(t, s, _f if t == 'OrgOption_SKCLMX' else f, x) for t, s, f, x in HAND['MODULE.GKCS_SKCL'][:-1]] + [('CL_CLZD', 'CL_CLZD', SKCL % ('OrgOption_SKCLMX.CLID[%s]' % _f), None)]
# The production plans' models (GEPSSCJHTJFrame): the bills with their rows, the unit works, and the organisations shown
# (OrgShow: the organisation tree with the amounts of the bill's organisation rows; ZY_SXZD: the stages a unit work's 部位 is
# picked from); statistics also read the month's plans.
ORGSHOW = ('OrgShow', 'Org', None, 'OrgID;OrgPID;XMID;DeployID;Name;Type;_LevelCode;_SeqNo;Visible;HasChildren;CanSB;JZMJ;JE1;JE2;JE3;JE4;NeedGather')
for _x in ('YDSCJH', 'JDSCJH', 'NDSCJH', 'YDSCTJ'):
    HAND['MODULE.' + _x] = [(t, None, "SXLBMC = '部位工程'" if t == 'ZY_SXZD' else None, None) for t in ('SC_%s SC_%s_MX SC_%s_JGMX SC_%s_CZMX' % ((_x,) * 4)).split()
                            + (['SC_YDSCJH', 'SC_YDSCJH_MX'] if _x == 'YDSCTJ' else [])
                            + 'XM_DWGC XM ZY_SXZD CurState DJ Org'.split()] + [ORGSHOW]

schema = {}
sch = open('src/Config/Schema.xml', encoding='utf-8').read()
for name, body in re.findall(r'<Table Name="([^"]+)"[^>]*>(.*?)</Table>', sch, re.S):
    schema[name.upper()] = (name, {f.upper(): f for f in re.findall(r'Field Name="([^"]+)"', body)})
modules = [dict(re.findall(r'(\w+)="([^"]*)"', a)) for a in re.findall(r'<Module ([^>]*)/>', open('src/Config/Modules.xml', encoding='utf-8').read())]
code_of_key = defaultdict(set)  # frame key -> the codes deployed on it (make_modules.py DEPLOYED_AS: several)
for m in modules:
    code_of_key[m['FrameKey']].add(m['Code'])
# The supplier directories (GEPSGYSWithLBFrame): the categories of the directory's kind only (GYSLX, the parameter the
# frame gives its model, as GEPSGYSLBZDFrame's LX), so a new or imported unit joins a category of its own kind and each
# directory lists its own (the list shows the units of the current category).
# Their list rows (HZDW_ML) are the units whose state (HZDW.PDZT; none: 合格, as GEPSHZDW_PDXXDetailFrame.SetDefaultValue)
# the 评价状态 box ticks: PDZTs "[1,3,]" (its ticked indices + 1, GetPDZTs); none given (SyncGYS): every unit.
PDZTS = ("(@PDZTs is null) or (Pos('[' + AsString(IsNull(~HZDWID.PDZT, 1)) + ',', @PDZTs) "
         "+ Pos(',' + AsString(IsNull(~HZDWID.PDZT, 1)) + ',', @PDZTs) > 0)")
for m in modules:
    if m['FrameKey'] == 'TGEPSGYSWithLBFrame':
        HAND[m['Code']] = [(t, None, 'LX = @GYSLX' if t == 'ZY_HZDWLBZD' else PDZTS if t == 'HZDW_ML' else None, None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
# 合作单位 and 带工程信息的供应商 (GEPSHZDWFrame, no category tree) list the units of their kind (GYSLX, which src gives their
# model and a new unit takes), as their organisation tree counts.
for m in modules:
    if m['FrameKey'] in ('TGEPSHZDWFrame', 'TGEPSHZDWWithXYHZFFrame'):
        HAND[m['Code']] = [(t, None, '~HZDWID.LX = @GYSLX' + (' and (%s)' % PDZTS if m['FrameKey'] == 'TGEPSHZDWWithXYHZFFrame' else '')
                            if t == 'HZDW_ML' else None, None) for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
# The supplier category screens (GEPSGYSLBZDFrame): the categories of the screen's kind only (its LX parameter, GYSLX).
for m in modules:
    if m['FrameKey'] == 'TGEPSGYSLBZDFrame':
        HAND[m['Code']] = [(t, None, 'LX = @LX' if t == 'ZY_HZDWLBZD' else None, None) for t in (m['MainTable'], 'DJ', 'Org')]
# 带类别的供应商初评 evaluates its GYSLX's suppliers (1, Module.xml): its tree lists the categories of the directory 加入名录 adds to
HAND['MODULE.GYSCPWithLB.HZDWLBZD.sml'] = [('ZY_HZDWLBZD', None, 'LX = 1', None)]
# its list: the evaluations of the units of the tree's current category (src's argument GYSLBID, 0 with none; the units first: the filter reads them)
for m in modules:
    if m['Code'] == 'MODULE.GYSCPWithLB':
        HAND[m['Code']] = [(t, None, '~HZDWCPID.HZDWLBID = @GYSLBID' if t == m['MainTable'] else None, None)
                           for t in (m['DetailTables'] + ';' + m['MainTable'] + ';DJ;Org').split(';')]
# The own-worker rosters (GEPSZYGRMCFrame): the workers of the module's organisation (FB_ZYGR.JGID, as a new one takes).
for m in modules:
    if m['Code'] in ('MODULE.ZYGRMC', 'MODULE.FBZYGRMC'):
        HAND[m['Code']] = [(t, None, 'JGID = @ContextOrgID' if t == 'FB_ZYGR' else None, None) for t in (m['DetailTables'] + ';DJ;Org').split(';')]
# The worker screens' 工种 (RY.GZID) and the trade names the roster import matches (SyncSXZD) are the attribute entries of
# the category 工种.
for m in modules:
    if m['Code'] in ('MODULE.ZYGRMC', 'MODULE.FBZYGRMC', 'MODULE.XMZYGRMC', 'MODULE.ZYGRGL', 'MODULE.FBRYMC', 'MODULE.JZFBRYMC'):
        HAND[m['Code']] = [(t, s, "SXLBMC = '工种'" if t == 'ZY_SXZD' else f, x) for t, s, f, x in HAND.get(m['Code'], [(t, None, None, None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';') if t])]
# The project's own-worker roster (GEPSXMZYGRMCFrame, on XM_GLRY) lists the module organisation's workers, as ZYGRMC.
HAND['MODULE.XMZYGRMC'] = [(t, s, 'JGID = @ContextOrgID' if t == 'XM_GLRY' else f, x) for t, s, f, x in HAND['MODULE.XMZYGRMC']]
# 系统参数设置 also loads the payment requests' and fund plans' fee rows that name a payment type (System_ZJZFLXOption.ExistRelation).
HAND['MODULE.XTCSSZ'] = [(t, None, None, None) for t in 'SystemOption CBLXCSFSOption CB_CBKMLXZD System_ZJZFLXOption DJ Org QT_FKSQD ZJ_SZJH_QTFYZFMX Module'.split()]
# 分包安全管理 (GEPSFBWDGLFrame, its contracts HT as its Module.xml names them) lists the module organisation's own contracts.
HAND['MODULE.FBWDGL'] = [(t, None, '~DJID.BZJGID = @ContextOrgID' if t == 'HT' else None, None) for t in 'DJ Org ZDYDJ HZDW HT'.split()]
# 安全责任划分 (GEPSAQZRHFFrame stamps a new division with the module organisation, JGID) lists that organisation's own
# divisions: its 选择规范 refuses a standard already loaded, and a joint check (DBJC) takes the items of its organisation's.
HAND['MODULE.AQZRHF'] = [(t, None, 'JGID = @ContextOrgID' if t == 'AQ_ZRHF' else None, None) for t in
                        'AQ_ZRHF AQ_JCGF_JCX AQ_ZRHF_JCX AQ_JCGF_JCXM AQ_ZRHF_JCXM AQ_JCGF DJ Org'.split()]
# The subcontract workers' roster (FBRYMC) lists the module organisation's own subcontracts, as the roster screens their workers
# (DJ loads first: the filter reads the contract's bill).
HAND['MODULE.FBRYMC'] = sorted([(t, s, '~DJID.BZJGID = @ContextOrgID' if t == 'FB_HT' else f, x) for t, s, f, x in HAND['MODULE.FBRYMC']],
                               key=lambda r: r[0] != 'DJ')
# ZYGRGL's 选择人员 and 删除人员 show where an organisation is above the module's (SystemOption.AncestorExist, as its frame reads);
# it lists the module organisation's workers, those its 选择人员 gives JGID (as ZYGRMC's).
HAND['MODULE.ZYGRGL'] = [(t, s, 'select SystemOptionID, Org.OrgID[(OrgID = @ContextOrgID) and (OrgPID is not null)].Exist as AncestorExist '
                          'from SystemOption' if t == 'SystemOption' else 'JGID = @ContextOrgID' if t == 'FB_ZYGR' else f, x) for t, s, f, x in HAND['MODULE.ZYGRGL']]
# The own workers' wage bill: the wage template its new bill copies (GEPSZYGRGZFrame.CopyGZMB) is the organisation's own, the
# system's where it has none (each item once on the wage page).
for m in modules:
    if m['Code'] == 'MODULE.ZYGRGZ':
        HAND[m['Code']] = [(t, None, '(JGID = @ContextOrgID) or (JGID is null) and not ZY_GZMB.GZMBID[JGID = @ContextOrgID].Exist' if t == 'ZY_GZMB' else None, None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
# The labour subcontract's 分包单位 (YFID) lists the labour subcontractors, HZDW.LX 3 (GEPSModelTypes.HZDW_LWFBS, as FKSQD
# reads a payee's kind), not every unit and the organisations' own; the specialist one's the specialist ones (4, HZDW_ZYFBS);
# the machine lease and purchase contracts' 乙方 the machine suppliers (2, HZDW_SBGYS); the material purchase contract's the
# material suppliers (1, HZDW_WZGYS).
HT_KIND = {'MODULE.LWFBHT': 'LX = 3', 'MODULE.ZYFBHT': 'LX = 4', 'MODULE.JXZLHT': 'LX = 2', 'MODULE.JXGZHT': 'LX = 2', 'MODULE.CLCGHT': 'LX = 1'}
for m in modules:
    if m['Code'] in HT_KIND:
        HAND[m['Code']] = [(t, None, HT_KIND[m['Code']] if t == 'HZDW' else None, None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
# The subcontract slips' 分包合同 (FBHTID) lists the subcontracts of the slip's kind (LWFBJFD the labour ones).
for m in modules:
    if m['Code'] in ('MODULE.LWFBJFD', 'MODULE.ZYFBJFD'):
        HAND[m['Code']] = [(t, None, "~DJID.DJLX = '%sHT'" % m['Code'][7:11] if t == 'FB_HT' else None, None)
                           for t in ('DJ;Org;' + m['MainTable'] + ';' + m['DetailTables']).split(';') if t]
# The price adjustments (GEPSCLJGTCDFrame.OnBeforeLoadData): the one of the purchase settlement CGJSDID where the frame names
# it (a settlement's save replaces its own adjustment only), else all.
for m in modules:
    if m['Code'] == 'MODULE.CLJGDCD':
        HAND[m['Code']] = [(t, None, '(@CGJSDID is null) or (CGJSDID = @CGJSDID)' if t == 'CL_JGTCD' else None, None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
# 施工合同's 详细信息 (GEPSHTDetailInfoForm) opens the requests and evaluations of the contract CurHTID it names, else all
# (the contracts first: a request reaches its contract through SR_SGHT).
HT_OF = {'SR_GCKSQ': '(@CurHTID is null) or (~SGHTID.HTID = @CurHTID)', 'HT_PJ': '(@CurHTID is null) or (HTID = @CurHTID)'}
for m in modules:
    if m['Code'] in ('MODULE.GCKSQ', 'MODULE.HTPJ'):
        HAND[m['Code']] = [(t, None, HT_OF.get(t), None) for t in (m['DetailTables'] + ';' + m['MainTable'] + ';DJ;Org').split(';')]
# The bills that pick a contract (HTID) from HT (合同名称) offer the contracts of bills not deleted (LIVE_HT).
for m in modules:
    if m['Code'] in ('MODULE.HTPJ', 'MODULE.FKSQD', 'MODULE.BGD'):
        HAND[m['Code']] = [(t, s, LIVE_HT if t == 'HT' else f, x) for t, s, f, x in HAND.get(m['Code'], [(t, None, None, None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';') if t])]
# The fund plan's 收支汇总 (GEPSZJSZJHSZHZDetailFrame: OrgShow, filter EXISTHZ, grid Szhz.gsf): an organisation row for each
# summary row of a plan (BillID the plan; OrgPID the organisation of the row above; the row's remark BZ); shown, never saved.
# The fee items (CB_FYXM) for the names its 其他费用明细 shows (QTFYMX.GSF). The contracts (HT) are shown, never saved: src's
# SyncHT writes a picked payee's contract amount with its supplements (HTJE) into the contract's record.
for m in modules:
    if m['Code'] == 'MODULE.ZJSZJH':
        HAND[m['Code']] = [(t, 'HT' if t == 'HT' else None, None, None) if t != 'OrgShow' else (t, None, 'select ZZJGID as OrgID, ~PID.ZZJGID as OrgPID, '
                           'Org.Name[OrgID = ?ZZJGID].Max as Name, SZJHID as BillID, BZ, True as EXISTHZ from ZJ_SZJH_SZHZ', None)
                           for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org;CB_FYXM').split(';')]
        TEMP.update({('OrgShow', None), ('HT', 'HT')})
# A lead's progress entries (XMXXGZ 跟踪进展, JZQKID) list the attribute entries of the category 进展情况 only.
for m in modules:
    if m['Code'] == 'MODULE.XMXXGZ':
        HAND[m['Code']] = [(t, None, "SXLBMC = '进展情况'" if t == 'ZY_SXZD' else None, None) for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
# The safety fund statistics' measure items (AQCSXMID, 措施项目) are the attribute entries of the category 安全措施 only.
for m in modules:
    if m['Code'] == 'MODULE.AQZXZJTRTJ':
        HAND[m['Code']] = [(t, None, "SXLBMC = '安全措施'" if t == 'ZY_SXZD' else None, None) for t in (m['MainTable'] + ';' + m['DetailTables'] + ';DJ;Org').split(';')]
jobs = srcmodel.jobs()
codes_of = defaultdict(set)  # class -> module codes it serves
for c in jobs:
    if c[5] == 'module-screen' and c[3] in code_of_key:
        for k in srcmodel.chain(c[1]):
            codes_of[k] |= code_of_key[c[3]]
for c in jobs:
    if c[6] not in ('-', ''):
        for p in c[6].split(','):
            codes_of[c[1]] |= codes_of.get(p.strip(), set())
class_of_file = defaultdict(set)
for cls, fs in srcmodel.files_of.items():
    for f in fs:
        class_of_file[f].add(cls)

PARAM = re.compile(r'Add\w*FilterParameter\(\s*(?:this\.|base\.)?(\w+)\s*,\s*"(\w+)"')
DPARAM = re.compile(r'this\.(\w+)\.Parameters\.Add\((?:this\.)?(\w+)\)')
PCODE = re.compile(r'(?:this\.)?(\w+)\.Code\s*=\s*"(\w+)"')


def uses(section):
    out, on = [], False
    for line in open(NAMES, encoding='utf-8'):
        if line.startswith('## '):
            on = line[3:].startswith(section)
            continue
        c = line.rstrip('\n').split('\t')
        if on and len(c) == 4:
            out.append((c[1], [h.split(':')[0].rsplit('.', 1)[0] for h in c[2].split(',')], c[3].split()))
    return out


ALLTEXT = '\n'.join(srcmodel.text.values())
def passed_tables(text, var):
    """Tables read from the model var inside the methods it is passed to (one call deep): M(.., var[.ModelIntf], ..)
    -> the definition of M -> TableByName/FindTable on that parameter."""
    out = set()
    for m in re.finditer(r'\b(\w+)\s*\(([^;{}]*?)\)', text):
        args = [a.strip() for a in m.group(2).split(',')]
        idx = [i for i, a in enumerate(args) if re.fullmatch(r'(this\.)?%s(\.ModelIntf)?' % re.escape(var), a)]
        if not idx or m.group(1) in ('if', 'while', 'using', 'foreach', 'AddFilterParameter'):
            continue
        for d in re.finditer(r'\b%s\s*\(([^)]*)\)\s*\{' % re.escape(m.group(1)), ALLTEXT):
            params = [p.split()[-1] for p in d.group(1).split(',') if p.strip()]
            if idx[0] < len(params):
                body = ALLTEXT[d.end():d.end() + 6000]
                out |= set(re.findall(r'\b%s(?:\.ModelIntf)?(?:\.GetDatabases\(\d\))?\s*\.\s*(?:TableByName\(\s*|FindTable\(\s*(?:"[^"]*"\s*,\s*)?)"(\w+)"' % re.escape(params[idx[0]]), body))
    return out


def aliases(text, var):
    """Locals that hold the model var returns from the method that builds it: X = M(...) where M returns var."""
    out = []
    for d in re.finditer(r'\b(\w+)\s*\([^)]*\)\s*\{', text):
        body = text[d.end():d.end() + 3000]
        end = re.search(r'\n\s{0,8}(?:private|protected|public|internal)\s', body)
        if re.search(r'return\s+%s(?:\.ModelIntf)?\s*;' % re.escape(var), body[:end.start() if end else None]):
            out += re.findall(r'(\w+)\s*=\s*(?:this\.)?%s\(' % d.group(1), text)
    return out


defs = OrderedDict()   # name -> {table: set(params)} ; params per caller, intersected later
def add(name, var, files):
    var = re.sub(r'^(this|base)\.', '', var)
    tables, params = set(), None
    for f in files:
        for cls in class_of_file.get('src/' + f, ()):
            inf = srcmodel.info(cls)
            own = var in ('this', 'smModule', 'BizModel', '')
            tables |= {t for c, t in inf.table.items() if inf.model_of_table(c) == (None if own else var)
                       and not (own and inf.comp_type.get(c, '').endswith('TempTable'))}
            tables |= {t for r, t in inf.calls if re.sub(r'^(this|base)\.', '', r).split('.')[0] == var
                       or own and re.sub(r'^(this|base)\.', '', r) in srcmodel.MODULE_MODELS}
            if not tables and var not in ('this', ''):
                t = ''.join(srcmodel.text[x] for x in srcmodel.files_of[cls])
                for v in [var] + aliases(t, var):
                    tables |= passed_tables(t, v)
                    tables |= set(re.findall(r'\b%s(?:\.ModelIntf)?\s*\.\s*(?:TableByName\(\s*|FindTable\(\s*(?:"[^"]*"\s*,\s*)?)"(\w+)"' % re.escape(v), t))
            if not tables and var.startswith('sm') and 'tbl' + var[2:] in inf.table:
                tables.add(inf.table['tbl' + var[2:]])
            t = ''.join(srcmodel.text[x] for x in srcmodel.files_of[cls])
            ps = {p for v, p in PARAM.findall(t) if v == var}
            codes = dict(PCODE.findall(t))
            ps |= {codes[p] for v, p in DPARAM.findall(t) if v == var and p in codes}
            params = ps if params is None else params | ps
    d = defs.setdefault(name, {})
    for tab in tables:
        if tab.upper() in schema:
            d.setdefault(schema[tab.upper()][0], []).append(params or set())


for name, vars_, files in uses('named_query'):
    if '<' in name:
        continue
    for v in vars_:
        add(name, v, files)
for name, vars_, files in uses('submodel_relative'):
    suffix = name.split('>.', 1)[1]
    if '{' in suffix or suffix in ('HTGridSetting', 'ReportSMLID'):  # config keys, not sub-models
        continue
    for f in files:
        for cls in class_of_file.get('src/' + f, ()):
            for code in sorted(codes_of.get(cls, ())):
                line = next((l for l in srcmodel.text['src/' + f].splitlines() if '"' + suffix + '"' in l or '.' + suffix + '"' in l), '')
                m = re.search(r'(\w+)\.PersistentValue\s*=', line) or re.search(r'(\w+)\s*=\s*new\s+GEPSSubModel', line)
                path = next((x['ConfigPath'] for x in modules if x['Code'] == code and name.startswith('<ConfigPath>')), code)  # (a shared ConfigPath: its own name)
                add(path + '.' + suffix, m.group(1) if m else '', [f])
for name, vars_, files in uses('resource_file'):
    name = name.split('\\')[-1]
    if not re.search(r'\.(sml|smi|GSP)$', name, re.I):
        continue
    for v in vars_:
        add(name, v, files)

with open('src/Config/Queries.xml', 'w', encoding='utf-8', newline='\n') as out:
    out.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Named queries and sub-models, by the name the code gives as PersistentValue/ModuleCode (case-insensitive).\n'
              '     Each result table: Source (stored table, default Name), Filter (expression over the source row; parameters\n'
              '     are read as @Name), FilterParam (a parameter whose value is a further filter), Sql (a select over the stored tables\n'
              '     that computes the rows instead; parameters as @Name), Fields (returned fields, default all); a query\'s Params names\n'
              '     parameters its callers\' code sets (a mirror page\'s model has them before it loads). Written by stubs/Server/tools/make_queries.py. -->\n<Queries>\n')
    # A module code loads the module's model, never a query of that name.
    skip = {h.upper() for h in HAND} | {m['Code'].upper() for m in modules}
    names = list(HAND) + sorted((n for n in defs if n.upper() not in skip), key=str.upper)
    for name in names:
        out.write('  <Query Name=%s%s>\n' % (quoteattr(name), ' Params=%s' % quoteattr(PARAMS[name]) if name in PARAMS else ''))
        if name in HAND:
            rows = HAND[name]
        else:
            rows = []
            for tab, callers in sorted(defs[name].items()):
                fields = schema[tab.upper()][1]
                common = set.intersection(*callers) if callers else set()
                flt = ' and '.join('(%s = @%s)' % (fields[p.upper()], p) for p in sorted(common) if p.upper() in fields)
                rows.append((tab, None, flt or None, None))
        for tab, src, flt, fields in rows:
            param = flt[1:] if flt and re.match(r'^@\w+$', flt) else None  # the parameter's value is the filter
            sql = flt if flt and flt.lower().startswith('select ') else None  # a select computes the rows
            flt = None if sql else flt
            out.write('    <Table Name=%s%s%s%s%s />\n' % (quoteattr(tab), ' Source=%s' % quoteattr(src) if src else '',
                                                       ' FilterParam=%s' % quoteattr(param) if param else ' Filter=%s' % quoteattr(flt) if flt else
                                                       ' Sql=%s' % quoteattr(sql) if sql else '',
                                                       ' Fields=%s' % quoteattr(fields) if fields else '',
                                                       ' Temp="1"' if (tab, src) in TEMP else ''))
        out.write('  </Query>\n')
    out.write('</Queries>\n')
print(len(names), 'queries')
