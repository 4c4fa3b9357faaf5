<?xml version="1.0" encoding="utf-8"?>
<!-- Filter of the own-worker distribution query (资源各日分包情况): the result reads @FilterFrame.dsFilter.X. Tables as in Schema.xml. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="SelectOrgID" Type="int" Ref="Org" Caption="组织机构" />
    <Field Name="SelectXMID" Type="int" Ref="XM" Caption="项目" />
    <Field Name="CXRQ" Type="date" Caption="查询日期" />
  </Table>
</Schema>
