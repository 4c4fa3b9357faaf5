<?xml version="1.0" encoding="utf-8"?>
<!-- Filter model of the material ledger (GEPSCLSJZFrame: KFID rebuilds the tree). -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="KFID" Type="int" Ref="CL_KFZD" Caption="库房" />
  </Table>
</Schema>
