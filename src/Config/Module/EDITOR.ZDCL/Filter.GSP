<?xml version="1.0" encoding="utf-8"?>
<!-- Query page of the dictionary material picker (EDITOR.ZDCL): the list reads @FilterFrame.dsFilter.X. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="CLBM" Type="string" Caption="材料编码" />
    <Field Name="CLMC" Type="string" Caption="材料名称" />
    <Field Name="GGXH" Type="string" Caption="规格型号" />
    <Field Name="GLJB" Type="string" Caption="管理级别" />
    <Field Name="CLLBID" Type="int" Caption="材料类别" />
    <Field Name="CLLBLX" Type="int" Caption="类别类型" />
  </Table>
</Schema>
