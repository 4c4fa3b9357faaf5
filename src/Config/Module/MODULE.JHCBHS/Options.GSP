<?xml version="1.0" encoding="utf-8"?>
<!-- Options of the cost-ledger detail page (dsOptions of its mirror grid): show the subjects whose amounts are all zero. -->
<Schema>
  <Table Name="Options" Key="OptionsID">
    <Field Name="OptionsID" Type="int" />
    <Field Name="DisplayAllZero" Type="bool" Caption="显示全零科目" />
  </Table>
</Schema>
