<?xml version="1.0" encoding="utf-8"?>
<!-- Filter model of the own revolving-material ledger (GEPSZYZZCLTZFrame: KFID and Type rebuild the tree). -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="KFID" Type="int" Ref="CL_KFZD" Caption="库房" />
    <Field Name="Type" Type="int" Caption="类型" />
  </Table>
</Schema>
