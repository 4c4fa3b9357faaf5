<?xml version="1.0" encoding="utf-8"?>
<!-- The settlement bills picked for new adjustment notices (GEPSJSTZDFrame: one notice each, in FSRQ order). -->
<Schema>
  <Table Name="JSDList" Key="JSDID">
    <Field Name="JSDID" Type="int" />
    <Field Name="DJID" Type="int" Ref="DJ" />
    <Field Name="DJBH" Type="string" Caption="单据编号" />
    <Field Name="DJLX" Type="string" />
    <Field Name="FSRQ" Type="date" Caption="结算日期" />
    <Field Name="JE" Type="float" Caption="结算金额" />
  </Table>
</Schema>
