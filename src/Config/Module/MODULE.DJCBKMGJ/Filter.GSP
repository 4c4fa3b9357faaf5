<?xml version="1.0" encoding="utf-8"?>
<!-- Filter model of the bills' cost subject links (Schema.xml form): entry state (1 entered, 2 not), link state (1 all
     linked, 2 not all; GEPSDJCBKMGJFrame's CRZBZ_*/CKMGJBZ_*), each chosen from its values (0, empty: either), bill date range. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="RZBZ" Type="int" Caption="入账标记" Items=";已入账;未入账" />
    <Field Name="KMGJBZ" Type="int" Caption="挂接标记" Items=";已全部挂接;未全部挂接" />
    <Field Name="FSKSRQ" Type="date" Caption="开始日期" />
    <Field Name="FSJSRQ" Type="date" Caption="结束日期" />
  </Table>
</Schema>
