<?xml version="1.0" encoding="utf-8"?>
<!-- Filter model of the query (Schema.xml form): query date, organisation, project. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="CXRQ" Type="date" Caption="查询日期" />
    <Field Name="SelectOrgID" Type="int" Ref="Org" Caption="机构" />
    <Field Name="SelectXMID" Type="int" Ref="XM" Caption="项目" />
  </Table>
</Schema>
