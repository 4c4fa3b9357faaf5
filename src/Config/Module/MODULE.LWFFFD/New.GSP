<?xml version="1.0" encoding="utf-8"?>
<!-- Parameters of a new labour-fee payment bill (the new-bill editor edtrSelectLWFFFD); OK maps them into the bill. -->
<Schema>
  <Table Name="Params" Key="ParamsID">
    <Field Name="FBHTID" Type="int" Ref="FB_HT" Caption="分包合同" />
    <Field Name="FFRQ" Type="string" Caption="发放日期" />
    <Field Name="BZJGID" Type="int" Ref="Org" Caption="编制机构" />
  </Table>
</Schema>
