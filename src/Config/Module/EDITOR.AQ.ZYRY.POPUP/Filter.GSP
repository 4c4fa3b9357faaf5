<?xml version="1.0" encoding="utf-8"?>
<!-- Query page of the own-staff picker: the list reads @FilterFrame.dsFilter.X; RYLX: the person types the picker offers. -->
<Schema>
  <Table Name="BasicFilter" Key="BasicFilterID">
    <Field Name="XM" Type="string" Caption="姓名" />
    <Field Name="SFZH" Type="string" Caption="身份证号" />
    <Field Name="GW" Type="string" Caption="岗位" />
    <Field Name="GZ" Type="string" Caption="工种" />
    <Field Name="RYLX" Type="int" Caption="人员类型" />
    <Field Name="StartRQ" Type="date" Caption="开始日期" />
    <Field Name="EndRQ" Type="date" Caption="结束日期" />
  </Table>
  <Table Name="RYLX" Key="RYLXID">
    <Field Name="Flag" Type="int" />
    <Field Name="Name" Type="string" />
    <Field Name="Enabled" Type="bool" />
  </Table>
</Schema>
