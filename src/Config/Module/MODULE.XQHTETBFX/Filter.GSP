<?xml version="1.0" encoding="utf-8"?>
<!-- Filter model of the query (Schema.xml form): year, quarter, organisation. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="NF" Type="int" Caption="年份" />
    <Field Name="JD" Type="int" Caption="季度" />
    <Field Name="JGID" Type="int" Ref="Org" Caption="机构" />
  </Table>
</Schema>
