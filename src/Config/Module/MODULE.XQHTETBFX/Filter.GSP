<?xml version="1.0" encoding="utf-8"?>
<!-- Filter of the new contract amount comparison (新增合同额同比分析): the result reads @BasicFilterFrame.dsFilter.X. Tables as in Schema.xml. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="JGID" Type="int" Ref="Org" Caption="机构" />
    <Field Name="NF" Type="int" Caption="年份" />
    <Field Name="JD" Type="int" Caption="季度" />
  </Table>
</Schema>
