<?xml version="1.0" encoding="utf-8"?>
<!-- Query page of the in-stock batch picker (TGEPSZCCLBatchMutltiSelectPopupFrame): the list reads @FilterFrame.dsFilter.X. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="CLBM" Type="string" Caption="材料编码" />
    <Field Name="CLMC" Type="string" Caption="材料名称" />
    <Field Name="GGXH" Type="string" Caption="规格型号" />
    <Field Name="GLJB" Type="string" Caption="管理级别" />
    <Field Name="CLLBID" Type="int" Caption="材料类别" />
    <Field Name="CLLBLX" Type="int" Caption="类别类型" />
    <Field Name="CLID" Type="int" Caption="材料" />
    <Field Name="FromBZSL" Type="float" Caption="数量从" />
    <Field Name="ToBZSL" Type="float" Caption="数量到" />
    <Field Name="FSRQ" Type="date" Caption="发生日期" />
    <Field Name="TZRQ" Type="date" Caption="调整日期" />
    <Field Name="CXKSRQ" Type="date" Caption="查询开始日期" />
    <Field Name="CXJSRQ" Type="date" Caption="查询结束日期" />
    <Field Name="RWID" Type="int" Caption="任务" />
    <Field Name="TKLX" Type="int" Caption="退库类型" />
    <Field Name="SYDWID" Type="int" Caption="使用单位" />
    <Field Name="ModuleID" Type="int" Caption="模块" />
    <Field Name="DJID" Type="int" Caption="单据" />
  </Table>
</Schema>
