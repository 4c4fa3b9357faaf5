#!/usr/bin/env python3
"""Reads src for the data the module screens name: per class its table components (and the model each belongs to),
sub-models with their PersistentValue/ModuleCode, TableByName("X") calls by receiver, main table overrides; per
module screen (jobs.tsv) its classes: itself, its src base classes and its detail frames. Used by make_modules.py,
make_schema.py and make_queries.py (run from the worktree root)."""
import re, glob
from collections import defaultdict

JOBS = '/work/shared/analysis/jobs.tsv'
CLASS = re.compile(r'(?:(?:public|internal|abstract|sealed|static|partial)\s+)*class\s+(\w+)\s*(?::\s*([\w.]+))?')
NEW = re.compile(r'this\.(\w+)\s*=\s*new\s+([\w.]+)\s*\(')
SET = re.compile(r'this\.(\w+)\.(TableName|Database|Model|PersistentValue|ModuleCode)\s*=\s*(?:this\.(\w+)|"([^"]*)")')
TBN = re.compile(r'([\w.]+?)\)?\s*\.\s*(?:TableByName\(\s*|FindTable\(\s*(?:"[^"]*"\s*,\s*)?)"(\w+)"')
TNAME = re.compile(r'([\w.]+)\.TableName\s*=\s*"(\w+)"')
MAIN = re.compile(r'GetMainTableName\(\)\s*\{\s*return\s+"(\w+)"')
SYNC = re.compile(r'AttachSyncTableTrigger\(\s*"(\w+)"')
MODULE_MODELS = {'smModule', 'BizModel', 'Model', 'base.BizModel', 'this.BizModel', 'this.smModule', 'base.smModule',
                 'ModelIntf', 'smModule.ModelIntf', 'BizDB', 'this.BizDB', 'base.BizDB', 'dbModule', 'this.dbModule',
                 'Module.BizModel', 'BillFrame.BizModel', 'ModuleFrame.BizModel', 'MasterFrame.BizModel'}

files = [f for f in glob.glob('src/**/*.cs', recursive=True) if '/Config/' not in f]
text = {f: open(f, encoding='utf-8-sig').read() for f in files}
base_of, files_of = {}, defaultdict(set)
for f, t in text.items():
    for name, base in CLASS.findall(t):
        if base:
            base_of.setdefault(name, base.split('.')[-1])
        files_of[name].add(f)


class Info:
    """What one class names: tables by component (with the model it sits in), sub-models, TableByName calls."""
    def __init__(self, cls):
        self.comp_type, self.table, self.db, self.model, self.pv = {}, {}, {}, {}, {}
        self.calls = []  # (receiver, table)
        self.main = None
        self.sync = []
        for f in sorted(files_of.get(cls, ())):
            t = text[f]
            for comp, typ in NEW.findall(t):
                self.comp_type[comp] = typ.split('.')[-1]
            for comp, prop, ref, lit in SET.findall(t):
                if prop == 'TableName' and lit:
                    self.table[comp] = lit
                elif prop == 'Database' and ref:
                    self.db[comp] = ref
                elif prop == 'Model' and ref:
                    self.model[comp] = ref
                elif prop in ('PersistentValue', 'ModuleCode') and lit:
                    self.pv[comp] = lit
            for comp, lit in TNAME.findall(t):
                self.table.setdefault(re.sub(r'^(this|base)\.', '', comp), lit)
            self.calls += TBN.findall(t)
            m = MAIN.search(t)
            if m:
                self.main = m.group(1)
            self.sync += SYNC.findall(t)

    def model_of_table(self, comp):
        """The sub-model component a table component sits in (None: the module's model)."""
        db = self.db.get(comp)
        if db is None or db in ('dbModule', 'BizDB'):
            return None
        m = self.model.get(db)
        return None if m in (None, 'smModule', 'BizModel') else m


_infos = {}
def info(cls):
    if cls not in _infos:
        _infos[cls] = Info(cls)
    return _infos[cls]


def chain(cls):
    """The class and its src base classes."""
    out = []
    while cls in files_of and cls not in out:
        out.append(cls)
        cls = base_of.get(cls)
    return out


def jobs():
    rows = []
    for line in open(JOBS, encoding='utf-8').read().splitlines()[1:]:
        c = line.split('\t')
        if len(c) >= 7:
            rows.append(c)
    return rows


def detail_frames():
    """Module screen class -> the parts that work on its model: detail frames, filters, strategies, handlers, triggers...
    (jobs.tsv parent_module_screen; not editors and popups, which have models of their own)."""
    out = defaultdict(list)
    for c in jobs():
        if c[5] not in ('module-screen', 'editor', 'popup') and c[6] not in ('-', ''):
            for p in c[6].split(','):
                out[p.strip()].append(c[1])
    # Module handlers work on the model of the module their Match names ("MODULE.X": the screen TGEPSXFrame).
    key_cls = {c[3].upper(): c[1] for c in jobs()}
    for t in text.values():
        for h in re.findall(r'class\s+(\w+)\s*:\s*GEPSModuleHandler\b', t):
            for code in re.findall(r'"MODULE\.(\w+)"', t):
                if ('TGEPS%sFRAME' % code.upper()) in key_cls:
                    out[key_cls['TGEPS%sFRAME' % code.upper()]].append(h)
    return out


def module_tables(cls, details):
    """(main from code, tables of the module model, {submodel name: set(tables)}, temp tables, tables of the detail
    frames' tblBillDetail) of a module screen."""
    main, tables, subs, temps, bill_details = None, [], defaultdict(set), set(), set()
    classes = chain(cls) + [d for dc in details.get(cls, ()) for d in chain(dc)]
    for i, c in enumerate(classes):
        inf = info(c)
        if inf.main and main is None:
            main = inf.main
        for comp, tab in inf.table.items():
            if inf.comp_type.get(comp, '').endswith('TempTable'):
                temps.add(tab)
                continue
            sm = inf.model_of_table(comp)
            if sm:
                if sm in inf.pv:
                    subs[inf.pv[sm]].add(tab)
                continue
            if comp in ('tblBillList', 'tblData', 'tblMain') and main is None and c in chain(cls):
                main = tab
            if comp == 'tblBillDetail' and c not in chain(cls):
                bill_details.add(tab)
            if tab not in tables:
                tables.append(tab)
        for recv, tab in inf.calls:
            r = recv.split('(')[-1]
            if r in MODULE_MODELS or r.endswith('BizModel') or r.endswith('BizDB'):
                if tab not in tables:
                    tables.append(tab)
            elif re.sub(r'^(this|base)\.', '', r) in inf.pv:
                subs[inf.pv[re.sub(r'^(this|base)\.', '', r)]].add(tab)
        for tab in inf.sync:
            if tab not in tables:
                tables.append(tab)
    return main, tables, subs, temps, bill_details


ACCESS = {'Integer': 'int', 'Float': 'float', 'Boolean': 'bool', 'String': 'string'}


def bill_fields(cls):
    """Fields the bill screen reads/writes on its bill records, with the accessor's type: on CurrentBill.DataRecord,
    dsBillList, and the IGSPRecord parameter of its *Bill* methods (OnBeforeInsertBill, OnAfterInsertBill...)."""
    out = {}
    for c in chain(cls):
        t = ''.join(text[f] for f in sorted(files_of[c]))
        for kind, f in re.findall(r'(?:CurrentBill\.DataRecord|dsBillList)\.[GS]etAs(Integer|Float|Boolean|String)\("(\w+)"', t):
            out.setdefault(f, ACCESS[kind])
        for b in re.findall(r'new\s+(\w+Bill)\s*\(', t):  # the screen's own bill class (a GEPSBill over its record)
            if base_of.get(b) == 'GEPSBill':
                for kind, f in re.findall(r'DataRecord\.[GS]etAs(Integer|Float|Boolean|String)\("(\w+)"', ''.join(text[x] for x in sorted(files_of[b]))):
                    out.setdefault(f, ACCESS[kind])
        for m in re.finditer(r'\b(?:\w*Bill\w*|\w*Insert\w*)\s*\([^)]*IGSPRecord\s+(\w+)[^)]*\)\s*\{', t):
            body = t[m.end():m.end() + 4000]
            end = re.search(r'\n\s{0,8}(?:private|protected|public|internal)\s', body)
            for kind, f in re.findall(r'\b%s\.[GS]etAs(Integer|Float|Boolean|String)\("(\w+)"' % m.group(1), body[:end.start() if end else None]):
                out.setdefault(f, ACCESS[kind])
    return out
