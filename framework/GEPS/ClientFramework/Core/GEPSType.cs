/*
 * Names the kinds of registered types as the registrations spell them. No member has an explicit
 * value, so each one takes its position counted from zero: aCBZHZTable is 0, AutoFilter is 1 and
 * so on. Inserting, removing or reordering a name therefore changes the number of every member
 * after it, and any number already stored elsewhere would then name another member.
 */
namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>
    /// Kind of a registered type (frame, editor, detail frame...), as the registrations name it.
    /// </summary>
    public enum GEPSType
    {
        /// <summary>
        /// Some members differ only in case, such as Editor and EDITOR, Form and FORM, Frame and
        /// FRAME; they are separate values, and a case-insensitive parse of such text cannot tell
        /// them apart.
        /// </summary>
        aCBZHZTable, AutoFilter, Bill, Bill_Detail, BillDetail, BillDetailFrame, BillFrame, BillGridDetailFrame,
        BillHandler, BillTemplate, btBillModule, Business, BusinessProcess, C, C_C_BCNR_XZ, C0x2000, Chart, Class,
        clfrmBizFrame, ClientFrame, ClientFrameUI, ClientModel, Com_CREQueryFrame, Component, CustomModule, Data,
        DataBinding, DefaultType, DeploySingle, Detail, DetailFrame, Editor, EDITOR, EDITOR_FORM, EDITOR_POPUPFORM,
        EditorFrame, Editors, eMainInn, Expand, fetSingleSelect, FJFrame, fmLBDict, Form, FORM, FormalMobanBase,
        FormBizFrame, Frame, FRAME, FrameForm, frameSR_Sght, frmJX, ftBillIntegratedHorizontal, ftFrameBase,
        GBill_Batch, GBill_MXBill, GBill_SBill, General, GeneralFrame, GEPS_TPS, GEPS_TYPE_FRAME_BILL, GEPSBiz,
        GEPSComplexFrame, GEPSComponent, GEPSControl, GEPSEditor, GEPSForm, GEPSFrame, GEPSFrameBill, GEPSMdiControl,
        GEPSModuleBillDetailFrame, GEPSModuleDetailFrame, GEPSModuleFrame, GEPSTypeUnknown, gepsUnknow, GetFrame,
        gptBillDetail, gptWorkSpace, grBillFrame, grGridDetailFrame, Grid, GridFrame, gtBDLBBase, gtBill,
        gtDetailFrame, gtFile, gtFrame, gtGEPSExcel, gtModule, gtModuleFrame, gtModuleMemo, gtProGEPTemplate,
        gtSubFrame, Init, Instance, jd_fw_gl_form, jtBillFrame, Maintain, ManageFrame, MDF_TREEFRAME, Module,
        MODULE_FRAME, Module_Master, ModuleDetail, ModuleDetailFrame, ModuleFrame, ModuleFrameType, ModuleGridFrame,
        ModuleHandler, ModuleImport, ModuleOtherFrame, MustNew, NetEntity, Normal, Object, OpenFrame, Order, Pack,
        Popup, PopupEditor, PopupForm, PopupFrame, PopUpSheetWindow, Product, Public, QueryFrame, RegCustomFolder,
        ReportBill, Select, SelectMulti, SinglePage, SingleSelectPopupFrame, Standard, stManage, SubFrame,
        SupplierNode, TabSheet, Task, TCLJXZDBaseFrame, TCommonChildFrame, TEditor, Template, TFrame, TGEPSBillDetail,
        TGEPSBillFrame, TGEPSDetailFrame, TGEPSFrame, TGEPSFrameClass, TGEPSGCAQJCFrame, TGEPSGYSCPFrame,
        TGEPSGYSCPWithLBFrame, TGEPSJGCSSZDetailFrame, TGEPSJGZLZJZLDetailFrame, TGEPSLWFFFDNewFrame,
        TGEPSModuleDetailFrame, TGEPSModuleEditSubFrame, TGEPSModuleFrame, TGEPSRecordGridFrame, TGEPSSJHSTZFrame,
        TGEPSXQHTETBFXFrame, TGEPSZYGRGZFrame, TModuleFrame, tpBillFrame, tpClientTableTrigger, Trigger, TypeId, Unit,
        /// <summary>
        /// Names in other scripts are valid C# identifiers and parse only from text with exactly
        /// the same characters.
        /// </summary>
        Unknown, UserControl, View, Window, 实体卡片框架, 客户端面板, 生产应用, 非正式
    }
}
